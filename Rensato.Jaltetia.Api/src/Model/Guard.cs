/*
 * A Guard resource under the advanced base path that ties a record, keyed by its id, to a company
 * id and a pscId.
 */
using System;


namespace Rensato.Jaltetia.Api.Model
{
    public class Guard : JaltetiaBase
    {
        private  readonly string RESOURCE_URI = "guard/";

        public Guard()
        {
        } 

        public override string Uri { get { return ADVANCED_URI + RESOURCE_URI; } }
 
        public int id { get; set; } 
        public int companyId { get; set; } 
        public int pscId { get; set; } 

        public override string Key
        {
            get { return id.ToString(); }
        }
    }
}
