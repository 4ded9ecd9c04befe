/*
 * Sends one enquiry text message to the customer's mobile number. It first reads the active
 * message template for the given message type and firm through a stored procedure, then fills the
 * template's placeholders from the form's text boxes and the passed date, time and firm. It then
 * reads a gateway URL template through a second procedure and issues an HTTP GET to that URL. Each
 * database call opens and closes the same connection around a single ExecuteNonQuery. SendSms
 * returns "SMS SEND" or "FAILED", and any exception is appended to a fixed log file through Log.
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
    public class SENDSMSENQUIRY
    {
        /// <summary>
        /// con and cmd are static and are replaced at the start of every SendSms call, so nothing
        /// from an earlier call is reused.
        /// </summary>
        static SqlConnection con = new SqlConnection();
        static DataLAccess dlac = new DataLAccess();
        private static SqlCommand cmd;

        public static string SendSms(TextBox txtMobileNo, TextBox txtCNM, string currdate, string currtime, string passdefmsgtype, string firm, string session)
        {
            try
            {
                string url = "", SendMessageText = "";

                IniFile ini = new IniFile(@"C:\SLNREPORTS\SELVARA.ini");
                ini.IniReadValue("SELVARA", "LOCTEXT");

                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLSMSTEXT", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                cmd.Parameters.AddWithValue("@SMSType", "SMS Enquiry");
                cmd.Parameters.AddWithValue("@SMSStatus", "Active");
                cmd.Parameters.AddWithValue("@SMSFirm", firm);
                // An output parameter can be read only after ExecuteNonQuery has run. A DBNull
                // result becomes an empty string through ToString, and the check below treats that
                // as having no template.
                cmd.Parameters.Add("@SMSText", System.Data.SqlDbType.VarChar, 520);
                cmd.Parameters["@SMSText"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                SendMessageText = cmd.Parameters["@SMSText"].Value.ToString();

                // When there is no template or the mobile box is blank, nothing is sent, but the
                // method still returns "SMS SEND".
                if (!string.IsNullOrEmpty(SendMessageText) && !string.IsNullOrEmpty(txtMobileNo.Text.Trim()))
                {
                    // Placeholders are matched as literal tokens, and a token missing from the
                    // template is left alone. For example, "Dear {CustomerName}" with an empty
                    // name box becomes "Dear Customer".
                    SendMessageText = SendMessageText.Replace("{CustomerName}", !string.IsNullOrEmpty(txtCNM.Text.Trim()) ? txtCNM.Text.Trim() : "Customer").Replace("{Date}", currdate).Replace("{Time}", currtime).Replace("{Firm}", firm);

                    cmd = new SqlCommand("CALLSMSAPI", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                    cmd.Parameters.AddWithValue("@APIType", "SMS Enquiry");
                    cmd.Parameters.AddWithValue("@IsEnabled", "1");
                    cmd.Parameters.Add("@SMSAPI", System.Data.SqlDbType.VarChar, 1050);
                    cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();
                    url = cmd.Parameters["@SMSAPI"].Value.ToString();

                    // The message is URL-encoded before it is inserted, so "Hi there" goes in as
                    // "Hi+there". The image and PDF tokens are replaced with empty text.
                    url = url.Replace("@MobileNo", txtMobileNo.Text.Trim() ?? "").Replace("@Message", HttpUtility.UrlEncode(SendMessageText) ?? "").Replace("@ImageLink", "" ?? "").Replace("@PdfLink", "" ?? "");

                    ServicePointManager.Expect100Continue = true;
                    // This setting is process-wide, so it applies to every later HTTP request the
                    // application makes.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                    // A 4xx or 5xx status makes GetResponse throw a WebException, which ends the
                    // call as "FAILED". An empty URL already fails inside Create. The response
                    // body is read but not used.
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    Stream dataStream = response.GetResponseStream();
                    StreamReader reader = new StreamReader(dataStream);
                    string responseFromServer = reader.ReadToEnd();
                    response.Close();
                    dataStream.Close();
                    reader.Close();
                }

                return "SMS SEND";
            }
            catch (Exception ex)
            {
                Log(ex.ToString());
                return "FAILED";
            }
        }

        /// <summary>
        /// Appends one line per call in the form "yyyy-MM-dd HH:mm:ss - text". If the write fails,
        /// for example because the folder is missing, the error is swallowed so the caller still
        /// gets its result.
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
        /// Returns true only if a stream to a fixed public web page opens. Any exception, such as a
        /// DNS failure or a timeout, gives false.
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
