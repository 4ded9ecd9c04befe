/*
 * Sends an SMS to an administrator when wallet value is added for a customer. The caller supplies
 * the message type, which two stored procedures use to return the template and then the gateway
 * URL template. The template is filled from two text boxes and the passed strings, URL-encoded
 * into the URL and sent with one HTTP request. Errors are logged and reported as FAILED.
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
    public class SENDSMSWALLETADMIN
    {
        static SqlConnection con = new SqlConnection();
        static SqlCommand cmd;
        static DataLAccess dlac = new DataLAccess();

        /// <summary>
        /// The customer name and added value are read from the text boxes and trimmed; the message
        /// goes to admmobno, not to the customer.
        /// </summary>
        public static string SendSms(TextBox txtCUSTNAME, string admmobno, string wtransaction, TextBox txtADDVALUE, string gamt, string passdefmsgtype, string firm, string session)
        {
            try
           {
                string ssms = ""; string image = "";string pdf = "";
               
                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLSMSTEXT", con);
                cmd.CommandType = CommandType.StoredProcedure;
                // passdefmsgtype is used as given; unlike the incentive sender, no default type is
                // looked up here.
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                cmd.Parameters.AddWithValue("@SMSType", "SMS Wallet Amount(Added Admin)");
                cmd.Parameters.AddWithValue("@SMSStatus", "Active");
                cmd.Parameters.AddWithValue("@SMSFirm", firm);
                cmd.Parameters.Add("@SMSText", SqlDbType.VarChar, 520);
                cmd.Parameters["@SMSText"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                // A NULL output becomes an empty string through DBNull.ToString, and the check
                // below then skips sending.
                ssms = cmd.Parameters["@SMSText"].Value.ToString();
                // If the template or the administrator number is empty, nothing is sent, yet SMS
                // SEND is still returned.
                if (!string.IsNullOrEmpty(ssms) && !string.IsNullOrEmpty(admmobno))
                {
                    // Every occurrence is replaced, ordinal and case-sensitive; gamt fills the
                    // wallet total and wtransaction the transaction number.
                    ssms = ssms.Replace("{CustomerName}", txtCUSTNAME.Text.Trim())
                               .Replace("{WalletTransactionNo}", wtransaction)
                               .Replace("{WalletValueAdded}", txtADDVALUE.Text.Trim())
                               .Replace("{WalletAmount}", gamt)
                               .Replace("{Firm}", firm);

                    cmd = new SqlCommand("CALLSMSAPI", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                    cmd.Parameters.AddWithValue("@APIType", "SMS Wallet Amount(Added Admin)");
                    cmd.Parameters.AddWithValue("@IsEnabled", "1");
                    cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                    cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();
                    String url = cmd.Parameters["@SMSAPI"].Value.ToString();
                    // Only the text is URL-encoded, so Added 100 becomes Added+100; the empty
                    // image and PDF values remove their placeholders.
                    url = url.Replace("@MobileNo", admmobno ?? "")
                             .Replace("@Message", HttpUtility.UrlEncode(ssms) ?? "")
                             .Replace("@ImageLink", image ?? "")
                             .Replace("@PdfLink", pdf ?? "");
                    System.Net.ServicePointManager.Expect100Continue = true;

                    // This setting is process-wide and applies to all later HTTPS connections in
                    // the application.
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // Error statuses and network failures throw here and end in the catch; the
                    // reply body read below is not checked.
                    var response = (HttpWebResponse)WebRequest.Create(url).GetResponse();
                    var stream = response.GetResponseStream();
                    var sr = new StreamReader(stream);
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

        private static void Log(string text)
        {
            try
            {
                // Failures to write the log, such as a missing folder, are swallowed so the catch
                // in SendSms cannot throw.
                File.AppendAllText(@"C:\SLNREPORTS\WAPPAPILOG.txt",
                                     $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} - {text}\r\n");
            }
            catch { }
        }


        // Connectivity Check-API
        public static bool CheckInternetConnection()
        {
            try
            {
                // Any failure to open the page, including error statuses, yields false; the stream
                // is disposed unread.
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
