/*
 * Provides three SMS senders that differ in where the message text comes from. Each fetches a
 * default message type through one stored procedure, then the gateway URL template for a fixed API
 * type through another. It then fills the mobile number and the URL-encoded text into that URL and
 * makes one HTTP request. SendSms sends caller-supplied text as it is, while the two reminder
 * methods fill customer placeholders in text taken from a text box. Every sender logs failures to
 * a file and returns FAILED; CheckInternetConnection is a separate reachability probe.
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
    internal class SMSBULK
    {
        /// <summary>
        /// Each send assigns a new connection and command to these static fields, so they hold only
        /// the latest ones.
        /// </summary>
        static SqlConnection con = new SqlConnection();
        static SqlCommand cmd;
        static DataLAccess dlac = new DataLAccess();

        #region Function to Send SMS to Customers

        /// <summary>
        /// smsg is sent verbatim, with no template lookup or placeholder replacement.
        /// </summary>
        public static string SendSms(string mobno, string smsg, string suni, string sflash)
        {
            try
            {
                string _MessageType = "Text"; string uRI = ""; 
                string image = ""; string pdf = "";
             
                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLDEFAULTMSGTYPE", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@DefMsg", "1");
                cmd.Parameters.Add("@DEFMSGTYPE", SqlDbType.VarChar, 50);
                cmd.Parameters["@DEFMSGTYPE"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                // The default type goes to the URL lookup as @MessageType, together with the fixed
                // API type SMS Bulk.
                _MessageType = cmd.Parameters["@DEFMSGTYPE"].Value.ToString();
                cmd = new SqlCommand("CALLSMSAPI", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", _MessageType);
                cmd.Parameters.AddWithValue("@APIType", "SMS Bulk");
                cmd.Parameters.AddWithValue("@IsEnabled", "1");
                cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                // A NULL output becomes an empty string; if a number is given, WebRequest.Create
                // then throws a UriFormatException, giving FAILED.
                uRI = cmd.Parameters["@SMSAPI"].Value.ToString();

                // The URL lookup runs even when mobno is empty; then no request is made and SMS
                // SEND is still returned.
                if (!string.IsNullOrEmpty(mobno))
               {
                    // Only smsg is URL-encoded, so Offer 20% off becomes Offer+20%25+off; the
                    // number goes in raw and the empty image and PDF values delete their
                    // placeholders.
                    uRI = uRI.Replace("@MobileNo", mobno ?? "")
                             .Replace("@Message", HttpUtility.UrlEncode(smsg) ?? "")
                             .Replace("@ImageLink", image ?? "")
                             .Replace("@PdfLink", pdf ?? "");
                    
                    System.Net.ServicePointManager.Expect100Continue = true;

                    // ServicePointManager is process-wide, so TLS 1.2 is forced for all later
                    // HTTPS connections in the application.
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    var response = (HttpWebResponse)WebRequest.Create(uRI).GetResponse();
                    var stream = response.GetResponseStream();
                    var sr = new StreamReader(stream);
                    // The reply is read and discarded; SMS SEND means only that no exception was
                    // thrown.
                    var response2 = sr.ReadToEnd();
                    response.Close();
                    stream.Close();
                    sr.Close();
                }
                return "SMS SEND";
            }
            catch (SqlException ex)
            {
                Log(ex.ToString());
                return "FAILED";
            }
            catch (Exception ex)
            {
                Log(ex.ToString());
                return "FAILED";
            }
        }
        #endregion

        #region Function to Send SMS to Customers
        /// <summary>
        /// The message comes from the text box smsg, trimmed, with {ServiceNameNext},
        /// {CustomerName} and {Firm} filled in; the URL is looked up for the API type SMS Job
        /// Reminder.
        /// </summary>
        public static string SendServiceReminderSms(string mobno, string custname,string servicename, TextBox smsg, string suni, string sflash,string passdefmsgtype, string session, string firm)
        {
            try
            {
                string _MessageType = "Text"; string uRI = ""; 
              
                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLDEFAULTMSGTYPE", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@DefMsg", "1");
                cmd.Parameters.Add("@DEFMSGTYPE", SqlDbType.VarChar, 50);
                cmd.Parameters["@DEFMSGTYPE"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                // The default type found here is what the URL lookup receives as @MessageType.
                _MessageType = cmd.Parameters["@DEFMSGTYPE"].Value.ToString();
                cmd = new SqlCommand("CALLSMSAPI", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", _MessageType);
                cmd.Parameters.AddWithValue("@APIType", "SMS Job Reminder");
                cmd.Parameters.AddWithValue("@IsEnabled", "1");
                cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                uRI = cmd.Parameters["@SMSAPI"].Value.ToString();
                // The text is filled even when no number is given; every occurrence is replaced,
                // ordinal and case-sensitive, and a null argument removes its placeholder.
                var strMsg = smsg.Text.Trim().Replace("{ServiceNameNext}",servicename)
                                             .Replace("{CustomerName}", custname)
                                             .Replace("{Firm}", firm);

                if (!string.IsNullOrEmpty(mobno))
                {
                    // Only @MobileNo and @Message are filled here, so any @ImageLink or @PdfLink
                    // in the URL template stays in the request as literal text.
                    uRI = uRI.Replace("@MobileNo", mobno ?? "")
                             .Replace("@Message", HttpUtility.UrlEncode(strMsg) ?? "");
                    System.Net.ServicePointManager.Expect100Continue = true;

                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // Failure statuses throw a WebException, which ends in the general catch and
                    // returns FAILED.
                    var response = (HttpWebResponse)WebRequest.Create(uRI).GetResponse();
                    var stream = response.GetResponseStream();
                    var sr = new StreamReader(stream);
                    var response2 = sr.ReadToEnd();
                    response.Close();
                    stream.Close();
                    sr.Close();
                }
                return "SMS SEND";
            }
            catch (SqlException ex)
            {
                Log(ex.ToString());
                return "FAILED";
            }
            catch (Exception ex)
            {
                Log(ex.ToString());
                return "FAILED";
            }
        }

        /// <summary>
        /// Works like SendServiceReminderSms but uses the API type SMS Membership Reminder and
        /// fills {MembershipExpiryDate} with memshipexpirydate as passed, with no date formatting.
        /// </summary>
        public static string SendMembershipReminderSms(string mobno, string custname, string memshipexpirydate, TextBox smsg, string suni, string sflash, string passdefmsgtype, string session, string firm)
        {
            try
            {
                string _MessageType = "Text"; string uRI = "";
                
                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLDEFAULTMSGTYPE", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@DefMsg", "1");
                cmd.Parameters.Add("@DEFMSGTYPE", SqlDbType.VarChar, 50);
                cmd.Parameters["@DEFMSGTYPE"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                _MessageType = cmd.Parameters["@DEFMSGTYPE"].Value.ToString();
                cmd = new SqlCommand("CALLSMSAPI", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", _MessageType);
                cmd.Parameters.AddWithValue("@APIType", "SMS Membership Reminder");
                cmd.Parameters.AddWithValue("@IsEnabled", "1");
                cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                uRI = cmd.Parameters["@SMSAPI"].Value.ToString();
                // A placeholder spelled with other casing is left in the text unchanged.
                var strMsg = smsg.Text.Trim().Replace("{MembershipExpiryDate}", memshipexpirydate)
                                             .Replace("{CustomerName}", custname)
                                             .Replace("{Firm}", firm);

                // An empty number skips the request but still returns SMS SEND, as in the other
                // senders.
                if (!string.IsNullOrEmpty(mobno))
                {
                    // The filled text is URL-encoded before it goes in, so spaces become plus
                    // signs and a comma becomes %2c.
                    uRI = uRI.Replace("@MobileNo", mobno ?? "")
                             .Replace("@Message", HttpUtility.UrlEncode(strMsg) ?? "");
                    System.Net.ServicePointManager.Expect100Continue = true;

                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    var response = (HttpWebResponse)WebRequest.Create(uRI).GetResponse();
                    var stream = response.GetResponseStream();
                    var sr = new StreamReader(stream);
                    var response2 = sr.ReadToEnd();
                    response.Close();
                    stream.Close();
                    sr.Close();
                }
                return "SMS SEND";
            }
            catch (SqlException ex)
            {
                Log(ex.ToString());
                return "FAILED";
            }
            catch (Exception ex)
            {
                Log(ex.ToString());
                return "FAILED";
            }
        }
        #endregion

        /// <summary>
        /// Appends one timestamped line per failure to a fixed path; any IO error, such as a
        /// missing folder, is swallowed so logging never throws out of a catch block.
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
            try
            {
                // Returns true if a stream to a public web page opens and false on any exception,
                // including DNS failures, timeouts and error statuses; nothing is read before
                // disposal.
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
