/*
 * Tests one SMS sender from each family in POS.Class by running it while the Gateway records
 * outgoing requests. Each test checks that exactly one message was sent, that the sender returned
 * "SMS SEND", and the number and text fields filled from its arguments. Gateway.Setup runs once
 * for the class before any test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using POS.Class;
using Xunit;

namespace POS.Tests
{
    /// <summary>
    /// The senders of src/Class that the billing, appointment and job screens (not in the source) call: one
    /// of each family of near-copies, through the gateway stand-in.
    /// </summary>
    public class MessageSenderTests
    {
        static MessageSenderTests() { Gateway.Setup(); }

        /// <summary>
        /// The send runs inside Ui.Run within Gateway.During, which collects the requests made.
        /// Assert.Single fails unless exactly one was captured, and it returns that request's
        /// fields.
        /// </summary>
        static Dictionary<string, string> Sent(Func<string> send)
        {
            string ret = null;
            var sent = Gateway.During(() => Ui.Run(() => ret = send()));
            Assert.Equal("SMS SEND", ret);
            return Assert.Single(sent);
        }

        /// <summary>
        /// Some senders read their values from TextBoxes, so plain strings are wrapped in one.
        /// </summary>
        static TextBox Box(string text)
        {
            return new TextBox { Text = text };
        }

        [Fact]
        public void BillAmountFamilyFillsTheBillTemplate()
        {
            var sms = Sent(() => SENDBILLSMS.SendSms(Box("Ira"), Box("9000010051"), Box("B-77"), Box("1250.00"), "Whats App API", "Main Branch", "2026-27"));
            Assert.Equal("9000010051", sms["mobile"]);
            Assert.Equal("Dear Ira, thank you for bill B-77 of Rs. 1250.00. - Main Branch", sms["text"]);
        }

        [Fact]
        public void AdminModifyFamilyFillsOldAndNewAmounts()
        {
            var sms = Sent(() => SENDSMSBMAMTADMIN.SendSms(Box("Jaya"), "9000010052", "B-78", "900", "1100", "Whats App API", "Main Branch", "2026-27"));
            Assert.Equal("9000010052", sms["mobile"]);
            Assert.Equal("Bill B-78 of Jaya changed from Rs. 900 to Rs. 1100. - Main Branch", sms["text"]);
        }

        [Fact]
        public void WalletFamilyFillsTheWalletTemplate()
        {
            var sms = Sent(() => SENDSMSWALLET.SendSms(Box("Kavya"), Box("9000010053"), "W-5", Box("500"), "1500", "Whats App API", "Main Branch", "2026-27"));
            Assert.Equal("9000010053", sms["mobile"]);
            Assert.Equal("Dear Kavya, Rs. 500 is added to your wallet (W-5); balance Rs. 1500. - Main Branch", sms["text"]);
        }

        [Fact]
        public void PointFamilyTakesTheDefaultMessageType()
        {
            // This sender takes no message-type argument, unlike the three families above.
            var sms = Sent(() => SENDSPOINT.SendSms("9000010054", "40", "Lata", "Main Branch", "2026-27"));
            Assert.Equal("9000010054", sms["mobile"]);
            Assert.Equal("Dear Lata, you have earned 40 points. - Main Branch", sms["text"]);
        }

        [Fact]
        public void WalletRechargeSmsGoesToTheIniGatewayAddress()
        {
            var sms = Sent(() => SENDSMSAV.SendSms("9000010055", "500", "Mala"));
            Assert.Equal("/api/pushsms.php", sms["path"]);
            // The numbers field keeps a trailing space, and the message mixes "\r\n" and "\n",
            // exactly as this sender builds them.
            Assert.Equal("9000010055 ", sms["numbers"]);
            Assert.Equal("Dear Mala\r\nYOUR WALLET SUCCESSFULLY RECHARGED WITH Rs. 500\nMain Branch", sms["message"]);
        }
    }
}
