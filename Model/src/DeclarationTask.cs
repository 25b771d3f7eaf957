/*
 * Describes one declaration task for a company policy, with RM and RE names plus their mobiles and
 * emails, all as plain strings.
 */
namespace Model
{
    using System;

    public class DeclarationTask
    {
        public long DeclarationTaskID { get; set; }
        public long CompanyID { get; set; }
        public string CompanyshortName { get; set; }
        public long Policy_endt_ref_id { get; set; }
        public string PolicyNo { get; set; }
        public string RM { get; set; }
        public string RE { get; set; }
        public string MonthYear { get; set; }
        public string DueDate { get; set; }
        public string TaskStatus { get; set; }
        public string Remark { get; set; }
        public string Attachment { get; set; }
        /// <summary>
        /// The only DateTime-typed member; DueDate, CreatedOn and MonthYear are strings whose
        /// format this class does not fix.
        /// </summary>
        public Nullable<System.DateTime> CompletedOn { get; set; }
        public string CreatedOn { get; set; }
        public string ContactPerEmail { get; set; }
        public string ContactInsPerEmail { get; set; }
        public string RM_Mobile { get; set; }
        public string RM_Email { get; set; }
        public string RE_Mobile { get; set; }
        public string RE_Email { get; set; }
    }
}
