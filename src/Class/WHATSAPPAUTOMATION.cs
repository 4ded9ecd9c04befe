/*
 * Drives WhatsApp Web in a Chrome browser through Selenium to deliver text, documents, images and
 * video from the point-of-sale screens. initializewhatsapp reads locators, paths and pauses from
 * an ini file, prepares a persistent Chrome profile that is wiped after a configured number of
 * days, starts the driver and, for a new profile, waits for login to finish; it must run before
 * any send method, and disposewhatsapp quits the browser. Most send methods fetch a chat link
 * prefix, and often a message template, through stored procedures, fill the placeholders, open the
 * chat for one number, check the page for the invalid-number notice, then click and type with
 * fixed sleeps between steps. The methods share static driver, wait, connection, command, url and
 * message fields, so calls must run one at a time and later calls see values left by earlier ones.
 * Send methods report outcomes as status strings rather than exceptions.
 */
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Support.UI;
using SeleniumExtras.WaitHelpers;
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace POS.Class
{
    /// <summary>
    /// Holds no instance state: every member is static, so one browser session and one pause set
    /// chosen at start-up serve the whole process until disposewhatsapp quits it. Two forms calling
    /// senders at once would share the same chat window, command and url.
    /// </summary>
    class WHATSAPPAUTOMATION
    {
        /// <summary>
        /// Source of the connection string for every stored-procedure lookup; each lookup calls
        /// CreateConnection on it and then copies SqlCon.ConnectionString into a new SqlConnection.
        /// </summary>
        static DataLAccess dlac = new DataLAccess();
        /// <summary>
        /// Replaced by a new SqlConnection in each lookup method and opened only around each
        /// ExecuteNonQuery. Methods with two lookups close it after the first and reopen the same
        /// object for the second.
        /// </summary>
        static SqlConnection con;
        /// <summary>
        /// Holds the most recent stored-procedure command; its output parameter is read after the
        /// connection is closed, which works because output values are filled in once
        /// ExecuteNonQuery returns.
        /// </summary>
        static SqlCommand cmd;
        /// <summary>
        /// Set only by initializewhatsapp. Every sender dereferences it, so a sender called before
        /// initialisation raises NullReferenceException, which most senders turn into "Failed" and
        /// sendinitialzesms returns as the bare exception message.
        /// </summary>
        static IWebDriver driver;
        /// <summary>
        /// Its timeout is fixed at start-up: 15 s when the profile already has Local Storage, 120 s
        /// otherwise. That timeout governs every element lookup in the senders too, so on a fresh
        /// profile a missing element can hold a send for up to two minutes before the timeout
        /// exception turns into a failure result.
        /// </summary>
        static WebDriverWait wait;

        static string wrongphone = "";
        /// <summary>
        /// Scratch buffer for outgoing text: filled from a template output or a caller's text box,
        /// placeholders replaced, then typed. Each method that uses it overwrites it first, so
        /// nothing carries over between calls except through the verbatim senders, which do not
        /// touch it.
        /// </summary>
        static string smstext = "";
        /// <summary>
        /// Chat link prefix from the latest CALLSMSAPI lookup. SendJobRefPntSms, SendJobPntSms,
        /// SendJobPckgSms and the three matching appointment senders do no lookup and read this
        /// field, so an earlier sender in the same process must have loaded the right prefix. It
        /// starts as an empty string.
        /// </summary>
        static string url = "";
        /// <summary>
        /// Customer name with a "Customer" fallback for blank input, used by the customer-facing
        /// job, appointment, bill and next-sitting senders before filling {CustomerName}.
        /// </summary>
        static string cnm = "";

        /// <summary>
        /// Locator for the message box. This and every other locator default below is replaced by
        /// an ini value in initializewhatsapp, and the senders wrap them in By.XPath, so the
        /// configured values must be XPath expressions that match the current page.
        /// </summary>
        static string cssselector = "._1UWac._1LbR4";
        /// <summary>
        /// Attach control, clicked first in every file flow to open the attach menu before a file
        /// input becomes reachable.
        /// </summary>
        static string cssattach = "//span[@data-icon = 'plus']";
        /// <summary>
        /// Document entry of the attach menu, clicked before the document file input in the Pdf and
        /// Pdf+Text branches and in all the PDF bill, voucher and receipt senders.
        /// </summary>
        static string cssinputdocbtn = "//span[@data-icon='attach-document']";
        /// <summary>
        /// Document file input that receives a file path through SendKeys; sendinitialzesms types
        /// into it without first clicking the document entry.
        /// </summary>
        static string cssinputdoc = "//input[@accept='*']";
        static string cssinputimgbtn = "//span[@data-icon='attach-document']";
        /// <summary>
        /// Media file input used for images and video; the Video branch and the fallback branch of
        /// the bulk and single senders feed it pdfpath rather than imagepath.
        /// </summary>
        static string cssinputimg = "//input[@accept='image/*,video/mp4,video/3gpp,video/quicktime']";
        /// <summary>
        /// Send control clicked after an attachment is staged; plain text messages are sent with
        /// the Enter key instead, so this locator is not used on the text-only path.
        /// </summary>
        static string csssend = "//span[@data-icon = 'send']";
        /// <summary>
        /// Read only in initializewhatsapp, where it is wrapped in By.CssSelector and waited for as
        /// the sign that login has finished.
        /// </summary>
        static string csschat = "//span[data-icon='chat']";



        /// <summary>
        /// Pause lengths in milliseconds for Thread.Sleep. These starting values are overwritten by
        /// the speed table in either initializer; all three speed settings put waittimesmall at
        /// 1000 and scale the other three.
        /// </summary>
        static int waittime = 1000;
        static int waittimesmall = 3500;
        static int waittimelong = 5000;
        /// <summary>
        /// Closing pause after send is clicked on most attachment flows, which gives the upload
        /// time before the next call navigates away from the chat.
        /// </summary>
        static int waittimeeafterallevent = 3000;


        /// <summary>
        /// Age in days after which the saved profile is deleted at start-up. With 4, a profile
        /// stamped 4.2 days earlier is reset at the next initializewhatsapp call and one stamped
        /// 3.9 days earlier is kept.
        /// </summary>
        static int profileSsn = 4;
        
        /// <summary>
        /// Chrome user-data directory that keeps the WhatsApp Web login between runs; it also holds
        /// session_created.txt, the timestamp that drives the reset.
        /// </summary>
        static string profilePath = @"C:\WhatsAppSession";
        /// <summary>
        /// Parent folder whose subfolders GetLatestChromeDriverFolder scans for the driver
        /// executable.
        /// </summary>
        static string driverbasepath = @"C:\SLNREPORTS";

        /// <summary>
        /// Starts the shared browser. speedtype picks the pause set: "Fast", "Slow", or the middle
        /// set for anything else, matched case-sensitively. Returns "SUCCESS" or a string starting
        /// with an error description; every exception inside, from a bad ini value, an unreadable
        /// timestamp, a missing driver folder or a login timeout, is caught and turned into that
        /// string.
        /// </summary>
        public static string initializewhatsapp(string speedtype)
        {
            try
            {
                // All settings come from section AJB of this fixed ini path, and each read
                // replaces the field's current value unconditionally; what an absent key yields is
                // decided by IniFile.
                IniFile ini1 = new IniFile(@"C:\SLNREPORTS\AJB.ini");
                driverbasepath = ini1.IniReadValue("AJB", "WADRIVERPATH");

                cssselector = ini1.IniReadValue("AJB", "WACSSSELECTOR");

                cssattach = ini1.IniReadValue("AJB", "WACSSATTACH");

                cssinputdocbtn = ini1.IniReadValue("AJB", "WACSSINPUTDOCBTN");

                cssinputdoc = ini1.IniReadValue("AJB", "WACSSINPUTDOC");

                cssinputimgbtn = ini1.IniReadValue("AJB", "WACSSINPUTIMGBTN");

                cssinputimg = ini1.IniReadValue("AJB", "WACSSINPUTIMG");

                csssend = ini1.IniReadValue("AJB", "WACSSSEND");

                csschat = ini1.IniReadValue("AJB", "WACSSCHAT");

                profilePath = ini1.IniReadValue("AJB", "WAPROFILEPATH");

                // Convert.ToInt32 throws FormatException for text that is not a whole number,
                // which ends initialisation through the outer catch before any profile work or
                // browser start.
                profileSsn = Convert.ToInt32(ini1.IniReadValue("AJB", "WAPROFILESSN"));

                // Case-sensitive: "fast" falls to the default. Example with Slow: a
                // database-driven text send pauses 9000 + 5000 + 5000 ms after opening the chat,
                // then 1000 ms before typing, before Enter and after Enter.
                switch (speedtype)
                {
                    case "Fast":
                        waittimesmall = 1000;
                        waittime = 2000;
                        waittimelong = 3000;
                        waittimeeafterallevent = 2000;
                        break;
                    case "Slow":
                        waittimesmall = 1000;
                        waittime = 5000;
                        waittimelong = 9000;
                        waittimeeafterallevent = 6500;
                        break;
                    default:
                        waittimesmall = 1000;
                        waittime = 3000;
                        waittimelong = 5000;
                        waittimeeafterallevent = 3000;
                        break;
                }

                // Process-wide settings for the ServicePointManager-based .NET HTTP stack; they
                // stay in force for the rest of the process, including the WebClient in
                // CheckInternetConnection.
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                // Timestamp file recording when the current profile was first stamped or last
                // logged in; its age decides the reset below.
                string sessionCreatedFlagPath = Path.Combine(profilePath, "session_created.txt");

                // The directory has to exist before the flag file can be written into it on a
                // first run.
                if (!Directory.Exists(profilePath))
                {
                    Directory.CreateDirectory(profilePath);
                }

                // True when the profile is new or has just been wiped, which forces the login wait
                // after navigation.
                bool isFirstTimeSession = false;

                // Day-wise Reset Check
                if (File.Exists(sessionCreatedFlagPath))
                {
                    // DateTime.Parse uses the current culture while the file is written as
                    // yyyy-MM-dd HH:mm:ss; text it cannot parse throws into the outer catch and
                    // returns the initialisation error.
                    DateTime sessionCreatedDate = DateTime.Parse(File.ReadAllText(sessionCreatedFlagPath));
                    // TotalDays is fractional, so the reset happens once the full span has passed
                    // rather than at a calendar boundary. Example: profileSsn 4 and a stamp 96.5
                    // hours old gives 4.02 days and a reset; 95 hours gives 3.96 and no reset.
                    if ((DateTime.Now - sessionCreatedDate).TotalDays >= profileSsn)
                    {
                        try
                        {
                            // Deleting the whole tree removes the saved login and the flag file
                            // with it, so the directory is recreated and a fresh stamp written.
                            // The delete throws if files in the profile are in use, and that
                            // returns the reset error string without starting a browser.
                            Directory.Delete(profilePath, true);
                            Directory.CreateDirectory(profilePath);
                            isFirstTimeSession = true;
                            File.WriteAllText(sessionCreatedFlagPath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        }
                        catch (Exception ex)
                        {
                            return "Error resetting old session: " + ex.Message;
                        }
                    }
                }
                else
                {
                    // No flag file means this code has never stamped the profile; it is stamped
                    // now and treated as new even when Chrome data already exists there.
                    File.WriteAllText(sessionCreatedFlagPath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    isFirstTimeSession = true;
                }

                // Local Storage Check (Valid session check)
                bool localStorageAvailable = Directory.Exists(Path.Combine(profilePath, "Default", "Local Storage"));

                // Driver Setup
                Environment.SetEnvironmentVariable("SE_DISABLE_DRIVER_MANAGEMENT", "1");
                // The driver executable comes from the newest-named subfolder. Selenium's own
                // driver management is switched off just before, so this folder is the only
                // source; when none is found the helper logs and rethrows into the outer catch.
                var driverService = ChromeDriverService.CreateDefaultService(GetLatestChromeDriverFolder());
                // Keeps the driver's console window from appearing alongside the WinForms screens.
                driverService.HideCommandPromptWindow = true;
                driverService.SuppressInitialDiagnosticInformation = true;

                var options = new ChromeOptions();
                // Pointing Chrome at the persistent profile is what keeps the login across runs;
                // the Default profile name must match the Default folder tested for Local Storage
                // above.
                options.AddArgument($"--user-data-dir={profilePath}");
                options.AddArgument("--profile-directory=Default");
                options.AddArgument("--disable-notifications");
                options.AddArgument("--no-sandbox");
                options.AddArgument("--disable-gpu");
                options.AddArgument("--disable-dev-shm-usage");
                options.AddExcludedArgument("enable-automation");
                options.AddAdditionalOption("useAutomationExtension", false);

                // Launches Chrome with the chosen driver; any launch failure throws here and
                // returns the initialisation error string.
                driver = new ChromeDriver(driverService, options);

                // WebDriverWait timeout adjust
                wait = new WebDriverWait(driver, TimeSpan.FromSeconds(localStorageAvailable ? 15 : 120));

                // For a profile that has Local Storage and was not just stamped, the method
                // returns right after this navigation without waiting for the chat list to appear.
                driver.Navigate().GoToUrl("https://web.whatsapp.com/");

                // QR Code waiting (agar first time session ya storage nahi hai)
                if (isFirstTimeSession || !localStorageAvailable)
                {
                    // Blocks until the chat element is visible: up to 120 s when Local Storage is
                    // missing, 15 s when only the flag file was new. A timeout throws
                    // WebDriverTimeoutException and returns the initialisation error string.
                    wait.Until(ExpectedConditions.ElementIsVisible(By.CssSelector(csschat)));
                    // Re-stamps after the chat list appears, so the profile's age counts from the
                    // last confirmed login rather than from when the directory was created.
                    File.WriteAllText(sessionCreatedFlagPath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                }

                return "SUCCESS";
            }
            catch (Exception ex)
            {
                return "Error initializing WhatsApp: " + ex.Message;
            }
        }

        /// <summary>
        /// Returns the subfolder of driverbasepath whose name sorts last, or driverbasepath itself
        /// when there are no subfolders. Sorting is by name as text, not as a version: between
        /// "120.0" and "99.0", "99.0" sorts higher and is chosen.
        /// </summary>
        static string GetLatestChromeDriverFolder()
        {
            try
            {
                // Checked first so a wrong WADRIVERPATH gives a message naming the path instead of
                // the exception GetDirectories would raise.
                if (!Directory.Exists(driverbasepath))
                    throw new DirectoryNotFoundException($"ChromeDriver base path not found: {driverbasepath}");

                string latestFolder = Directory.GetDirectories(driverbasepath)
                                               .OrderByDescending(f => f)
                                               .FirstOrDefault() ?? driverbasepath;

                // Confirms the chosen path still exists before it is handed to
                // ChromeDriverService.
                if (!Directory.Exists(latestFolder))
                    throw new Exception($"No valid ChromeDriver folder found under: {driverbasepath}");

                return latestFolder;
            }
            catch (Exception ex)
            {
                // Appends to DriverErrorLog.txt in the process's current directory; if that write
                // itself fails, its exception replaces the original one on the way out.
                File.AppendAllText("DriverErrorLog.txt", $"[{DateTime.Now}] {ex}\r\n");
                throw; // Propagate to calling method
            }
        }

        /// <summary>
        /// Quits the browser and driver process. With no driver started, both null-conditional
        /// calls do nothing and the result is still "SUCCESS"; any failure returns only the
        /// exception message, with no status prefix, so callers detect success by comparing with
        /// "SUCCESS".
        /// </summary>
        public static string disposewhatsapp()
        {
            try
            {
                driver?.Quit();
                driver?.Dispose();
                return "SUCCESS";
            }
            catch (Exception ex)
            {

                return ex.Message.ToString();
            }


        }


        /// <summary>
        /// Reloads the same ini settings and pause table as initializewhatsapp without touching the
        /// profile or the browser, and can run before or after initialisation. It has no try block,
        /// so a non-numeric WAPROFILESSN throws to the caller. Only the locators and pauses it sets
        /// affect later sends; the driver folder and profile path matter only to
        /// initializewhatsapp.
        /// </summary>
        public static string initializewhatsappspeed(string speedtype)
        {

            IniFile ini1 = new IniFile(@"C:\SLNREPORTS\AJB.ini");

            driverbasepath = ini1.IniReadValue("AJB", "WADRIVERPATH");

            cssselector = ini1.IniReadValue("AJB", "WACSSSELECTOR");

            cssattach = ini1.IniReadValue("AJB", "WACSSATTACH");

            cssinputdocbtn = ini1.IniReadValue("AJB", "WACSSINPUTDOCBTN");

            cssinputdoc = ini1.IniReadValue("AJB", "WACSSINPUTDOC");

            cssinputimgbtn = ini1.IniReadValue("AJB", "WACSSINPUTIMGBTN");

            cssinputimg = ini1.IniReadValue("AJB", "WACSSINPUTIMG");

            csssend = ini1.IniReadValue("AJB", "WACSSSEND");

            csschat = ini1.IniReadValue("AJB", "WACSSCHAT");

            profilePath = ini1.IniReadValue("AJB", "WAPROFILEPATH");

            profileSsn =Convert.ToInt32(ini1.IniReadValue("AJB", "WAPROFILESSN"));

            // Same three-way table as in initializewhatsapp; a change to one table needs the same
            // change in the other or the two entry points will leave different pauses.
            switch (speedtype)
            {

                case "Fast":
                    waittimesmall = 1000;
                    waittime = 2000;
                    waittimelong = 3000;
                    waittimeeafterallevent = 2000;
                    break;
                case "Slow":
                    waittimesmall = 1000;
                    waittime = 5000;
                    waittimelong = 9000;
                    waittimeeafterallevent = 6500;
                    break;
                default:
                    waittimesmall = 1000;
                    waittime = 3000;
                    waittimelong = 5000;
                    waittimeeafterallevent = 3000;
                    break;

            }

            // A fixed confirmation; this method reports problems only by throwing.
            return "NET SPEED SET SUCCESSFULLY";

        }


        /// <summary>
        /// Sends one message from the form to the number in txtWhatsAppNo, choosing text only, file
        /// only, or file with caption by which of txtMessage and txtPath are non-blank after
        /// trimming. The url parameter hides the static field, so the caller supplies the prefix
        /// and no database lookup happens. Outcomes pair a status word and a detail line separated
        /// by a newline.
        /// </summary>
        public static string sendinitialzesms(string url, TextBox txtWhatsAppNo, TextBox txtMessage, TextBox txtPath)
        {

            try
            {

                // The trimmed number is appended to the prefix with no separator; a blank number
                // still navigates, to the bare prefix.
                string smsurl = url + txtWhatsAppNo.Text.Trim();
                driver.Navigate().GoToUrl(smsurl);
                // A single waittimelong pause before reading the page, shorter than the
                // three-pause wait used by the database-driven senders.
                Thread.Sleep(waittimelong);
                var pgStr = driver.PageSource;
                // Matched literally and case-sensitively against the whole page source, so only
                // this exact wording counts as an invalid number.
                if (pgStr.Contains("Phone number shared via url is invalid"))
                {

                    return "Failed\nPhone number not active on WhatsApp!";
                }
                else
                {

                    if (string.IsNullOrEmpty(txtPath.Text.Trim()) && !string.IsNullOrEmpty(txtMessage.Text.Trim()))
                    {
                        // Polls until the message box exists. WebDriverWait ignores
                        // NotFoundException subtypes while polling, so a missing box surfaces only
                        // as WebDriverTimeoutException after the start-up timeout, which the catch
                        // returns as its message.
                        var writemessage = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(cssselector));
                        });
                        // Focus, pause, type, pause, Enter: the pauses give the page time to
                        // accept focus and the typed text before Enter sends it.
                        writemessage.Click();
                        Thread.Sleep(waittimesmall);
                        writemessage.SendKeys(txtMessage.Text.Trim());

                        Thread.Sleep(waittimesmall);
                        writemessage.SendKeys(OpenQA.Selenium.Keys.Enter);

                        Thread.Sleep(waittimesmall);


                        return "Success\nWhatsApp message sent successfully!";

                    }
                    // File-only path: the attach menu is opened and the path typed straight into
                    // the document input, which stages the file without any file dialog.
                    if (!string.IsNullOrEmpty(txtPath.Text.Trim()) && string.IsNullOrEmpty(txtMessage.Text.Trim()))
                    {
                        var attach = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(cssattach));
                        });
                        attach.Click();
                        Thread.Sleep(waittimesmall);

                        var inputdoc = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(cssinputdoc));
                        });
                        // SendKeys on a file input sets the file to upload; the path must be a
                        // full path to a file on this machine or the driver rejects it and the
                        // catch returns that error.
                        inputdoc.SendKeys(txtPath.Text.Trim());

                        // Long pause for the attachment preview to appear before send is looked
                        // up.
                        Thread.Sleep(waittimelong);

                        var send = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(csssend));
                        });
                        send.Click();

                        Thread.Sleep(waittimelong);

                        return "Success\nWhatsApp file sent successfully!";
                    }
                    // Caption path: after the file is staged, the message box of the preview
                    // receives the text, and send is clicked rather than pressing Enter.
                    if (!string.IsNullOrEmpty(txtPath.Text.Trim()) && !string.IsNullOrEmpty(txtMessage.Text.Trim()))
                    {
                        var attach = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(cssattach));
                        });
                        attach.Click();
                        Thread.Sleep(waittimesmall);

                        var inputdoc = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(cssinputdoc));
                        });
                        inputdoc.SendKeys(txtPath.Text.Trim());

                        Thread.Sleep(waittimelong);


                        var writemessage = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(cssselector));
                        });
                        writemessage.Click();
                        writemessage.SendKeys(txtMessage.Text.Trim());

                        Thread.Sleep(waittimesmall);


                        var send = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(csssend));
                        });
                        send.Click();
                        Thread.Sleep(waittime);
                        return "Success\nWhatsApp message + file sent successfully!";
                    }

                    // Reached only when both the message and path boxes are blank after trimming.
                    return "Failed\nNo message or file to send.";
                }
            }
            catch (Exception ex)
            {

                // Unlike the other outcomes this carries no Success or Failed prefix, only the
                // exception message.
                return ex.Message.ToString();
            }

        }

        /// <summary>
        /// Sends one templated message or file to one named customer. It fetches the link prefix
        /// from CALLSMSAPI for passdefmsgtype with APIType "SMS WhatsApp", opens the chat for
        /// mobno, then branches on filetype: Text, Pdf, Video, Image, Image+Text, Pdf+Text, or a
        /// fallback for anything else. Text is taken from smsg with {CustomerName} and {Firm}
        /// filled from custname and firm.
        /// </summary>
        public static string SendBulkSms(string mobno, string custname, TextBox smsg, TextBox imagepath, TextBox pdfpath, string filetype, string passdefmsgtype, string firm)
        {
            try
            {
                dlac.CreateConnection();

                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                // CALLSMSAPI returns the link prefix through the @SMSAPI output parameter;
                // @IsEnabled is passed as the string "1" and the type as a fixed label.
                cmd = new SqlCommand("CALLSMSAPI", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                cmd.Parameters.AddWithValue("@APIType", "SMS WhatsApp");
                cmd.Parameters.AddWithValue("@IsEnabled", "1");
                // Output parameters of variable length need an explicit size; a prefix longer than
                // 1050 characters comes back cut to that size.
                cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                // Read after Close because output values are set when ExecuteNonQuery completes. A
                // NULL output arrives as DBNull, whose ToString is the empty string, so url
                // becomes empty and only the number is passed to GoToUrl.
                url = cmd.Parameters["@SMSAPI"].Value.ToString();

                // An empty or null mobno skips the browser entirely and returns the not-found
                // text.
                if (!string.IsNullOrEmpty(mobno))
                {
                    string so = url + mobno;
                    // mobno is appended untrimmed with no separator. Example: prefix P and mobno
                    // "911234567890" give "P911234567890"; a trailing space in mobno would stay in
                    // the address.
                    driver.Navigate().GoToUrl(so);
                    // Total settling time before the page check is waittimelong plus two waittime
                    // pauses: 5000 + 3000 + 3000 = 11 s on the default set, 7 s on Fast, 19 s on
                    // Slow.
                    Thread.Sleep(waittimelong);
                    Thread.Sleep(waittime);
                    var pgStr = driver.PageSource;
                    // pgStr was captured before this extra pause, so the invalid-number check sees
                    // the page as it stood after the first two pauses, not after all three.
                    Thread.Sleep(waittime);

                    if (pgStr.Contains("Phone number shared via url is invalid"))
                    {

                        // Returned before any typing; the chat page for the rejected number stays
                        // open until the next navigation.
                        return "Invalid Number";
                    }
                    else
                    {
                        // string.Equals here is ordinal and case-sensitive, so "text" does not
                        // match; a null filetype throws NullReferenceException and returns
                        // "Failed".
                        if (filetype.Equals("Text"))
                        {
                            var msg = wait.Until(driver =>
                            {
                                return driver.FindElement(By.XPath(cssselector));
                            });
                            msg.Click();
                            Thread.Sleep(waittimesmall);
                            // Replacements are literal and case-sensitive and change every
                            // occurrence: a template holding {CustomerName} twice gets the name
                            // twice, while {customername} is sent as typed.
                            msg.SendKeys(smsg.Text.Trim().Replace("{CustomerName}", custname).Replace("{Firm}", firm));

                            Thread.Sleep(waittimesmall);
                            msg.SendKeys(OpenQA.Selenium.Keys.Enter);

                            Thread.Sleep(waittimesmall);
                            return "Success";
                        }

                        // Pdf: attach menu, document entry, document input fed with the trimmed
                        // pdfpath box, a waittime pause, then send and the waittimeeafterallevent
                        // pause for the upload.
                        if (filetype.Equals("Pdf"))
                        {
                            var attach = wait.Until(driver =>
                            {
                                return driver.FindElement(By.XPath(cssattach));
                            });
                            attach.Click();
                            Thread.Sleep(waittimesmall);

                            var btndoc = wait.Until(driver =>
                            {
                                return driver.FindElement(By.XPath(cssinputdocbtn));
                            });
                            btndoc.Click();
                            Thread.Sleep(waittimesmall);

                            var inputdoc = wait.Until(driver =>
                            {
                                return driver.FindElement(By.XPath(cssinputdoc));
                            });
                            inputdoc.SendKeys(pdfpath.Text.Trim());

                            Thread.Sleep(waittime);

                            var send = wait.Until(driver =>
                            {
                                return driver.FindElement(By.XPath(csssend));
                            });

                            send.Click();



                            Thread.Sleep(waittimeeafterallevent);
                            return "Success";
                        }

                        // Video goes through the media entry and media input but takes its path
                        // from the pdfpath box, so callers put the video path there.
                        if (filetype.Equals("Video"))
                        {
                            var attach = wait.Until(driver =>
                            {
                                return driver.FindElement(By.XPath(cssattach));
                            });
                            attach.Click();
                            Thread.Sleep(waittimesmall);

                            var btnimg = wait.Until(driver =>
                            {
                                return driver.FindElement(By.XPath(cssinputimgbtn));
                            });
                            btnimg.Click();
                            Thread.Sleep(waittimesmall);

                            var inputimg = wait.Until(driver =>
                            {
                                return driver.FindElement(By.XPath(cssinputimg));
                            });

                            inputimg.SendKeys(pdfpath.Text.Trim());


                            Thread.Sleep(waittime);

                            var send = wait.Until(driver =>
                            {
                                return driver.FindElement(By.XPath(csssend));
                            });

                            send.Click();
                            Thread.Sleep(waittimeeafterallevent);
                            return "Success";
                        }
                        // Image takes its path from imagepath and closes with waittime instead of
                        // waittimeeafterallevent.
                        if (filetype.Equals("Image"))
                        {
                            var attach = wait.Until(driver =>
                            {
                                return driver.FindElement(By.XPath(cssattach));
                            });
                            attach.Click();
                            Thread.Sleep(waittimesmall);

                            var btnimg = wait.Until(driver =>
                            {
                                return driver.FindElement(By.XPath(cssinputimgbtn));
                            });
                            btnimg.Click();
                            Thread.Sleep(waittimesmall);

                            var inputimg = wait.Until(driver =>
                            {
                                return driver.FindElement(By.XPath(cssinputimg));
                            });

                            inputimg.SendKeys(imagepath.Text.Trim());



                            Thread.Sleep(waittime);

                            var send = wait.Until(driver =>
                            {
                                return driver.FindElement(By.XPath(csssend));
                            });

                            send.Click();

                            Thread.Sleep(waittime);

                            return "Success";
                        }

                        // Caption flows stage the file first and only then find the message box,
                        // because the box being typed into is the caption field of the attachment
                        // preview; the filled template goes in and send is clicked rather than
                        // pressing Enter.
                        if (filetype.Equals("Image+Text"))
                        {
                            var attach = wait.Until(driver =>
                            {
                                return driver.FindElement(By.XPath(cssattach));
                            });
                            attach.Click();
                            Thread.Sleep(waittimesmall);

                            var btnimg = wait.Until(driver =>
                            {
                                return driver.FindElement(By.XPath(cssinputimgbtn));
                            });
                            btnimg.Click();
                            Thread.Sleep(waittimesmall);

                            var inputimg = wait.Until(driver =>
                            {
                                return driver.FindElement(By.XPath(cssinputimg));
                            });

                            inputimg.SendKeys(imagepath.Text.Trim());

                            Thread.Sleep(waittime);


                            var msg = wait.Until(driver =>
                            {
                                return driver.FindElement(By.XPath(cssselector));
                            });

                            msg.Click();
                            msg.SendKeys(smsg.Text.Trim().Replace("{CustomerName}", custname).Replace("{Firm}", firm));

                            Thread.Sleep(waittimesmall);

                            var send = wait.Until(driver =>
                            {
                                return driver.FindElement(By.XPath(csssend));
                            });
                            send.Click();
                            // Caption flows close with waittimesmall, shorter than the
                            // waittimeeafterallevent pause of the attachment-only Pdf and Video
                            // flows.
                            Thread.Sleep(waittimesmall);

                            return "Success";
                        }

                        // Pdf+Text: the document entry and input as in Pdf, with pdfpath, followed
                        // by the caption step.
                        if (filetype.Equals("Pdf+Text"))
                        {
                            var attach = wait.Until(driver =>
                            {
                                return driver.FindElement(By.XPath(cssattach));
                            });
                            attach.Click();
                            Thread.Sleep(waittimesmall);

                            var btnimg = wait.Until(driver =>
                            {
                                return driver.FindElement(By.XPath(cssinputdocbtn));
                            });
                            btnimg.Click();
                            Thread.Sleep(waittimesmall);

                            var inputimg = wait.Until(driver =>
                            {
                                return driver.FindElement(By.XPath(cssinputdoc));
                            });

                            inputimg.SendKeys(pdfpath.Text.Trim());


                            Thread.Sleep(waittime);

                            var msg = wait.Until(driver =>
                            {
                                return driver.FindElement(By.XPath(cssselector));
                            });

                            msg.Click();
                            msg.SendKeys(smsg.Text.Trim().Replace("{CustomerName}", custname).Replace("{Firm}", firm));

                            Thread.Sleep(waittimesmall);

                            var send = wait.Until(driver =>
                            {
                                return driver.FindElement(By.XPath(csssend));
                            });
                            send.Click();
                            Thread.Sleep(waittimesmall);

                            return "Success";
                        }
                        else
                        {
                            // Any filetype not matched above, including the empty string, lands
                            // here: media entry and media input fed with pdfpath, then the caption
                            // and send.
                            var attach = wait.Until(driver =>
                            {
                                return driver.FindElement(By.XPath(cssattach));
                            });
                            attach.Click();
                            Thread.Sleep(waittimesmall);

                            var btnimg = wait.Until(driver =>
                            {
                                return driver.FindElement(By.XPath(cssinputimgbtn));
                            });
                            btnimg.Click();
                            Thread.Sleep(waittimesmall);

                            var inputimg = wait.Until(driver =>
                            {
                                return driver.FindElement(By.XPath(cssinputimg));
                            });

                            inputimg.SendKeys(pdfpath.Text.Trim());



                            Thread.Sleep(waittime);

                            var msg = wait.Until(driver =>
                            {
                                return driver.FindElement(By.XPath(cssselector));
                            });

                            msg.Click();
                            msg.SendKeys(smsg.Text.Trim().Replace("{CustomerName}", custname).Replace("{Firm}", firm));


                            Thread.Sleep(waittimesmall);

                            var send = wait.Until(driver =>
                            {
                                return driver.FindElement(By.XPath(csssend));
                            });
                            send.Click();
                            Thread.Sleep(waittimesmall);

                            return "Success";
                        }
                    }
                }
                else
                {
                    // Returned for a null or empty mobno, before any browser action.
                    return "MOBILE NO. NOT FOUND OR SOMETHING ELSE";
                }
            }
            catch (SqlException ex)
            {
                // The exception text is built and discarded; callers receive only "Failed", and a
                // SqlException gives the same result as any other error.
                ex.ToString();
                return "Failed";
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "Failed";
            }
        }

        /// <summary>
        /// Same lookup, branches and steps as SendBulkSms for a single recipient with no name:
        /// {CustomerName} is replaced by an empty string, so a template "Dear {CustomerName},
        /// thanks" becomes "Dear , thanks". The Image branch here closes with
        /// waittimeeafterallevent.
        /// </summary>
        public static string SendSingleSms(string mobno, TextBox smsg, TextBox imagepath, TextBox pdfpath, string filetype, string passdefmsgtype, string firm)
        {
            try
            {
                dlac.CreateConnection();

                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLSMSAPI", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                cmd.Parameters.AddWithValue("@APIType", "SMS WhatsApp");
                cmd.Parameters.AddWithValue("@IsEnabled", "1");
                cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                url = cmd.Parameters["@SMSAPI"].Value.ToString();

                if (!string.IsNullOrEmpty(mobno))
                {

                    string so = url + mobno;
                    driver.Navigate().GoToUrl(so);
                    Thread.Sleep(waittimelong);

                    Thread.Sleep(waittime);

                    var pgStr = driver.PageSource;
                    Thread.Sleep(waittime);

                    // There is no else after this check; the filetype branches run only when the
                    // early return did not.
                    if (pgStr.Contains("Phone number shared via url is invalid"))
                    {

                        return "Invalid Number";
                    }

                    if (filetype.Equals("Text"))
                    {
                        var msg = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(cssselector));
                        });

                        msg.Click();
                        Thread.Sleep(waittimesmall);
                        // The empty replacement removes just the placeholder and keeps the
                        // template text around it.
                        msg.SendKeys(smsg.Text.Trim().Replace("{CustomerName}", "").Replace("{Firm}", firm));

                        Thread.Sleep(waittimesmall);
                        msg.SendKeys(OpenQA.Selenium.Keys.Enter);
                        Thread.Sleep(waittimesmall);
                        return "Success";
                    }

                    if (filetype.Equals("Pdf"))
                    {
                        var attach = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(cssattach));
                        });
                        attach.Click();
                        Thread.Sleep(waittimesmall);

                        var btndoc = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(cssinputdocbtn));
                        });
                        btndoc.Click();
                        Thread.Sleep(waittimesmall);

                        var inputdoc = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(cssinputdoc));
                        });
                        inputdoc.SendKeys(pdfpath.Text.Trim());

                        Thread.Sleep(waittime);

                        var send = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(csssend));
                        });

                        send.Click();



                        Thread.Sleep(waittimeeafterallevent);
                        return "Success";
                    }

                    if (filetype.Equals("Video"))
                    {
                        var attach = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(cssattach));
                        });
                        attach.Click();
                        Thread.Sleep(waittimesmall);

                        var btnimg = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(cssinputimgbtn));
                        });
                        btnimg.Click();
                        Thread.Sleep(waittimesmall);

                        var inputimg = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(cssinputimg));
                        });

                        inputimg.SendKeys(pdfpath.Text.Trim());


                        Thread.Sleep(waittime);

                        var send = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(csssend));
                        });

                        send.Click();
                        Thread.Sleep(waittimeeafterallevent);
                        return "Success";
                    }
                    if (filetype.Equals("Image"))
                    {
                        var attach = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(cssattach));
                        });
                        attach.Click();
                        Thread.Sleep(waittimesmall);

                        var btnimg = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(cssinputimgbtn));
                        });
                        btnimg.Click();
                        Thread.Sleep(waittimesmall);

                        var inputimg = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(cssinputimg));
                        });

                        inputimg.SendKeys(imagepath.Text.Trim());



                        Thread.Sleep(waittime);

                        var send = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(csssend));
                        });

                        send.Click();

                        Thread.Sleep(waittimeeafterallevent);

                        return "Success";
                    }

                    if (filetype.Equals("Image+Text"))
                    {
                        var attach = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(cssattach));
                        });
                        attach.Click();
                        Thread.Sleep(waittimesmall);

                        var btnimg = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(cssinputimgbtn));
                        });
                        btnimg.Click();
                        Thread.Sleep(waittimesmall);

                        var inputimg = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(cssinputimg));
                        });

                        inputimg.SendKeys(imagepath.Text.Trim());

                        Thread.Sleep(waittime);


                        var msg = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(cssselector));
                        });

                        msg.Click();
                        msg.SendKeys(smsg.Text.Trim().Replace("{CustomerName}", "").Replace("{Firm}", firm));

                        Thread.Sleep(waittimesmall);

                        var send = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(csssend));
                        });
                        send.Click();
                        Thread.Sleep(waittimesmall);

                        return "Success";
                    }

                    if (filetype.Equals("Pdf+Text"))
                    {
                        var attach = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(cssattach));
                        });
                        attach.Click();
                        Thread.Sleep(waittimesmall);

                        var btnimg = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(cssinputdocbtn));
                        });
                        btnimg.Click();
                        Thread.Sleep(waittimesmall);

                        var inputimg = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(cssinputdoc));
                        });

                        inputimg.SendKeys(pdfpath.Text.Trim());


                        Thread.Sleep(waittime);

                        var msg = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(cssselector));
                        });

                        msg.Click();
                        msg.SendKeys(smsg.Text.Trim().Replace("{CustomerName}", "").Replace("{Firm}", firm));

                        Thread.Sleep(waittimesmall);

                        var send = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(csssend));
                        });
                        send.Click();
                        Thread.Sleep(waittimesmall);

                        return "Success";
                    }
                    else
                    {
                        var attach = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(cssattach));
                        });
                        attach.Click();
                        Thread.Sleep(waittimesmall);

                        var btnimg = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(cssinputimgbtn));
                        });
                        btnimg.Click();
                        Thread.Sleep(waittimesmall);

                        var inputimg = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(cssinputimg));
                        });

                        inputimg.SendKeys(pdfpath.Text.Trim());



                        Thread.Sleep(waittime);

                        var msg = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(cssselector));
                        });

                        msg.Click();
                        msg.SendKeys(smsg.Text.Trim().Replace("{CustomerName}", "").Replace("{Firm}", firm));


                        Thread.Sleep(waittimesmall);

                        var send = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(csssend));
                        });
                        send.Click();
                        Thread.Sleep(waittimesmall);

                        return "Success";
                    }
                }
                else
                {
                    return "MOBILE NO. NOT FOUND OR SOMETHING ELSE";
                }
            }
            catch (SqlException ex)
            {
                ex.ToString();
                return "Failed";
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "Failed";
            }
        }

        /// <summary>
        /// Sends a service reminder to one customer. The smsg template is filled before the number
        /// check with {ServiceNameNext}, {CustomerName} and {Firm}. Only filetype "Text" sends; any
        /// other value returns the not-found text even when the number is valid and the chat is
        /// open.
        /// </summary>
        public static string SendBulkServiceReminderSms(string mobno, string custname, string servicename, TextBox smsg, string filetype, string passdefmsgtype, string firm)
        {
            try
            {
                dlac.CreateConnection();

                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLSMSAPI", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                cmd.Parameters.AddWithValue("@APIType", "SMS WhatsApp");
                cmd.Parameters.AddWithValue("@IsEnabled", "1");
                cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                url = cmd.Parameters["@SMSAPI"].Value.ToString();
                // Replacement runs service name, then customer name, then firm, so a value
                // containing a later placeholder gets filled too: a service name holding "{Firm}"
                // would have it replaced by firm.
                smstext = smsg.Text.Trim().Replace("{ServiceNameNext}", servicename).Replace("{CustomerName}", custname).Replace("{Firm}", firm);
                if (!string.IsNullOrEmpty(mobno))
                {
                    string so = url + mobno;
                    driver.Navigate().GoToUrl(so);
                    Thread.Sleep(waittimelong);

                    Thread.Sleep(waittime);

                    var pgStr = driver.PageSource;
                    Thread.Sleep(waittime);

                    if (pgStr.Contains("Phone number shared via url is invalid"))
                    {

                        return "Invalid Number";
                    }

                    if (filetype.Equals("Text"))
                    {
                        var msg = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(cssselector));
                        });
                        msg.Click();


                        Thread.Sleep(waittimesmall);
                        // smstext was prepared before the lookup and is typed unchanged.
                        msg.SendKeys(smstext);
                        Thread.Sleep(waittimesmall);


                        msg.SendKeys(OpenQA.Selenium.Keys.Enter);

                        Thread.Sleep(waittimesmall);
                        return "Success";
                    }


                    // Reached with the chat open when filetype is anything other than Text.
                    return "MOBILE NO. NOT FOUND OR SOMETHING ELSE";
                }
                else
                {
                    return "MOBILE NO. NOT FOUND OR SOMETHING ELSE";
                }
            }
            catch (SqlException ex)
            {
                ex.ToString();
                return "Failed";
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "Failed";
            }
        }
        /// <summary>
        /// Single-recipient reminder: looks up the prefix as usual but types the smsg text exactly
        /// as entered, trimmed, with no placeholder replaced; only Text is handled.
        /// </summary>
        public static string SendSingleServiceReminderSms(string mobno, TextBox smsg, string filetype, string passdefmsgtype, string firm)
        {
            try
            {
                dlac.CreateConnection();

                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLSMSAPI", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                cmd.Parameters.AddWithValue("@APIType", "SMS WhatsApp");
                cmd.Parameters.AddWithValue("@IsEnabled", "1");
                cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                url = cmd.Parameters["@SMSAPI"].Value.ToString();
                if (!string.IsNullOrEmpty(mobno))
                {
                    string so = url + mobno;
                    driver.Navigate().GoToUrl(so);
                    Thread.Sleep(waittimelong);

                    Thread.Sleep(waittime);

                    var pgStr = driver.PageSource;
                    Thread.Sleep(waittime);

                    if (pgStr.Contains("Phone number shared via url is invalid"))
                    {

                        return "Invalid Number";
                    }

                    if (filetype.Equals("Text"))
                    {
                        var msg = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(cssselector));
                        });
                        msg.Click();


                        Thread.Sleep(waittimesmall);
                        // No replacement happens, so any placeholder left in the box is sent
                        // literally.
                        msg.SendKeys(smsg.Text.Trim());
                        Thread.Sleep(waittimesmall);


                        msg.SendKeys(OpenQA.Selenium.Keys.Enter);

                        Thread.Sleep(waittimesmall);
                        return "Success";
                    }


                    return "MOBILE NO. NOT FOUND OR SOMETHING ELSE";
                }
                else
                {
                    return "MOBILE NO. NOT FOUND OR SOMETHING ELSE";
                }
            }
            catch (SqlException ex)
            {
                ex.ToString();
                return "Failed";
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "Failed";
            }
        }




        /// <summary>
        /// Same shape as SendBulkServiceReminderSms, with {MembershipExpiryDate} filled from
        /// memshipexpirydate, which arrives as ready-made text and is inserted without formatting.
        /// </summary>
        public static string SendBulkMembershipReminderSms(string mobno, string custname, string memshipexpirydate, TextBox smsg, string filetype, string passdefmsgtype, string firm)
        {
            try
            {
                dlac.CreateConnection();

                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLSMSAPI", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                cmd.Parameters.AddWithValue("@APIType", "SMS WhatsApp");
                cmd.Parameters.AddWithValue("@IsEnabled", "1");
                cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                url = cmd.Parameters["@SMSAPI"].Value.ToString();
                // Replacement order: expiry date, customer name, firm; as with the service
                // reminder, a value containing a later placeholder would be filled again.
                smstext = smsg.Text.Trim().Replace("{MembershipExpiryDate}", memshipexpirydate).Replace("{CustomerName}", custname).Replace("{Firm}", firm);
                if (!string.IsNullOrEmpty(mobno))
                {
                    string so = url + mobno;
                    driver.Navigate().GoToUrl(so);
                    Thread.Sleep(waittimelong);

                    Thread.Sleep(waittime);

                    var pgStr = driver.PageSource;
                    Thread.Sleep(waittime);

                    if (pgStr.Contains("Phone number shared via url is invalid"))
                    {

                        return "Invalid Number";
                    }

                    if (filetype.Equals("Text"))
                    {
                        var msg = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(cssselector));
                        });
                        msg.Click();


                        Thread.Sleep(waittimesmall);
                        msg.SendKeys(smstext);
                        Thread.Sleep(waittimesmall);


                        msg.SendKeys(OpenQA.Selenium.Keys.Enter);

                        Thread.Sleep(waittimesmall);
                        return "Success";
                    }


                    return "MOBILE NO. NOT FOUND OR SOMETHING ELSE";
                }
                else
                {
                    return "MOBILE NO. NOT FOUND OR SOMETHING ELSE";
                }
            }
            catch (SqlException ex)
            {
                ex.ToString();
                return "Failed";
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "Failed";
            }
        }

        /// <summary>
        /// Same steps as SendSingleServiceReminderSms: prefix lookup for passdefmsgtype and "SMS
        /// WhatsApp", blank check, page check, then the trimmed smsg text as entered; only filetype
        /// Text sends.
        /// </summary>
        public static string SendSingleMembershipReminderSms(string mobno, TextBox smsg, string filetype, string passdefmsgtype, string firm)
        {
            try
            {
                dlac.CreateConnection();

                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLSMSAPI", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                cmd.Parameters.AddWithValue("@APIType", "SMS WhatsApp");
                cmd.Parameters.AddWithValue("@IsEnabled", "1");
                cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                url = cmd.Parameters["@SMSAPI"].Value.ToString();
                if (!string.IsNullOrEmpty(mobno))
                {
                    string so = url + mobno;
                    driver.Navigate().GoToUrl(so);
                    Thread.Sleep(waittimelong);

                    Thread.Sleep(waittime);

                    var pgStr = driver.PageSource;
                    Thread.Sleep(waittime);

                    if (pgStr.Contains("Phone number shared via url is invalid"))
                    {

                        return "Invalid Number";
                    }

                    if (filetype.Equals("Text"))
                    {
                        var msg = wait.Until(driver =>
                        {
                            return driver.FindElement(By.XPath(cssselector));
                        });
                        msg.Click();


                        Thread.Sleep(waittimesmall);
                        msg.SendKeys(smsg.Text.Trim());
                        Thread.Sleep(waittimesmall);


                        msg.SendKeys(OpenQA.Selenium.Keys.Enter);

                        Thread.Sleep(waittimesmall);
                        return "Success";
                    }


                    return "MOBILE NO. NOT FOUND OR SOMETHING ELSE";
                }
                else
                {
                    return "MOBILE NO. NOT FOUND OR SOMETHING ELSE";
                }
            }
            catch (SqlException ex)
            {
                ex.ToString();
                return "Failed";
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "Failed";
            }
        }




        public static string SendJobSms(TextBox txtCustomerName, TextBox txtMobileNo, TextBox txtOrderNo, TextBox txtGROSSAMT, string passdefmsgtype, string firm, string session)
        {
            try
            {
                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLSMSTEXT", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                cmd.Parameters.AddWithValue("@SMSType", "SMS Job Amount");
                cmd.Parameters.AddWithValue("@SMSStatus", "Active");
                cmd.Parameters.AddWithValue("@SMSFirm", firm);
                // The template comes through an output parameter of 520 characters, so longer
                // templates arrive cut to that size.
                cmd.Parameters.Add("@SMSText", SqlDbType.VarChar, 520);
                cmd.Parameters["@SMSText"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();

                // A missing template arrives as DBNull and converts to the empty string, which
                // makes the method return "Failed" without opening any chat.
                smstext = cmd.Parameters["@SMSText"].Value.ToString();
                cnm = txtCustomerName.Text.Trim();
                // A blank name falls back to the word Customer for {CustomerName}.
                if (string.IsNullOrEmpty(cnm))
                {
                    cnm = "Customer";
                }
                if ((!string.IsNullOrEmpty(smstext)) && (!string.IsNullOrEmpty(txtMobileNo.Text.Trim())))
                {
                    // Example: template "{CustomerName}, job {Bill/Job/AppointNo} total
                    // {Bill/Job/AppointAmount}" with a blank name, order 17 and amount 450.00
                    // becomes "Customer, job 17 total 450.00"; the slashes are part of the
                    // placeholder names.
                    smstext = smstext.Replace("{CustomerName}", cnm).Replace("{Bill/Job/AppointNo}", txtOrderNo.Text.Trim()).Replace("{Bill/Job/AppointAmount}", txtGROSSAMT.Text.Trim()).Replace("{Firm}", firm);

                    // Reuses the closed connection object; SqlConnection can be reopened after
                    // Close, so the second procedure needs no new connection.
                    cmd = new SqlCommand("CALLSMSAPI", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                    cmd.Parameters.AddWithValue("@APIType", "SMS Job Amount");
                    cmd.Parameters.AddWithValue("@IsEnabled", "1");
                    cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                    cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();
                    url = cmd.Parameters["@SMSAPI"].Value.ToString();

                    string so = url + txtMobileNo.Text.Trim();
                    // The trimmed mobile box is appended to the prefix from the second lookup, so
                    // the link for this notice can differ from the plain WhatsApp link.
                    driver.Navigate().GoToUrl(so);
                    Thread.Sleep(waittimelong);
                    Thread.Sleep(waittime);

                    var pgStr = driver.PageSource;
                    Thread.Sleep(waittime);

                    if (pgStr.Contains("Phone number shared via url is invalid"))
                    {

                        return "Invalid Number";
                    }

                    // Text only: the filled template is typed into the message box and sent with
                    // Enter.
                    var msg = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssselector));
                    });

                    msg.Click();

                    Thread.Sleep(waittimesmall);
                    msg.SendKeys(smstext);
                    Thread.Sleep(waittimesmall);


                    msg.SendKeys(OpenQA.Selenium.Keys.Enter);

                    Thread.Sleep(waittimesmall);
                    return "Success";

                }
                else
                {
                    // Returned for an empty template or a blank mobile box.
                    return "Failed";
                }
            }
            catch (SqlException ex)
            {
                ex.ToString();
                return "Failed";
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "Failed";
            }
        }

        /// <summary>
        /// Admin copy of the job-amount notice: the template key and APIType are "SMS Job
        /// Amount(Admin)", the recipient is admmobno, and the name is used as typed, so a blank
        /// name replaces {CustomerName} with nothing. It catches only Exception, which also covers
        /// SqlException.
        /// </summary>
        public static string SendJobAmtAdminSms(TextBox txtCustomerName, string admmobno, TextBox txtOrderNo, TextBox txtGROSSAMT, string passdefmsgtype, string firm, string session)
        {
            try
            {
                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLSMSTEXT", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                cmd.Parameters.AddWithValue("@SMSType", "SMS Job Amount(Admin)");
                cmd.Parameters.AddWithValue("@SMSStatus", "Active");
                cmd.Parameters.AddWithValue("@SMSFirm", firm);
                cmd.Parameters.Add("@SMSText", SqlDbType.VarChar, 520);
                cmd.Parameters["@SMSText"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();

                smstext = cmd.Parameters["@SMSText"].Value.ToString();

                // admmobno is tested and appended untrimmed, so surrounding spaces pass the check
                // and stay in the address.
                if ((!string.IsNullOrEmpty(smstext)) && (!string.IsNullOrEmpty(admmobno)))
                {
                    smstext = smstext.Replace("{CustomerName}", txtCustomerName.Text.Trim()).Replace("{Bill/Job/AppointNo}", txtOrderNo.Text.Trim()).Replace("{Bill/Job/AppointAmount}", txtGROSSAMT.Text.Trim()).Replace("{Firm}", firm);
                    cmd = new SqlCommand("CALLSMSAPI", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                    cmd.Parameters.AddWithValue("@APIType", "SMS Job Amount(Admin)");
                    cmd.Parameters.AddWithValue("@IsEnabled", "1");
                    cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                    cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();
                    url = cmd.Parameters["@SMSAPI"].Value.ToString();

                    string so = url + admmobno;
                    driver.Navigate().GoToUrl(so);
                    Thread.Sleep(waittimelong);
                    Thread.Sleep(waittime);

                    var pgStr = driver.PageSource;
                    Thread.Sleep(waittime);

                    if (pgStr.Contains("Phone number shared via url is invalid"))
                    {

                        return "Invalid Number";
                    }

                    var msg = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssselector));
                    });

                    msg.Click();

                    Thread.Sleep(waittimesmall);
                    msg.SendKeys(smstext);
                    Thread.Sleep(waittimesmall);


                    msg.SendKeys(OpenQA.Selenium.Keys.Enter);

                    Thread.Sleep(waittimesmall);
                    return "Success";

                }
                else
                {
                    return "Failed";
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "Failed";
            }
        }

        /// <summary>
        /// Admin notice of a modified job amount under "SMS Job Modify Amount(Admin)": oldbillamt
        /// fills {Bill/Job/AppointOldAmount} and the new total from txtGROSSAMT fills
        /// {Bill/Job/AppointNewAmount}.
        /// </summary>
        public static string SendJobMAmtAdminSms(TextBox txtCustomerName, string admmobno, TextBox txtOrderNo, string oldbillamt, TextBox txtGROSSAMT, string passdefmsgtype, string firm, string session)
        {
            try
            {
                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLSMSTEXT", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                cmd.Parameters.AddWithValue("@SMSType", "SMS Job Modify Amount(Admin)");
                cmd.Parameters.AddWithValue("@SMSStatus", "Active");
                cmd.Parameters.AddWithValue("@SMSFirm", firm);
                cmd.Parameters.Add("@SMSText", SqlDbType.VarChar, 520);
                cmd.Parameters["@SMSText"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();

                smstext = cmd.Parameters["@SMSText"].Value.ToString();

                if ((!string.IsNullOrEmpty(smstext)) && (!string.IsNullOrEmpty(admmobno)))
                {
                    // Example: old 500 and new 450 turn "from {Bill/Job/AppointOldAmount} to
                    // {Bill/Job/AppointNewAmount}" into "from 500 to 450"; amounts go in as given,
                    // with no formatting.
                    smstext = smstext.Replace("{CustomerName}", txtCustomerName.Text.Trim()).Replace("{Bill/Job/AppointNo}", txtOrderNo.Text.Trim()).Replace("{Bill/Job/AppointOldAmount}", oldbillamt).Replace("{Bill/Job/AppointNewAmount}", txtGROSSAMT.Text.Trim()).Replace("{Firm}", firm);
                    cmd = new SqlCommand("CALLSMSAPI", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                    cmd.Parameters.AddWithValue("@APIType", "SMS Job Modify Amount(Admin)");
                    cmd.Parameters.AddWithValue("@IsEnabled", "1");
                    cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                    cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();
                    url = cmd.Parameters["@SMSAPI"].Value.ToString();

                    string so = url + admmobno;
                    driver.Navigate().GoToUrl(so);
                    Thread.Sleep(waittimelong);
                    Thread.Sleep(waittime);

                    var pgStr = driver.PageSource;
                    Thread.Sleep(waittime);

                    if (pgStr.Contains("Phone number shared via url is invalid"))
                    {

                        return "Invalid Number";
                    }

                    var msg = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssselector));
                    });

                    msg.Click();

                    Thread.Sleep(waittimesmall);
                    msg.SendKeys(smstext);
                    Thread.Sleep(waittimesmall);


                    msg.SendKeys(OpenQA.Selenium.Keys.Enter);

                    Thread.Sleep(waittimesmall);

                    return "Success";

                }
                else
                {
                    return "Failed";
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "Failed";
            }
        }

        /// <summary>
        /// Admin notice of a cancelled job under "SMS Job Cancel Amount(Admin)"; the txtGROSSAMT
        /// value fills {Bill/Job/AppointCancelAmount}.
        /// </summary>
        public static string SendJobCAmtAdminSms(TextBox txtCustomerName, string admmobno, TextBox txtOrderNo, string oldbillamt, TextBox txtGROSSAMT, string passdefmsgtype, string firm, string session)
        {
            try
            {
                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLSMSTEXT", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                cmd.Parameters.AddWithValue("@SMSType", "SMS Job Cancel Amount(Admin)");
                cmd.Parameters.AddWithValue("@SMSStatus", "Active");
                cmd.Parameters.AddWithValue("@SMSFirm", firm);
                cmd.Parameters.Add("@SMSText", SqlDbType.VarChar, 520);
                cmd.Parameters["@SMSText"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();

                smstext = cmd.Parameters["@SMSText"].Value.ToString();

                if ((!string.IsNullOrEmpty(smstext)) && (!string.IsNullOrEmpty(admmobno)))
                {
                    // Old- and new-amount placeholders are not filled here, so a cancel template
                    // that contains them sends them literally.
                    smstext = smstext.Replace("{CustomerName}", txtCustomerName.Text.Trim()).Replace("{Bill/Job/AppointNo}", txtOrderNo.Text.Trim()).Replace("{Bill/Job/AppointCancelAmount}", txtGROSSAMT.Text.Trim()).Replace("{Firm}", firm);

                    cmd = new SqlCommand("CALLSMSAPI", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                    cmd.Parameters.AddWithValue("@APIType", "SMS Job Cancel Amount(Admin)");
                    cmd.Parameters.AddWithValue("@IsEnabled", "1");
                    cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                    cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();
                    url = cmd.Parameters["@SMSAPI"].Value.ToString();

                    string so = url + admmobno;
                    driver.Navigate().GoToUrl(so);
                    Thread.Sleep(waittimelong);
                    Thread.Sleep(waittime);

                    var pgStr = driver.PageSource;
                    Thread.Sleep(waittime);

                    if (pgStr.Contains("Phone number shared via url is invalid"))
                    {

                        return "Invalid Number";
                    }

                    var msg = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssselector));
                    });

                    msg.Click();

                    Thread.Sleep(waittimesmall);
                    msg.SendKeys(smstext);
                    Thread.Sleep(waittimesmall);


                    msg.SendKeys(OpenQA.Selenium.Keys.Enter);

                    Thread.Sleep(waittimesmall);

                    return "Success";

                }
                else
                {
                    return "Failed";
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "Failed";
            }
        }

        /// <summary>
        /// Sends text built by the caller, verbatim, to the number in txtMobileNo with no database
        /// lookup. The prefix is read from the static url field, so it is whatever the most recent
        /// lookup in this class returned, and that must be the right prefix for this message.
        /// </summary>
        public static string SendJobRefPntSms(string passurl, string passsmstext, TextBox txtMobileNo)
        {
            try
            {
                string so = url + txtMobileNo.Text.Trim();
                driver.Navigate().GoToUrl(so);
                Thread.Sleep(waittimelong);
                Thread.Sleep(waittime);

                var pgStr = driver.PageSource;
                Thread.Sleep(waittime);

                if (pgStr.Contains("Phone number shared via url is invalid"))
                {

                    return "Invalid Number";
                }

                var msg = wait.Until(driver =>
                {
                    return driver.FindElement(By.XPath(cssselector));
                });

                msg.Click();

                Thread.Sleep(waittimesmall);
                // passsmstext is typed unchanged; any placeholder filling happens before this
                // method is called.
                msg.SendKeys(passsmstext);
                Thread.Sleep(waittimesmall);


                msg.SendKeys(OpenQA.Selenium.Keys.Enter);

                Thread.Sleep(waittimesmall);

                return "Success";
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "Failed";
            }
        }

        /// <summary>
        /// Same steps as SendJobRefPntSms: chat opened from the shared url prefix, invalid-number
        /// check, passsmstext typed and sent with Enter. Results are "Invalid Number", "Success" or
        /// "Failed".
        /// </summary>
        public static string SendJobPntSms(string passurl, string passsmstext, TextBox txtMobileNo)
        {
            try
            {
                // No blank check on the number before navigating.
                string so = url + txtMobileNo.Text.Trim();
                driver.Navigate().GoToUrl(so);
                Thread.Sleep(waittimelong);
                Thread.Sleep(waittime);

                var pgStr = driver.PageSource;
                Thread.Sleep(waittime);

                if (pgStr.Contains("Phone number shared via url is invalid"))
                {

                    return "Invalid Number";
                }

                var msg = wait.Until(driver =>
                {
                    return driver.FindElement(By.XPath(cssselector));
                });

                msg.Click();

                Thread.Sleep(waittimesmall);
                msg.SendKeys(passsmstext);
                Thread.Sleep(waittimesmall);


                msg.SendKeys(OpenQA.Selenium.Keys.Enter);

                Thread.Sleep(waittimesmall);

                return "Success";
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "Failed";
            }
        }

        /// <summary>
        /// Another copy of the verbatim-text sender; each copy repeats the same locators and
        /// pauses, so a change to the page steps needs the same change in every copy.
        /// </summary>
        public static string SendJobPckgSms(string passurl, string passsmstext, TextBox txtMobileNo)
        {
            try
            {
                string so = url + txtMobileNo.Text.Trim();
                driver.Navigate().GoToUrl(so);
                Thread.Sleep(waittimelong);
                Thread.Sleep(waittime);

                var pgStr = driver.PageSource;
                Thread.Sleep(waittime);

                if (pgStr.Contains("Phone number shared via url is invalid"))
                {

                    return "Invalid Number";
                }

                var msg = wait.Until(driver =>
                {
                    return driver.FindElement(By.XPath(cssselector));
                });

                msg.Click();

                Thread.Sleep(waittimesmall);
                msg.SendKeys(passsmstext);
                Thread.Sleep(waittimesmall);


                msg.SendKeys(OpenQA.Selenium.Keys.Enter);

                Thread.Sleep(waittimesmall);

                return "Success";
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "Failed";
            }
        }

        /// <summary>
        /// Sends the PDF at pdfpath as a document to the number in txtMobileNo after loading the
        /// prefix from CALLSMSAPI with APIType "SMS WhatsApp". No caption is typed. A blank number
        /// returns "Failed" before the browser is touched.
        /// </summary>
        public static string SendJobBillSms(string pdfpath, TextBox txtMobileNo, string passdefmsgtype)
        {
            try
            {
                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLSMSAPI", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                cmd.Parameters.AddWithValue("@APIType", "SMS WhatsApp");
                cmd.Parameters.AddWithValue("@IsEnabled", "1");
                cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                url = cmd.Parameters["@SMSAPI"].Value.ToString();

                if ((!string.IsNullOrEmpty(txtMobileNo.Text.Trim())))
                {


                    string so = url + txtMobileNo.Text.Trim();
                    driver.Navigate().GoToUrl(so);
                    Thread.Sleep(waittimelong);
                    Thread.Sleep(waittime);

                    var pgStr = driver.PageSource;
                    Thread.Sleep(waittime);

                    if (pgStr.Contains("Phone number shared via url is invalid"))
                    {

                        return "Invalid Number";
                    }

                    // Attach menu, document entry, document input, send: the document flow of the
                    // Pdf branch of SendBulkSms, except that waittimelong rather than waittime
                    // precedes the send lookup.
                    var attach = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssattach));
                    });
                    attach.Click();
                    Thread.Sleep(waittimesmall);

                    var btnimg = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssinputdocbtn));
                    });
                    btnimg.Click();
                    Thread.Sleep(waittimesmall);

                    var inputimg = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssinputdoc));
                    });
                    // pdfpath is passed untrimmed and must be a full path to an existing file.
                    inputimg.SendKeys(pdfpath);

                    Thread.Sleep(waittimelong);


                    var send = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(csssend));
                    });

                    send.Click();



                    // The closing pause keeps the browser on this chat while the upload runs,
                    // before any following call navigates away.
                    Thread.Sleep(waittimeeafterallevent);
                    return "Success";
                }
                else
                {
                    return "Failed";
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "Failed";
            }
        }

        /// <summary>
        /// Customer notice of an appointment amount: the same two-lookup flow, placeholders and
        /// Customer fallback as SendJobSms, with template and link key "SMS Appoint Amount".
        /// </summary>
        public static string SendAppointSms(TextBox txtCustomerName, TextBox txtMobileNo, TextBox txtOrderNo, TextBox txtGROSSAMT, string passdefmsgtype, string firm, string session)
        {
            try
            {
                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLSMSTEXT", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                cmd.Parameters.AddWithValue("@SMSType", "SMS Appoint Amount");
                cmd.Parameters.AddWithValue("@SMSStatus", "Active");
                cmd.Parameters.AddWithValue("@SMSFirm", firm);
                cmd.Parameters.Add("@SMSText", SqlDbType.VarChar, 520);
                cmd.Parameters["@SMSText"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();

                smstext = cmd.Parameters["@SMSText"].Value.ToString();
                cnm = txtCustomerName.Text.Trim();
                if (string.IsNullOrEmpty(cnm))
                {
                    cnm = "Customer";
                }
                // The name fallback is applied before this check, so a missing name never blocks
                // the send; only the template and number can.
                if ((!string.IsNullOrEmpty(smstext)) && (!string.IsNullOrEmpty(txtMobileNo.Text.Trim())))
                {
                    smstext = smstext.Replace("{CustomerName}", cnm).Replace("{Bill/Job/AppointNo}", txtOrderNo.Text.Trim()).Replace("{Bill/Job/AppointAmount}", txtGROSSAMT.Text.Trim()).Replace("{Firm}", firm);

                    cmd = new SqlCommand("CALLSMSAPI", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                    cmd.Parameters.AddWithValue("@APIType", "SMS Appoint Amount");
                    cmd.Parameters.AddWithValue("@IsEnabled", "1");
                    cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                    cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();
                    url = cmd.Parameters["@SMSAPI"].Value.ToString();

                    string so = url + txtMobileNo.Text.Trim();
                    driver.Navigate().GoToUrl(so);
                    Thread.Sleep(waittimelong);
                    Thread.Sleep(waittime);

                    var pgStr = driver.PageSource;
                    Thread.Sleep(waittime);
                    if (pgStr.Contains("Phone number shared via url is invalid"))
                    {

                        return "Invalid Number";
                    }

                    var msg = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssselector));
                    });

                    msg.Click();

                    Thread.Sleep(waittimesmall);
                    msg.SendKeys(smstext);
                    Thread.Sleep(waittimesmall);


                    msg.SendKeys(OpenQA.Selenium.Keys.Enter);

                    Thread.Sleep(waittimesmall);

                    return "Success";

                }
                else
                {
                    return "Failed";
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "Failed";
            }
        }

        /// <summary>
        /// Admin copy for appointments under "SMS Appoint Amount(Admin)", sent to admmobno with the
        /// name as typed, without the Customer fallback.
        /// </summary>
        public static string SendAppointAmtAdminSms(TextBox txtCustomerName, string admmobno, TextBox txtOrderNo, TextBox txtGROSSAMT, string passdefmsgtype, string firm, string session)
        {
            try
            {
                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLSMSTEXT", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                cmd.Parameters.AddWithValue("@SMSType", "SMS Appoint Amount(Admin)");
                cmd.Parameters.AddWithValue("@SMSStatus", "Active");
                cmd.Parameters.AddWithValue("@SMSFirm", firm);
                cmd.Parameters.Add("@SMSText", SqlDbType.VarChar, 520);
                cmd.Parameters["@SMSText"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();

                smstext = cmd.Parameters["@SMSText"].Value.ToString();

                if ((!string.IsNullOrEmpty(smstext)) && (!string.IsNullOrEmpty(admmobno)))
                {
                    smstext = smstext.Replace("{CustomerName}", txtCustomerName.Text.Trim()).Replace("{Bill/Job/AppointNo}", txtOrderNo.Text.Trim()).Replace("{Bill/Job/AppointAmount}", txtGROSSAMT.Text.Trim()).Replace("{Firm}", firm);

                    cmd = new SqlCommand("CALLSMSAPI", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                    cmd.Parameters.AddWithValue("@APIType", "SMS Appoint Amount(Admin)");
                    cmd.Parameters.AddWithValue("@IsEnabled", "1");
                    cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                    cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();
                    url = cmd.Parameters["@SMSAPI"].Value.ToString();

                    string so = url + admmobno;
                    driver.Navigate().GoToUrl(so);
                    Thread.Sleep(waittimelong);
                    Thread.Sleep(waittime);

                    var pgStr = driver.PageSource;
                    Thread.Sleep(waittime);

                    if (pgStr.Contains("Phone number shared via url is invalid"))
                    {

                        return "Invalid Number";
                    }

                    var msg = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssselector));
                    });

                    msg.Click();

                    Thread.Sleep(waittimesmall);
                    msg.SendKeys(smstext);
                    Thread.Sleep(waittimesmall);


                    msg.SendKeys(OpenQA.Selenium.Keys.Enter);

                    Thread.Sleep(waittimesmall);

                    return "Success";

                }
                else
                {
                    return "Failed";
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "Failed";
            }
        }

        /// <summary>
        /// Admin notice of a modified appointment amount under "SMS Appoint Modify Amount(Admin)",
        /// filling old and new amounts in the same way as SendJobMAmtAdminSms.
        /// </summary>
        public static string SendAppointMAmtAdminSms(TextBox txtCustomerName, string admmobno, TextBox txtOrderNo, string oldbillamt, TextBox txtGROSSAMT, string passdefmsgtype, string firm, string session)
        {
            try
            {
                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLSMSTEXT", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                cmd.Parameters.AddWithValue("@SMSType", "SMS Appoint Modify Amount(Admin)");
                cmd.Parameters.AddWithValue("@SMSStatus", "Active");
                cmd.Parameters.AddWithValue("@SMSFirm", firm);
                cmd.Parameters.Add("@SMSText", SqlDbType.VarChar, 520);
                cmd.Parameters["@SMSText"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();

                smstext = cmd.Parameters["@SMSText"].Value.ToString();

                if ((!string.IsNullOrEmpty(smstext)) && (!string.IsNullOrEmpty(admmobno)))
                {
                    // Replacement runs name, number, old amount, new amount, firm; each Replace
                    // changes every occurrence, so a placeholder used twice is filled twice.
                    smstext = smstext.Replace("{CustomerName}", txtCustomerName.Text.Trim()).Replace("{Bill/Job/AppointNo}", txtOrderNo.Text.Trim()).Replace("{Bill/Job/AppointOldAmount}", oldbillamt).Replace("{Bill/Job/AppointNewAmount}", txtGROSSAMT.Text.Trim()).Replace("{Firm}", firm);

                    cmd = new SqlCommand("CALLSMSAPI", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                    cmd.Parameters.AddWithValue("@APIType", "SMS Appoint Modify Amount(Admin)");
                    cmd.Parameters.AddWithValue("@IsEnabled", "1");
                    cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                    cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();
                    url = cmd.Parameters["@SMSAPI"].Value.ToString();

                    string so = url + admmobno;
                    driver.Navigate().GoToUrl(so);
                    Thread.Sleep(waittimelong);
                    Thread.Sleep(waittime);

                    var pgStr = driver.PageSource;
                    Thread.Sleep(waittime);

                    if (pgStr.Contains("Phone number shared via url is invalid"))
                    {

                        return "Invalid Number";
                    }

                    var msg = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssselector));
                    });

                    msg.Click();

                    Thread.Sleep(waittimesmall);
                    msg.SendKeys(smstext);
                    Thread.Sleep(waittimesmall);


                    msg.SendKeys(OpenQA.Selenium.Keys.Enter);

                    Thread.Sleep(waittimesmall);

                    return "Success";

                }
                else
                {
                    return "Failed";
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "Failed";
            }
        }

        /// <summary>
        /// Admin notice of a cancelled appointment under "SMS Appoint Cancel Amount(Admin)"; the
        /// txtGROSSAMT value fills {Bill/Job/AppointCancelAmount}.
        /// </summary>
        public static string SendAppointCAmtAdminSms(TextBox txtCustomerName, string admmobno, TextBox txtOrderNo, string oldbillamt, TextBox txtGROSSAMT, string passdefmsgtype, string firm, string session)
        {
            try
            {
                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLSMSTEXT", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                cmd.Parameters.AddWithValue("@SMSType", "SMS Appoint Cancel Amount(Admin)");
                cmd.Parameters.AddWithValue("@SMSStatus", "Active");
                cmd.Parameters.AddWithValue("@SMSFirm", firm);
                cmd.Parameters.Add("@SMSText", SqlDbType.VarChar, 520);
                cmd.Parameters["@SMSText"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();

                smstext = cmd.Parameters["@SMSText"].Value.ToString();

                if ((!string.IsNullOrEmpty(smstext)) && (!string.IsNullOrEmpty(admmobno)))
                {
                    smstext = smstext.Replace("{CustomerName}", txtCustomerName.Text.Trim()).Replace("{Bill/Job/AppointNo}", txtOrderNo.Text.Trim()).Replace("{Bill/Job/AppointCancelAmount}", txtGROSSAMT.Text.Trim()).Replace("{Firm}", firm);

                    cmd = new SqlCommand("CALLSMSAPI", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                    cmd.Parameters.AddWithValue("@APIType", "SMS Appoint Cancel Amount(Admin)");
                    cmd.Parameters.AddWithValue("@IsEnabled", "1");
                    cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                    cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();
                    url = cmd.Parameters["@SMSAPI"].Value.ToString();

                    string so = url + admmobno;
                    driver.Navigate().GoToUrl(so);
                    Thread.Sleep(waittimelong);
                    Thread.Sleep(waittime);

                    var pgStr = driver.PageSource;
                    Thread.Sleep(waittime);

                    if (pgStr.Contains("Phone number shared via url is invalid"))
                    {

                        return "Invalid Number";
                    }

                    var msg = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssselector));
                    });

                    msg.Click();

                    Thread.Sleep(waittimesmall);
                    msg.SendKeys(smstext);
                    Thread.Sleep(waittimesmall);


                    msg.SendKeys(OpenQA.Selenium.Keys.Enter);
                    Thread.Sleep(waittimesmall);

                    return "Success";

                }
                else
                {
                    return "Failed";
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "Failed";
            }
        }

        /// <summary>
        /// Verbatim text sender for appointments with no lookup; it opens the chat from the prefix
        /// left in url by an earlier call and types passsmstext.
        /// </summary>
        public static string SendAppointPckgSms(string passurl, string passsmstext, TextBox txtMobileNo)
        {
            try
            {
                string so = url + txtMobileNo.Text.Trim();
                driver.Navigate().GoToUrl(so);
                Thread.Sleep(waittimelong);
                Thread.Sleep(waittime);

                var pgStr = driver.PageSource;
                Thread.Sleep(waittime);

                if (pgStr.Contains("Phone number shared via url is invalid"))
                {

                    return "Invalid Number";
                }

                var msg = wait.Until(driver =>
                {
                    return driver.FindElement(By.XPath(cssselector));
                });

                msg.Click();

                Thread.Sleep(waittimesmall);
                msg.SendKeys(passsmstext);
                Thread.Sleep(waittimesmall);


                msg.SendKeys(OpenQA.Selenium.Keys.Enter);

                Thread.Sleep(waittimesmall);

                return "Success";
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "Failed";
            }
        }

        /// <summary>
        /// Same verbatim flow; before any lookup in this process url is the empty string, so only
        /// the number would be passed to GoToUrl.
        /// </summary>
        public static string SendAppointRefPntSms(string passurl, string passsmstext, TextBox txtMobileNo)
        {
            try
            {
                string so = url + txtMobileNo.Text.Trim();
                driver.Navigate().GoToUrl(so);
                Thread.Sleep(waittimelong);
                Thread.Sleep(waittime);

                var pgStr = driver.PageSource;
                Thread.Sleep(waittime);

                if (pgStr.Contains("Phone number shared via url is invalid"))
                {

                    return "Invalid Number";
                }

                var msg = wait.Until(driver =>
                {
                    return driver.FindElement(By.XPath(cssselector));
                });

                msg.Click();

                Thread.Sleep(waittimesmall);
                msg.SendKeys(passsmstext);
                Thread.Sleep(waittimesmall);


                msg.SendKeys(OpenQA.Selenium.Keys.Enter);

                Thread.Sleep(waittimesmall);

                return "Success";
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "Failed";
            }
        }

        /// <summary>
        /// Same steps as SendAppointRefPntSms: "Invalid Number" when the page shows the notice,
        /// "Failed" for any exception including a message box that never appears.
        /// </summary>
        public static string SendAppointPntSms(string passurl, string passsmstext, TextBox txtMobileNo)
        {
            try
            {
                string so = url + txtMobileNo.Text.Trim();
                driver.Navigate().GoToUrl(so);
                Thread.Sleep(waittimelong);
                Thread.Sleep(waittime);

                var pgStr = driver.PageSource;
                Thread.Sleep(waittime);

                if (pgStr.Contains("Phone number shared via url is invalid"))
                {

                    return "Invalid Number";
                }

                var msg = wait.Until(driver =>
                {
                    return driver.FindElement(By.XPath(cssselector));
                });

                msg.Click();

                Thread.Sleep(waittimesmall);
                msg.SendKeys(passsmstext);
                Thread.Sleep(waittimesmall);


                msg.SendKeys(OpenQA.Selenium.Keys.Enter);

                Thread.Sleep(waittimesmall);

                return "Success";
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "Failed";
            }
        }

        /// <summary>
        /// Document sender for an appointment bill PDF, with the same lookup, blank check and
        /// attach steps as SendJobBillSms.
        /// </summary>
        public static string SendAppointBillSms(string pdfpath, TextBox txtMobileNo, string passdefmsgtype)
        {
            try
            {
                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLSMSAPI", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                cmd.Parameters.AddWithValue("@APIType", "SMS WhatsApp");
                cmd.Parameters.AddWithValue("@IsEnabled", "1");
                cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                url = cmd.Parameters["@SMSAPI"].Value.ToString();

                if ((!string.IsNullOrEmpty(txtMobileNo.Text.Trim())))
                {

                    string so = url + txtMobileNo.Text.Trim();
                    driver.Navigate().GoToUrl(so);
                    Thread.Sleep(waittimelong);
                    Thread.Sleep(waittime);

                    var pgStr = driver.PageSource;
                    Thread.Sleep(waittime);

                    if (pgStr.Contains("Phone number shared via url is invalid"))
                    {

                        return "Invalid Number";
                    }

                    var attach = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssattach));
                    });
                    attach.Click();
                    Thread.Sleep(waittimesmall);

                    var btnimg = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssinputdocbtn));
                    });
                    btnimg.Click();
                    Thread.Sleep(waittimesmall);

                    var inputimg = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssinputdoc));
                    });
                    inputimg.SendKeys(pdfpath);

                    Thread.Sleep(waittimelong);


                    var send = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(csssend));
                    });

                    send.Click();



                    Thread.Sleep(waittimeeafterallevent);
                    return "Success";
                }
                else
                {
                    return "Failed";
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "Failed";
            }
        }

        /// <summary>
        /// Document sender for an appointment voucher PDF; the steps match SendJobBillSms and only
        /// the name of the local link variable differs.
        /// </summary>
        public static string SendAppointVoucherSms(string pdfpath, TextBox txtMobileNo, string passdefmsgtype)
        {
            try
            {
                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLSMSAPI", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                cmd.Parameters.AddWithValue("@APIType", "SMS WhatsApp");
                cmd.Parameters.AddWithValue("@IsEnabled", "1");
                cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                url = cmd.Parameters["@SMSAPI"].Value.ToString();

                if ((!string.IsNullOrEmpty(txtMobileNo.Text.Trim())))
                {

                    string mon7 = url + txtMobileNo.Text.Trim();
                    driver.Navigate().GoToUrl(mon7);
                    Thread.Sleep(waittimelong);
                    Thread.Sleep(waittime);

                    var pgStr = driver.PageSource;
                    Thread.Sleep(waittime);

                    if (pgStr.Contains("Phone number shared via url is invalid"))
                    {

                        return "Invalid Number";
                    }

                    var attach = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssattach));
                    });
                    attach.Click();
                    Thread.Sleep(waittimesmall);

                    var btnimg = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssinputdocbtn));
                    });
                    btnimg.Click();
                    Thread.Sleep(waittimesmall);

                    var inputimg = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssinputdoc));
                    });
                    inputimg.SendKeys(pdfpath);

                    Thread.Sleep(waittimelong);


                    var send = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(csssend));
                    });

                    send.Click();



                    Thread.Sleep(waittimeeafterallevent);
                    return "Success";
                }
                else
                {
                    return "Failed";
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "Failed";
            }
        }

        /// <summary>
        /// Document sender for a job voucher PDF, with the same lookup, blank check and document
        /// flow as the other PDF senders.
        /// </summary>
        public static string SendJobVoucherSms(string pdfpath, TextBox txtMobileNo, string passdefmsgtype)
        {
            try
            {
                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLSMSAPI", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                cmd.Parameters.AddWithValue("@APIType", "SMS WhatsApp");
                cmd.Parameters.AddWithValue("@IsEnabled", "1");
                cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                url = cmd.Parameters["@SMSAPI"].Value.ToString();

                if ((!string.IsNullOrEmpty(txtMobileNo.Text.Trim())))
                {

                    string contfsend = url + txtMobileNo.Text.Trim();
                    driver.Navigate().GoToUrl(contfsend);
                    Thread.Sleep(waittimelong);
                    Thread.Sleep(waittime);

                    var pgStr = driver.PageSource;
                    Thread.Sleep(waittime);

                    if (pgStr.Contains("Phone number shared via url is invalid"))
                    {

                        return "Invalid Number";
                    }

                    var attach = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssattach));
                    });
                    attach.Click();
                    Thread.Sleep(waittimesmall);

                    var btnimg = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssinputdocbtn));
                    });
                    btnimg.Click();
                    Thread.Sleep(waittimesmall);

                    var inputimg = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssinputdoc));
                    });
                    inputimg.SendKeys(pdfpath);

                    Thread.Sleep(waittimelong);


                    var send = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(csssend));
                    });

                    send.Click();



                    Thread.Sleep(waittimeeafterallevent);
                    return "Success";
                }
                else
                {
                    return "Failed";
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "Failed";
            }
        }

        /// <summary>
        /// Tells a customer about a wallet top-up under "SMS Wallet Amount(Added)": wtransaction
        /// fills {WalletTransactionNo}, txtADDVALUE fills {WalletValueAdded} and gamt fills
        /// {WalletAmount}. The name is used as typed, without the Customer fallback.
        /// </summary>
        public static string SendWalletSms(TextBox txtCUSTNAME, TextBox txtCONTACT, string wtransaction, TextBox txtADDVALUE, string gamt, string passdefmsgtype, string firm, string session)
        {
            try
            {
                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLSMSTEXT", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                cmd.Parameters.AddWithValue("@SMSType", "SMS Wallet Amount(Added)");
                cmd.Parameters.AddWithValue("@SMSStatus", "Active");
                cmd.Parameters.AddWithValue("@SMSFirm", firm);
                cmd.Parameters.Add("@SMSText", SqlDbType.VarChar, 520);
                cmd.Parameters["@SMSText"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();

                smstext = cmd.Parameters["@SMSText"].Value.ToString();

                if ((!string.IsNullOrEmpty(smstext)) && (!string.IsNullOrEmpty(txtCONTACT.Text.Trim())))
                {
                    // Example: transaction W12, added 200 and balance 650 turn "{WalletValueAdded}
                    // added, balance {WalletAmount} ({WalletTransactionNo})" into "200 added,
                    // balance 650 (W12)".
                    smstext = smstext.Replace("{CustomerName}", txtCUSTNAME.Text.Trim()).Replace("{WalletTransactionNo}", wtransaction).Replace("{WalletValueAdded}", txtADDVALUE.Text.Trim()).Replace("{WalletAmount}", gamt).Replace("{Firm}", firm);

                    cmd = new SqlCommand("CALLSMSAPI", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                    cmd.Parameters.AddWithValue("@APIType", "SMS Wallet Amount(Added)");
                    cmd.Parameters.AddWithValue("@IsEnabled", "1");
                    cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                    cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();
                    url = cmd.Parameters["@SMSAPI"].Value.ToString();

                    string so = url + txtCONTACT.Text.Trim();
                    driver.Navigate().GoToUrl(so);
                    Thread.Sleep(waittimelong);
                    Thread.Sleep(waittime);

                    var pgStr = driver.PageSource;
                    Thread.Sleep(waittime);

                    if (pgStr.Contains("Phone number shared via url is invalid"))
                    {

                        return "Invalid Number";
                    }

                    var msg = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssselector));
                    });

                    msg.Click();

                    Thread.Sleep(waittimesmall);
                    msg.SendKeys(smstext);
                    Thread.Sleep(waittimesmall);


                    msg.SendKeys(OpenQA.Selenium.Keys.Enter);

                    Thread.Sleep(waittimesmall);

                    return "Success";

                }
                else
                {
                    return "Failed";
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "Failed";
            }
        }

        /// <summary>
        /// Admin copy of the wallet notice under "SMS Wallet Amount(Added Admin)", sent to admmobno
        /// with the same placeholders.
        /// </summary>
        public static string SendWalletAdminSms(TextBox txtCUSTNAME, string admmobno, string wtransaction, TextBox txtADDVALUE, string gamt, string passdefmsgtype, string firm, string session)
        {
            try
            {
                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLSMSTEXT", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                cmd.Parameters.AddWithValue("@SMSType", "SMS Wallet Amount(Added Admin)");
                cmd.Parameters.AddWithValue("@SMSStatus", "Active");
                cmd.Parameters.AddWithValue("@SMSFirm", firm);
                cmd.Parameters.Add("@SMSText", SqlDbType.VarChar, 520);
                cmd.Parameters["@SMSText"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();

                smstext = cmd.Parameters["@SMSText"].Value.ToString();

                if ((!string.IsNullOrEmpty(smstext)) && (!string.IsNullOrEmpty(admmobno)))
                {
                    smstext = smstext.Replace("{CustomerName}", txtCUSTNAME.Text.Trim()).Replace("{WalletTransactionNo}", wtransaction).Replace("{WalletValueAdded}", txtADDVALUE.Text.Trim()).Replace("{WalletAmount}", gamt).Replace("{Firm}", firm);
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
                    url = cmd.Parameters["@SMSAPI"].Value.ToString();

                    string so = url + admmobno;
                    driver.Navigate().GoToUrl(so);
                    Thread.Sleep(waittimelong);
                    Thread.Sleep(waittime);

                    var pgStr = driver.PageSource;
                    Thread.Sleep(waittime);

                    if (pgStr.Contains("Phone number shared via url is invalid"))
                    {

                        return "Invalid Number";
                    }

                    var msg = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssselector));
                    });

                    msg.Click();

                    Thread.Sleep(waittimesmall);
                    msg.SendKeys(smstext);
                    Thread.Sleep(waittimesmall);


                    msg.SendKeys(OpenQA.Selenium.Keys.Enter);

                    Thread.Sleep(waittimesmall);

                    return "Success";

                }
                else
                {
                    return "Failed";
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "Failed";
            }
        }

        /// <summary>
        /// Document sender for a wallet receipt PDF, with the same lookup and document flow as the
        /// other PDF senders.
        /// </summary>
        public static string SendWalletReceiptSms(string pdfpath, TextBox txtMobileNo, string passdefmsgtype)
        {
            try
            {
                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLSMSAPI", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                cmd.Parameters.AddWithValue("@APIType", "SMS WhatsApp");
                cmd.Parameters.AddWithValue("@IsEnabled", "1");
                cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                url = cmd.Parameters["@SMSAPI"].Value.ToString();

                if ((!string.IsNullOrEmpty(txtMobileNo.Text.Trim())))
                {

                    string so = url + txtMobileNo.Text.Trim();
                    driver.Navigate().GoToUrl(so);
                    Thread.Sleep(waittimelong);
                    Thread.Sleep(waittime);

                    var pgStr = driver.PageSource;
                    Thread.Sleep(waittime);

                    if (pgStr.Contains("Phone number shared via url is invalid"))
                    {

                        return "Invalid Number";
                    }

                    var attach = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssattach));
                    });
                    attach.Click();
                    Thread.Sleep(waittimesmall);

                    var btnimg = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssinputdocbtn));
                    });
                    btnimg.Click();
                    Thread.Sleep(waittimesmall);

                    var inputimg = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssinputdoc));
                    });
                    inputimg.SendKeys(pdfpath);

                    Thread.Sleep(waittimelong);


                    var send = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(csssend));
                    });

                    send.Click();



                    Thread.Sleep(waittimeeafterallevent);
                    return "Success";
                }
                else
                {
                    return "Failed";
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "Failed";
            }
        }

        /// <summary>
        /// Admin notice of a modified bill under "SMS Bill Modify Amount(Admin)"; the bill number
        /// and old and new amounts arrive as strings rather than text boxes and are inserted
        /// untrimmed.
        /// </summary>
        public static string SendBMAmtAdminSms(TextBox txtCName, string admmobno, string admbillno, string oldbillamt, string gamt, string passdefmsgtype, string firm, string session)
        {
            try
            {
                dlac.CreateConnection();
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

                smstext = cmd.Parameters["@SMSText"].Value.ToString();

                if ((!string.IsNullOrEmpty(smstext)) && (!string.IsNullOrEmpty(admmobno)))
                {
                    smstext = smstext.Replace("{CustomerName}", txtCName.Text.Trim()).Replace("{Bill/Job/AppointNo}", admbillno).Replace("{Bill/Job/AppointOldAmount}", oldbillamt).Replace("{Bill/Job/AppointNewAmount}", gamt).Replace("{Firm}", firm);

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
                    url = cmd.Parameters["@SMSAPI"].Value.ToString();

                    string so = url + admmobno;
                    driver.Navigate().GoToUrl(so);
                    Thread.Sleep(waittimelong);
                    Thread.Sleep(waittime);

                    var pgStr = driver.PageSource;
                    Thread.Sleep(waittime);

                    if (pgStr.Contains("Phone number shared via url is invalid"))
                    {

                        return "Invalid Number";
                    }

                    var msg = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssselector));
                    });

                    msg.Click();

                    Thread.Sleep(waittimesmall);
                    msg.SendKeys(smstext);
                    Thread.Sleep(waittimesmall);


                    msg.SendKeys(OpenQA.Selenium.Keys.Enter);

                    Thread.Sleep(waittimesmall);


                    return "Success";

                }
                else
                {
                    return "Failed";
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "Failed";
            }
        }

        /// <summary>
        /// Admin notice of a cancelled bill under "SMS Bill Cancel Amount(Admin)"; gamt fills
        /// {Bill/Job/AppointCancelAmount}.
        /// </summary>
        public static string SendBCAmtAdminSms(TextBox txtCName, string admmobno, string admbillno, string oldbillamt, string gamt, string passdefmsgtype, string firm, string session)
        {
            try
            {
                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLSMSTEXT", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                cmd.Parameters.AddWithValue("@SMSType", "SMS Bill Cancel Amount(Admin)");
                cmd.Parameters.AddWithValue("@SMSStatus", "Active");
                cmd.Parameters.AddWithValue("@SMSFirm", firm);
                cmd.Parameters.Add("@SMSText", SqlDbType.VarChar, 520);
                cmd.Parameters["@SMSText"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();

                smstext = cmd.Parameters["@SMSText"].Value.ToString();

                if ((!string.IsNullOrEmpty(smstext)) && (!string.IsNullOrEmpty(admmobno)))
                {
                    smstext = smstext.Replace("{CustomerName}", txtCName.Text.Trim()).Replace("{Bill/Job/AppointNo}", admbillno).Replace("{Bill/Job/AppointCancelAmount}", gamt).Replace("{Firm}", firm);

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
                    url = cmd.Parameters["@SMSAPI"].Value.ToString();

                    string so = url + admmobno;
                    driver.Navigate().GoToUrl(so);
                    Thread.Sleep(waittimelong);
                    Thread.Sleep(waittime);

                    var pgStr = driver.PageSource;
                    Thread.Sleep(waittime);

                    if (pgStr.Contains("Phone number shared via url is invalid"))
                    {

                        return "Invalid Number";
                    }

                    var msg = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssselector));
                    });

                    msg.Click();

                    Thread.Sleep(waittimesmall);
                    msg.SendKeys(smstext);
                    Thread.Sleep(waittimesmall);


                    msg.SendKeys(OpenQA.Selenium.Keys.Enter);

                    Thread.Sleep(waittimesmall);

                    return "Success";

                }
                else
                {
                    return "Failed";
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "Failed";
            }
        }

        /// <summary>
        /// Document sender for a PDF bill, with the same lookup and document flow as
        /// SendJobBillSms.
        /// </summary>
        public static string SendProMBillSms(string pdfpath, TextBox txtMobileNo, string passdefmsgtype)
        {
            try
            {
                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLSMSAPI", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                cmd.Parameters.AddWithValue("@APIType", "SMS WhatsApp");
                cmd.Parameters.AddWithValue("@IsEnabled", "1");
                cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                url = cmd.Parameters["@SMSAPI"].Value.ToString();

                if ((!string.IsNullOrEmpty(txtMobileNo.Text.Trim())))
                {

                    string so = url + txtMobileNo.Text.Trim();
                    driver.Navigate().GoToUrl(so);
                    Thread.Sleep(waittimelong);
                    Thread.Sleep(waittime);

                    var pgStr = driver.PageSource;
                    Thread.Sleep(waittime);

                    if (pgStr.Contains("Phone number shared via url is invalid"))
                    {

                        return "Invalid Number";
                    }

                    var attach = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssattach));
                    });
                    attach.Click();
                    Thread.Sleep(waittimesmall);

                    var btnimg = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssinputdocbtn));
                    });
                    btnimg.Click();
                    Thread.Sleep(waittimesmall);

                    var inputimg = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssinputdoc));
                    });
                    inputimg.SendKeys(pdfpath);

                    Thread.Sleep(waittimelong);


                    var send = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(csssend));
                    });

                    send.Click();



                    Thread.Sleep(waittimeeafterallevent);
                    return "Success";
                }
                else
                {
                    return "Failed";
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "Failed";
            }
        }

        /// <summary>
        /// Customer bill notice under "SMS Bill Amount": txtBillNo fills {Bill/Job/AppointNo} and
        /// txtNAmount fills {Bill/Job/AppointAmount}, with the Customer fallback for a blank name.
        /// </summary>
        public static string SendBillSms(TextBox txtCustName, TextBox txtContactNo, TextBox txtBillNo, TextBox txtNAmount, string passdefmsgtype, string firm, string session)
        {
            try
            {
                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLSMSTEXT", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                cmd.Parameters.AddWithValue("@SMSType", "SMS Bill Amount");
                cmd.Parameters.AddWithValue("@SMSStatus", "Active");
                cmd.Parameters.AddWithValue("@SMSFirm", firm);
                cmd.Parameters.Add("@SMSText", SqlDbType.VarChar, 520);
                cmd.Parameters["@SMSText"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();

                smstext = cmd.Parameters["@SMSText"].Value.ToString();
                cnm = txtCustName.Text.Trim();
                if (string.IsNullOrEmpty(cnm))
                {
                    cnm = "Customer";
                }
                if ((!string.IsNullOrEmpty(smstext)) && (!string.IsNullOrEmpty(txtContactNo.Text.Trim())))
                {
                    smstext = smstext.Replace("{CustomerName}", cnm).Replace("{Bill/Job/AppointNo}", txtBillNo.Text.Trim()).Replace("{Bill/Job/AppointAmount}", txtNAmount.Text.Trim()).Replace("{Firm}", firm);

                    cmd = new SqlCommand("CALLSMSAPI", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                    cmd.Parameters.AddWithValue("@APIType", "SMS Bill Amount");
                    cmd.Parameters.AddWithValue("@IsEnabled", "1");
                    cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                    cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();
                    url = cmd.Parameters["@SMSAPI"].Value.ToString();

                    string so = url + txtContactNo.Text.Trim();
                    driver.Navigate().GoToUrl(so);
                    Thread.Sleep(waittimelong);
                    Thread.Sleep(waittime);

                    var pgStr = driver.PageSource;
                    Thread.Sleep(waittime);

                    if (pgStr.Contains("Phone number shared via url is invalid"))
                    {

                        return "Invalid Number";
                    }

                    var msg = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssselector));
                    });

                    msg.Click();

                    Thread.Sleep(waittimesmall);
                    msg.SendKeys(smstext);
                    Thread.Sleep(waittimesmall);


                    msg.SendKeys(OpenQA.Selenium.Keys.Enter);

                    Thread.Sleep(waittimesmall);

                    return "Success";

                }
                else
                {
                    return "Failed";
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "Failed";
            }
        }

        /// <summary>
        /// Admin bill notice under "SMS Bill Amount(Admin)", sent to admmobno with the name as
        /// typed.
        /// </summary>
        public static string SendBillAmtAdminSms(TextBox txtCustName, string admmobno, TextBox txtBillNo, TextBox txtNAmount, string passdefmsgtype, string firm, string session)
        {
            try
            {
                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLSMSTEXT", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                cmd.Parameters.AddWithValue("@SMSType", "SMS Bill Amount(Admin)");
                cmd.Parameters.AddWithValue("@SMSStatus", "Active");
                cmd.Parameters.AddWithValue("@SMSFirm", firm);
                cmd.Parameters.Add("@SMSText", SqlDbType.VarChar, 520);
                cmd.Parameters["@SMSText"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();

                smstext = cmd.Parameters["@SMSText"].Value.ToString();

                if ((!string.IsNullOrEmpty(smstext)) && (!string.IsNullOrEmpty(admmobno)))
                {
                    smstext = smstext.Replace("{CustomerName}", txtCustName.Text.Trim()).Replace("{Bill/Job/AppointNo}", txtBillNo.Text.Trim()).Replace("{Bill/Job/AppointAmount}", txtNAmount.Text.Trim()).Replace("{Firm}", firm);

                    cmd = new SqlCommand("CALLSMSAPI", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                    cmd.Parameters.AddWithValue("@APIType", "SMS Bill Amount(Admin)");
                    cmd.Parameters.AddWithValue("@IsEnabled", "1");
                    cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                    cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();
                    url = cmd.Parameters["@SMSAPI"].Value.ToString();

                    string so = url + admmobno;
                    driver.Navigate().GoToUrl(so);
                    Thread.Sleep(waittimelong);
                    Thread.Sleep(waittime);

                    var pgStr = driver.PageSource;
                    Thread.Sleep(waittime);

                    if (pgStr.Contains("Phone number shared via url is invalid"))
                    {

                        return "Invalid Number";
                    }

                    var msg = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssselector));
                    });

                    msg.Click();

                    Thread.Sleep(waittimesmall);
                    msg.SendKeys(smstext);
                    Thread.Sleep(waittimesmall);


                    msg.SendKeys(OpenQA.Selenium.Keys.Enter);
                    Thread.Sleep(waittimesmall);

                    return "Success";

                }
                else
                {
                    return "Failed";
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "Failed";
            }
        }

        /// <summary>
        /// Document sender for a PDF bill, with the same steps as SendProMBillSms.
        /// </summary>
        public static string SendProBillSms(string pdfpath, TextBox txtMobileNo, string passdefmsgtype)
        {
            try
            {
                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLSMSAPI", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                cmd.Parameters.AddWithValue("@APIType", "SMS WhatsApp");
                cmd.Parameters.AddWithValue("@IsEnabled", "1");
                cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                url = cmd.Parameters["@SMSAPI"].Value.ToString();

                if ((!string.IsNullOrEmpty(txtMobileNo.Text.Trim())))
                {

                    string so = url + txtMobileNo.Text.Trim();
                    driver.Navigate().GoToUrl(so);
                    Thread.Sleep(waittimelong);
                    Thread.Sleep(waittime);

                    var pgStr = driver.PageSource;
                    Thread.Sleep(waittime);

                    if (pgStr.Contains("Phone number shared via url is invalid"))
                    {

                        return "Invalid Number";
                    }

                    var attach = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssattach));
                    });
                    attach.Click();
                    Thread.Sleep(waittimesmall);

                    var btnimg = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssinputdocbtn));
                    });
                    btnimg.Click();
                    Thread.Sleep(waittimesmall);

                    var inputimg = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssinputdoc));
                    });
                    inputimg.SendKeys(pdfpath);

                    Thread.Sleep(waittimelong);


                    var send = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(csssend));
                    });

                    send.Click();



                    Thread.Sleep(waittimeeafterallevent);
                    return "Success";
                }
                else
                {
                    return "Failed";
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "Failed";
            }
        }

        /// <summary>
        /// Document sender for a sale bill PDF; it sends the file alone, with no caption.
        /// </summary>
        public static string SendSaleBillSms(string pdfpath, TextBox txtMobileNo, string passdefmsgtype, string firm, string session)
        {
            try
            {
                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLSMSAPI", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                cmd.Parameters.AddWithValue("@APIType", "SMS WhatsApp");
                cmd.Parameters.AddWithValue("@IsEnabled", "1");
                cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                url = cmd.Parameters["@SMSAPI"].Value.ToString();

                if ((!string.IsNullOrEmpty(txtMobileNo.Text.Trim())))
                {

                    string so = url + txtMobileNo.Text.Trim();
                    driver.Navigate().GoToUrl(so);
                    Thread.Sleep(waittimelong);
                    Thread.Sleep(waittime);

                    var pgStr = driver.PageSource;
                    Thread.Sleep(waittime);

                    if (pgStr.Contains("Phone number shared via url is invalid"))
                    {

                        return "Invalid Number";
                    }

                    var attach = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssattach));
                    });
                    attach.Click();
                    Thread.Sleep(waittimesmall);

                    var btnimg = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssinputdocbtn));
                    });
                    btnimg.Click();
                    Thread.Sleep(waittimesmall);

                    var inputimg = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssinputdoc));
                    });
                    inputimg.SendKeys(pdfpath);

                    Thread.Sleep(waittimelong);


                    var send = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(csssend));
                    });

                    send.Click();



                    Thread.Sleep(waittimeeafterallevent);
                    return "Success";
                }
                else
                {
                    return "Failed";
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "Failed";
            }
        }

        /// <summary>
        /// Document sender whose number comes from a Label rather than a TextBox; otherwise the
        /// same flow as the other PDF senders.
        /// </summary>
        public static string SendCustomerArrBillSms(string pdfpath, Label lblMobileNo, string passdefmsgtype)
        {
            try
            {
                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLSMSAPI", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                cmd.Parameters.AddWithValue("@APIType", "SMS WhatsApp");
                cmd.Parameters.AddWithValue("@IsEnabled", "1");
                cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                url = cmd.Parameters["@SMSAPI"].Value.ToString();

                if ((!string.IsNullOrEmpty(lblMobileNo.Text.Trim())))
                {

                    string so = url + lblMobileNo.Text.Trim();
                    driver.Navigate().GoToUrl(so);
                    Thread.Sleep(waittimelong);
                    Thread.Sleep(waittime);

                    var pgStr = driver.PageSource;
                    Thread.Sleep(waittime);

                    if (pgStr.Contains("Phone number shared via url is invalid"))
                    {

                        return "Invalid Number";
                    }

                    var attach = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssattach));
                    });
                    attach.Click();
                    Thread.Sleep(waittimesmall);

                    var btnimg = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssinputdocbtn));
                    });
                    btnimg.Click();
                    Thread.Sleep(waittimesmall);

                    var inputimg = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssinputdoc));
                    });
                    inputimg.SendKeys(pdfpath);

                    Thread.Sleep(waittimelong);


                    var send = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(csssend));
                    });

                    send.Click();



                    Thread.Sleep(waittimeeafterallevent);
                    return "Success";
                }
                else
                {
                    return "Failed";
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "Failed";
            }
        }

        /// <summary>
        /// Enquiry acknowledgement under "SMS Enquiry". currdate and currtime arrive as ready-made
        /// text and fill {Date} and {Time}; a blank name becomes Customer inline in the replacement
        /// rather than through cnm.
        /// </summary>
        public static string SendEnquirySms(TextBox txtMobileNo, TextBox txtCNM, string currdate, string currtime, string passdefmsgtype, string firm, string session)
        {
            try
            {
                dlac.CreateConnection();

                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLSMSTEXT", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                cmd.Parameters.AddWithValue("@SMSType", "SMS Enquiry");
                cmd.Parameters.AddWithValue("@SMSStatus", "Active");
                cmd.Parameters.AddWithValue("@SMSFirm", firm);
                cmd.Parameters.Add("@SMSText", SqlDbType.VarChar, 520);
                cmd.Parameters["@SMSText"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();

                smstext = cmd.Parameters["@SMSText"].Value.ToString();
                if ((!string.IsNullOrEmpty(smstext)) && (!string.IsNullOrEmpty(txtMobileNo.Text.Trim())))
                {
                    // The name test trims first, so a box holding only spaces also yields
                    // Customer.
                    smstext = smstext.Replace("{CustomerName}", ((!string.IsNullOrEmpty(txtCNM.Text.Trim())) ? (txtCNM.Text.Trim()) : "Customer")).Replace("{Date}", currdate).Replace("{Time}", currtime).Replace("{Firm}", firm);

                    cmd = new SqlCommand("CALLSMSAPI", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                    cmd.Parameters.AddWithValue("@APIType", "SMS Enquiry");
                    cmd.Parameters.AddWithValue("@IsEnabled", "1");
                    cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                    cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();
                    url = cmd.Parameters["@SMSAPI"].Value.ToString();


                    string so = url + txtMobileNo.Text.Trim();
                    driver.Navigate().GoToUrl(so);
                    Thread.Sleep(waittimelong);
                    Thread.Sleep(waittime);

                    var pgStr = driver.PageSource;
                    Thread.Sleep(waittime);
                    if (pgStr.Contains("Phone number shared via url is invalid"))
                    {

                        return "Invalid Number";
                    }

                    var msg = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssselector));
                    });

                    msg.Click();

                    Thread.Sleep(waittimesmall);
                    msg.SendKeys(smstext);
                    Thread.Sleep(waittimesmall);


                    msg.SendKeys(OpenQA.Selenium.Keys.Enter);

                    Thread.Sleep(waittimesmall);

                    return "Success";

                }
                else
                {
                    return "Failed";
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "Failed";
            }
        }

        /// <summary>
        /// Next-sitting reminder under "SMS Appoint Next Sitting", taking plain strings:
        /// txtSittingDate fills {SittingDate} as given, a null or empty name becomes Customer, and
        /// a null or empty mobile number returns "Failed". Nothing is trimmed here, unlike the
        /// TextBox-based senders.
        /// </summary>
        public static string SendSmsNextSitting(string txtCustomerName, string txtMobileNo, string txtSittingDate, string passdefmsgtype, string firm, string session)
        {
            try
            {

                dlac.CreateConnection();

                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLSMSTEXT", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                cmd.Parameters.AddWithValue("@SMSType", "SMS Appoint Next Sitting");
                cmd.Parameters.AddWithValue("@SMSStatus", "Active");
                cmd.Parameters.AddWithValue("@SMSFirm", firm);
                cmd.Parameters.Add("@SMSText", SqlDbType.VarChar, 520);
                cmd.Parameters["@SMSText"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();

                smstext = cmd.Parameters["@SMSText"].Value.ToString();
                cnm = txtCustomerName;
                if (string.IsNullOrEmpty(cnm))
                {
                    cnm = "Customer";
                }
                if ((!string.IsNullOrEmpty(smstext)) && (!string.IsNullOrEmpty(txtMobileNo)))
                {
                    smstext = smstext.Replace("{CustomerName}", cnm).Replace("{SittingDate}", txtSittingDate).Replace("{Firm}", firm);

                    cmd = new SqlCommand("CALLSMSAPI", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                    cmd.Parameters.AddWithValue("@APIType", "SMS Appoint Next Sitting");
                    cmd.Parameters.AddWithValue("@IsEnabled", "1");
                    cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                    cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();
                    url = cmd.Parameters["@SMSAPI"].Value.ToString();


                    string so = url + txtMobileNo;
                    driver.Navigate().GoToUrl(so);
                    Thread.Sleep(waittimelong);
                    Thread.Sleep(waittime);

                    var pgStr = driver.PageSource;
                    Thread.Sleep(waittime);
                    if (pgStr.Contains("Phone number shared via url is invalid"))
                    {

                        return "Invalid Number";
                    }

                    var msg = wait.Until(driver =>
                    {
                        return driver.FindElement(By.XPath(cssselector));
                    });

                    msg.Click();

                    Thread.Sleep(waittimesmall);
                    msg.SendKeys(smstext);
                    Thread.Sleep(waittimesmall);


                    msg.SendKeys(OpenQA.Selenium.Keys.Enter);

                    Thread.Sleep(waittimesmall);

                    return "Success";

                }
                else
                {
                    return "Failed";
                }
            }
            catch (SqlException ex)
            {
                ex.ToString();
                return "Failed";
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "Failed";
            }
        }

        /// <summary>
        /// Sends a balance notice built from the smsg template. Both {SuppName} and {CustName}
        /// receive scname, {Amount} receives remamount, {Firm} receives firm. There is no number
        /// check, so a blank mobno opens the bare prefix.
        /// </summary>
        public static string SendSuppCustBalSms(string sccode, string scname, string mobno, string remamount, TextBox smsg, string passdefmsgtype, string firm, string session)
        {
            try
            {

                dlac.CreateConnection();
                con = new SqlConnection(dlac.SqlCon.ConnectionString);
                cmd = new SqlCommand("CALLSMSAPI", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MessageType", passdefmsgtype);
                cmd.Parameters.AddWithValue("@APIType", "SMS WhatsApp");
                cmd.Parameters.AddWithValue("@IsEnabled", "1");
                cmd.Parameters.Add("@SMSAPI", SqlDbType.VarChar, 1050);
                cmd.Parameters["@SMSAPI"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                url = cmd.Parameters["@SMSAPI"].Value.ToString();


                // Example: template "{SuppName} owes {Amount}" with scname S and remamount 1200
                // becomes "S owes 1200"; the template is read from the box on every call.
                smstext = smsg.Text.Trim().ToString().Replace("{SuppName}", scname).Replace("{CustName}", scname).Replace("{Amount}", remamount).Replace("{Firm}", firm);

                string so = url + mobno;
                driver.Navigate().GoToUrl(so);
                Thread.Sleep(waittimelong);
                Thread.Sleep(waittime);

                var pgStr = driver.PageSource;
                Thread.Sleep(waittime);
                if (pgStr.Contains("Phone number shared via url is invalid"))
                {

                    return "Invalid Number";
                }

                var msg = wait.Until(driver =>
                {
                    return driver.FindElement(By.XPath(cssselector));
                });

                msg.Click();

                Thread.Sleep(waittimesmall);
                msg.SendKeys(smstext);
                Thread.Sleep(waittimesmall);


                msg.SendKeys(OpenQA.Selenium.Keys.Enter);

                Thread.Sleep(waittimesmall);

                return "Success";


            }
            catch (SqlException ex)
            {
                ex.ToString();
                return "Failed";
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "Failed";
            }
        }

        /// <summary>
        /// Reports connectivity by opening a stream to a public web page: true when the request
        /// succeeds, false on any exception such as a name lookup failure or timeout. The stream is
        /// disposed at once without being read, and the call blocks the calling thread for as long
        /// as the request takes.
        /// </summary>
        public static bool CheckInternetConnection()
        {
            try
            {
                using (WebClient client = new WebClient())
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
