/*
 * Holds shared fixed values: two event type labels and a tray icon connection timeout in
 * milliseconds.
 */
namespace Rensato.Jaltetia.Api
{
    public class JaltetiaRestAPIConstant
    {
        public JaltetiaRestAPIConstant()
        {
        }
    }

    public static class EventRuleEventType
    {
        public static string GENERIC_EVENT = "Generic Event";

        public static string SOFTTRIGGER_EVENT = "SoftTrigger Event";
    }

    public class TrayIconConstant
    {
        public static int CONNECTION_TIMEOUT_MS = 2000; // 2 sec
    }
}
