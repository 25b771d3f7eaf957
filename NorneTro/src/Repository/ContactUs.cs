/*
 * Handles a contact form. SendMail fills EmailTemplate.html with the visitor's heading, remark and
 * contact details, then mails it from the visitor's address to the ContactEmailId mailbox.
 * GenerateEmail then fills EmailReplayTemplate.html and mails it back to the visitor from that
 * mailbox. Both sends read their SMTP settings from appSettings on each call, and the form data
 * arrives in a Models.Complaint instance. The second mail is only attempted after the first Send
 * returns, and any exception is rethrown.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Linq;
using System.Text;
using System.IO;
using System.Net;
using System.Net.Mail;
using NorneTro.Models;

namespace NorneTro.Repository
{
    public class ContactUs
    {
        SqlConnection con = null;
        SqlCommand cmd = new SqlCommand();
        
        private void OpenConnection()
        {

            con = new SqlConnection(ConfigurationManager.ConnectionStrings["dbConnection"].ConnectionString);
            if (con.State == ConnectionState.Closed)
                con.Open();

        }
        /// <summary>
        /// Uses ContactMe, Remark, FullName, EmailID and PhoneNo from the model; EmailID becomes
        /// the From address, so it must be a well-formed address.
        /// </summary>
        public void SendMail(Models.Complaint fileData)
        {
            try
            {
                string strFileName = HttpContext.Current.Server.MapPath("../Email Template/EmailTemplate.html");

                StringBuilder sb = new StringBuilder();

                //read and fill htmlbody
                sb.Append(File.ReadAllText(@strFileName));

                // StringBuilder.Replace with a null replacement removes the token, so a missing
                // ContactMe or Remark leaves that spot empty.
                sb.Replace("@Heading", fileData.ContactMe);
                sb.Replace("@Description", fileData.Remark);
                

                // Concatenation treats null fields as empty, so a missing phone leaves "Mobile No.
                // " with nothing after it.
                sb.Replace("@Signature","Name : " + fileData.FullName + "<br />Email : " + fileData.EmailID + "<br />Mobile No. " + fileData.PhoneNo);


                // The From address below is the visitor's EmailID; MailAddress throws on a null,
                // empty or malformed value before anything is sent.
                MailMessage msg = new MailMessage();
                string strSMTPHosts = ConfigurationManager.AppSettings["strSMTPHost"].ToString();
                string strPortNos = ConfigurationManager.AppSettings["strPortNo"].ToString();
                string struserName = ConfigurationManager.AppSettings["strUserName"].ToString();
                string strpassword = ConfigurationManager.AppSettings["strPassword"].ToString();

                
                    //from
                    msg.From = new MailAddress(fileData.EmailID);

                    //to
                    msg.To.Add(new MailAddress(ConfigurationManager.AppSettings["ContactEmailId"].ToString()));
                    
                    
                 msg.IsBodyHtml = true;

                 // Joins heading and name with " - ", so heading "Sales" and name "X" give "Sales
                 // - X".
                 msg.Subject = fileData.ContactMe + " - " + fileData.FullName ;

                //body
                msg.Body = sb.ToString();

                SmtpClient smtpclient = new SmtpClient(strSMTPHosts);
                smtpclient.Port = Convert.ToInt32(strPortNos);
                smtpclient.UseDefaultCredentials = false;
                smtpclient.Credentials = new NetworkCredential(struserName, strpassword);

                // GenerateEmail runs only if this send succeeds, so the visitor never gets the
                // reply when the first mail fails.
                smtpclient.Send(msg);

                msg.Dispose();
                //////// end mail

                GenerateEmail(fileData);
                
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }              
        

        /// <summary>
        /// Sends the reply mail using the same model fields; it is reached only from SendMail after
        /// the first message has gone out.
        /// </summary>
        private void GenerateEmail(Models.Complaint fileData)
        {
            try
            {
                string strFileName = HttpContext.Current.Server.MapPath("../Email Template/EmailReplayTemplate.html");

                StringBuilder sb = new StringBuilder();

                //read and fill htmlbody
                sb.Append(File.ReadAllText(@strFileName));
                // Here the body comes only from tokens in the reply template, and a null field
                // removes its token.
                sb.Replace("@Name", fileData.FullName);
                sb.Replace("@Mobile", fileData.PhoneNo);
                sb.Replace("@Email", fileData.EmailID);
                sb.Replace("@Message", fileData.Remark);

                sb.Replace("@Signature", sb.ToString());

                MailMessage msg = new MailMessage();
                string strSMTPHosts = ConfigurationManager.AppSettings["strSMTPHost"].ToString();
                string strPortNos = ConfigurationManager.AppSettings["strPortNo"].ToString();
                string struserName = ConfigurationManager.AppSettings["strUserName"].ToString();
                string strpassword = ConfigurationManager.AppSettings["strPassword"].ToString();


                 //from
                    msg.From = new MailAddress(ConfigurationManager.AppSettings["ContactEmailId"].ToString());

                    //to
                    msg.To.Add(new MailAddress(fileData.EmailID));

                 msg.IsBodyHtml = true;

                 // Uses the same subject as the first mail, so both messages share one subject
                 // line.
                 msg.Subject = fileData.ContactMe + " - " + fileData.FullName ;

                //body
                msg.Body = sb.ToString();

                SmtpClient smtpclient = new SmtpClient(strSMTPHosts);
                // Each send builds its own SmtpClient from the same four settings, so a config
                // change affects both mails alike.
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
