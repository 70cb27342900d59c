/*
 * Holds the names of four message-broker exchanges as const strings. A const value is compiled
 * into every caller, so changing one means rebuilding all users.
 */
namespace Rensato.Jaltetia.Api.Model.Events
{
    public static class MQConstants
    {
        public const string LiveEventsExchangeName = "live_events_exchange";
        public const string CommandExchangeName = "command_control_exchange";
        public const string StatusExchangeName = "status_exchange";
        public const string WaveTSCommandExchangeName = "wave_ts_command_control_exchange";
    }
}
