/*
 * Models a cardholder under the operations URI, with identity, organisation and contact fields, a
 * photo, biometric templates, custom fields and cards. It supports batch operations through
 * BatchUri. A protected visitor flag, false here, lets a subclass mark the holder as a visitor.
 * Browsable(false) keeps Uri and Key out of property grids.
 */
namespace Rensato.Jaltetia.Api.Model
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Newtonsoft.Json;


    public class CardHolder : JaltetiaBase, ISupportBatchOperations
    {
        /// <summary>
        /// Protected so a subclass constructor can set it; isVisitor reads and writes this same
        /// field.
        /// </summary>
        protected bool visitor;

        // API문서 URI
        private readonly string RESOURCE_URI = "cardholders/";

        public CardHolder()
        {
            this.visitor = false;
        }

        // API문서 URI
        [Browsable(false)]
        public override string Uri => OPERATIONS_URI + RESOURCE_URI;


        [Browsable(false)]
        public override string Key => id.ToString();

        public int id { get; set; }

        public string employeeNo { get; set; }

        public string identificationNo { get; set; }

        public string firstName { get; set; }

        public string middleName { get; set; }

        public string lastName { get; set; }

        public string description { get; set; }

        public int companyId { get; set; }

        public int departmentId { get; set; }

        public int positionId { get; set; }

        public int titleId { get; set; }

        public int gender { get; set; }

        public string nationality { get; set; }

        public string email { get; set; }

        public string phoneHome { get; set; }

        public string phoneMobile { get; set; }

        public string phoneOffice { get; set; }

        public CardHolderPhoto photo { get; set; }

        public CardHolderBioMetrics fingerprint { get; set; }

        public CardHolderBioMetrics faceTemplateData { get; set; }

        public CardHolderBioMetrics faceImageData { get; set; }

        public List<CustomField> customFields { get; set; }

        public List<CardHolderCard> cards { get; set; }

        /// <summary>
        /// The three parts are joined with single spaces even when one is null or empty, so "A",
        /// null, "B" gives "A  B" with two spaces in the middle.
        /// </summary>
        public string name => firstName + " " + middleName + " " + lastName;

        public bool isLdap { get; set; }

        /// <summary>
        /// JsonIgnore keeps BatchUri out of serialized bodies. It appends BATCH_URL to Uri, so a
        /// subclass that overrides Uri also changes its batch path.
        /// </summary>
        [JsonIgnore]
        public string BatchUri => Uri + BATCH_URL;

        public bool isVisitor
        {
            get => visitor;

            set => visitor = value;
        }
    }
}
