
namespace Rensato.Jaltetia.Api.Model
{
    /// <summary>
    /// Separate type lets callers catch licence failures apart from other JaltetiaException errors.
    /// </summary>
    public class JaltetiaLicenseException : JaltetiaException
    {
        /// <summary>
        /// Code and message pass unchanged to JaltetiaException.
        /// </summary>
        public JaltetiaLicenseException(string code, string message) : base(code, message)
        {
        }
    }
}
