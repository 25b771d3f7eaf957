/*
 * Represents one employee row, with per-policy ids, sums and leaving dates kept as separate
 * properties for the GMC, GPA, GTL and GG policies. Most dates exist twice, as a nullable DateTime
 * and a matching string with a Str suffix; the class has no logic, so callers must fill each side
 * themselves.
 */
using System;

namespace Model
{
    public class Employee
    {
        public long id { get; set; }
        public string EmpId { get; set; }
        public long ClientId { get; set; }
        public string CompanyName { get; set; }
        public string EmpName { get; set; }
        public string Relation { get; set; }
        public string Gender { get; set; }
        public DateTime? DOB { get; set; }
        public string DOBStr { get; set; }
        /// <summary>
        /// Stored apart from DOB; nothing here derives one from the other, so the two can disagree.
        /// </summary>
        public long Age { get; set; }
        public string AgeBand { get; set; }
        public DateTime? DateOfJoining { get; set; }
        public string DateOfJoiningStr { get; set; }
        public DateTime? StartDate { get; set; }
        public string StartDateStr { get; set; }
        public DateTime? EndDate { get; set; }
        public string EndDateStr { get; set; }
        public string CreatedOn { get; set; }
        public long CreatedBy { get; set; }
        public string CreatedBystr { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// Each policy id is a long that defaults to 0 when unset, as do the SI_ amounts below.
        /// </summary>
        public long GMCPolicyID { get; set; }
        public long GPAPolicyID { get; set; }
        public long GTLPolicyID { get; set; }
        public long GGPolicyID { get; set; }
        /// <summary>
        /// Plain leaving date with no policy suffix, kept beside the GPA, GTL and GG variants
        /// further down.
        /// </summary>
        public DateTime? DateOfLeaving { get; set; }
        public string DateOfLeavingStr { get; set; }
        public string FilePath { get; set; }
        public long UploadEmployeeId { get; set; }
        public string Nationality { get; set; }
        public string Grade { get; set; }
        public decimal CTC { get; set; }
        public string Location { get; set; }

        public string EmailID { get; set; }
        public decimal SI_GG { get; set; }
        public decimal SI_GMC { get; set; }
        public decimal SI_GPA { get; set; }
        public decimal SI_GTL { get; set; }
        public long CompanyGroupId { get; set; }
        public long DeclarationTaskID { get; set; }

        public DateTime? DateOfLeaving_GPA { get; set; }
        public DateTime? DateOfLeaving_GTL { get; set; }
        public DateTime? DateOfLeaving_GG { get; set; }

        public string DateOfLeaving_GPAStr { get; set; }
        public string DateOfLeaving_GTLStr { get; set; }
        public string DateOfLeaving_GGStr { get; set; }
    }
}
