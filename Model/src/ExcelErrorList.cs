/*
 * Records one validation error from a spreadsheet upload: row, column, message and batch, all as
 * strings except CreatedDate.
 */
using System;

namespace Model
{
    public class ExcelErrorList
    {
        public string RowNumber { get; set; }

        public string ColomnName { get; set; }

        public string ErrorDescription { get; set; }

        public string CompanyName { get; set; }

        public string CreatedBy { get; set; }

        public string BatchNo { get; set; }

        public DateTime CreatedDate { get; set; }
    }
}
