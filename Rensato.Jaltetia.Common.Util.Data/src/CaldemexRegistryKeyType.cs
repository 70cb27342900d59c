namespace Rensato.Jaltetia.Common.Util.Data {
    using System.Security.Cryptography;

    /// <summary>
    /// Registry key kinds; None is the default (zero) value when no settings area applies.
    /// </summary>
    public enum CaldemexRegistryKeyType {
        None,

        /// <summary>
        /// Key is Config
        /// </summary>
        Config,

        /// <summary>
        /// key is Client
        /// </summary>
        Client,

        /// <summary>
        /// key is Chart
        /// </summary>
        Chart,
    }
}
