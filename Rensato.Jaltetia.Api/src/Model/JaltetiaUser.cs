/*
 * Holds a login id with new and old passwords. Its address is the authentication URL and its key
 * is the login id. The class has no access modifier, so it is internal to this assembly.
 */
using System;

namespace Rensato.Jaltetia.Api.Model
{
    class JaltetiaUser : JaltetiaBase
    {
        public string loginId { get; set; }
        public string password { get; set; }
        public string oldPassword { get; set; }

        public override string Uri
        {
            get { return AUTH_URL; }
        }

        public override string Key
        {
            get { return loginId; }
        }
    }
}
