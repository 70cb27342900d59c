/*
 * Defines the access control event kinds. Each member has an explicit value from 0 to 26 and a
 * readable label in a Description attribute, which System.ComponentModel code can read back
 * through reflection.
 */
using System.ComponentModel;

namespace Rensato.Jaltetia.App.Common
{
    /// <summary>
    /// Numbering is explicit and contiguous, so casting any integer from 0 to 26 gives exactly one
    /// named member. Any other integer casts to an unnamed value.
    /// </summary>
    public enum AccessControlEventType
    {
        [Description("Access Granted")]
        EAGR = 0,

        [Description("Access Denied")]
        AAND = 1,

        [Description("Invalid Time Schedule")]
        AITS = 2,

        [Description("Antipassback(Entry)")]
        AAPI = 3,

        [Description("Antipassback(Exit)")]
        AAPO = 4,

        [Description("Invalid password")]
        APER = 5,
        [Description("Access Door Error")]
        AADE = 6,
        [Description("Biometrics Error")]
        ABER = 7,
        [Description("Duress Alarm")]
        ADRS = 8,
        [Description("Arm")]
        AARM = 9,
        [Description("Disarm")]
        ADAR = 10,
        [Description("Overtime Door Opened")]
        AODO = 11,
        [Description("Overtime Door Closed")]
        AODC = 12,
        [Description("Forced Door Opened")]
        AFDO = 13,
        [Description("Input Signal Occured")]
        AISO = 14,
        [Description("Input Signal Released")]
        AISR = 15,
        [Description("2Men - Manager")]
        ETMM = 16,
        [Description("2Men - Visitor")]
        ETMV = 17,
        [Description("2Men - Time Out")]
        ATMT = 18,
        [Description("Handicapped Mode")]
        EDUM = 19,
        [Description("Supervisor Signal Occured")]
        ASSO = 20,
        [Description("Supervisor Signal Released")]
        ASSR = 21,
        [Description("Lost Card")]
        ALOC = 22,
        [Description("Access trial while armed")]
        AARD = 23,
        [Description("System setup mode")]
        ASTM = 24,
        [Description("Input Disconnect")]
        AIDC = 25,
        /// <summary>
        /// Has the same description text as ASTM, so a lookup from that label back to a member
        /// cannot tell the two apart.
        /// </summary>
        [Description("System setup mode")]
        ASMO = 26,
    }
}
