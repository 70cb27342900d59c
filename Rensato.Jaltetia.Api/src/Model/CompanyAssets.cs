using System;
using System.Collections.Generic;

namespace Rensato.Jaltetia.Api.Model
{
    /// <summary>
    /// All inputs, outputs, doors and readers assigned to one company.
    /// </summary>
    public class CompanyAssets : JaltetiaBase
    {
        /// <summary>
        /// The {0} placeholder is filled with Key, which is the company id.
        /// </summary>
        private readonly string _resourceUri = "company/{0}/assets";

        /// <summary>
        /// The resource URI
        /// </summary>
        public string RESOURCE_URI
        {
            // A companyId of 3 gives "company/3/assets".
            get { return String.Format(_resourceUri, Key); }
        }

        /// <summary>
        /// Gets the URI.
        /// </summary>
        /// <value>
        /// The URI.
        /// </value>
        public override string Uri
        {
            // A companyId of 3 gives "system/company/3/assets". The path depends on companyId, so
            // it must be set first.
            get { return SYSTEM_URI + RESOURCE_URI; }
        }

        /// <summary>
        /// Gets the key.
        /// </summary>
        /// <value>
        /// The key.
        /// </value>
        public override string Key { get { return companyId.ToString(); } }

        /// <summary>
        /// The company identifier
        /// </summary>
        public int companyId { get; set; }

        /// <summary>
        /// Gets or sets the inputs.
        /// </summary>
        /// <value>
        /// The inputs.
        /// </value>
        public List<Input> inputs { get; set; }

        /// <summary>
        /// Outputs assigned to the company.
        /// </summary>
        public List<Output> outputs { get; set; }
        /// <summary>
        /// Gets or sets the doors.
        /// </summary>
        /// <value>
        /// The doors.
        /// </value>
        public List<Door> doors { get; set; }

        /// <summary>
        /// 식권 리더기 리스트
        /// </summary>
        public List<Reader> mealReaders { get; set; }

        /// <summary>
        /// 출근 리더기 리스트
        /// </summary>
        public List<Reader> entryReaders { get; set; }

        /// <summary>
        /// 퇴근 리더기 리스트
        /// </summary>
        public List<Reader> exitReaders { get; set; }
    }
}
