/*
 * Holds one meal count report row: a person id and a count per reader. Its address is the reports
 * URL plus mealcount/, and its Key always returns an empty string.
 */
using System;
using System.Collections.Generic;

namespace Rensato.Jaltetia.Api.Model.Report
{
    public class MealCount : JaltetiaBase
    {
        private readonly string RESOURCE_URI = "mealcount/";

        public override string Uri
        {
            get { return REPORTS_URL + RESOURCE_URI; }
        }

        public override string Key
        {
            get { return string.Empty; }
        }

        public int psnId { get; set; }
        /// <summary>
        /// readerCounts has no initializer, so it is null until assigned.
        /// </summary>
        public List<ReaderCount> readerCounts { get; set; }

        public class ReaderCount
        {
            public int readerId { get; set; }
            public int count { get; set; }
        }
    }
}
