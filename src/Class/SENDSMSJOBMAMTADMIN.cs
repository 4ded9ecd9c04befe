/*
 * Sends an administrator a text message about a modified bill, job or appointment amount, showing
 * both the old and the new value. CALLSMSTEXT supplies the template for "SMS Job Modify
 * Amount(Admin)", which is filled from the customer and order boxes, the passed old amount and the
 * gross amount box. CALLSMSAPI then supplies the gateway URL template under the same type. The URL
 * is completed and requested with an HTTP GET. Any exception during these steps makes SendSms
 * return "FAILED".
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
    public class SENDSMSJOBMAMTADMIN
    {
        /// <summary>
        /// The statics are overwritten each time SendSms starts.
        /// </summary>
        static SqlConnection con = new SqlConnection();
        static DataLAccess dlac = new DataLAccess();
        private static SqlCommand cmd;

        /// <summary>
        /// oldbillamt is inserted as given, without trimming. The new amount comes from txtGROSSAMT
        /// after trimming.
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
                // The same type string is reused as @APIType, which ties the template to its
                // gateway URL.
                cmd.Parameters.AddWithValue("@SMSType", "SMS Job Modify Amount(Admin)");
                cmd.Parameters.AddWithValue("@SMSStatus", "Active");
                cmd.Parameters.AddWithValue("@SMSFirm", firm);
                cmd.Parameters.Add("@SMSText", System.Data.SqlDbType.VarChar, 520);
                cmd.Parameters["@SMSText"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                // An output parameter can be read only after ExecuteNonQuery. A DBNull value
                // yields "".
                SendMessageText = cmd.Parameters["@SMSText"].Value.ToString();

                // No template or no admmobno means no message is sent, yet the result is still
                // "SMS SEND".
                if (!string.IsNullOrEmpty(SendMessageText) && !string.IsNullOrEmpty(admmobno))
                {
                    // For example, "{Bill/Job/AppointNo}: {Bill/Job/AppointOldAmount} to
                    // {Bill/Job/AppointNewAmount}" with order "12", old amount "300" and new
                    // amount "350" becomes "12: 300 to 350".
                    SendMessageText = SendMessageText.Replace("{CustomerName}", txtCustomerName.Text.Trim()).Replace("{Bill/Job/AppointNo}", txtOrderNo.Text.Trim()).Replace("{Bill/Job/AppointOldAmount}", oldbillamt).Replace("{Bill/Job/AppointNewAmount}", txtGROSSAMT.Text.Trim()).Replace("{Firm}", firm);

                    cmd = new SqlCommand("CALLSMSAPI", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                    cmd.Parameters.AddWithValue("@APIType", "SMS Job Modify Amount(Admin)");
                    cmd.Parameters.AddWithValue("@IsEnabled", "1");
                    cmd.Parameters.Add("@SMSAPI", System.Data.SqlDbType.VarChar, 1050);
                    cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();
                    url = cmd.Parameters["@SMSAPI"].Value.ToString();

                    // The message is URL-encoded, so "a b" becomes "a+b". The image and PDF tokens
                    // are replaced with empty text.
                    url = url.Replace("@MobileNo", admmobno ?? "").Replace("@Message", HttpUtility.UrlEncode(SendMessageText) ?? "").Replace("@ImageLink", "" ?? "").Replace("@PdfLink", "" ?? "");

                    ServicePointManager.Expect100Continue = true;
                    // This sets TLS 1.2 for every HTTP connection in the process.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                    // An HTTP error status throws here. A successful response body is read and
                    // ignored.
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    Stream dataStream = response.GetResponseStream();
                    StreamReader reader = new StreamReader(dataStream);
                    string responseFromServer = reader.ReadToEnd();
                    response.Close();
                    dataStream.Close();
                    reader.Close();
                }

                // This is returned both after a successful request and when the send was skipped.
                return "SMS SEND";
            }
            catch (Exception ex)
            {
                // Any exception from either lookup, the URL build or the HTTP call ends here as
                // "FAILED".
                var exception = ex.ToString();
                return "FAILED";
            }
        }

        /// <summary>
        /// Appends a line stamped "yyyy-MM-dd HH:mm:ss" to a fixed file. A failed write is
        /// swallowed.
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
        /// Opens a stream to a fixed public page and returns true if that works, and false on any
        /// exception.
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
