/*
 * Supplies fixed lowercase parameter names for event searches, each returned by a static getter as
 * a constant string.
 */
using System;

namespace Rensato.Jaltetia.Api.Model.Events
{
    public static class JaltetiaEventSearchKeys
    {
        public static string Type {get { return "type"; }}
        /// <summary>
        /// The date range names use the spelling occured, with one r.
        /// </summary>
        public static string SearchFromDateTime {get { return "occuredstart"; }}
        public static string SearchToDateTime {get { return "occuredend"; }}

        public static string CardNumber {get { return "cardnumber"; }}
        public static string PersonId {get { return "psnid"; }}
        public static string EventCodeList {get { return "eventcode"; }}
        public static string DoorList {get { return "doorid"; }}
        /// <summary>
        /// The event id parameter is named uuid, not id.
        /// </summary>
        public static string EventId {get { return "uuid"; }}
    }
}
