/*
 * Texts a customer after money is added to their wallet. CALLSMSTEXT supplies the template for
 * "SMS Wallet Amount(Added)" and the given message type and firm. The template's name, transaction
 * number, added value and balance tokens are then filled from text boxes and the passed strings.
 * CALLSMSAPI supplies the gateway URL template under the same type, and the URL is completed with
 * the contact number and encoded message before an HTTP GET. The result is "SMS SEND" or "FAILED",
 * and exceptions are logged to a file.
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

    public class SENDSMSWALLET
    {
        /// <summary>
        /// The statics are replaced each time SendSms runs.
        /// </summary>
        static SqlConnection con = new SqlConnection();
        static DataLAccess dlac = new DataLAccess();
        private static SqlCommand cmd;

        /// <summary>
        /// The recipient's number is read from txtCONTACT. gamt fills {WalletAmount}, and
        /// txtADDVALUE fills {WalletValueAdded}.
        /// </summary>
        public static string SendSms(TextBox txtCUSTNAME, TextBox txtCONTACT, string wtransaction, TextBox txtADDVALUE, string gamt, string passdefmsgtype, string firm, string session)
        {
            try
            {
                string url = "", SendMessageText = "";

                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLSMSTEXT", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                // This type string is reused as @APIType, so the template and its gateway URL are
                // looked up under one key.
                cmd.Parameters.AddWithValue("@SMSType", "SMS Wallet Amount(Added)");
                cmd.Parameters.AddWithValue("@SMSStatus", "Active");
                cmd.Parameters.AddWithValue("@SMSFirm", firm);
                cmd.Parameters.Add("@SMSText", System.Data.SqlDbType.VarChar, 520);
                cmd.Parameters["@SMSText"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                // DBNull from the procedure becomes "", which the next check treats as no
                // template.
                SendMessageText = cmd.Parameters["@SMSText"].Value.ToString();

                // The contact box is trimmed before the check, so a box holding only spaces counts
                // as empty and nothing is sent.
                if (!string.IsNullOrEmpty(SendMessageText) && !string.IsNullOrEmpty(txtCONTACT.Text.Trim()))
                {
                    // For example, "{WalletValueAdded} added, balance {WalletAmount}" with the
                    // value box "100" and gamt "350" becomes "100 added, balance 350". A blank
                    // name box gives an empty name.
                    SendMessageText = SendMessageText.Replace("{CustomerName}", txtCUSTNAME.Text.Trim()).Replace("{WalletTransactionNo}", wtransaction).Replace("{WalletValueAdded}", txtADDVALUE.Text.Trim()).Replace("{WalletAmount}", gamt).Replace("{Firm}", firm);

                    cmd = new SqlCommand("CALLSMSAPI", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                    cmd.Parameters.AddWithValue("@APIType", "SMS Wallet Amount(Added)");
                    cmd.Parameters.AddWithValue("@IsEnabled", "1");
                    cmd.Parameters.Add("@SMSAPI", System.Data.SqlDbType.VarChar, 1050);
                    cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();
                    url = cmd.Parameters["@SMSAPI"].Value.ToString();

                    // The trimmed contact number is inserted as is, while the message is
                    // URL-encoded so spaces become "+".
                    url = url.Replace("@MobileNo", txtCONTACT.Text.Trim() ?? "").Replace("@Message", HttpUtility.UrlEncode(SendMessageText) ?? "").Replace("@ImageLink", "" ?? "").Replace("@PdfLink", "" ?? "");

                    ServicePointManager.Expect100Continue = true;
                    // This sets TLS 1.2 for the whole process.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                    // A 4xx or 5xx status throws here and ends as "FAILED". A successful body is
                    // read and dropped.
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    Stream dataStream = response.GetResponseStream();
                    StreamReader reader = new StreamReader(dataStream);
                    string responseFromServer = reader.ReadToEnd();
                    response.Close();
                    dataStream.Close();
                    reader.Close();
                }

                // This is also returned when the send was skipped.
                return "SMS SEND";
            }
            catch (Exception ex)
            {
                Log(ex.ToString());
                return "FAILED";
            }
        }

        /// <summary>
        /// Appends a timestamped line to a fixed file and swallows any write error.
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
        /// true only if a fixed public page opens, and false on any exception.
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
