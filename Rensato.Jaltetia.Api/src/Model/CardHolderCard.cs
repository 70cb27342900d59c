/*
 * Models a card issued to a cardholder, under the operations URI. Fields in the API DATA region
 * carry the server record, and those in the following region hold extra state such as loss, use,
 * change and access group data. AccessType exposes the raw integer accessType as a CardAccessType.
 */
namespace Rensato.Jaltetia.Api.Model
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;

    public class CardHolderCard : JaltetiaBase
    {
        // API문서 URI
        private readonly string RESOURCE_URI = "cards/";

        public CardHolderCard()
        {
        }

        public override string Uri => OPERATIONS_URI + RESOURCE_URI;

        public override string Key => id.ToString();

        public int psnId { get; set; }

        #region API DATA

        public int id { get; set; }

        public string cardNumber { get; set; }

        public string pin { get; set; }

        public int accessType { get; set; } // enum 00: normal, 01: visitor, 02: duress, 03: duress&visitor, 04: invalid

        public bool exemptPin { get; set; }

        public bool exemptAntiPassBack { get; set; }

        public bool extendedAccess { get; set; }

        public int accessGroupId { get; set; }

        public int liftAccessGroupId { get; set; }

        /// <summary>
        /// JsonIgnore keeps this value out of serialized JSON, so it exists only on the client
        /// object.
        /// </summary>
        [JsonIgnore]
        public int inScheduleLiftGroupId { get; set; }

        public DateTime? issueDate { get; set; } // issueDate 부재. v3.9.4 부터 valUntilStartDate대체. format yyyy-mm-dd hh:mm:ss

        public DateTime? returnDate { get; set; }

        public string description { get; set; }

        public bool limitedPeriodUse { get; set; } // 미사용 기능. v3.9.4부터 사용, ValUntilStartDate 의 역할. true: 설정false: 해제(무제한)

        public DateTime? startDate { get; set; } // v3.9.4 부터 사용

        public DateTime? endDate { get; set; } // v3.9.4 부터 사용

        #endregion

        #region 편의를 위한 추가 API

        public bool isLost { get; set; }

        public DateTime? lostDate { get; set; }

        public bool isUse { get; set; }

        /// <summary>
        /// Every new card starts with isChanged false.
        /// </summary>
        public bool isChanged { get; set; } = false;

        public List<int> accessGroups { get; set; }

        public int multiManRoleId { get; set; }

        #endregion

        /// <summary>
        /// The cast does no range check: any integer, even one no CardAccessType member defines,
        /// becomes an enum value without an error.
        /// </summary>
        public CardAccessType AccessType
        {
            get { return (CardAccessType) accessType; }
        }

        public bool isLdap { get; set; }
    }
}
