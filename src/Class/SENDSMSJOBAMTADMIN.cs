/*
 * Sends a text message to an administrator's mobile number about a bill, job or appointment
 * amount. The template comes from the CALLSMSTEXT procedure, looked up by message type, firm and a
 * fixed SMS type. It is filled from the customer name, order number and gross amount text boxes.
 * The gateway URL template comes from CALLSMSAPI under the same type string, is completed with the
 * number and the encoded message, and is then requested with an HTTP GET. Failures are logged and
 * reported as "FAILED".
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
    public class SENDSMSJOBAMTADMIN
    {
        /// <summary>
        /// These statics are reassigned on every call. The connection string comes from DataLAccess
        /// after CreateConnection runs.
        /// </summary>
        static SqlConnection con = new SqlConnection();
        static DataLAccess dlac = new DataLAccess();
        private static SqlCommand cmd;

        /// <summary>
        /// The recipient is admmobno, not a field on the form. The text boxes are read as typed,
        /// after trimming.
        /// </summary>
        public static string SendSms(TextBox txtCustomerName, string admmobno, TextBox txtOrderNo, TextBox txtGROSSAMT, string passdefmsgtype, string firm, string session)
        {
            try
            {
                string url = "", SendMessageText = "";

                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLSMSTEXT", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                // The same type string is passed again as @APIType below, so the template and the
                // gateway URL are looked up under one key.
                cmd.Parameters.AddWithValue("@SMSType", "SMS Job Amount(Admin)");
                cmd.Parameters.AddWithValue("@SMSStatus", "Active");
                cmd.Parameters.AddWithValue("@SMSFirm", firm);
                cmd.Parameters.Add("@SMSText", System.Data.SqlDbType.VarChar, 520);
                cmd.Parameters["@SMSText"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                // A DBNull output becomes "" here, which counts as no template.
                SendMessageText = cmd.Parameters["@SMSText"].Value.ToString();

                // Only the template and admmobno are checked. A blank customer name or amount box
                // does not stop the send.
                if (!string.IsNullOrEmpty(SendMessageText) && !string.IsNullOrEmpty(admmobno))
                {
                    // For example, "No {Bill/Job/AppointNo} amount {Bill/Job/AppointAmount}" with
                    // order box "1024" and amount box "500.00" becomes "No 1024 amount 500.00". An
                    // empty name box leaves the name blank, because this method has no fallback.
                    SendMessageText = SendMessageText.Replace("{CustomerName}", txtCustomerName.Text.Trim()).Replace("{Bill/Job/AppointNo}", txtOrderNo.Text.Trim()).Replace("{Bill/Job/AppointAmount}", txtGROSSAMT.Text.Trim()).Replace("{Firm}", firm);

                    cmd = new SqlCommand("CALLSMSAPI", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                    cmd.Parameters.AddWithValue("@APIType", "SMS Job Amount(Admin)");
                    cmd.Parameters.AddWithValue("@IsEnabled", "1");
                    cmd.Parameters.Add("@SMSAPI", System.Data.SqlDbType.VarChar, 1050);
                    cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();
                    url = cmd.Parameters["@SMSAPI"].Value.ToString();

                    // Spaces in the message become "+" after URL encoding, and the image and PDF
                    // tokens are emptied.
                    url = url.Replace("@MobileNo", admmobno ?? "").Replace("@Message", HttpUtility.UrlEncode(SendMessageText) ?? "").Replace("@ImageLink", "" ?? "").Replace("@PdfLink", "" ?? "");

                    ServicePointManager.Expect100Continue = true;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                    // An HTTP error status throws here and leads to "FAILED". A successful body is
                    // read and then discarded.
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    Stream dataStream = response.GetResponseStream();
                    StreamReader reader = new StreamReader(dataStream);
                    string responseFromServer = reader.ReadToEnd();
                    response.Close();
                    dataStream.Close();
                    reader.Close();
                }

                // This is also returned when the send was skipped for lack of a template or
                // number.
                return "SMS SEND";
            }
            catch (Exception ex)
            {
                Log(ex.ToString());
                return "FAILED";
            }
        }

        /// <summary>
        /// Appends a timestamped line to a fixed file. Any error while writing is swallowed.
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
        /// Returns true if a stream to a fixed public page can be opened, and false on any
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
