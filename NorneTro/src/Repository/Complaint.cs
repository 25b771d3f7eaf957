/*
 * Stores a complaint and mails the complainant an acknowledgement. Insert opens a connection from
 * the dbConnection string into the shared con field, runs the insert procedure and reads its
 * scalar result as the new complaint ID. A nonzero ID goes to SendAckMail, which reads the
 * complaint back through a second procedure on its own connection. It then fills an HTML template
 * with those columns and a signature file and sends it over SMTP, using host, port and credentials
 * from appSettings. Exceptions from either step are rethrown to the caller.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Linq;
using System.Text;
using NorneTro.Models;

using System.IO;
using System.Net;
using System.Net.Mail;

namespace NorneTro.Repository
{
    public class Complaint
    {
        /// <summary>
        /// Shared by OpenConnection and Insert; every Insert call replaces it with a new
        /// connection.
        /// </summary>
        SqlConnection con = null;
        SqlCommand cmd = new SqlCommand();
        
        private void OpenConnection()
        {

            con = new SqlConnection(ConfigurationManager.ConnectionStrings["dbConnection"].ConnectionString);
            if (con.State == ConnectionState.Closed)
                con.Open();

        }
        /// <summary>
        /// Returns true whenever no exception is thrown, including when the procedure returns 0 and
        /// no mail is sent.
        /// </summary>
        public bool Insert(Models.Complaint fileData)
        {            
            try
            {
                OpenConnection();

                cmd = new SqlCommand("SP_InsertIrdaComplaint", con);
                cmd.Parameters.Add("@Category", SqlDbType.VarChar, 20).Value = fileData.Category;
                cmd.Parameters.Add("@BrokersOfficeWhereComplaintReceive", SqlDbType.NVarChar, 500).Value = fileData.BrokersOfficeWhereComplaintReceive;
                // Null policy and claim numbers are sent as DBNull.Value, because an ADO.NET
                // parameter whose Value is a C# null is not passed to the procedure at all.
                if (fileData.PolicyNo == null)
                    cmd.Parameters.Add("@PolicyNo", SqlDbType.NVarChar, 20).Value = DBNull.Value;
                else
                    cmd.Parameters.Add("@PolicyNo", SqlDbType.NVarChar, 20).Value = fileData.PolicyNo;
                if (fileData.ClaimNo == null)
                    cmd.Parameters.Add("@ClaimNo", SqlDbType.NVarChar, 20).Value = DBNull.Value;
                else
                    cmd.Parameters.Add("@ClaimNo", SqlDbType.NVarChar, 20).Value = fileData.ClaimNo;
                cmd.Parameters.Add("@ComplaintantName", SqlDbType.NVarChar, 100).Value = fileData.ComplaintantName;
                cmd.Parameters.Add("@BriefSummaryOfComplaint ", SqlDbType.NVarChar, 500).Value = fileData.BriefSummaryOfComplaint;
                cmd.Parameters.Add("@EmailID", SqlDbType.NVarChar, 50).Value = fileData.EmailID;

                
                cmd.CommandType = CommandType.StoredProcedure;

                // ExecuteScalar reads the first column of the first row; an empty result gives
                // null, which Convert.ToInt64 turns into 0, so no mail is sent.
                long result = Convert.ToInt64(cmd.ExecuteScalar());

                if (result != 0)
                {
                    // Mail goes out while the insert connection is still open; a mail failure
                    // propagates out of Insert after the row is already stored.
                    SendAckMail(result);

                    con.Close();
                }
            }
            catch (Exception ex)
            {
                   throw ex;
            }
            return true;

        }
        private void SendAckMail(long ComplaintID)
        {
            try
            {
                // These locals shadow the fields, so the lookup runs on its own connection and
                // leaves Insert's connection untouched.
                SqlConnection con = null;
                SqlCommand cmd = new SqlCommand();                
                DataTable dt = new DataTable();

                con = new SqlConnection(ConfigurationManager.ConnectionStrings["dbConnection"].ConnectionString);
                if (con.State == ConnectionState.Closed)
                    con.Open();


                cmd = new SqlCommand("SP_GetIRDACompalintDetailsByComplaintID", con);               
                cmd.Parameters.Add("@ComplaintID", SqlDbType.BigInt).Value = ComplaintID;
                cmd.CommandType = CommandType.StoredProcedure;

                SqlDataReader dr = cmd.ExecuteReader();
                // The DataTable keeps the row after the reader and connection close, so the
                // template and SMTP work below runs disconnected.
                dt.Load(dr);
                dr.Close();
                cmd.Dispose();
                con.Close();
                


                //////// for mail            

                string strFileName = HttpContext.Current.Server.MapPath("../Email Template/ComplaintEmailTemplate.html");

                // MapPath resolves "../" against the current request's path, so both files depend
                // on the calling URL, and HttpContext.Current must be non-null.
                string filepath = HttpContext.Current.Server.MapPath("../Email Template/Signature1.html");

                StringBuilder sb = new StringBuilder();

                //read and fill htmlbody
                sb.Append(File.ReadAllText(@strFileName));

                // Only the first row is used, and an empty result throws here;
                // StringBuilder.Replace swaps every occurrence, so two @Name tokens both get the
                // name.
                sb.Replace("@ComplaintNo", dt.Rows[0]["ComplaintID"].ToString());
                // Formatted day first with two-digit day and month, then a four-digit year,
                // separated by slashes.
                sb.Replace("@ComplaintDate", Convert.ToDateTime(dt.Rows[0]["ComplaintDate"]).ToString("dd/MM/yyyy"));
                sb.Replace("@Name", dt.Rows[0]["ComplaintantName"].ToString());
                sb.Replace("@ComplaintFor", dt.Rows[0]["Category"].ToString());
                // The @ReferenceNo token takes the policy number; a database null becomes an empty
                // string through DBNull.ToString.
                sb.Replace("@ReferenceNo", dt.Rows[0]["PolicyNo"].ToString());
                sb.Replace("@Description", dt.Rows[0]["BriefSummaryOfComplaint"].ToString());

                // The signature is inserted last, so any tokens inside its HTML are left as they
                // are.
                sb.Replace("@Signature", File.ReadAllText(@filepath));


                MailMessage msg = new MailMessage();
                // All four keys must exist in appSettings; a missing key makes ToString throw a
                // NullReferenceException.
                string strSMTPHosts = ConfigurationManager.AppSettings["strSMTPHost"].ToString();
                string strPortNos = ConfigurationManager.AppSettings["strPortNo"].ToString();
                string struserName = ConfigurationManager.AppSettings["strUserName"].ToString();
                string strpassword = ConfigurationManager.AppSettings["strPassword"].ToString();


                //from
                msg.From = new MailAddress("donotreply@zensatec.example", "ZensaTec");

                //to
                msg.To.Add(new MailAddress(dt.Rows[0]["EmailID"].ToString()));


                msg.IsBodyHtml = true;

                // There is no separator before the ID, so ID 42 gives a subject ending in
                // "Complaint42".
                msg.Subject = "ZensaTec Complaint" + dt.Rows[0]["ComplaintID"].ToString();

                //body
                msg.Body = sb.ToString();

                SmtpClient smtpclient = new SmtpClient(strSMTPHosts);

                // The port setting must parse as an integer, or Convert.ToInt32 throws a
                // FormatException.
                smtpclient.Port = Convert.ToInt32(strPortNos);
                smtpclient.UseDefaultCredentials = false;
                smtpclient.Credentials = new NetworkCredential(struserName, strpassword);

                smtpclient.Send(msg);

                msg.Dispose();
                //////// end mail            

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }      

       
     
    }
}
