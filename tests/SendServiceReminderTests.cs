/*
 * Each test here seeds customers with a completed job bill, opens the service reminder form and
 * drives its send button. Gateway.During brackets that action between two reads of the gateway's
 * request log. It then hands back only the GET requests that arrived in between, split into path
 * and decoded query values, so a test can check the number, text and route actually sent. The
 * static constructor calls Gateway.Setup once, before any test in the class runs, because the
 * proxy and encoder must be in place before the first web request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace POS.Tests
{
    /// <summary>
    /// What the gateway stand-in (stubs/SmsGateway, 127.0.0.1:18080) recorded.
    /// </summary>
    static class Gateway
    {
        /// <summary>
        /// Before the first web request of the process: the program reaches the internet probe (http://www.google.com)
        /// through the stand-in as HTTP proxy, as the start does (Mono keeps the first proxy setting). Mono's System.Web,
        /// in xunit's AppDomain, swaps out App.config on its first UrlEncode unless the encoder is set beforehand.
        /// </summary>
        public static void Setup()
        {
            // An http_proxy that is already set is left alone, so a proxy given from outside wins
            // over this one.
            if (Environment.GetEnvironmentVariable("http_proxy") == null)
            {
                Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:18080");
                Environment.SetEnvironmentVariable("no_proxy", "127.0.0.1,localhost");
            }
            // The type is looked up by its full assembly-qualified name, and Current is then set
            // through reflection on a fresh instance.
            Type encoder = Type.GetType("System.Web.Util.HttpEncoder, System.Web, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a");
            encoder.GetProperty("Current").SetValue(null, Activator.CreateInstance(encoder));
        }

        /// <summary>
        /// Each non-empty log line is one recorded request, and its order in the array is the order
        /// of arrival.
        /// </summary>
        static string[] Log()
        {
            return new WebClient { Encoding = Encoding.UTF8 }.DownloadString("http://127.0.0.1:18080/log").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>Runs act; returns the GETs recorded meanwhile as path plus decoded query values.</summary>
        public static List<Dictionary<string, string>> During(Action act)
        {
            // The log only grows, so counting its lines first lets Skip(before) keep only the
            // requests the action caused.
            int before = Log().Length;
            act();
            var sent = new List<Dictionary<string, string>>();
            foreach (string line in Log().Skip(before))
            {
                // The second space-separated field of a log line is the request target, which is
                // the path with an optional query string.
                string target = line.Split(' ')[1];
                int q = target.IndexOf('?');
                // For a target such as "/sms?mobile=9000010021&text=Hi+there" this gives path
                // "/sms". The loop below adds mobile "9000010021" and text "Hi there".
                var d = new Dictionary<string, string> { ["path"] = q < 0 ? target : target.Substring(0, q) };
                // Pairs with no '=' or with '=' first are skipped, and a repeated key keeps its
                // last value. '+' is turned into a space before unescaping, so an encoded "%2B"
                // still comes back as '+'.
                if (q >= 0)
                    foreach (string kv in target.Substring(q + 1).Split('&'))
                        if (kv.IndexOf('=') > 0) d[kv.Substring(0, kv.IndexOf('='))] = Uri.UnescapeDataString(kv.Substring(kv.IndexOf('=') + 1).Replace('+', ' '));
                sent.Add(d);
            }
            return sent;
        }
    }

    public class SendServiceReminderTests
    {
        /// <summary>
        /// Setup runs once per test process from here, before the first Open and so before the form
        /// makes any web request.
        /// </summary>
        static SendServiceReminderTests() { Gateway.Setup(); }

        /// <summary>
        /// Filled with "{CustomerName}", "{ServiceNameNext}" and "{Firm}", this yields the template
        /// the form is expected to show. Filled with a name and service, it yields the exact text
        /// expected at the gateway.
        /// </summary>
        static string Reminder(string name, string service, string firm = "Main Branch")
        {
            return "Dear " + name + ", your next " + service + " is due. We look forward to seeing you. - " + firm;
        }

        /// <summary>Customers MSG-(mobile) with a completed JOB bill of this firm due in the given days.</summary>
        static void Seed(params (string mobile, string name, string gender, string status, string service, int days, string billStatus)[] rows)
        {
            // Customer code is "MSG-" plus the mobile. Its old customer and billing rows are
            // deleted first, so reruns leave exactly one bill per seeded customer.
            foreach (var r in rows)
            {
                Ui.Exec("DELETE FROM APOS_Customer WHERE Cust_Code = @p0; DELETE FROM APOS_Billing WHERE Cust_Code = @p0", "MSG-" + r.mobile);
                Ui.Exec("INSERT INTO APOS_Customer (Cust_Code, Cust_Name, Cust_MobileNo, Cust_Gender, Cust_Status) VALUES (@p0, @p1, @p2, @p3, @p4)",
                    "MSG-" + r.mobile, r.name, r.mobile, r.gender, r.status);
                // NSDATE is today plus days. With days 0 the service is due today, and with 3 it
                // is due three days from today.
                Ui.Exec("INSERT INTO APOS_Billing (Cust_Code, Item_Description, NSDATE, Type, Bill_Status, Firm) VALUES (@p0, @p1, @p2, 'JOB', @p3, 'Main Branch')",
                    "MSG-" + r.mobile, r.service, DateTime.Today.AddDays(r.days), r.billStatus);
            }
        }

        static SendServiceReminder Open()
        {
            return Ui.Open<SendServiceReminder>(Ui.Start(), "Send Service Reminder");
        }

        static List<string> Mobiles(DataGridView grid)
        {
            // Column 1 holds the mobile number and column 0 the tick box that Tick sets.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].FormattedValue.ToString()).ToList();
        }

        static DataGridViewRow Tick(DataGridView grid, string mobile)
        {
            // First throws when the number is not listed, so ticking a customer the grid filtered
            // out fails the test right there.
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells[1].FormattedValue.ToString() == mobile);
            row.Cells[0].Value = true;
            return row;
        }

        static List<Dictionary<string, string>> Send(Form f, string path)
        {
            // Only requests to the given path are kept, so other traffic logged during the click
            // does not count against Single or Empty.
            return Gateway.During(() => Ui.Call(f, "btnSEND_Click", null, EventArgs.Empty)).Where(r => r["path"] == path).ToList();
        }

        [Fact]
        public void ListsCustomersDueForAServiceWithTheDefaultTypeAndTemplate()
        {
            // Only the first customer is active, has a completed bill and is due today. The others
            // are due in 3 days, inactive, or have a pending bill, and each is checked below to be
            // left out.
            Seed(("9000010001", "Asha", "F", "Active", "Hair Spa", 0, "Completed"), ("9000010002", "Bala", "M", "Active", "Facial", 3, "Completed"),
                 ("9000010003", "Chitra", "F", "Inactive", "Facial", 0, "Completed"), ("9000010004", "Dev", "M", "Active", "Facial", 0, "Pending"));
            Ui.Run(() =>
            {
                SendServiceReminder f = Open();
                Assert.Empty(Ui.Messages);
                Assert.Equal("Whats App API", Ui.Get<string>(f, "defmsgtype"));
                Assert.Equal(Reminder("{CustomerName}", "{ServiceNameNext}", "{Firm}"), Ui.Get<TextBox>(f, "txtMESSAGE").Text);
                var grid = Ui.Get<DataGridView>(f, "dgvCust");
                List<string> due = Mobiles(grid);
                Assert.Contains("9000010001", due);
                Assert.DoesNotContain("9000010002", due);
                Assert.DoesNotContain("9000010003", due);
                Assert.DoesNotContain("9000010004", due);
                // Choosing the next-days option with 3 days should switch the list to the customer
                // due in three days. The prefix filter ignores customers seeded by other tests.
                Ui.Get<RadioButton>(f, "rbtnSMSNext").Checked = true;
                Ui.Get<TextBox>(f, "txtSMSDays").Text = "3";
                Assert.Equal(new[] { "9000010002" }, Mobiles(grid).Where(m => m.StartsWith("900001000")));
                // label9 is expected to show the number of listed rows.
                Assert.Equal(grid.Rows.Count.ToString(), Ui.Get<Label>(f, "label9").Text);
            });
        }

        [Fact]
        public void SendsTheReminderSmsWithTheFilledTemplateToTickedOrAllListedCustomers()
        {
            Seed(("9000010011", "Esha", "F", "Active", "Hair Spa", 0, "Completed"), ("9000010012", "Farah", "F", "Active", "Facial", 0, "Completed"));
            Ui.Run(() =>
            {
                SendServiceReminder f = Open();
                // With one row ticked, exactly one SMS goes out, carrying that customer's name and
                // service in the template.
                Tick(Ui.Get<DataGridView>(f, "dgvCust"), "9000010011");
                var sms = Assert.Single(Send(f, "/sms"));
                Assert.Equal("9000010011", sms["mobile"]);
                Assert.Equal(Reminder("Esha", "Hair Spa"), sms["text"]);
                Assert.Equal(new[] { "SMS SEND SUCCESSFULLY" }, Ui.Messages);

                // With chkINRANGE checked the send covers every listed customer, ticked or not.
                // Contains is used because customers from other tests may be listed too.
                Ui.Get<CheckBox>(f, "chkINRANGE").Checked = true;
                var all = Send(f, "/sms");
                Assert.Contains(all, r => r["mobile"] == "9000010011");
                Assert.Equal(Reminder("Farah", "Facial"), all.Single(r => r["mobile"] == "9000010012")["text"]);
            });
        }

        [Fact]
        public void SendsOneSmsToATypedNumber()
        {
            Ui.Run(() =>
            {
                SendServiceReminder f = Open();
                Ui.Get<TextBox>(f, "txtMobile").Text = "9000010021";
                // The '&' checks that the text is encoded so it reaches the gateway as one value
                // and is not split into a new query pair.
                Ui.Get<TextBox>(f, "txtMESSAGE").Text = "Your appointment is at 5 pm & confirmed";
                var sms = Assert.Single(Send(f, "/sms"));
                Assert.Equal("9000010021", sms["mobile"]);
                Assert.Equal("Your appointment is at 5 pm & confirmed", sms["text"]);
                // After a send to a typed number the mobile box is expected to be cleared.
                Assert.Equal("", Ui.Get<TextBox>(f, "txtMobile").Text);
            });
        }

        [Fact]
        public void SendsTheReminderThroughTheWhatsAppApi()
        {
            Seed(("9000010031", "Gita", "F", "Active", "Manicure", 0, "Completed"));
            Ui.Run(() =>
            {
                SendServiceReminder f = Open();
                // Tab 1 is the WhatsApp page, which has its own template box and its own customer
                // grid, dgvWCust.
                Ui.Get<TabControl>(f, "tabSMS").SelectedIndex = 1;
                Assert.Equal(Reminder("{CustomerName}", "{ServiceNameNext}", "{Firm}"), Ui.Get<TextBox>(f, "txtWMessage").Text);
                DataGridViewRow row = Tick(Ui.Get<DataGridView>(f, "dgvWCust"), "9000010031");
                var sent = Assert.Single(Send(f, "/wapp"));
                Assert.Equal("9000010031", sent["mobile"]);
                Assert.Equal(Reminder("Gita", "Manicure"), sent["text"]);
                // Column 4 of the WhatsApp grid is expected to show the send result for that row.
                Assert.Equal("SMS SEND", row.Cells[4].Value);
                Assert.Equal(new[] { "WHATSAPP SMS SEND SUCCESSFULLY" }, Ui.Messages);

                // RANGE opens From and To and sends to the rows between them
                row.Cells[0].Value = false;
                Ui.Get<CheckBox>(f, "chkRANGE").Checked = true;
                TextBox from = Ui.Get<TextBox>(f, "txtWAFrom"), to = Ui.Get<TextBox>(f, "txtWATo");
                Assert.True(from.Enabled && to.Enabled);
                // From and To both set to the row's index give a one-row range, so exactly this
                // customer is sent again.
                from.Text = to.Text = row.Index.ToString();
                sent = Assert.Single(Send(f, "/wapp"));
                Assert.Equal("9000010031", sent["mobile"]);
            });
        }

        /// <summary>
        /// With "Whats App Automation" as the default type the form starts Chrome on load; the code's fixed
        /// https://web.whatsapp.com/ cannot be reached, and each send then opens the chat link of CALLSMSAPI (the
        /// stand-in page), types the text and presses Enter. S2S queues the rows instead.
        /// </summary>
        [Fact]
        public void SendsTheReminderThroughWhatsAppAutomationOrQueuesItWithS2S()
        {
            Seed(("9000010041", "Hema", "F", "Active", "Pedicure", 0, "Completed"));
            // The queue table is cleared for this number, so the Single check at the end sees only
            // this run's row.
            Ui.Exec("DELETE FROM APOS_SendWappSMSLog WHERE MobileNo = '9000010041'");
            // Exactly one message type gets DefMsg '1', and here that is the automation type.
            Ui.Exec("UPDATE APOS_MessageType SET DefMsg = CASE WHEN MessageType = 'Whats App Automation' THEN '1' ELSE '0' END");
            // The finally block puts the API type back as default even when an assertion fails,
            // since the first test expects "Whats App API".
            try
            {
                Ui.Run(() =>
                {
                    SendServiceReminder f = Open();
                    Ui.Get<TabControl>(f, "tabSMS").SelectedIndex = 1;
                    DataGridViewRow row = Tick(Ui.Get<DataGridView>(f, "dgvWCust"), "9000010041");
                    // Automation sends are logged at "/wa/sent" with the number in "phone", not
                    // "mobile".
                    var typed = Assert.Single(Send(f, "/wa/sent"));
                    Assert.Equal("9000010041", typed["phone"]);
                    Assert.Equal(Reminder("Hema", "Pedicure"), typed["text"]);
                    Assert.Equal("Success", row.Cells[4].Value);

                    Ui.Get<TextBox>(f, "txtWMOBILENO").Text = "9000010042";
                    Ui.Get<TextBox>(f, "txtWMessage").Text = "Your car is ready";
                    typed = Assert.Single(Send(f, "/wa/sent"));
                    Assert.Equal("9000010042", typed["phone"]);
                    Assert.Equal("Your car is ready", typed["text"]);
                    Assert.Equal(new[] { "WHATSAPP SMS SEND SUCCESSFULLY" }, Ui.Messages);

                    Ui.Get<TextBox>(f, "txtWMOBILENO").Text = "";
                    // With the typed number cleared and chkSTS checked, the send is expected to
                    // queue rows rather than type them, so no "/wa/sent" request appears.
                    Ui.Get<CheckBox>(f, "chkSTS").Checked = true;
                    Assert.Empty(Send(f, "/wa/sent"));
                    Assert.Contains("WHATS-APP MESSAGE SEND TO SERVICE SUCCESSFULLY", Ui.Messages);
                    f.Close();
                });
            }
            finally
            {
                Ui.Exec("UPDATE APOS_MessageType SET DefMsg = CASE WHEN MessageType = 'Whats App API' THEN '1' ELSE '0' END");
            }
            // The queued row carries the message box text as it stands, which is still "Your car
            // is ready" typed earlier, not the filled template.
            var queued = Ui.Query("SELECT Action, ReceiverName, ServiceName, MessageType, MessageText, Firm, SMSType FROM APOS_SendWappSMSLog WHERE MobileNo = '9000010041'");
            Assert.Equal(new object[] { "R-WAPP", "Hema", "Pedicure", "Text", "Your car is ready", "Main Branch", "R-WAPP" }, ((System.Data.DataRow)Assert.Single(queued.Rows)).ItemArray);
        }

        [Fact]
        public void SendStopsOnAWrongRangeOrAnEmptyWhatsAppMessage()
        {
            Ui.Run(() =>
            {
                SendServiceReminder f = Open();
                Ui.Get<CheckBox>(f, "chkINRANGE").Checked = true;
                // A To value of 9999 lies past the listed rows, so the range check stops the send
                // before any SMS.
                Ui.Get<TextBox>(f, "txtTO").Text = "9999";
                Assert.Empty(Send(f, "/sms"));
                Ui.Get<TabControl>(f, "tabSMS").SelectedIndex = 1;
                Ui.Get<TextBox>(f, "txtWMessage").Text = "";
                Assert.Empty(Send(f, "/wapp"));
                // The two refusals are expected in this order, one per send attempt.
                Assert.Equal(new[] { "RANGE SHOULD BE CORRECT", "WHATSAPP MESSAGE SHOULDN'T EMPTY" }, Ui.Messages);
            });
        }
    }
}
