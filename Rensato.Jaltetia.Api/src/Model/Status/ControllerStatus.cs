/*
 * Groups one controller's site, id and connection flag with a per-board IO status list, which
 * starts as null.
 */
using System.Collections.Generic;

namespace Rensato.Jaltetia.Api.Model.Status
{
    public class ControllerStatus
    {
        public int siteId { get; set; }
        public int controllerId { get; set; }
        public bool connected { get; set; }
        public List<BoardIOStatus> BoardIOStatusList { get; set; }
    }
}
