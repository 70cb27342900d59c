/*
 * Holds a mustering report from the reports URL: an area's id and name, a count, a description and
 * the list of people recorded for it. Each MusterDetails row gives a person's name, employee
 * number, card, phone and company, along with the door, board, reader and controller data and the
 * time of the event.
 */
namespace Rensato.Jaltetia.Api.Model
{
    using System;
    using System.Collections.Generic;

    public class Muster : JaltetiaBase
    {
        private readonly string RESOURCE_URI = "mustering/";

        public Muster()
        {
        }

        public override string Uri => REPORTS_URL + RESOURCE_URI;

        /// <summary>
        /// An empty Key means muster entries are not addressed one by one.
        /// </summary>
        public override string Key => string.Empty;

        public int areaId { get; set; }

        public string areaName { get; set; }

        // 대기인원 수
        public int count { get; set; }

        public string description { get; set; }

        /// <summary>
        /// The constructor does not create this list, so it stays null until set or deserialized.
        /// </summary>
        public List<MusterDetails> details { get; set; }
    }

    public class MusterDetails
    {
        public int psnId { get; set; }
        public string firstName { get; set; }
        public string middleName { get; set; }
        public string lastName { get; set; }
        public string employeeNo { get; set; }
        public string cardNumber { get; set; }
        public string phoneMobile { get; set; }
        public int cmpId { get; set; }
        public string cmpName { get; set; }

        // 대기리더 정보
        public int doorId { get; set; }
        public string doorName { get; set; }
        public int blfId { get; set; }
        public string blfName { get; set; }

        public int controllerId { get; set; }
        public int boardNo { get; set; }
        public int readerId { get; set; }
        public string readerName { get; set; }

        public DateTime occuredDateTime { get; set; }
    }
}
