/*
 * Sends the bill-amount SMS to an administrator number instead of the customer. It uses the "SMS
 * Bill Amount(Admin)" key for both the message template and the provider URL template, each
 * fetched through a stored procedure. The template is filled from the bill form's text boxes, and
 * the URL is requested with one GET. The static connection is shared by both procedure calls.
 * Exceptions are logged and give "FAILED", and an empty template or empty admmobno skips sending
 * but returns "SMS SEND".
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Web;
using System.Windows.Forms;

namespace POS.Class
{
    public class SENDSMSAMTADMIN
    {
        private static SqlConnection con = new SqlConnection();
        private static SqlCommand cmd;
        private static DataLAccess dlac = new DataLAccess();
        public static string SendSms(TextBox txtCustName, string admmobno, TextBox txtBillNo, TextBox txtNAmount, string passdefmsgtype, string firm, string session)
        {
            try
            {
                string SMSContent = null;
                string workimgLink = null;
                string estpdfLink = null;
                // CreateConnection precedes the read of SqlCon, and a new connection replaces the
                // static one on each call.
                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLSMSTEXT", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                cmd.Parameters.AddWithValue("@SMSType", "SMS Bill Amount(Admin)");
                cmd.Parameters.AddWithValue("@SMSStatus", "Active");
                cmd.Parameters.AddWithValue("@SMSFirm", firm);
                cmd.Parameters.Add("@SMSText", SqlDbType.VarChar, 520);
                cmd.Parameters["@SMSText"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                // The output is populated only after execution. A DBNull value becomes "" and
                // prevents sending.
                SMSContent = cmd.Parameters["@SMSText"].Value.ToString();

                
                // The recipient here is admmobno, a plain string, so a null value is treated like
                // an empty one and nothing is sent.
                if (!string.IsNullOrEmpty(SMSContent) && !string.IsNullOrEmpty(admmobno))
                {
                    // Unlike the customer messages, a blank name is not replaced with "Customer".
                    // For example, an empty name, bill 9 and amount 80 turn "{CustomerName}
                    // {Bill/Job/AppointNo} {Bill/Job/AppointAmount}" into " 9 80".
                    SMSContent = SMSContent.Replace("{CustomerName}", txtCustName.Text.Trim()).Replace("{Bill/Job/AppointNo}", txtBillNo.Text.Trim()).Replace("{Bill/Job/AppointAmount}", txtNAmount.Text.Trim()).Replace("{Firm}", firm);

                    cmd = new SqlCommand("CALLSMSAPI", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                    cmd.Parameters.AddWithValue("@APIType", "SMS Bill Amount(Admin)");
                    cmd.Parameters.AddWithValue("@IsEnabled", "1");
                    cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                    cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();

                    
                    string smsapi = cmd.Parameters["@SMSAPI"].Value.ToString();
                    // The message is URL-encoded before the link replacements, so an @ inside it
                    // becomes %40 and cannot match a placeholder. Both link placeholders are
                    // erased because the links are null.
                    string finalSmsapi = smsapi.Replace("@MobileNo", admmobno ?? "")
                    .Replace("@Message", System.Web.HttpUtility.UrlEncode(SMSContent) ?? "")
                    .Replace("@ImageLink", workimgLink ?? "")
                    .Replace("@PdfLink", estpdfLink ?? "");
                    
                    // call api link for sms
                    ServicePointManager.Expect100Continue = true;
                    // The protocol flags are process-wide and remain set for all later requests.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3
                        | SecurityProtocolType.Tls
                        | SecurityProtocolType.Tls11
                        | SecurityProtocolType.Tls12;

                    // Error statuses and network failures throw into the catch. The response body
                    // is read fully and discarded.
                    HttpWebResponse response = (HttpWebResponse)WebRequest.Create(finalSmsapi).GetResponse();
                    Stream strReader = response.GetResponseStream();
                    StreamReader objReader = new StreamReader(strReader);
                    objReader.ReadToEnd();
                    response.Close();
                    strReader.Close();
                    objReader.Close();
                }
                return "SMS SEND";
            }
            catch (Exception ex)
            {

                Log(ex.ToString());
                return "FAILED";
            }
        }
        private static void Log(string text)
        {
            try
            {
                // One timestamped line is appended per entry, and errors while writing are
                // swallowed.
                File.AppendAllText("C:\\SLNREPORTS\\WAPPAPILOG.txt",
                    string.Format("{0:yyyy-MM-dd HH:mm:ss} - {1}\r\n", DateTime.Now, text));
            }
            catch
            {
                // ignore logging errors
            }
        }

        /// <summary>
        /// Checks if the computer is connected to the internet.
        /// </summary>
        public static bool CheckInternetConnection()
        {
            try
            {
                // Succeeds only if a read stream to the site opens; any exception returns false.
                using (var client = new WebClient())
                using (client.OpenRead("http://www.google.com"))
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
