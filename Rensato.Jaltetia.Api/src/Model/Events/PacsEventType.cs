/*
 * Lists five event categories as byte codes 100 to 104, with display descriptions. The card, door,
 * device and I/O categories match the third word of the event keys in RoutingKeysList, except that
 * IoEvent is written IOEvent there.
 */
using System.ComponentModel;

namespace Rensato.Jaltetia.Api.Model.Events
{

    #region Pacs Event Types Code enum

    /// <summary>
    /// Pacs Event Types Code
    /// </summary>
    public enum PacsEventType : byte
    {
        [Description("Access Events")]
        CardEvent = 100,

        [Description("Door Events")]
        DoorEvent = 101,

        [Description("Device Events")]
        DeviceEvent = 102,

        [Description("InPut/OutPut Events")]
        IoEvent = 103,

        [Description("Operator Action Events")]
        OperatorEvent = 104
    }
    #endregion
}
