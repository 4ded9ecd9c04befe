/*
 * Sends WhatsApp or SMS messages by filling a URL template from the database and issuing one HTTP
 * GET to it. The two general senders first call STARTFTP, which loads this machine's FTP settings
 * and decides whether uploads may run. They then push an image or PDF through UploadImageFile or
 * UploadPdfFile, so the message can carry links to those files. The four reminder senders skip FTP
 * and fill only the mobile number and message. All state is static and shared across calls, and
 * every sender returns a status string and logs failures rather than throwing.
 */
using System;
using System.IO;
using System.Net;
using System.Data.SqlClient;
using System.Data;
using System.Web;

namespace POS.Class
{
    /// <summary>
    /// Every member is static, so callers use the class name directly. Two sends running at the
    /// same time would read and overwrite the same connection, command, URL, links and FTP
    /// settings, so calls need to run one after another.
    /// </summary>
    class SMSWHATSAPP
    {
        /// <summary>
        /// Each sender replaces this with a new connection. STARTFTP has no connection of its own
        /// and opens whichever connection the current sender stored here, so it must be called
        /// after that assignment.
        /// </summary>
        static SqlConnection con = new SqlConnection();
        /// <summary>
        /// Used only for its connection string: each sender calls CreateConnection on it and copies
        /// dlac.SqlCon.ConnectionString into a new connection.
        /// </summary>
        static DataLAccess dlac = new DataLAccess();
        /// <summary>
        /// Gates the uploads in SendSms and SendSingleSms. STARTFTP sets it true only when the
        /// stored FTP settings are active and the connectivity probe succeeds.
        /// DoesFtpDirectoryExist also writes it, so calling that method between STARTFTP and the
        /// upload check changes whether files are uploaded.
        /// </summary>
        static bool isexist = false;
        /// <summary>
        /// Holds the template returned by CALLSMSAPI, then the same string with its placeholders
        /// replaced; that final value is the address requested.
        /// </summary>
        static string url = "";
        /// <summary>
        /// Holds the filled message text for the four reminder senders; the two general senders
        /// build their message inline instead.
        /// </summary>
        static string smstext = "";
        static string wrongphone = "";
        /// <summary>
        /// ftphost, ftppath, ftpuid and ftppwd are written only by STARTFTP and read by the upload
        /// and directory-check methods. When STARTFTP does not copy new values, they keep those of
        /// an earlier call.
        /// </summary>
        static string ftphost = "";
        static string ftppath = "";
        static string ftpuid = "";
        static string ftppwd = "";
        static string ftpFrom = "";
        static string ftpTo = "";
        /// <summary>
        /// Base of the links put into messages; each link is this value, a slash and the uploaded
        /// file's name.
        /// </summary>
        static string pathlinkloc = "";
        static string imagelink = "";
        static string pdflink = "";
        static string linkpath = "";
        static string mname = "";
        static string uploadImagePath = "";
        static string uploadpdfpath = "";
        /// <summary>
        /// Starts as WIN10 and is replaced by the INI value in each general send, so the default
        /// only holds until the first such send; only the value WIN7 is tested.
        /// </summary>
        static string osver = "WIN10";
        /// <summary>
        /// Name part of the file most recently uploaded, set by both upload methods from
        /// FileInfo.Name.
        /// </summary>
        static string uploadFileName = "";
        static string uploadUrl = "";
        static string ftpUrl = "";
        public static FtpWebRequest requestObj = null;
        /// <summary>
        /// Shared command object. STARTFTP and each sender assign a new one, so the sender's
        /// CALLSMSAPI command replaces the CALLFTPINFO one before its output is read.
        /// </summary>
        static SqlCommand cmd;

