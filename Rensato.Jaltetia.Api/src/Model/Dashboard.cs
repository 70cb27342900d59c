/*
 * Holds the dashboard counters read from the system URI for cardholders, doors and alarms. Its Key
 * is empty, so it carries no per-item identity.
 */
namespace Rensato.Jaltetia.Api.Model
{
    using System;

    public class Dashboard : JaltetiaBase
    {
        private readonly string RESOURCE_URI = "dashboard/";

        public Dashboard()
        {
        }

        public override string Uri => SYSTEM_URI + RESOURCE_URI;

        public override string Key => string.Empty;

        public int cardHolderCount { get; set; }

        public int doorCount { get; set; }

        public int alarmCount { get; set; }
    }
}
