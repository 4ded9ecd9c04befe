/*
 * Sends an administrator an SMS when a bill amount is cancelled. SendSms reads the active template
 * for the firm from CALLSMSTEXT and replaces the name, bill number, amount and firm placeholders.
 * It then reads the gateway URL template from CALLSMSAPI and fills in the admin number and the
 * encoded text. The GET request to that URL is the only network call; any exception is logged and
 * returned as "FAILED".
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Web;
using System.Windows.Forms;

namespace POS.Class
{
    public class SENDSMSBCAMTADMIN
    {
        static SqlConnection con = new SqlConnection();
        static DataLAccess dlac = new DataLAccess();
        static SqlCommand cmd;

        /// <summary>
        /// The bill number and amount arrive as strings and are inserted without trimming; only the
        /// customer name is trimmed.
        /// </summary>
        public static string SendSms(TextBox txtCName, string admmobno, string admbillno, string oldbillamt, string gamt, string passdefmsgtype, string firm, string session)
        {
            try
            {
                var sTXT = "";
                string imageL = "";
                string pdf = "";

                // CreateConnection runs before SqlCon is read, and only SqlCon's connection string
                // is carried into the new connection.
                dlac.CreateConnection();

                con = new SqlConnection(dlac.SqlCon.ConnectionString);

                cmd = new SqlCommand("CALLSMSTEXT", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                cmd.Parameters.AddWithValue("@SMSType", "SMS Bill Cancel Amount(Admin)");
                cmd.Parameters.AddWithValue("@SMSStatus", "Active");
                cmd.Parameters.AddWithValue("@SMSFirm", firm);
                // The stored template comes back through this varchar output parameter of size
                // 520.
                cmd.Parameters.Add("@SMSText", SqlDbType.VarChar, 520);
                cmd.Parameters["@SMSText"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                sTXT = cmd.Parameters["@SMSText"].Value.ToString();

                // An empty template skips the whole send, and the inner check skips it when no
                // admin number is set. Either way the result is "SMS SEND".
                if (!string.IsNullOrEmpty(sTXT))
                {
                    if (!string.IsNullOrEmpty(admmobno))
                    {
                        // A null admbillno or gamt makes Replace delete its placeholder rather
                        // than throw.
                        sTXT = sTXT.Replace("{CustomerName}", txtCName.Text.Trim())
                                .Replace("{Bill/Job/AppointNo}", admbillno)
                                .Replace("{Bill/Job/AppointCancelAmount}", gamt)
                                .Replace("{Firm}", firm);
                        cmd = new SqlCommand("CALLSMSAPI", con);
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                        cmd.Parameters.AddWithValue("@APIType", "SMS Bill Cancel Amount(Admin)");
                        cmd.Parameters.AddWithValue("@IsEnabled", "1");
                        cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                        cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                        con.Open();
                        cmd.ExecuteNonQuery();
                        con.Close();
                        // Example: the message "Bill 12 cancelled" is inserted as
                        // "Bill+12+cancelled". Because "@" is encoded as "%40", the later link
                        // replacements cannot match inside the message.
                        var sURI = cmd.Parameters["@SMSAPI"].Value.ToString()
                        .Replace("@MobileNo", admmobno ?? "")
                        .Replace("@Message", HttpUtility.UrlEncode(sTXT) ?? "")
                        .Replace("@ImageLink", imageL ?? "")
                        .Replace("@PdfLink", pdf ?? "");

                        ServicePointManager.Expect100Continue = true;
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                        // TLS 1.2 is set just above because the request URL may use HTTPS.
                        var request = (HttpWebRequest)WebRequest.Create(sURI);
                        // Error statuses raise an exception here, which the catch turns into
                        // "FAILED".
                        var response = (HttpWebResponse)request.GetResponse();
                        var responseStream = response.GetResponseStream();
                        var reader = new StreamReader(responseStream);
                        // The body is read fully and then dropped; the outcome depends only on
                        // whether an exception occurred.
                        var count = reader.ReadToEnd();
                        response.Close();
                        responseStream.Close();
                        reader.Close();
                    }
                }

                return "SMS SEND";
            }
            catch (Exception e1)
            {
                string text = e1.ToString();
                Log(text);

                return "FAILED";
            }

        }

        /// <summary>
        /// One timestamped line per failure; errors while writing are ignored so they cannot escape
        /// to the caller.
        /// </summary>
        private static void Log(string text)
        {
            try
            {
                File.AppendAllText(@"C:\SLNREPORTS\WAPPAPILOG.txt", $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} - {text}\r\n");
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Returns false on any exception while opening the fixed page; SendSms does not consult
        /// it.
        /// </summary>
        public static bool CheckInternetConnection()
        {
            try
            {
                using (var client = new WebClient())
                {
                    using (client.OpenRead("http://www.google.com"))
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
