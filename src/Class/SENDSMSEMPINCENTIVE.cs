/*
 * Sends an employee incentive SMS by calling three stored procedures in turn: one returns a
 * default message type, the next the active template for that type and firm, and the last the
 * gateway URL template. The template's placeholders are filled with the incentive figures, and the
 * text is URL-encoded into the gateway URL and sent with one HTTP request. The static connection
 * and command fields are overwritten on each call. Errors are logged to a file and returned as
 * FAILED instead of being thrown.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Net;
using System.Data;
using System.Data.SqlClient;
using System.Web;

namespace POS.Class
{
    public class SENDSMSEMPINCENTIVE
    {
        static SqlConnection con = new SqlConnection();
        static SqlCommand cmd;
        static DataLAccess dlac = new DataLAccess();

        /// <summary>
        /// All amounts arrive as strings and are inserted into the text as given, with no
        /// formatting.
        /// </summary>
        public static string SendSms(string date, string nsamt, string ndisc, string csamt, string cdisc, string tamt, string tinc, string contactno, string firm, string session)
        {
            try
            {
                string _MessageType = ""; string url = "";  string ssms = ""; string image = ""; string pdf = "";

                dlac.CreateConnection();
                // Builds a new SqlConnection from the connection string of dlac.SqlCon, then opens
                // and closes it around each procedure call below.
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLDEFAULTMSGTYPE", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@DefMsg", "1");
                cmd.Parameters.Add("@DEFMSGTYPE", SqlDbType.VarChar, 50);
                cmd.Parameters["@DEFMSGTYPE"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                // Output parameters are read after Close; a NULL output is DBNull, whose ToString
                // gives an empty string.
                _MessageType = cmd.Parameters["@DEFMSGTYPE"].Value.ToString();
                cmd = new SqlCommand("CALLSMSTEXT", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", _MessageType);
                cmd.Parameters.AddWithValue("@SMSType", "SMS Employee Incentive");
                cmd.Parameters.AddWithValue("@SMSStatus", "Active");
                cmd.Parameters.AddWithValue("@SMSFirm", firm);
                cmd.Parameters.Add("@SMSText", SqlDbType.VarChar, 520);
                cmd.Parameters["@SMSText"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                ssms = cmd.Parameters["@SMSText"].Value.ToString();
                // With no template for this type and firm, or no contact number, nothing is sent
                // but SMS SEND is still returned.
                if (!string.IsNullOrEmpty(ssms) && !string.IsNullOrEmpty(contactno))
                {
                    // Replace is ordinal and case-sensitive and replaces every occurrence, so a
                    // placeholder typed with other casing stays in the text; a null argument
                    // removes its placeholder.
                    ssms = ssms.Replace("{IncentiveDate}", date)
                               .Replace("{SERVICEAMT(WT)}", nsamt)
                               .Replace("{SERVICEDISCOUNT}",ndisc)
                               .Replace("{COMPAMT(WT)}",csamt)
                               .Replace("{COMPDISCOUNT}", cdisc)
                               .Replace("{TOTALAMT(WOT)}",tamt)
                               .Replace("{INCENTIVE}", tinc)
                               .Replace("{Firm}", firm);

                    cmd = new SqlCommand("CALLSMSAPI", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MessageType", _MessageType);
                    cmd.Parameters.AddWithValue("@APIType", "SMS Employee Incentive");
                    cmd.Parameters.AddWithValue("@IsEnabled", "1");
                    cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                    cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();
                    url = cmd.Parameters["@SMSAPI"].Value.ToString();
                    // Only the message is URL-encoded, so Incentive 500 becomes Incentive+500,
                    // while the contact number goes in raw; the empty image and PDF values remove
                    // their placeholders.
                    url = url.Replace("@MobileNo", contactno ?? "")
                             .Replace("@Message", HttpUtility.UrlEncode(ssms) ?? "")
                             .Replace("@ImageLink", image ?? "")
                             .Replace("@PdfLink", pdf ?? "");
                    
                    System.Net.ServicePointManager.Expect100Continue = true;
                    // ServicePointManager is process-wide, so every later HTTPS connection in the
                    // application also uses TLS 1.2.
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // GetResponse throws a WebException on error statuses and network failures,
                    // which ends in the catch with FAILED.
                    var response = (HttpWebResponse)WebRequest.Create(url).GetResponse();
                    var stream = response.GetResponseStream();
                    var sr = new StreamReader(stream);
                    // The reply is read but not inspected, so success means only that nothing
                    // threw.
                    var response2 = sr.ReadToEnd();
                    response.Close();
                    stream.Close();
                    sr.Close();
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
        /// Any error while appending, such as a missing folder, is swallowed, so logging cannot
        /// throw from inside the catch above.
        /// </summary>
        private static void Log(string text)
        {
            try
            {
                File.AppendAllText(@"C:\SLNREPORTS\WAPPAPILOG.txt",
                                     $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} - {text}\r\n");
            }
            catch { }
        }
        // Connectivity Check-API
        public static bool CheckInternetConnection()
        {
            // Returns true when a stream to a public page opens and false on any exception; the
            // page body is never read.
            try
            {
                using (WebClient client = new WebClient())
                {
                    using (var stream = client.OpenRead("http://www.google.com"))
                    {
                        // If we can open a stream, we have connection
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
