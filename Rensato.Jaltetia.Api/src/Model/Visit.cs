/*
 * Models a visit under the visitor management URI: the host, purpose, note, the visiting person's
 * psnId, registration and expiry dates, check-in and check-out times, a status code and the nested
 * Visitor record.
 */
namespace Rensato.Jaltetia.Api.Model
{
    using System;

    public class Visit : JaltetiaBase
    {
        private readonly string RESOURCE_URI = "visits/";

        public Visit()
        {
        }

        public override string Uri => VISITORMANAGEMENT_URI + RESOURCE_URI;

        public override string Key => id.ToString();

        public int id { get; set; }

        public int hostId { get; set; }

        public string hostName { get; set; }

        public string purpose { get; set; }

        public string note { get; set; }

        public int psnId { get; set; }

        /// <summary>
        /// The dates are nullable, so an unset date stays null rather than DateTime.MinValue.
        /// </summary>
        public DateTime? registerDate { get; set; }

        public DateTime? expiryDate { get; set; }

        // 이벤트 번호 0: 일반방문자 등록, 1: 운영자에 의한 체크인 2: 운영자에 의한 체크아웃 3: 워치맨에 의한 체크인 4. 워치맨에 의한 체크아웃, 5: 예약
        public int status { get; set; }

        public DateTime? checkInTime { get; set; }

        public DateTime? checkOutTime { get; set; }

        /// <summary>
        /// The constructor does not create a Visitor, so this stays null until assigned.
        /// </summary>
        public Visitor visitor { get; set; }
    }
}
