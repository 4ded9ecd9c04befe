/*
 * Drives Order Booking's item entry through keystrokes on seeded LK data. The tests cover item
 * codes in several forms that all resolve to one item, the MRP and rate pick lists, and the close
 * prompt on Escape. Every test runs inside Ui.Run and opens a fresh form through Open. Message
 * boxes are recorded in Ui.Messages and answered from Ui.Answer.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace POS.Tests
{
    /// <summary>Order Booking's item entry, opened from Login's menu (F1's list: ListofUserTests).</summary>
    public class OrderBookingTests
    {
        static OrderBooking Open()
        {
            // Seeds the LK rows before the login starts, so the screen opened from the menu finds
            // the items the tests type.
            LK.Seed();
            return Ui.Open<OrderBooking>(LK.Start(), "Order Booking");
        }

        [Fact]
        public void ItemEnteredByCodeBarcodeShortCodeOrDescriptionMovesOnElseTheCodesMessage()
        {
            Ui.Run(() =>
            {
                OrderBooking ob = Open();
                // The form opens on the seeded POS.
                Assert.Equal(LK.Pos, Ui.Get<ComboBox>(ob, "cmbPOS").Text);
                var code = Ui.Get<TextBox>(ob, "txtCode");
                // Code, barcode, short code, description and the fifth form all resolve to LK1 and
                // move focus to numericUpDown3; the code box then holds the item code, not what
                // was typed.
                foreach (string typed in new[] { "LK1", "BLK1", "SLK1", "LK Soap", "ELK1" })
                {
                    LK.Type(code, typed);
                    Assert.Equal("LK1", code.Text);
                    Assert.Same(Ui.Get<NumericUpDown>(ob, "numericUpDown3"), ob.ActiveControl);
                }
                LK.Type(code, "SLK2");  // an open-rate item goes to the rate
                Assert.Equal("LK2", code.Text);
                Assert.Same(Ui.Get<TextBox>(ob, "txtRate"), ob.ActiveControl);
                // An unknown code raises exactly one message and empties the box.
                LK.Type(code, "LKX");
                Assert.Equal(new[] { "Item Code not Found" }, Ui.Messages.ToArray());
                Assert.Equal("", code.Text);
            });
        }

        [Fact]
        public void SeveralMrpsOpenTheMrpListAndSeveralRatesTheRateList()
        {
            Ui.Run(() =>
            {
                OrderBooking ob = Open();
                // LK2 has two MRPs, so typing it leaves the MRP list open; the test reaches that
                // list after Type returns, so it is not shown modally.
                LK.Type(Ui.Get<TextBox>(ob, "txtCode"), "LK2");
                MRPLIST mrps = LK.Form<MRPLIST>();
                var list = mrps.Controls.OfType<ListBox>().Single();
                Assert.Equal(new[] { "100", "120" }, list.Items.Cast<string>().ToArray());
                list.SelectedIndex = 0;
                LK.Press(list, Keys.Return);
                Assert.Equal("100", Ui.Get<TextBox>(ob, "txtMRP").Text);
                // the rate list is modal: pick in it while it is shown
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    RATELIST rl = LK.Form<RATELIST>();
                    if (rl == null || !rl.Visible) return;
                    timer.Stop();
                    var rates = rl.Controls.OfType<ListBox>().Single();
                    // Three rates are offered; picking index 1 puts 85 into the rate box.
                    Assert.Equal(new[] { "90", "85", "0" }, rates.Items.Cast<string>().ToArray());
                    rates.SelectedIndex = 1;
                    LK.Press(rates, Keys.Return);
                };
                timer.Start();
                LK.Press(Ui.Get<TextBox>(ob, "txtMRP"), Keys.Return);
                timer.Dispose();
                Assert.Equal("85", Ui.Get<TextBox>(ob, "txtRate").Text);
                // a key typed in the rate box opens no rate list again
                bool reopened = false;
                timer = new Timer { Interval = 100 };
                // This timer closes any rate list that appears, so Press returns even if the list
                // reopens, and the flag records that it did.
                timer.Tick += (s, e) =>
                {
                    RATELIST rl = LK.Form<RATELIST>();
                    if (rl != null && rl.Visible) { reopened = true; rl.Close(); }
                };
                timer.Start();
                LK.Press(Ui.Get<TextBox>(ob, "txtRate"), Keys.D5);
                timer.Dispose();
                Assert.False(reopened);
            });
        }

        [Fact]
        public void EscAsksWhetherToClose()
        {
            Ui.Run(() =>
            {
                OrderBooking ob = Open();
                Ui.Answer = DialogResult.No;    // Ui answers an OK/Cancel box with Cancel for No, OK for Yes
                LK.Press(Ui.Get<TextBox>(ob, "txtCode"), Keys.Escape);
                // With No the form stays open; with Yes it is disposed; both presses show the same
                // question, so two messages are expected.
                Assert.False(ob.IsDisposed);
                Ui.Answer = DialogResult.Yes;
                LK.Press(Ui.Get<TextBox>(ob, "txtCode"), Keys.Escape);
                Assert.True(ob.IsDisposed);
                Assert.Equal(new[] { "Do You want to Close ?", "Do You want to Close ?" }, Ui.Messages.ToArray());
            });
        }
    }
}
