/*
 * Sends the appointment-amount SMS. Two stored procedures supply a message template and a provider
 * URL template, both are filled from the form's text boxes, and one HTTP GET goes to the resulting
 * URL. The static connection and command serve both database steps and are opened and closed
 * around each. Exceptions are logged and reported as "FAILED". Otherwise "SMS SEND" is returned,
 * even when an empty template or empty mobile number meant nothing was sent.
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
    internal class SENDAPPOINTSMS
    {
        private static SqlConnection con = new SqlConnection();
        private static SqlCommand cmd;
        private static DataLAccess dlac = new DataLAccess();
        public static string SendSms(TextBox txtCustomerName, TextBox txtMobileNo, TextBox txtOrderNo, TextBox txtGROSSAMT, string passdefmsgtype, string firm, string session)
        {
            try
            {
                string MesType = null;
                string SMSContent = null;
                string workimgLink = null;
                string estpdfLink = null;
                // CreateConnection is called before SqlCon is read, and a fresh SqlConnection is
                // built from its connection string on every call.
                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLSMSTEXT", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                cmd.Parameters.AddWithValue("@SMSType", "SMS Appoint Amount");
                cmd.Parameters.AddWithValue("@SMSStatus", "Active");
                cmd.Parameters.AddWithValue("@SMSFirm", firm);
                cmd.Parameters.Add("@SMSText", SqlDbType.VarChar, 520);
                cmd.Parameters["@SMSText"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                // The output parameter is filled only after ExecuteNonQuery. A DBNull result
                // becomes an empty string here, which later stops the send.
                SMSContent = cmd.Parameters["@SMSText"].Value.ToString();

                MesType = txtCustomerName.Text.Trim();
                //Appoint Details
                if (string.IsNullOrEmpty(MesType))
                {
                    MesType = "Customer";
                }
                if (!string.IsNullOrEmpty(SMSContent) && !string.IsNullOrEmpty(txtMobileNo.Text.Trim()))
                {
                    // For example, the template "Hi {CustomerName}, appointment
                    // {Bill/Job/AppointNo} amount {Bill/Job/AppointAmount}" with a blank name,
                    // order 12 and amount 500 becomes "Hi Customer, appointment 12 amount 500".
                    SMSContent = SMSContent.Replace("{CustomerName}", MesType).Replace("{Bill/Job/AppointNo}", txtOrderNo.Text.Trim()).Replace("{Bill/Job/AppointAmount}", txtGROSSAMT.Text.Trim()).Replace("{Firm}", firm);

                    cmd = new SqlCommand("CALLSMSAPI", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                    cmd.Parameters.AddWithValue("@APIType", "SMS Appoint Amount");
                    cmd.Parameters.AddWithValue("@IsEnabled", "1");
                    cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                    cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();

                    

                    string smsapi = cmd.Parameters["@SMSAPI"].Value.ToString();
                    // The message is URL-encoded before the later replacements, so spaces become +
                    // and any @ becomes %40. This keeps text such as @PdfLink inside the message
                    // from being substituted. Both link placeholders are removed because the links
                    // are null.
                    string finalSmsapi = smsapi.Replace("@MobileNo", txtMobileNo.Text.Trim() ?? "")
                    .Replace("@Message", System.Web.HttpUtility.UrlEncode(SMSContent) ?? "")
                    .Replace("@ImageLink", workimgLink ?? "")
                    .Replace("@PdfLink", estpdfLink ?? "");
                    
                    // call api link for sms
                    ServicePointManager.Expect100Continue = true;
                    // These ServicePointManager settings are process-wide and stay in force for
                    // every later web request the program makes.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3
                        | SecurityProtocolType.Tls
                        | SecurityProtocolType.Tls11
                        | SecurityProtocolType.Tls12;

                    // GetResponse throws a WebException for an error status or an unreachable
                    // host, which lands in the catch. The response body is read to the end and
                    // discarded.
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
                // Each entry is one line holding a local timestamp in yyyy-MM-dd HH:mm:ss form, a
                // dash and the text. A failure to write is swallowed, so it cannot change the
                // SendSms result.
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
                // Returns true only if a read stream to the site opens; any exception gives false.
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
