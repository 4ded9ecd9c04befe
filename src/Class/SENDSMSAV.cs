/*
 * Sends a customer an SMS confirming a wallet recharge. On every call SendSms reads the gateway
 * settings from an INI file into the class's static fields and builds the message. It then picks
 * one of four URL layouts by the SMSTYPE setting and issues a GET request. It returns "SMS SEND"
 * if the request succeeds and "FAILED" on any exception, without logging it.
 */
using System;
using System.IO;
using System.Net;

namespace POS.Class
{
    public class SENDSMSAV
    {
        /// <summary>
        /// Public and static, so each call overwrites the values from the previous one, and other
        /// code sees only the latest settings.
        /// </summary>
        public static string id, pwd, smsurl, smsg, smstype,sid,loctext,apikey,suni,sflash;
        public static string SendSms(string mobno, string av, string cnm)
        {
            try
            {
                IniFile file = new IniFile(@"C:\SLNREPORTS\AJB.ini");
                id = file.IniReadValue("AJB", "SMSID");
                pwd = file.IniReadValue("AJB", "SMSPWD");
                sid = file.IniReadValue("AJB", "SID");
                smsurl = file.IniReadValue("AJB", "SMSURL");
                apikey = file.IniReadValue("AJB", "AKEY");
                suni = file.IniReadValue("AJB", "UNICODE");
                sflash = file.IniReadValue("AJB", "FLASH");
                smstype = file.IniReadValue("AJB", "SMSTYPE");
                loctext = file.IniReadValue("AJB", "LOCTEXT");
                // With cnm "A" and av "500", the first two lines read "Dear A" and "YOUR WALLET
                // SUCCESSFULLY RECHARGED WITH Rs. 500", followed by the LOCTEXT setting.
                smsg = "Dear " + cnm +"\r\nYOUR WALLET SUCCESSFULLY RECHARGED WITH Rs. "+ av+"\n"+loctext;
                var request = "";
                // Types "1", "2" and "3" select fixed layouts; any other value, including an empty
                // one, uses the last layout. Only the message is URL-encoded, while the
                // credentials and the number are inserted as read.
                if (smstype == "1")
                {
                    request = smsurl + "/api/pushsms.php?username=" + id + "&password=" + pwd + "&sender=" + id + " &numbers=" + mobno + " &message=" + System.Web.HttpUtility.UrlEncode(smsg) + "&&unicode=true&flash=false";
                }
                else if(smstype == "2")
                {
                    request = smsurl + "/api/mt/SendSMS?user=" + id + "&password=" + pwd + "&senderid=" + sid + "&channel=Trans&DCS=" + suni + "&flashsms=" + sflash + "&number=" + mobno + "&text="+System.Web.HttpUtility.UrlEncode(smsg)+"&route=2";
                }
                else if(smstype == "3")
                {
                    request = smsurl + "/api/pushsms.php?user=" + id + "&key=" + apikey + " &sender=" + sid + "&mobile=" + mobno + "&text=" + System.Web.HttpUtility.UrlEncode(smsg);
                }
                else
                {
                    request = smsurl + "/api/pushsms.php?usr=" + id + "&key=" + apikey + " &sndr=" + sid + "&ph=" + mobno + "&text=" + System.Web.HttpUtility.UrlEncode(smsg) + "&rpt=1&type=2";
                }
                
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                // An error status from the gateway makes GetResponse throw, which returns
                // "FAILED".
                HttpWebResponse response = (HttpWebResponse)WebRequest.Create(request).GetResponse();
                Stream resStream = response.GetResponseStream();
                StreamReader reader = new StreamReader(resStream);
                var count = reader.ReadToEnd();
                response.Close();
                resStream.Close();
                reader.Close();
                
                return "SMS SEND";

            }
            catch (Exception e1)
            {
                e1.ToString();
                return "FAILED";
            }
        }
    }

   
}
