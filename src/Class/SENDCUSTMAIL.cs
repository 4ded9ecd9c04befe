/*
 * Sends a plain-text email through Gmail's SMTP server on port 587 with SSL, logging in as the
 * sender with the given password. Any failure is rethrown to the caller.
 */
using System;
using System.Data.SqlClient;
using System.Net;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Web;
using System.Windows.Forms;

namespace POS.Class
{
    class SENDCUSTMAIL
    {
       
        public static void Email_Without_Attachment(string ToEmail, string Subj, string Message, string SenderEmail, string SenderPassword)
        {
            try
            {
                MailMessage MessageSendMail = new MailMessage();

                

                SmtpClient smtp = new SmtpClient("smtp.gmail.com");
                MessageSendMail.From = new MailAddress(SenderEmail);
                MessageSendMail.Subject = Subj;
                MessageSendMail.Body = Message;
                MessageSendMail.IsBodyHtml = false; 

                // receivers
                foreach (var recv in ToEmail.Split(','))
                {
                    if (!string.IsNullOrEmpty(recv))
                    MessageSendMail.To.Add(new MailAddress(recv));
                }
                
                // smtp settings
                smtp.EnableSsl = true;
                System.Net.NetworkCredential NetworkCred = new System.Net.NetworkCredential();
                NetworkCred.UserName = MessageSendMail.From.Address;
                NetworkCred.Password = SenderPassword;
                smtp.UseDefaultCredentials = true;
                // Credentials must be set after UseDefaultCredentials so the sender's login
                // replaces the default credentials. Swapping the two lines would leave the
                // defaults in place.
                smtp.Credentials = NetworkCred;
                smtp.Port = 587;

                // send
                smtp.Send(MessageSendMail);
            }
            catch (Exception ex)
            {
                ex.ToString();
                // Rethrows with the original stack trace, so callers see the SMTP or address error
                // unchanged.
                throw;
            }
        
        }

    }
}
