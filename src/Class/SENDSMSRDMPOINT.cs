/*
 * Texts a customer about redeemed points, working through three stored procedures in order on one
 * connection. CALLDEFAULTMSGTYPE first supplies the message type, because this method is not given
 * one by its caller. CALLSMSTEXT then supplies the template for that type and firm. After the
 * name, points and firm are filled in, CALLSMSAPI supplies the gateway URL template, which is
 * completed and requested with an HTTP GET. The result is "SMS SEND" or "FAILED", and failures are
 * appended to a log file.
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
    public class SENDSMSRDMPOINT
    {
        /// <summary>
        /// These statics are rebuilt on each call. con is opened and closed around each of the
        /// three procedures in turn.
        /// </summary>
        static SqlConnection con = new SqlConnection();
        static DataLAccess dlac = new DataLAccess();
        private static SqlCommand cmd;

        /// <summary>
        /// Every argument is a plain string, so this method can be called without form controls.
        /// session is passed in, and firm comes last.
        /// </summary>
        public static string SendSms(string mobno, string gpoint, string cname, string session, string firm)
        {
            try
            {
                string url = "", SendMessageText = "", passdefmsgtype = "";

                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLDEFAULTMSGTYPE", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@DefMsg", "1");
                // The message type comes back as an output parameter of up to 50 characters.
                cmd.Parameters.Add("@DEFMSGTYPE", System.Data.SqlDbType.VarChar, 50);
                cmd.Parameters["@DEFMSGTYPE"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                // A DBNull result turns into "" here. An empty type is still passed to the next
                // lookup, which then most likely finds no template, so nothing is sent.
                passdefmsgtype = cmd.Parameters["@DEFMSGTYPE"].Value.ToString();

                cmd = new SqlCommand("CALLSMSTEXT", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                cmd.Parameters.AddWithValue("@SMSType", "SMS Redeem Point");
                cmd.Parameters.AddWithValue("@SMSStatus", "Active");
                cmd.Parameters.AddWithValue("@SMSFirm", firm);
                cmd.Parameters.Add("@SMSText", System.Data.SqlDbType.VarChar, 520);
                cmd.Parameters["@SMSText"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                // The template must be read only after ExecuteNonQuery has run, otherwise the
                // output value is not yet set.
                SendMessageText = cmd.Parameters["@SMSText"].Value.ToString();

                // An empty template or mobile number skips the send without reporting it.
                if (!string.IsNullOrEmpty(SendMessageText) && !string.IsNullOrEmpty(mobno))
                {
                    // For example, "Hi {CustomerName}, {RdmPoint} points redeemed" with an empty
                    // cname and gpoint "40" becomes "Hi Customer, 40 points redeemed".
                    SendMessageText = SendMessageText.Replace("{CustomerName}", string.IsNullOrEmpty(cname) ? "Customer" : cname).Replace("{RdmPoint}", gpoint).Replace("{Firm}", firm);

                    cmd = new SqlCommand("CALLSMSAPI", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                    cmd.Parameters.AddWithValue("@APIType", "SMS Redeem Point");
                    cmd.Parameters.AddWithValue("@IsEnabled", "1");
                    cmd.Parameters.Add("@SMSAPI", System.Data.SqlDbType.VarChar, 1050);
                    cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();
                    url = cmd.Parameters["@SMSAPI"].Value.ToString();

                    // URL encoding protects the message inside the query string by turning spaces
                    // into "+" and escaping "&". The image and PDF tokens become empty.
                    url = url.Replace("@MobileNo", mobno ?? "").Replace("@Message", HttpUtility.UrlEncode(SendMessageText) ?? "").Replace("@ImageLink", "" ?? "").Replace("@PdfLink", "" ?? "");

                    ServicePointManager.Expect100Continue = true;
                    // This setting is process-wide.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                    // An HTTP error status throws a WebException, which is caught below. The body
                    // that is read is not used.
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    Stream dataStream = response.GetResponseStream();
                    StreamReader reader = new StreamReader(dataStream);
                    string responseFromServer = reader.ReadToEnd();
                    response.Close();
                    dataStream.Close();
                    reader.Close();
                }

                // This value does not tell a real send apart from a skipped one.
                return "SMS SEND";
            }
            catch (Exception ex)
            {
                // The full exception text, including its stack trace, goes to the file.
                Log(ex.ToString());
                return "FAILED";
            }
        }

        /// <summary>
        /// Appends "timestamp - text" to a fixed file and ignores any write error.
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
        /// Returns true if a fixed public page can be opened, and false on any exception.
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
