/*
 * Defines two policy shapes: Policy adds a sum insured, an age band and a grade to a reference id,
 * while PolicyObject carries display fields with dates as strings.
 */
namespace Model
{
    public class Policy
    {
        public long PolicyReferenceId { get; set; }
        public string OriginalPolicyId { get; set; }
        public int PolicySubTypeId { get; set; }
        public decimal PolicySIAmount { get; set; }
        /// <summary>
        /// AgeFrom and AgeTo are decimals, and nothing checks that AgeFrom is not above AgeTo.
        /// </summary>
        public decimal AgeFrom { get; set; }
        public decimal AgeTo { get; set; }
        public string Grade { get; set; }
    }


    public class PolicyObject
    {
        public long PolicyReferenceId { get; set; }
        public string OriginalPolicyId { get; set; }
        public string Tag { get; set; }
        public string PolicyTypeName { get; set; }
        public string PolicySubTypeName { get; set; }
        /// <summary>
        /// Dates are strings, so their format depends on whoever fills them.
        /// </summary>
        public string PolicyStartDate { get; set; }
        public string PolicyEndDate { get; set; }
        public decimal SA_AoA { get; set; }
        public decimal Gross_Premium { get; set; }
        public string CompanyShortName { get; set; }
        public string PolicyOrEndt { get; set; }
        public string LeadInsurer { get; set; }

    }
}
