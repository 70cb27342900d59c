namespace Rensato.Jaltetia.Api.Model
{
    /// <summary>
    /// Represents LDAP Mapping spec
    /// </summary>
    public class LDAPMapping
    {
        /// <summary>
        /// LDAP Mapping Id
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// JALTETIA Field mappings
        /// </summary>
        public string jaltetiaField { get; set; }

        /// <summary>
        /// LDAP Field Mapping
        /// </summary>
        public string ldapField { get; set; }
    }
}
