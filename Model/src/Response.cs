/*
 * Builds API replies from a status enum whose members carry human-readable text in Description
 * attributes. Generate reads that text by reflection through GetEnumDescription and wraps one
 * Response in a list, while DataList and DataObject are left for callers to fill.
 */
namespace Model
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Reflection;

    /// <summary>
    /// Values run from 0 to 30 and are cast to int in Response, so renumbering a member changes
    /// what clients receive.
    /// </summary>
    public enum ResponseCode
    {
        [Description("Success")]
        Success = 0,
        [Description("Fail")]
        Fail = 1,
        [Description("Invalid")]
        Invalid = 2,
        [Description("Operation Successful!")]
        MsgSuccess = 3,
        [Description("Saved Successfully!")]
        MsgSave = 4,
        [Description("Updated Successfully!")]
        MsgUpdate = 5,
        [Description("Deleted Successfully!")]
        MsgDelete = 6,
        [Description("Login Successfully!")]
        MsgLogin = 7,
        [Description("Email-id not found!")]
        MsgEmailIDNotFound = 8,
        [Description("Incorrect Password!")]
        MsgPasswordIncorrect = 9,
        [Description("Operation could not be completed. Please try again later!")]
        MsgErrorTryAgain = 10,
        [Description("Unable to process your request, please contact support team!!")]
        MsgError = 11,
        [Description("Cannot delete due to dependency found!")]
        MsgDependency = 12,
        [Description("Duplicate data!")]
        MsgDuplicate = 13,
        [Description("Invalid data!")]
        MsgInvalidData = 14,
        [Description("Database Error!")]
        MsgDBError = 15,
        [Description("Email Sending Error!")]
        MsgEmailError = 16,
        [Description("No data found!")]
        MsgNoDataFound = 17,
        [Description("Mail sent to registered email-id!")]
        MsgMailSuccess = 18,
        [Description("Email sending failed!")]
        MsgMailFail = 19,
        [Description("Payment done successfully!")]
        MsgPaymentDone = 20,
        [Description("Invalid UserName and Password!")]
        MsgInvalidUser = 21,
        [Description("Please, OTP varify first!")]
        MsgOTPVarify = 22,
        [Description("Duplicate MobileNo found!")]
        MsgDuplicateMobileNo = 23,
        [Description("No Duplicate data found!")]
        MsgNoDuplicatedata = 24,
        [Description("Invalid OTP!")]
        MsgInvalidOTP = 25,
        [Description("Password Changed Successfully!")]
        MsgChangePassword = 26,
        [Description("Send Notification Successfully!")]
        MsgSendNotification = 27,
        [Description("Access Denied, You don't have permission to access on this server.")]
        AccessDeniedMsg = 28,
        [Description("Verified Successfully")]
        Verification = 29,
        [Description("Invalid User")]
        InvalidUser=30,
    }

    public class Response
    {
        /// <summary>
        /// Holds the int value of a ResponseCode member, not the enum itself.
        /// </summary>
        public int ResponseCode { get; set; }
        public string ResponseString { get; set; }
        public int MsgCode { get; set; }
        public string MsgString { get; set; }
        /// <summary>
        /// A public field rather than a property, so reflection that lists only properties skips
        /// it.
        /// </summary>
        public IList DataList;
        public object DataObject { get; set; }
        /// <summary>
        /// Finds the enum member's field by its name and returns the text of its first Description,
        /// else the member name; for example, MsgSave gives "Saved Successfully!". The value must
        /// be a named member, because the lookup uses the text that ToString returns.
        /// </summary>
        public static string GetEnumDescription(Enum value)
        {
            FieldInfo fi = value.GetType().GetField(value.ToString());

            DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

            if (attributes != null && attributes.Length > 0)
            {
                return attributes[0].Description;
            }
            // Reached when a member has no Description, so a new member added without one shows
            // its own name.
            return value.ToString();
        }

        /// <summary>
        /// Returns a one-item list; for example, Generate(Success, MsgSave) yields codes 0 and 4
        /// with the texts "Success" and "Saved Successfully!", and leaves DataList and DataObject
        /// null.
        /// </summary>
        public static List<Response> Generate(ResponseCode pResponseCode, ResponseCode pMsgCode)
        {
            List<Response> lst = new List<Response>();
            Response r = new Response();
            r.ResponseCode = (int)pResponseCode;
            r.ResponseString = GetEnumDescription(pResponseCode);
            r.MsgCode = (int)pMsgCode;
            r.MsgString = GetEnumDescription(pMsgCode);
            lst.Add(r);
            return lst;
        }
    }

}
