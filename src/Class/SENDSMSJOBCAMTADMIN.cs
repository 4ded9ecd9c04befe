/*
 * Sends an administrator a text message about a cancelled bill, job or appointment amount. The
 * message template is fetched with CALLSMSTEXT under the fixed type "SMS Job Cancel
 * Amount(Admin)". Its customer, order and cancel-amount tokens are filled from text boxes, and the
 * gateway URL template is fetched with CALLSMSAPI under the same type. After the mobile number and
 * encoded message are put into the URL, an HTTP GET sends it. Any exception is written to the log
 * file, and the result is then "FAILED".
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Web;

namespace POS.Class
{
    public class SENDSMSJOBCAMTADMIN
    {
        /// <summary>
        /// These shared statics are rebuilt on each call to SendSms.
        /// </summary>
        static SqlConnection con = new SqlConnection();
        static DataLAccess dlac = new DataLAccess();
        private static SqlCommand cmd;

        /// <summary>
        /// admmobno is the recipient, and the cancelled amount is taken from txtGROSSAMT.
        /// </summary>
        public static string SendSms(TextBox txtCustomerName, string admmobno, TextBox txtOrderNo, string oldbillamt, TextBox txtGROSSAMT, string passdefmsgtype, string firm, string session)
        {
            try
            {
                string url = "", SendMessageText = "";

                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLSMSTEXT", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                // This type string selects the template, and it is reused as @APIType so the
                // gateway URL matches it.
                cmd.Parameters.AddWithValue("@SMSType", "SMS Job Cancel Amount(Admin)");
                cmd.Parameters.AddWithValue("@SMSStatus", "Active");
                cmd.Parameters.AddWithValue("@SMSFirm", firm);
                cmd.Parameters.Add("@SMSText", System.Data.SqlDbType.VarChar, 520);
                cmd.Parameters["@SMSText"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                // A null value from the procedure comes back as DBNull, which ToString turns into
                // "".
                SendMessageText = cmd.Parameters["@SMSText"].Value.ToString();

                // If either the template or admmobno is empty, the send is skipped and "SMS SEND"
                // is still returned.
                if (!string.IsNullOrEmpty(SendMessageText) && !string.IsNullOrEmpty(admmobno))
                {
                    // For example, "{Bill/Job/AppointNo} cancelled,
                    // {Bill/Job/AppointCancelAmount}" with order "77" and amount box "250" becomes
                    // "77 cancelled, 250". A blank name box gives an empty name.
                    SendMessageText = SendMessageText.Replace("{CustomerName}", txtCustomerName.Text.Trim()).Replace("{Bill/Job/AppointNo}", txtOrderNo.Text.Trim()).Replace("{Bill/Job/AppointCancelAmount}", txtGROSSAMT.Text.Trim()).Replace("{Firm}", firm);

                    cmd = new SqlCommand("CALLSMSAPI", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                    cmd.Parameters.AddWithValue("@APIType", "SMS Job Cancel Amount(Admin)");
                    cmd.Parameters.AddWithValue("@IsEnabled", "1");
                    cmd.Parameters.Add("@SMSAPI", System.Data.SqlDbType.VarChar, 1050);
                    cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();
                    url = cmd.Parameters["@SMSAPI"].Value.ToString();

                    // URL encoding turns spaces into "+" and escapes symbols such as "&", so the
                    // message cannot break the query string.
                    url = url.Replace("@MobileNo", admmobno ?? "").Replace("@Message", HttpUtility.UrlEncode(SendMessageText) ?? "").Replace("@ImageLink", "" ?? "").Replace("@PdfLink", "" ?? "");

                    ServicePointManager.Expect100Continue = true;
                    // This is a global ServicePointManager setting, and it stays in force after
                    // the call returns.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                    // A 4xx or 5xx status throws a WebException, which is caught below. An empty
                    // URL throws already in Create.
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    Stream dataStream = response.GetResponseStream();
                    StreamReader reader = new StreamReader(dataStream);
                    string responseFromServer = reader.ReadToEnd();
                    response.Close();
                    dataStream.Close();
                    reader.Close();
                }

                // Reaching this line means either the request succeeded or the send was skipped.
                return "SMS SEND";
            }
            catch (Exception ex)
            {
                Log(ex.ToString());
                return "FAILED";
            }
        }

        /// <summary>
        /// Writes "timestamp - text" as one appended line. Errors are ignored.
        /// </summary>
        private static void Log(string text)
        {
            try
            {
                string logFilePath = @"C:\SLNREPORTS\WAPPAPILOG.txt";

                // Write text to the log file with a timestamp
                File.AppendAllText(logFilePath, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} - {text}\r\n");
            }
            catch (Exception ex)
            {
                // Fallback in case logging to file fails
            }
        }

        /// <summary>
        /// true means a fixed public page answered. false covers any exception.
        /// </summary>
        public static bool CheckInternetConnection()
        {
            try
            {
                using (var client = new WebClient())
                {
                    using (var stream = client.OpenRead("http://www.google.com"))
                    {
                        return true;
                    }
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
