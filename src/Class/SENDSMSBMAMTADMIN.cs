/*
 * Sends an administrator an SMS when a bill amount is modified, giving the old and the new amount.
 * SendSms gets the active template from CALLSMSTEXT, fills its placeholders and gets the gateway
 * URL template from CALLSMSAPI under the same type. It then inserts the admin number and the
 * encoded message and performs a GET request. Any exception is logged by Log and reported as
 * "FAILED".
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
    public class SENDSMSBMAMTADMIN
    {
        static SqlConnection con = new SqlConnection();
        static DataLAccess dlac = new DataLAccess();
        static SqlCommand cmd;

        /// <summary>
        /// admbillno, oldbillamt and gamt are inserted exactly as passed; only the customer name is
        /// trimmed.
        /// </summary>
        public static string SendSms(TextBox txtCName, string admmobno, string admbillno, string oldbillamt, string gamt, string passdefmsgtype, string firm, string session)
        {
            try
            {
                var sTXT = "";
                string imageL = "";
                string pdf = "";

                dlac.CreateConnection();

                // A fresh connection is built from dlac's connection string on each call and is
                // opened and closed separately around each procedure call.
                con = new SqlConnection(dlac.SqlCon.ConnectionString);

                cmd = new SqlCommand("CALLSMSTEXT", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                cmd.Parameters.AddWithValue("@SMSType", "SMS Bill Modify Amount(Admin)");
                cmd.Parameters.AddWithValue("@SMSStatus", "Active");
                cmd.Parameters.AddWithValue("@SMSFirm", firm);
                cmd.Parameters.Add("@SMSText", SqlDbType.VarChar, 520);
                cmd.Parameters["@SMSText"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                // A NULL output becomes "" through DBNull's ToString, so a missing template ends
                // the method with "SMS SEND" and no request.
                sTXT = cmd.Parameters["@SMSText"].Value.ToString();

                if (!string.IsNullOrEmpty(sTXT))
                {
                    // No admin number also means no request, with the same "SMS SEND" result.
                    if (!string.IsNullOrEmpty(admmobno))
                    {
                        // For example, "{Bill/Job/AppointOldAmount} ->
                        // {Bill/Job/AppointNewAmount}" with oldbillamt "900" and gamt "1100" gives
                        // "900 -> 1100". A null value removes its placeholder.
                        sTXT = sTXT.Replace("{CustomerName}", txtCName.Text.Trim())
                                .Replace("{Bill/Job/AppointNo}", admbillno)
                                .Replace("{Bill/Job/AppointOldAmount}", oldbillamt)
                                .Replace("{Bill/Job/AppointNewAmount}", gamt)
                                .Replace("{Firm}", firm);
                        // The second procedure call reuses the same connection, which was closed
                        // after the first call and is opened again.
                        cmd = new SqlCommand("CALLSMSAPI", con);
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                        cmd.Parameters.AddWithValue("@APIType", "SMS Bill Modify Amount(Admin)");
                        cmd.Parameters.AddWithValue("@IsEnabled", "1");
                        cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                        cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                        con.Open();
                        cmd.ExecuteNonQuery();
                        con.Close();
                        // Only the message is URL-encoded, so "@" inside it becomes "%40" and the
                        // @ImageLink and @PdfLink tokens can only match the template itself; both
                        // are replaced with empty text.
                        var sURI = cmd.Parameters["@SMSAPI"].Value.ToString()
                        .Replace("@MobileNo", admmobno ?? "")
                        .Replace("@Message", HttpUtility.UrlEncode(sTXT) ?? "")
                        .Replace("@ImageLink", imageL ?? "")
                        .Replace("@PdfLink", pdf ?? "");

                        // Process-wide settings that stay in force for every later web request in
                        // the application.
                        ServicePointManager.Expect100Continue = true;
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                        var request = (HttpWebRequest)WebRequest.Create(sURI);
                        // A non-success status throws a WebException, caught below as "FAILED".
                        var response = (HttpWebResponse)request.GetResponse();
                        var responseStream = response.GetResponseStream();
                        var reader = new StreamReader(responseStream);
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
        /// Logging failures are swallowed, so a write error cannot hide the original exception.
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
        /// Opens the fixed page and reports true; any exception reports false.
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
