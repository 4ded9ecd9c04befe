/*
 * Seeds one customer with four job bills, a day-book entry and two service lines, then opens the
 * JOBARR screen through JOBBILL. It checks the customer labels, the visit count and revenue, the
 * bill list, the chosen bill's labels and its service grid. Rows are keyed by the GJB prefix and
 * customer code GSTJC1, so the deletes at the start let the test run again on the same database.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace POS.Tests
{
    public class JOBARRTests
    {
        [Fact]
        public void ShowsCustomersJobBillsAndTheChosenBill()
        {
            const string Pos = GstTests.Pos, Firm = GstTests.Firm;
            // Removes rows left by an earlier run, so they never add to the visit count, the
            // revenue or the bill list below.
            Ui.Exec("delete from APOS_BillPrint where POS_Code=@p0 and Bill_No like 'GJB%'", Pos);
            Ui.Exec("delete from APOS_Billing where POS_Code=@p0 and Bill_No like 'GJB%'", Pos);
            Ui.Exec("delete from APOS_DayBook_Management where POS_Code=@p0 and Narration like 'GJB%'", Pos);
            Ui.Exec("delete from APOS_Customer where Cust_Code='GSTJC1'");
            GstTests.Put("APOS_Customer", "Cust_Code,Cust_Name,Cust_MobileNo,Cust_Identifier", "GSTJC1", "Ravi Kumar", "9876543210", "CARD77");
            string bp = "Bill_No,POS_Code,Cust_Code,Date,Amount,Paid_Amt,Bal_Amt,Bill_Status,Sett_Type,Session,Firm";
            // Amounts are picked so each total names its rows: revenue 400.75 is GJB10's 250.75 +
            // GJB9's 100 + GJB2's 50 from the earlier session, and cancelled GJB11's 300 stays
            // out; the same three rows make the visit count 3.
            GstTests.Put("APOS_BillPrint", bp, "GJB10", Pos, "GSTJC1", new DateTime(2026, 6, 1), "250.75", 200, 50, "Confirmed", "JOB", "2026-27", Firm);
            GstTests.Put("APOS_BillPrint", bp, "GJB9", Pos, "GSTJC1", new DateTime(2026, 5, 1), "100", 100, 0, "Completed", "JOB", "2026-27", Firm);
            GstTests.Put("APOS_BillPrint", bp, "GJB11", Pos, "GSTJC1", new DateTime(2026, 7, 1), "300", 0, 300, "Cancelled", "JOB", "2026-27", Firm);
            GstTests.Put("APOS_BillPrint", bp, "GJB2", Pos, "GSTJC1", new DateTime(2025, 7, 1), "50", 50, 0, "Completed", "JOB", "2025-26", Firm);
            // This day-book row of GJB10 supplies the 300.00 and 100.00 expected in label3 and
            // label11, which differ from the bill row's own paid 200 and balance 50.
            GstTests.Put("APOS_DayBook_Management", "Narration,Tender_Amt,Balance_Amt,POS_Code,Session,Firm", "GJB10", 300, 100, Pos, "2026-27", Firm);
            string bl = "Bill_No,Item_Description,Item_Rate,Quantity,SubTotal,Discount_Percentage,ODPER,PNTPER,NetAmount,Type,POS_Code,Session,Firm";
            GstTests.Put("APOS_Billing", bl, "GJB10", "Hair Spa", 150, 1, 150, 0, 0, 0, 150, "JOB", Pos, "2026-27", Firm);
            GstTests.Put("APOS_Billing", bl, "GJB10", "Facial", 100, 1, 100, 0, 0, 0, 100, "JOB", Pos, "2026-27", Firm);
            Ui.Run(() =>
            {
                Login login = Ui.Start();
                var f = new JOBARR();
                // JOBBILL gets the POS both as a combo box and as a string, the customer code in a
                // text box, and the login's session and firm, all before the form is shown.
                f.JOBBILL(new ComboBox { Text = Pos }, Pos, new TextBox { Text = "GSTJC1" }, login.session, login.firm);
                login.Child(f);
                // Labels are read only after Ui.Pump has run the queued window messages.
                Ui.Pump();
                Func<string, string> label = n => Ui.Get<Label>(f, n).Text;
                Assert.Equal(new[] { "Ravi Kumar", "9876543210", "CARD77" }, new[] { label("label2"), label("label10"), label("label15") });
                // visits and revenue: every session, cancelled left out
                Assert.Equal("3", label("label24"));
                Assert.Equal("₹ 400.75", label("label26"));
                var list = Ui.Get<ListBox>(f, "listJOB");
                // Only bills of the working session are listed, the cancelled one included, and
                // GJB9 comes before GJB10, so the order is not plain string order of the bill
                // numbers.
                Assert.Equal(new[] { "GJB9", "GJB10", "GJB11" }, list.Items.Cast<DataRowView>().Select(r => r["Bill_No"].ToString()));
                // Index 1 is GJB10, the only bill with service lines.
                list.SelectedIndex = 1;
                Ui.Pump();
                Assert.Equal(new[] { "200.00", "50.00", new DateTime(2026, 6, 1).ToString("dd/MM/yyyy"), "Confirmed", "0", "300.00", "100.00" },
                    new[] { "label6", "label8", "label14", "label17", "label19", "label3", "label11" }.Select(label));
                var grid = Ui.Get<DataGridView>(f, "dgvJOB");
                Assert.Equal(new[] { "Hair Spa", "Facial" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()));
                // Cell 7 of the first row holds the 150 entered for the first service line.
                Assert.Equal("150", Convert.ToDecimal(grid.Rows[0].Cells[7].Value).ToString("0"));
                // a bill without service lines shows none, not the lines of the bill before
                list.SelectedIndex = 0;
                Ui.Pump();
                Assert.Equal(0, grid.Rows.Count);
            });
        }
    }
}
