using System;

namespace Rensato.Jaltetia.Api.Model
{
    /// <summary>
    /// Department record, under "operations/" beside Company. A company lists its departments by
    /// id in Company.departments.
    /// </summary>
    public class Department : JaltetiaBase
    {
        /// <summary>
        /// Resolves to "operations/departments/".
        /// </summary>
        public override string Uri { get { return OPERATIONS_URI + RESOURCE_URI; } }

        /// <summary>
        /// 부서 ID
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// 이름
        /// </summary>
        public string name { get; set; }

        public override string Key
        {
            get { return id.ToString(); }
        }

        private readonly string RESOURCE_URI = "departments/";
    }
}
