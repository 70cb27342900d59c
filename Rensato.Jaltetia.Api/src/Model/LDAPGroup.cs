namespace Rensato.Jaltetia.Api.Model
{
    /// <summary>
    /// Represents LDAP Group spec
    /// </summary>
    public class LDAPGroup
    {
        /// <summary>
        /// LDAP Group Id
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// LDAP Group Name
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// LDAP Group type
        /// </summary>
        public string type { get; set; }

        /// <summary>
        /// LDAP Group query
        /// </summary>
        public string query { get; set; }
    }
}
