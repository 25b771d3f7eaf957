/*
 * Carries one claim row as settable properties with no logic, holding both display text and
 * numeric ids for status, insurer and subtype. Dates come twice, as a nullable DateTime and as a
 * string, and nothing here keeps each pair in step.
 */
using System;

namespace Model
{
    public class Claims
    {
        public long claimentry_id { get; set; }
        public string employeeNo { get; set; }
        public string employeeName { get; set; }
        public string identification_name { get; set; }
        public string identification_no { get; set; }        
        public string PolicyNo { get; set; }
        public string  PolicySubType { get; set; }
        public string InsClaimNo { get; set; }
        public long TPANo { get; set; }
        public DateTime? IntimationDate { get; set; }
        public string IntimationDateStr { get; set; }
        /// <summary>
        /// Decimal, so amounts keep exact fractional values; it defaults to 0 when unset.
        /// </summary>
        public decimal EstimateAmt { get; set; }
        public string MainClaimStatus { get; set; }
        public string SubClaimStatus { get; set; }
        public long mainclaimstatus_id { get; set; }
        public long insurercompany_id { get; set; }
        public long policysubtype_id { get; set; }
        public string document_name { get; set; }
        public DateTime? Docreceived_date { get; set; }
        public string DocreceivedDate { get; set; }
        public string DocStatus { get; set; }
           
    }
}
