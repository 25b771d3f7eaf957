/*
 * Defines the user account record and a record of auth token details, both as plain settable
 * properties with no logic.
 */
namespace Model
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public class User
    {
        public long UserId { get; set; }
        public Int64 CompanyId { get; set; }
        /// <summary>
        /// A DataAnnotations limit that only a validator enforces; assigning a longer name here
        /// still succeeds.
        /// </summary>
        [StringLength(50)]
        public string Name { get; set; }
        public string EmailId { get; set; }
        public string Password { get; set; }
        public Int64 RoleId { get; set; }
        public string RoleName { get; set; }
        public string CompanyName { get; set; }
        /// <summary>
        /// IsVerified and IsActive are Int64 rather than bool, so any number fits.
        /// </summary>
        public Int64 IsVerified { get; set; }
        public Int64 IsActive { get; set; }
        public DateTime CreatedOn { get; set; }
        public Int64 CreatedBy { get; set; }
        public string Flag { get; set; }
        public string VerificationCode { get; set; }
        public string UserType { get; set; }
        public string UserName { get; set; }
        public bool RemberMe { get; set; }
    }

    public class UserAuth
    {
        public Int64 UserID { get; set; }
        public string AccessToken { get; set; }
        public string TokenType { get; set; }
        /// <summary>
        /// Stored apart from IssuedOn and ExpireOn; nothing here computes one from the others.
        /// </summary>
        public Int64 ExpiresIn { get; set; }
        public string RefreshToken { get; set; }
        public string Username { get; set; }
        public DateTime IssuedOn { get; set; }
        public DateTime ExpireOn { get; set; }
        public string Token { get; set; }
        public string UserType { get; set; }
    }
}
