/*
 * Sends a customer their points by SMS. A default message type is fetched first. Two more stored
 * procedures then return the active SMS Point template for that type and firm and the matching
 * gateway URL template, each call opening and closing the connection. The filled, URL-encoded text
 * is sent with one HTTP request; errors are logged and returned as FAILED.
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
    public class SENDSPOINT
    {
        static SqlConnection con = new SqlConnection();
        static SqlCommand cmd;
        static DataLAccess dlac = new DataLAccess();

        public static string SendSms(string mobno, string gpoint, string cnm, string firm, string session)
        {
            try
            {
                // The initial Text value is overwritten by the database lookup below before it is
                // used.
                string _MessageType = "Text"; string ssms = "";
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
                // This output is the @MessageType for both later lookups, so the template and the
                // URL match on type.
                _MessageType = cmd.Parameters["@DEFMSGTYPE"].Value.ToString();
                cmd = new SqlCommand("CALLSMSTEXT", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", _MessageType);
                cmd.Parameters.AddWithValue("@SMSType", "SMS Point");
                cmd.Parameters.AddWithValue("@SMSStatus", "Active");
                cmd.Parameters.AddWithValue("@SMSFirm", firm);
                cmd.Parameters.Add("@SMSText", SqlDbType.VarChar, 520);
                cmd.Parameters["@SMSText"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                ssms = cmd.Parameters["@SMSText"].Value.ToString();
                
                // Only the template is checked; an empty or null mobno becomes an empty string in
                // the URL and the request is still made.
                if (!string.IsNullOrEmpty(ssms))
                {
                    // cnm fills the customer name and gpoint the points; a null value removes its
                    // placeholder.
                    ssms = ssms.Replace("{CustomerName}",cnm)
                               .Replace("{Point}",gpoint)
                               .Replace("{Firm}", firm);

                    cmd = new SqlCommand("CALLSMSAPI", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MessageType", _MessageType);
                    cmd.Parameters.AddWithValue("@APIType", "SMS Point");
                    cmd.Parameters.AddWithValue("@IsEnabled", "1");
                    cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                    cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();
                    String url = cmd.Parameters["@SMSAPI"].Value.ToString();
                    // The text is URL-encoded, so Your points 40 becomes Your+points+40; the
                    // number goes in raw.
                    url = url.Replace("@MobileNo", mobno ?? "")
                             .Replace("@Message", HttpUtility.UrlEncode(ssms) ?? "")
                             .Replace("@ImageLink", image ?? "")
                             .Replace("@PdfLink", pdf ?? "");

                    System.Net.ServicePointManager.Expect100Continue = true;

                    // Process-wide: later HTTPS connections anywhere in the application also use
                    // TLS 1.2.
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // A failure status throws a WebException here, which the catch turns into
                    // FAILED; the reply text is not examined.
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
                // Exceptions while appending, for example when the folder does not exist, are
                // swallowed.
                File.AppendAllText(@"C:\SLNREPORTS\WAPPAPILOG.txt",
                                     $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} - {text}\r\n");
            }
            catch { }
        }
    }
}
