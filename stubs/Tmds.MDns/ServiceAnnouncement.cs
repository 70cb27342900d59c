// Stand-in for the Tmds.MDns package (multicast DNS service discovery), which is not served here:
// the data an announcement carries, as the Aero auto-scan parser reads it.
using System.Collections.Generic;
using System.Net;

namespace Tmds.MDns
{
    public class ServiceAnnouncement
    {
        public string Hostname { get; set; }
        public ushort Port { get; set; }
        public IList<IPAddress> Addresses { get; set; } = new List<IPAddress>();
        public IList<string> Txt { get; set; } = new List<string>();
    }
}
