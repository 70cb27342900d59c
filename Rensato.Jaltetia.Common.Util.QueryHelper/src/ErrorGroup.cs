/*
 * Category names used as keys for looking up error codes and localized messages; each value equals
 * its constant's name.
 */
namespace Rensato.Jaltetia.Common.Util.QueryHelper
{
    public struct ErrorGroup
    {
        public const string Default = "Default";
        public const string Database = "Database";
        public const string Network = "Network";
        public const string ConfigXMLFile = "ConfigXMLFile";
        public const string StoringSpace = "StoringSpace";


    }
}
