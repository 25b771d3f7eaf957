/*
 * Holds the member rules for one GMC policy term: age limits and maximum counts per relation,
 * linked to a quote and a policy reference. Every limit is a plain int, and nothing here checks
 * that minimums stay below maximums.
 */
namespace Model
{
    using System;

    public class GMCPolicyTerm
    {
        public int GMCPolicyTermId { get; set; }
        public int QuoteID { get; set; }
        /// <summary>
        /// Kept as a string, unlike IsActive, so its accepted values are set by whoever fills it.
        /// </summary>
        public string isFloater { get; set; }
        public int MinAge { get; set; }
        public int MaxAge { get; set; }
        public int MaxNoOfFamityMem { get; set; }
        public int Spouse_Max_No { get; set; }
        public int Spouse_Max_Age { get; set; }
        public int Children_Max_no { get; set; }
        public int Child_Min_age { get; set; }
        public int Child_Max_age { get; set; }
        public int Parents_Inlaws_Max_no { get; set; }
        public int Parent_Max_Age { get; set; }
        public int Brother_Max_no { get; set; }
        public int Brother_Max_age { get; set; }
        public int Sister_Max_no { get; set; }
        public int Sister_Max_age { get; set; }
        public int Others_Max_no { get; set; }
        public int Others_Max_age { get; set; }
        /// <summary>
        /// Plain int flags and counts; their meaning is decided by callers, not by this class.
        /// </summary>
        public int In_lieu_of_parents { get; set; }
        public int Parent_F { get; set; }
        public int Parent_M { get; set; }
        public int Parent_T { get; set; }
        public int Parent_Replacement { get; set; }
        public int Parent_Replacement_allowed { get; set; }
        public int children_limit { get; set; }
        public string decleration_By { get; set; }
        public string declaration_mail_id { get; set; }
        public string endt_generated { get; set; }
        public int Created_By { get; set; }
        /// <summary>
        /// Non-nullable, so an instance that never sets it holds DateTime.MinValue.
        /// </summary>
        public System.DateTime Created_Date { get; set; }
        public bool IsActive { get; set; }
        public int PolicyEndtRefID { get; set; }
    }
}
