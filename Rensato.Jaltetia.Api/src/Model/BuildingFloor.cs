using System;

namespace Rensato.Jaltetia.Api.Model
{
    /// <summary>
    /// 건물 층
    /// </summary>

    public class BuildingFloor : JaltetiaBase
    {
        /// <summary>
        /// Resolves to "system/buildingfloors/".
        /// </summary>
        public override string Uri
        {
            get { return SYSTEM_URI + RESOURCE_URI; }
        }

        /// <summary>
        /// Read-only display name. Building "A" with floor "3F" gives "A - 3F", and a null part
        /// shows as empty.
        /// </summary>
        public string name
        {
            get { return bldName + " - " + flrName; }
        }

        /// <summary>
        /// 건물 이름
        /// </summary>
        public string bldName { get; set; }

        /// <summary>
        /// 플로어 이름
        /// </summary>
        public string flrName { get; set; }

        /// <summary>
        /// 순서
        /// </summary>
        public int flrseq { get; set; }

        /// <summary>
        /// 건물 아이디
        /// </summary>
        public int bldId { get; set; }

        /// <summary>
        /// Floor id, kept apart from id, which is the record key.
        /// </summary>
        public int flrId { get; set; }

        /// <summary>
        /// Record id, used as Key.
        /// </summary>
        public int id { get; set; }

        public override string Key { get { return id.ToString(); } }

        private readonly string RESOURCE_URI = "buildingfloors/";

    }
}
