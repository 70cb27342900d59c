/*
 * Immutable tag that bundles a device's type character, site, loop and device numbers, a comm type
 * and optional menu execution data; every value is fixed at construction and exposed read-only.
 */
using Rensato.Jaltetia.App.Common.BaseForms;
using System;

namespace Rensato.Jaltetia.App.Common.Model
{
    public class DeviceTag
    {
        private readonly char type;

        private readonly int siteId;

        private readonly int loopId;

        private readonly int deviceId;

        private readonly int commtype;

        private readonly MenuExecutionData menuExecutionData;

        /// <summary>
        /// Shorter form: comm type defaults to 0 and menu execution data to null.
        /// </summary>
        public DeviceTag(char type, int siteId, int loopId, int deviceId)
            : this(type, siteId, loopId, deviceId, 0, null)
        {
        }

        /// <summary>
        /// Same as the full constructor, with menu execution data left null.
        /// </summary>
        public DeviceTag(char type, int siteId, int loopId, int deviceId, int commtype)
            : this(type, siteId, loopId, deviceId, commtype, null)
        {
        }

        public DeviceTag(char type, int siteId, int loopId, int deviceId, int commtype, MenuExecutionData menuExecutionData)
        {
            this.type = type;
            this.siteId = siteId;
            this.loopId = loopId;
            this.deviceId = deviceId;
            this.commtype = commtype;
            this.menuExecutionData = menuExecutionData;
        }

        public char Type => this.type;

        public int SiteId => this.siteId;

        public int LoopId => this.loopId;

        public int DeviceId => this.deviceId;

        public int CommType => this.commtype;

        /// <summary>
        /// May be null when the tag was built with one of the shorter constructors.
        /// </summary>
        public MenuExecutionData MenuExecutionData => this.menuExecutionData;
    }
}