        /// <summary>
        /// Sends one message with {CustomerName} filled in, optionally uploading an image and a PDF
        /// first. Returns SMS SEND after the HTTP request completes, SUCCESS when mobno is null or
        /// empty and no request is made, and FAILED when any exception is caught and logged. The
        /// steps run in a fixed order: connection and machine name, OS setting, file-type code,
        /// STARTFTP, uploads, then the template lookup and the request.
        /// </summary>
        public static string SendSms(string mobno, string custname, string smsg, string imagepath, string pdfpath, string filetype, string defmsgtype, string firm, string session)
        {
            string returnstatus = "";
            try
            {
                // CreateConnection prepares dlac.SqlCon. Its connection string is copied into a
                // new connection kept in the shared field, which STARTFTP then uses.
                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                IniFile ini = new IniFile(@"C:\SLNREPORTS\AJB.ini");
                osver = ini.IniReadValue("AJB", "OSVER");
                mname = Environment.MachineName;
                // Maps the caller's label to the code put into @filetype: Pdf gives pdf, Image
                // gives img, and anything else gives msg, including lower-case pdf or an empty
                // string. A null filetype throws here, and the call returns FAILED.
                if (filetype.Equals("Pdf"))
                {
                    filetype = "pdf";
                }
                else if (filetype.Equals("Image"))
                {
                    filetype = "img";
                }
                else
                {
                    filetype = "msg";
                }
                imagelink = "";
                pdflink = "";
                // Needs con and mname to be set already. On return, isexist tells whether uploads
                // may run, and the ftp fields hold the settings those uploads will use.
                STARTFTP(session, firm);
                if (isexist)
                {
                    // Each link is built even when the upload only logged an error, because the
                    // upload methods catch their own exceptions. The link uses the local file
                    // name, so a source path ending in bill.png gives pathlinkloc followed by
                    // /bill.png.
                    if (!string.IsNullOrEmpty(imagepath))
                    {
                        UploadImageFile(imagepath);
                        imagelink = pathlinkloc + "/" + Path.GetFileName(imagepath);
                    }
                    if (!string.IsNullOrEmpty(pdfpath))
                    {
                        UploadPdfFile(pdfpath);
                        pdflink = pathlinkloc + "/" + Path.GetFileName(pdfpath);
                    }
                }
                // CALLSMSAPI is looked up by message type, with APIType set to SMS WhatsApp and
                // IsEnabled passed as the string 1. The template comes back in the @SMSAPI output
                // parameter, whose size of 1050 bounds how much of it is read back.
                cmd = new SqlCommand("CALLSMSAPI", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", defmsgtype);
                cmd.Parameters.AddWithValue("@APIType", "SMS WhatsApp");
                cmd.Parameters.AddWithValue("@IsEnabled", "1");
                cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                // A NULL output becomes an empty string. With a non-empty mobno, creating a
                // request from that empty address throws, and the call returns FAILED.
                url = cmd.Parameters["@SMSAPI"].Value.ToString();
                {
                    // Only the mobile number decides whether a request is sent; an empty number
                    // returns without any HTTP call, whatever the template holds.
                    if (!string.IsNullOrEmpty(mobno))
                    {
                        // Each Replace changes every match and is case-sensitive. The message is
                        // URL-encoded after {CustomerName} is filled: Bill for {CustomerName} with
                        // custname A&B becomes Bill for A&B, then Bill+for+A%26B. Encoding turns @
                        // into %40, so the later replacements cannot alter text inside the
                        // message. mobno, the links and filetype go in unencoded.
                        url = url.Replace("@MobileNo", mobno ?? "")
                     .Replace("@Message", HttpUtility.UrlEncode(smsg.Replace("{CustomerName}", string.IsNullOrEmpty(custname) ? "" : custname)) ?? "")
                     .Replace("@ImageLink", imagelink ?? "")
                     .Replace("@PdfLink", pdflink ?? "")
                     .Replace("@filetype", filetype ?? "");
                        // ServicePointManager settings are process-wide, so TLS 1.2 and
                        // Expect100Continue apply to every later request the process makes, not
                        // only this one.
                        if (osver.Equals("WIN7"))
                        {
                            ServicePointManager.Expect100Continue = true;
                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                        }
                        else
                        {
                            ServicePointManager.Expect100Continue = true;
                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                        }
                        // GetResponse throws a WebException for an error status or an unreachable
                        // host, and the call returns FAILED. A successful response is read to its
                        // end before the response, reader and stream are closed.
                        var httpRequest = (HttpWebResponse)WebRequest.Create(url).GetResponse();
                        Stream stream = httpRequest.GetResponseStream();
                        StreamReader reader = new StreamReader(stream);
                        string result = reader.ReadToEnd();
                        httpRequest.Close();
                        reader.Close();
                        stream.Close();
                        returnstatus = "SMS SEND";
                    }
                    else
                    {
                        returnstatus = "SUCCESS";
                    }
                }
            }
            catch (SqlException ex)
            {
                // SQL errors and all other errors get the same FAILED status; the full exception
                // text, with its stack trace, goes to the log.
                returnstatus = "FAILED";
                Log(ex.ToString());
            }
            catch (Exception ex)
            {
                returnstatus = "FAILED";
                Log(ex.ToString());
            }
            return returnstatus;
        }

        /// <summary>
        /// Follows the same steps as SendSms, but smsg is sent as given, with no {CustomerName}
        /// replacement. Its status strings are the other way round: SUCCESS after the request
        /// completes, SMS SEND when mobno is null or empty, and FAILED on any caught exception.
        /// </summary>
        public static string SendSingleSms(string mobno, string smsg, string imagepath, string pdfpath, string filetype, string defmsgtype, string firm, string session)
        {
            string returnstatus = "";
            try
            {
                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                IniFile ini = new IniFile(@"C:\SLNREPORTS\AJB.ini");
                osver = ini.IniReadValue("AJB", "OSVER");
                mname = Environment.MachineName;
                if (filetype.Equals("Pdf"))
                {
                    filetype = "pdf";
                }
                else if (filetype.Equals("Image"))
                {
                    filetype = "img";
                }
                else
                {
                    filetype = "msg";
                }
                imagelink = "";
                pdflink = "";
                STARTFTP(session, firm);
                if (isexist)
                {
                    if (!string.IsNullOrEmpty(imagepath))
                    {
                        UploadImageFile(imagepath);
                        imagelink = pathlinkloc + "/" + Path.GetFileName(imagepath);
                    }
                    if (!string.IsNullOrEmpty(pdfpath))
                    {
                        UploadPdfFile(pdfpath);
                        pdflink = pathlinkloc + "/" + Path.GetFileName(pdfpath);
                    }
                }
                cmd = new SqlCommand("CALLSMSAPI", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", defmsgtype);
                cmd.Parameters.AddWithValue("@APIType", "SMS WhatsApp");
                cmd.Parameters.AddWithValue("@IsEnabled", "1");
                cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                url = cmd.Parameters["@SMSAPI"].Value.ToString();
                {
                    if (!string.IsNullOrEmpty(mobno))
                    {
                        // Only URL-encoding is applied to smsg, so any {CustomerName} text in it
                        // is sent literally, in encoded form.
                        url = url.Replace("@MobileNo", mobno ?? "")
                            .Replace("@Message", HttpUtility.UrlEncode(smsg) ?? "")
                            .Replace("@ImageLink", imagelink ?? "")
                            .Replace("@PdfLink", pdflink ?? "")
                            .Replace("@filetype", filetype ?? "");
                        if (osver.Equals("WIN7"))
                        {
                            ServicePointManager.Expect100Continue = true;
                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                        }
                        else
                        {
                            ServicePointManager.Expect100Continue = true;
                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                        }
                        var httpRequest = (HttpWebResponse)WebRequest.Create(url).GetResponse();
                        Stream stream = httpRequest.GetResponseStream();
                        StreamReader reader = new StreamReader(stream);
                        string result = reader.ReadToEnd();
                        httpRequest.Close();
                        reader.Close();
                        stream.Close();
                        returnstatus = "SUCCESS";
                    }
                    else
                    {
                        returnstatus = "SMS SEND";
                    }
                }
            }
            catch (SqlException ex)
            {
                returnstatus = "FAILED";
                Log(ex.ToString());
            }
            catch (Exception ex)
            {
                returnstatus = "FAILED";
                Log(ex.ToString());
            }
            return returnstatus;
        }
        public static string SendServiceReminderSms(string mobno, string custname, string servicename, string smsg, string filetype, string defmsgtype, string session, string firm)
        {
            string returnstatus = "";
            try
            {
                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                mname = Environment.MachineName;
                // Replacing with a null servicename, custname or firm removes that placeholder,
                // because String.Replace treats a null new value as empty. A null smsg throws
                // here, and the call returns FAILED.
                smstext = smsg.Replace("{ServiceNameNext}", servicename).Replace("{CustomerName}", custname).Replace("{Firm}", firm);
                cmd = new SqlCommand("CALLSMSAPI", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", defmsgtype);
                cmd.Parameters.AddWithValue("@APIType", "SMS WhatsApp");
                cmd.Parameters.AddWithValue("@IsEnabled", "1");
                cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                url = cmd.Parameters["@SMSAPI"].Value.ToString();
                {
                    if (!string.IsNullOrEmpty(mobno))
                    {
                        url = url.Replace("@MobileNo", mobno ?? "")
                            .Replace("@Message", HttpUtility.UrlEncode(smstext) ?? "")
                            ;
                        // TLS 1.2 is set unconditionally here; osver is not read on this path.
                        ServicePointManager.Expect100Continue = true;
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                        var httpRequest = (HttpWebResponse)WebRequest.Create(url).GetResponse();
                        Stream stream = httpRequest.GetResponseStream();
                        StreamReader reader = new StreamReader(stream);
                        string result = reader.ReadToEnd();
                        httpRequest.Close();
                        reader.Close();
                        stream.Close();
                        returnstatus = "SMS SEND";
                    }
                    else
                    {
                        returnstatus = "SUCCESS";
                    }
                }
            }
            catch (SqlException ex)
            {
                returnstatus = "FAILED";
                Log(ex.ToString());
            }
            catch (Exception ex)
            {
                returnstatus = "FAILED";
                Log(ex.ToString());
            }
            return returnstatus;
        }
        /// <summary>
        /// Only {Firm} is replaced; any other braced text is sent as written. The status strings
        /// follow SendSingleSms: SUCCESS after the request, SMS SEND for an empty mobno, and FAILED
        /// on a caught exception.
        /// </summary>
        public static string SendSingleServiceReminderSms(string mobno, string smsg, string filetype, string defmsgtype, string session, string firm)
        {
            string returnstatus = "";
            try
            {
                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                mname = Environment.MachineName;
                smstext = smsg.Replace("{Firm}", firm);
                cmd = new SqlCommand("CALLSMSAPI", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", defmsgtype);
                cmd.Parameters.AddWithValue("@APIType", "SMS WhatsApp");
                cmd.Parameters.AddWithValue("@IsEnabled", "1");
                cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                url = cmd.Parameters["@SMSAPI"].Value.ToString();
                {
                    if (!string.IsNullOrEmpty(mobno))
                    {
                        url = url.Replace("@MobileNo", mobno ?? "")
                            .Replace("@Message", HttpUtility.UrlEncode(smstext) ?? "")
                            ;
                        ServicePointManager.Expect100Continue = true;
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                        var httpRequest = (HttpWebResponse)WebRequest.Create(url).GetResponse();
                        Stream stream = httpRequest.GetResponseStream();
                        StreamReader reader = new StreamReader(stream);
                        string result = reader.ReadToEnd();
                        httpRequest.Close();
                        reader.Close();
                        stream.Close();
                        returnstatus = "SUCCESS";
                    }
                    else
                    {
                        returnstatus = "SMS SEND";
                    }
                }
            }
            catch (SqlException ex)
            {
                returnstatus = "FAILED";
                Log(ex.ToString());
            }
            catch (Exception ex)
            {
                returnstatus = "FAILED";
                Log(ex.ToString());
            }
            return returnstatus;
        }
        /// <summary>
        /// Fills {MembershipExpiryDate}, {CustomerName} and {Firm}. The expiry date goes in exactly
        /// as the caller formatted the string. The status strings match SendSms: SMS SEND after the
        /// request, SUCCESS for an empty mobno, and FAILED on a caught exception.
        /// </summary>
        public static string SendMembershipReminderSms(string mobno, string custname, string memshipexpirydate, string smsg, string filetype, string defmsgtype, string session, string firm)
        {
            string returnstatus = "";
            try
            {
                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                mname = Environment.MachineName;
                smstext = smsg.Replace("{MembershipExpiryDate}", memshipexpirydate).Replace("{CustomerName}", custname).Replace("{Firm}", firm);
                cmd = new SqlCommand("CALLSMSAPI", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", defmsgtype);
                cmd.Parameters.AddWithValue("@APIType", "SMS WhatsApp");
                cmd.Parameters.AddWithValue("@IsEnabled", "1");
                cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                url = cmd.Parameters["@SMSAPI"].Value.ToString();
                {
                    if (!string.IsNullOrEmpty(mobno))
                    {
                        url = url.Replace("@MobileNo", mobno ?? "")
                            .Replace("@Message", HttpUtility.UrlEncode(smstext) ?? "")
                            ;
                        ServicePointManager.Expect100Continue = true;
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                        var httpRequest = (HttpWebResponse)WebRequest.Create(url).GetResponse();
                        Stream stream = httpRequest.GetResponseStream();
                        StreamReader reader = new StreamReader(stream);
                        string result = reader.ReadToEnd();
                        httpRequest.Close();
                        reader.Close();
                        stream.Close();
                        returnstatus = "SMS SEND";
                    }
                    else
                    {
                        returnstatus = "SUCCESS";
                    }
                }
            }
            catch (SqlException ex)
            {
                returnstatus = "FAILED";
                Log(ex.ToString());
            }
            catch (Exception ex)
            {
                returnstatus = "FAILED";
                Log(ex.ToString());
            }
            return returnstatus;
        }
        /// <summary>
        /// Only {Firm} is replaced. The status strings match SendSingleSms: SUCCESS after the
        /// request, SMS SEND for an empty mobno, and FAILED on a caught exception.
        /// </summary>
        public static string SendSingleMembershipReminderSms(string mobno, string smsg, string filetype, string defmsgtype, string session, string firm)
        {
            string returnstatus = "";
            try
            {
                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                mname = Environment.MachineName;
                smstext = smsg.Replace("{Firm}", firm);
                cmd = new SqlCommand("CALLSMSAPI", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", defmsgtype);
                cmd.Parameters.AddWithValue("@APIType", "SMS WhatsApp");
                cmd.Parameters.AddWithValue("@IsEnabled", "1");
                cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                url = cmd.Parameters["@SMSAPI"].Value.ToString();
                {
                    if (!string.IsNullOrEmpty(mobno))
                    {
                        url = url.Replace("@MobileNo", mobno ?? "")
                            .Replace("@Message", HttpUtility.UrlEncode(smstext) ?? "")
                            ;
                        ServicePointManager.Expect100Continue = true;
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                        var httpRequest = (HttpWebResponse)WebRequest.Create(url).GetResponse();
                        Stream stream = httpRequest.GetResponseStream();
                        StreamReader reader = new StreamReader(stream);
                        string result = reader.ReadToEnd();
                        httpRequest.Close();
                        reader.Close();
                        stream.Close();
                        returnstatus = "SUCCESS";
                    }
                    else
                    {
                        returnstatus = "SMS SEND";
                    }
                }
            }
            catch (SqlException ex)
            {
                returnstatus = "FAILED";
                Log(ex.ToString());
            }
            catch (Exception ex)
            {
                returnstatus = "FAILED";
                Log(ex.ToString());
            }
            return returnstatus;
        }
        /// <summary>
        /// Reads this machine's FTP settings for the given session and firm through CALLFTPINFO.
        /// Every output parameter must be declared with the direction and size the procedure
        /// expects, or the call fails. Errors are logged only; the caller is not told, and isexist
        /// stays false.
        /// </summary>
        public static void STARTFTP(string session, string firm)
        {
            isexist = false;
            try
            {
                 // Runs on the shared connection the caller stored. @ServerName, @Session and
                 // @Firm select the settings. Of the outputs, only FtpHost, FtpPath, FtpUid,
                 // FtpPwd, PathLink, Active and TEXTRETURN are read afterwards.
                 cmd = new SqlCommand("CALLFTPINFO", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@ServerName", mname);
                cmd.Parameters.AddWithValue("@Session", session);
                cmd.Parameters.AddWithValue("@Firm", firm);
                cmd.Parameters.Add("@UserId", SqlDbType.VarChar, 50);
                cmd.Parameters.Add("@Password", SqlDbType.VarChar, 135);
                cmd.Parameters.Add("@DatabaseName", SqlDbType.VarChar, 50);
                cmd.Parameters.Add("@FtpHost", SqlDbType.VarChar, 50);
                cmd.Parameters.Add("@FtpPath", SqlDbType.VarChar, 50);
                cmd.Parameters.Add("@FtpUid", SqlDbType.VarChar, 50);
                cmd.Parameters.Add("@FtpPwd", SqlDbType.VarChar, 135);
                cmd.Parameters.Add("@ReceiverMailId", SqlDbType.VarChar, 150);
                cmd.Parameters.Add("@SenderMailId", SqlDbType.VarChar, 150);
                cmd.Parameters.Add("@SenderPassword", SqlDbType.VarChar, 150);
                cmd.Parameters.Add("@BackupPath", SqlDbType.VarChar, 80);
                cmd.Parameters.Add("@PathLink", SqlDbType.VarChar, 110);
                cmd.Parameters.Add("@BackupTime", SqlDbType.Int);
                cmd.Parameters.Add("@Active", SqlDbType.VarChar, 135);
                cmd.Parameters.Add("@TEXTRETURN", SqlDbType.VarChar, 35);
                cmd.Parameters["@UserId"].Direction = ParameterDirection.Output;
                cmd.Parameters["@Password"].Direction = ParameterDirection.Output;
                cmd.Parameters["@DatabaseName"].Direction = ParameterDirection.Output;
                cmd.Parameters["@FtpHost"].Direction = ParameterDirection.Output;
                cmd.Parameters["@FtpPath"].Direction = ParameterDirection.Output;
                cmd.Parameters["@FtpUid"].Direction = ParameterDirection.Output;
                cmd.Parameters["@FtpPwd"].Direction = ParameterDirection.Output;
                cmd.Parameters["@ReceiverMailId"].Direction = ParameterDirection.Output;
                cmd.Parameters["@SenderMailId"].Direction = ParameterDirection.Output;
                cmd.Parameters["@SenderPassword"].Direction = ParameterDirection.Output;
                cmd.Parameters["@BackupPath"].Direction = ParameterDirection.Output;
                cmd.Parameters["@PathLink"].Direction = ParameterDirection.Output;
                cmd.Parameters["@BackupTime"].Direction = ParameterDirection.Output;
                cmd.Parameters["@Active"].Direction = ParameterDirection.Output;
                cmd.Parameters["@TEXTRETURN"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                // The FTP settings are copied only when @TEXTRETURN comes back empty. A non-empty
                // value leaves ftphost, ftppath, ftpuid, ftppwd and pathlinkloc as an earlier call
                // set them, and isexist false, so those settings are not used for this send.
                if (string.IsNullOrEmpty(cmd.Parameters["@TEXTRETURN"].Value.ToString()))
                {
                    ftphost = cmd.Parameters["@FtpHost"].Value.ToString();
                    ftppath = cmd.Parameters["@FtpPath"].Value.ToString();
                    ftpuid = cmd.Parameters["@FtpUid"].Value.ToString();
                    // The stored password passes through EDLicense.Decrypt before it is used as
                    // the FTP credential, while host, path, user and link base are taken as
                    // stored.
                    ftppwd = EDLicense.Decrypt(cmd.Parameters["@FtpPwd"].Value.ToString());
                    pathlinkloc = cmd.Parameters["@PathLink"].Value.ToString();
                    isexist = false;
                    // The decrypted @Active value must equal True exactly, including case. Because
                    // && stops early, the connectivity probe runs only for active settings.
                    // Without network access, isexist stays false, and the send goes out with no
                    // uploads and with empty links.
                    if (EDLicense.Decrypt(cmd.Parameters["@Active"].Value.ToString()) == "True" && CheckInternetConnection())
                    {
                        isexist = true;
                    }
                }

            }
            catch (SqlException sqlex)
            {
                Log(sqlex.ToString());
            }
            catch (Exception ex)
            {
                Log(ex.ToString());
            }
            finally
            {
                // Closing in finally also covers an exception from ExecuteNonQuery. The shared
                // connection is then closed when the caller opens it again for CALLSMSAPI; an
                // already open connection would make that Open throw.
                con.Close();
            }
        }
        /// <summary>
        /// Lists dirPath over FTP with the stored credentials and returns true if the server
        /// answers. dirPath must be an ftp address, because another scheme yields a non-FTP request
        /// and the cast throws out of this method. Any WebException returns false, the 550 status
        /// included, because isexist was reset first; other exceptions are not caught.
        /// </summary>
        public static bool DoesFtpDirectoryExist(string dirPath)
        {
            isexist = false;
            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(dirPath);
                request.Credentials = new NetworkCredential(ftpuid, ftppwd);
                request.Method = WebRequestMethods.Ftp.ListDirectory;
                request.Proxy = null;
                request.EnableSsl = false;
                request.KeepAlive = true;
                request.UseBinary = true;
                // Uses active mode without SSL, whereas the upload methods use passive mode with
                // SSL.
                request.UsePassive = false;
                // Disposing the response at once is enough: only reaching this point matters, and
                // the listing itself is not read.
                using (var _ = (FtpWebResponse)request.GetResponse())
                {
                    isexist = true;
                }
            }
            catch (WebException ex)
            {
                if (ex.Response != null)
                {
                    FtpWebResponse response = (FtpWebResponse)ex.Response;
                    if (response.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
                        return false;
                }
            }
            return isexist;
        }
        /// <summary>
        /// Uploads one local file to ftphost, then ftppath, then a slash and the file's name. Host
        /// and path are joined with no separator, so the stored values must supply the scheme and
        /// the slash between them: host H and path /media with bill.png give H/media/bill.png.
        /// Errors are logged, not thrown, and nothing is returned.
        /// </summary>
        public static void UploadImageFile(string imgpath)
        {

            try
            {

                uploadFileName = new System.IO.FileInfo(imgpath).Name;
                var request = (FtpWebRequest)WebRequest.Create(ftphost + ftppath + "/" + uploadFileName);
                request.Method = WebRequestMethods.Ftp.UploadFile;
                request.Credentials = new NetworkCredential(ftpuid, ftppwd);
                request.UseBinary = true;
                request.UsePassive = true;
                // Requests SSL on the connection; a server that refuses it makes the request fail,
                // and that failure is logged.
                request.EnableSsl = true;
                using (var s = request.GetRequestStream())
                using (var fs = File.OpenRead(imgpath))
                {
                    // Copies the file in chunks of up to 8092 bytes: a 20000-byte file goes in
                    // three writes of 8092, 8092 and 3816 bytes. The request stream is closed when
                    // the using block ends, which ends the transfer before the success line is
                    // logged.
                    var buffer = new byte[8092];
                    int read;
                    while ((read = fs.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        s.Write(buffer, 0, read);
                    }
                }
                Log("File upload/transfer Passed. Succeeded");
            }
            catch (Exception ex)
            {
                Log("File upload/transfer Failed.\r\nError Message:\r\n" + ex.Message + " Failed");
            }
        }
        /// <summary>
        /// Performs the same transfer as UploadImageFile for the PDF path, with the same joined
        /// address, passive SSL connection and log-only error handling.
        /// </summary>
        public static void UploadPdfFile(string pdfpath)
        {
            try
            {
                uploadFileName = new System.IO.FileInfo(pdfpath).Name;
                var request = (FtpWebRequest)WebRequest.Create(ftphost + ftppath + "/" + uploadFileName);
                request.Method = WebRequestMethods.Ftp.UploadFile;
                request.Credentials = new NetworkCredential(ftpuid, ftppwd);
                request.UseBinary = true;
                request.UsePassive = true;
                request.EnableSsl = true;
                using (var s = request.GetRequestStream())
                using (var fs = File.OpenRead(pdfpath))
                {
                    var buffer = new byte[8092];
                    int read;
                    while ((read = fs.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        s.Write(buffer, 0, read);
                    }
                }
                Log("File upload/transfer Passed. Succeeded");
            }
            catch (Exception ex)
            {
                Log("File upload/transfer Failed.\r\nError Message:\r\n" + ex.Message + " Failed");
            }
        }
        /// <summary>
        /// Appends one entry per call, stamped with local time in 24-hour form. Exception texts
        /// passed in span several lines, so one entry can take up several lines of the file.
        /// </summary>
        private static void Log(string text)
        {
            try
            {
                System.IO.File.AppendAllText(@"C:\SLNREPORTS\WAPPAPILOG.txt", string.Format("{0:yyyy-MM-dd HH:mm:ss} - {1}\r\n", System.DateTime.Now, text));
            }
            catch
            {
                // Handle/suppress exceptions that occur while logging
            }
        }
        /// <summary>
        /// Treats the network as available when a fixed public web page can be opened; the stream
        /// is disposed without being read. Any exception returns false, such as having no network
        /// or the site being blocked. Within this class, it is called only from STARTFTP.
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
