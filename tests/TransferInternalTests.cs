/*
 * The internal transfer form is driven through its lookups, line grid, save, modify-by-reference
 * and print paths. Each test first calls LK.Seed and opens a fresh form through LK.Start. AddLine
 * feeds one line the way a user would: receiving location, item code, the leave handler that does
 * the lookup, quantity, remark, then the add button. Tip reads the form's tooltip text, because
 * some checks answer with a tooltip rather than a message, and Ui.Answer is set before each F3 to
 * choose between changing and deleting a line. Results are checked in the boxes, in the grid, and
 * in the transfer and stock tables afterwards.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using POS.Report;
using Xunit;

namespace POS.Tests
{
    /// <summary>Transfer Internal, opened from Login's menu, on the LK firm's locations and items.</summary>
    public class TransferInternalTests
    {
        static Transfer_Internal Open()
        {
            LK.Seed();
            return Ui.Open<Transfer_Internal>(LK.Start(), "Transfer Internal");
        }

        /// <summary>
        /// Forwards to Ui.Get with the form, shortening the many control lookups below.
        /// </summary>
        static T C<T>(Transfer_Internal f, string name) { return Ui.Get<T>(f, name); }

        /// <summary>Looks an item up at the From location and puts the line in the grid.</summary>
        static void AddLine(Transfer_Internal f, string code, int qty, string remark = "")
        {
            // The receiving location is set first, because without it the item lookup only shows a
            // tooltip and fills nothing.
            C<ComboBox>(f, "cmbTLocation").Text = LK.To;
            C<TextBox>(f, "txtICode").Text = code;
            // The lookup runs in the Leave handler, so it is called directly after setting the
            // code.
            Ui.Call(f, "txtICode_Leave", f, EventArgs.Empty);
            C<NumericUpDown>(f, "numericUpDown1").Value = qty;
            C<TextBox>(f, "txtIRemark").Text = remark;
            C<Button>(f, "btnGETotal").PerformClick();
        }

        static string Tip(Transfer_Internal f)
        {
            var tip = C<ToolTip>(f, "tooltip");
            // Reads the non-public tooltip_window field of the ToolTip. A hidden window yields
            // null, so a tooltip that was never shown can be told apart from one with empty text.
            var window = (Control)typeof(ToolTip).GetField("tooltip_window", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tip);
            return window.Visible ? window.Text : null;
        }

        [Fact]
        public void OpensWithDefaultLocationFirstAndTheNextReferenceNumber()
        {
            Ui.Run(() =>
            {
                Transfer_Internal f = Open();
                var from = C<ComboBox>(f, "cmbFLocation");
                Assert.Equal(LK.From, from.Text);
                Assert.Equal(new[] { LK.From, LK.To }, from.Items.Cast<System.Data.DataRowView>().Select(r => r["Location"].ToString()).ToArray());
                // The receiving location starts unselected, index -1, so it must be chosen before
                // an item can be looked up.
                Assert.Equal(-1, C<ComboBox>(f, "cmbTLocation").SelectedIndex);
                // "TI1" is expected as the first reference number, since the seed leaves no saved
                // transfer for this firm.
                Assert.Equal("TI1", C<TextBox>(f, "txtRefNo").Text);
                Assert.Empty(Ui.Messages);
            });
        }

        [Fact]
        public void ItemLookupFillsTheLineAndStockOrGivesTheMessages()
        {
            Ui.Run(() =>
            {
                Transfer_Internal f = Open();
                var code = C<TextBox>(f, "txtICode");
                code.Text = "LK1";
                Ui.Call(f, "txtICode_Leave", f, EventArgs.Empty);
                // Before a receiving location is chosen, the lookup only shows this tooltip and
                // leaves the line empty.
                Assert.Equal("Please Select Receipt Location..Never change till Tranfer Issue copmleted", Tip(f));
                Assert.Equal("", C<TextBox>(f, "txtIDescription").Text);
                C<ComboBox>(f, "cmbTLocation").Text = LK.To;
                // A barcode, a second code and the description all resolve to item LK1. The box is
                // rewritten to the item code, and the line and stock grid are filled the same way
                // each time.
                foreach (string typed in new[] { "BLK1", "SLK1", "LK Soap" })
                {
                    code.Text = typed;
                    Ui.Call(f, "txtICode_Leave", f, EventArgs.Empty);
                    Assert.Equal("LK1", code.Text);
                    Assert.Equal("LK Soap", C<TextBox>(f, "txtIDescription").Text);
                    Assert.Equal("LKU", C<TextBox>(f, "txtUOM").Text);
                    Assert.Equal("30", C<TextBox>(f, "txtRate").Text);
                    Assert.Equal("50", C<TextBox>(f, "txtMRP").Text);
                    Assert.Equal("GST18", C<ComboBox>(f, "cmbTSCode").Text);
                    Assert.Equal(new[] { "20" }, LK.Column(C<DataGridView>(f, "dgvQOH"), 1));
                }
                code.Text = "LKX";
                Ui.Call(f, "txtICode_Leave", f, EventArgs.Empty);
                // An unknown code gives this message and clears the code box.
                Assert.Equal(new[] { "Item Code Not found" }, Ui.Messages.ToArray());
                Assert.Equal("", code.Text);
            });
        }

        [Fact]
        public void LinesAreAddedChangedAndDeletedWithTheTotalsFollowing()
        {
            Ui.Run(() =>
            {
                Transfer_Internal f = Open();
                var grid = C<DataGridView>(f, "dgvTI");
                AddLine(f, "LK1", 2, "gift");
                AddLine(f, "LK2", 1);
                Assert.Equal(new[] { "LK1", "LK2" }, LK.Column(grid, 0));
                // LK1 at rate 30 times 2 is 60, and LK2 times 1 adds 80, which makes 140.00. The
                // quantity total is 2 + 1 = 3.
                Assert.Equal("140.00", C<TextBox>(f, "txtGTotal").Text);
                Assert.Equal("3", C<TextBox>(f, "txtTIQTY").Text);
                Assert.True(C<Button>(f, "btnOk").Enabled);
                grid.CurrentCell = grid[0, 0];
                Ui.Answer = DialogResult.Yes;   // F3, Yes: change the line
                // With Yes, F3 takes the current line back into the entry boxes, and adding it
                // again replaces it in place. Row 0 keeps its tax code and remark.
                Ui.Call(f, "Transfer_Internal_KeyDown", f, new KeyEventArgs(Keys.F3));
                Assert.Equal("LK1", C<TextBox>(f, "txtICode").Text);
                C<NumericUpDown>(f, "numericUpDown1").Value = 5;
                C<Button>(f, "btnGETotal").PerformClick();
                Assert.Equal(new[] { "5", "LK2" }, new[] { grid[4, 0].Value.ToString(), grid[0, 1].Value.ToString() });
                Assert.Equal(new[] { "GST18", "gift" }, new[] { grid[6, 0].Value.ToString(), grid[7, 0].Value.ToString() });
                // LK1 changed to 5 at 30 is 150, and with LK2's 80 the total is 230.00.
                Assert.Equal("230.00", C<TextBox>(f, "txtGTotal").Text);
                grid.CurrentCell = grid[0, 1];
                Ui.Answer = DialogResult.No;    // F3, No: delete it
                Ui.Call(f, "Transfer_Internal_KeyDown", f, new KeyEventArgs(Keys.F3));
                Assert.Equal(new[] { "LK1" }, LK.Column(grid, 0));
                // Deleting LK2 leaves only LK1's 150.00, and the item count drops to 1.
                Assert.Equal("150.00", C<TextBox>(f, "txtGTotal").Text);
                Assert.Equal("1", C<TextBox>(f, "txtTOTITEM").Text);
                AddLine(f, "LK2", 1);
                grid.CurrentCell = grid[0, 1];
                grid.Rows[0].Selected = true;
                grid.Rows[1].Selected = true;
                // Ui.Answer is still No, so F3 removes every selected row, not just the current
                // one.
                Ui.Call(f, "Transfer_Internal_KeyDown", f, new KeyEventArgs(Keys.F3));   // F3, No: both selected lines go
                Assert.Equal(0, grid.Rows.Count);
                C<TextBox>(f, "txtRate").Text = ".";
                // A rate of a lone "." is expected to give an amount of "0" rather than an error.
                Assert.Equal("0", C<TextBox>(f, "txtAmount").Text);
            });
        }

        [Fact]
        public void SavingANewTransferChecksInOrderThenTheLicenceRefusesAndNothingIsWritten()
        {
            Ui.Run(() =>
            {
                Transfer_Internal f = Open();
                // Each click is stopped by the first check that fails. The order is missing
                // location, then same location, then empty reference, then no lines, and only then
                // the licence limit.
                Ui.Call(f, "btnOk_Click", f, EventArgs.Empty);
                Assert.Equal("Please Select Location", Tip(f));
                C<ComboBox>(f, "cmbTLocation").Text = LK.From;
                Ui.Call(f, "btnOk_Click", f, EventArgs.Empty);
                C<ComboBox>(f, "cmbTLocation").Text = LK.To;
                string refno = C<TextBox>(f, "txtRefNo").Text;
                C<TextBox>(f, "txtRefNo").Text = "";
                Ui.Call(f, "btnOk_Click", f, EventArgs.Empty);
                Assert.Equal("Reference No. should not Empty", Tip(f));
                C<TextBox>(f, "txtRefNo").Text = refno;
                Ui.Call(f, "btnOk_Click", f, EventArgs.Empty);
                AddLine(f, "LK1", 2);
                Ui.Call(f, "btnOk_Click", f, EventArgs.Empty);
                Assert.Equal(new[] { "BOTH LOCATION SHOULD NOT BE SAME", "MUST BE ONE ITEM IN A TRANSFER ISSUE",
                    "You can't create more than 0 Transfer Internal...For further please contact to administrator...http://www.support.example..." }, Ui.Messages.ToArray());
                Assert.Equal(0, Ui.Query("select * from APOS_Transfer_Internal where Firm=@p0", LK.Firm).Rows.Count);
                // LK1 stock at the From location stays at its seeded 20, which shows no stock
                // moved.
                Assert.Equal(20, LK.Qoh("APOS_PurchaseMaster", "LK1", LK.From));
            });
        }

        [Fact]
        public void ASavedTransferOpenedByItsReferenceLosesALineIsChangedAndTheStockMovesAgain()
        {
            Ui.Run(() =>
            {
                Transfer_Internal f = Open();
                // a transfer of 3 + 1 LK1 saved earlier, its stock already moved (20 -> 16 at From, 5 -> 9 at To),
                // after a line of LK9, which has no stock row at either location
                Ui.Exec("insert into APOS_Transfer_Internal(From_Location,To_Location,Reference_No,Date,Remark,Item_Code,Item_Description,UOM,Rate,Quantity,Amount,Tax_Code,Item_Remark,Cal_Vat,Cal_Amt,Pur_Cost,Tax_Amt,NonTax_Amt,DiscPer,DiscAmt,VT,VT_Value,ST,ST_Value,MRP,CessPer,CessAmt,BARCODE,STAX,TISTATUS,Session,Firm) "
                    + "values(@p0,@p1,'LKT9',@p2,'','LK9','LK Old','LKU',0,2,0,'NT','old',0,0,0,0,0,0,0,'NT',0,'NT',0,0,0,0,'BLK9','','Completed','2026-27',@p3)", LK.From, LK.To, new DateTime(2026, 12, 1), LK.Firm);
                foreach (object[] line in new[] { new object[] { 3, 90, "first" }, new object[] { 1, 30, "second" } })
                    Ui.Exec("insert into APOS_Transfer_Internal(From_Location,To_Location,Reference_No,Date,Remark,Item_Code,Item_Description,UOM,Rate,Quantity,Amount,Tax_Code,Item_Remark,Cal_Vat,Cal_Amt,Pur_Cost,Tax_Amt,NonTax_Amt,DiscPer,DiscAmt,VT,VT_Value,ST,ST_Value,MRP,CessPer,CessAmt,BARCODE,STAX,TISTATUS,Session,Firm) "
                        + "values(@p0,@p1,'LKT9',@p2,'','LK1','LK Soap','LKU',30,@p4,@p5,'GST18',@p6,0,@p5,30,0,@p5,0,0,'NT',0,'NT',0,50,0,0,'BLK1','','Completed','2026-27',@p3)", LK.From, LK.To, new DateTime(2026, 12, 1), LK.Firm, line[0], line[1], line[2]);
                // Two stock tables are moved by the 4 units of the earlier save. PurchaseMaster
                // goes from 20 to 16 at From and from 5 to 9 at To, and TempRate is set to the
                // same 16 and 9.
                Ui.Exec("update APOS_PurchaseMaster set QOH=QOH-4, FQOH=FQOH-4 where Item_Code='LK1' and Location=@p0 and Firm=@p1", LK.From, LK.Firm);
                Ui.Exec("update APOS_PurchaseMaster set QOH=QOH+4, FQOH=FQOH+4 where Item_Code='LK1' and Location=@p0 and Firm=@p1", LK.To, LK.Firm);
                Ui.Exec("update APOS_TempRate set QOH=16 where Item_Code='LK1' and Location=@p0 and Firm=@p1", LK.From, LK.Firm);
                Ui.Exec("update APOS_TempRate set QOH=9 where Item_Code='LK1' and Location=@p0 and Firm=@p1", LK.To, LK.Firm);
                // Modify mode enables the reference help picture, which lists saved references as
                // "reference,receiving location,".
                C<RadioButton>(f, "rbtnMODIFY").Checked = true;
                Assert.True(C<PictureBox>(f, "pbTIHELP").Enabled);
                Ui.Call(f, "pbTIHELP_Click", f, EventArgs.Empty);
                ListofUser lu = LK.Form<ListofUser>();
                Assert.Equal("Reference No Help for Transfer Internal", lu.Text);
                var help = Ui.Get<DataGridView>(lu, "dgvHELP");
                Assert.Equal(new[] { "LKT9," + LK.To + "," }, LK.Column(help, 0));
                help.Rows[0].Selected = true;
                Ui.Get<Button>(lu, "btnSelect").PerformClick();
                Assert.Equal("LKT9", C<TextBox>(f, "txtRefNo").Text);
                Assert.Equal(LK.To, C<ComboBox>(f, "cmbTLocation").Text);
                var grid = C<DataGridView>(f, "dgvTI");
                // The loaded lines give 2 at 0 plus 3 at 30 plus 1 at 30, which is 0 + 90 + 30 =
                // 120.00.
                Assert.Equal("120.00", C<TextBox>(f, "txtGTotal").Text);
                // Row 0 is the LK9 line, so row 1 is the first LK1 line, the one with remark
                // "first".
                grid.CurrentCell = grid[0, 1];
                Ui.Answer = DialogResult.No;    // F3, No: the first LK1 line goes, the second stays
                Ui.Call(f, "Transfer_Internal_KeyDown", f, new KeyEventArgs(Keys.F3));
                Assert.Equal(new[] { "old", "second" }, LK.Column(grid, 7));
                grid.CurrentCell = grid[0, 1];
                Ui.Answer = DialogResult.Yes;
                // After the delete, row 1 is the "second" LK1 line, which Yes brings back for a
                // new quantity of 6.
                Ui.Call(f, "Transfer_Internal_KeyDown", f, new KeyEventArgs(Keys.F3));
                C<NumericUpDown>(f, "numericUpDown1").Value = 6;
                C<Button>(f, "btnGETotal").PerformClick();
                Ui.Call(f, "btnOk_Click", f, EventArgs.Empty);
                // Each F3 puts up the "What you want to do ?" prompt, so two appear before the
                // save message.
                Assert.Equal(new[] { "What you want to do ?", "What you want to do ?", "Record Saved Successfully" }, Ui.Messages.ToArray());
                var rows = Ui.Query("select Item_Code,Quantity,Amount,To_Location,Item_Remark from APOS_Transfer_Internal where Reference_No='LKT9' and Firm=@p0 order by Item_Code", LK.Firm);
                Assert.Equal(new[] { "LK1", "LK9" }, rows.Rows.Cast<System.Data.DataRow>().Select(r => r[0].ToString()));
                // The saved LK1 line is 6 at 30, which is 180, and it keeps its remark "second".
                // The LK9 line is saved unchanged.
                Assert.Equal(new object[] { "LK1", 6.0, 180.0, LK.To, "second" }, rows.Rows[0].ItemArray);
                // The save first undoes the old 4 units and then applies the new 6. From goes 16 +
                // 4 - 6 = 14, and To goes 9 - 4 + 6 = 11, in both stock tables.
                Assert.Equal(14, LK.Qoh("APOS_PurchaseMaster", "LK1", LK.From));
                Assert.Equal(11, LK.Qoh("APOS_PurchaseMaster", "LK1", LK.To));
                Assert.Equal(14, LK.Qoh("APOS_TempRate", "LK1", LK.From));
                Assert.Equal(11, LK.Qoh("APOS_TempRate", "LK1", LK.To));
            });
        }

        [Fact]
        public void ItemAndReceiverHelpPicksLandInTheirBoxes()
        {
            Ui.Run(() =>
            {
                Transfer_Internal f = Open();
                // F1 opens the item help. Choosing LK2 there fills the code box and its stock
                // grid, as a typed lookup would.
                Ui.Call(f, "Transfer_Internal_KeyDown", f, new KeyEventArgs(Keys.F1));
                ListofUser lu = LK.Form<ListofUser>();
                Assert.Equal("Help for Transfer Internal", lu.Text);
                var help = Ui.Get<DataGridView>(lu, "dgvHELP");
                Ui.Get<TextBox>(lu, "txtSearch").Text = "LK2";
                help.Rows[0].Selected = true;
                Ui.Get<Button>(lu, "btnSelect").PerformClick();
                Assert.Equal("LK2", C<TextBox>(f, "txtICode").Text);
                Assert.Equal(new[] { "20" }, LK.Column(C<DataGridView>(f, "dgvQOH"), 1));
                // the received-by list (employees) hands back id and name, by Select, Enter or double-click
                Ui.Exec("delete from AUTO_Employee where Employee_Id='LKE1'");
                Ui.Exec("insert into AUTO_Employee(Employee_Id,Employee_Name,Status) values('LKE1','LK Clerk','Active')");
                // Each of the three ways to pick must fill both the id and the name and close the
                // help form. txtReceived is cleared before each pass, so every pass proves its own
                // fill.
                foreach (string way in new[] { "Select", "Enter", "DoubleClick" })
                {
                    C<TextBox>(f, "txtReceived").Text = "";
                    Ui.Call(f, "pictureBox3_Click", f, EventArgs.Empty);
                    lu = LK.Form<ListofUser>();
                    Assert.Equal("Received Help for Transfer Internal", lu.Text);
                    help = Ui.Get<DataGridView>(lu, "dgvHELP");
                    Ui.Get<TextBox>(lu, "txtSearch").Text = "LKE1";
                    help.Rows[0].Selected = true;
                    if (way == "Select") Ui.Get<Button>(lu, "btnSelect").PerformClick();
                    if (way == "Enter") LK.Press(help, Keys.Return);
                    // OnCellDoubleClick is protected, so it is invoked through reflection to raise
                    // the double-click on cell 0,0.
                    if (way == "DoubleClick") typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(help, new object[] { new DataGridViewCellEventArgs(0, 0) });
                    Assert.Equal(new[] { "LKE1", "LK Clerk" }, new[] { C<TextBox>(f, "txtReceived").Text, C<TextBox>(f, "txtRecByName").Text });
                    Assert.True(lu.IsDisposed, way);
                }
            });
        }

        [Fact]
        public void PrintShowsTheTransferLines()
        {
            Ui.Run(() =>
            {
                Transfer_Internal f = Open();
                // The row uses reference "TI1", the number the new form shows, so printing picks
                // it up as the single report line.
                Ui.Exec("insert into APOS_Transfer_Internal(From_Location,To_Location,Reference_No,Date,Remark,Item_Code,Item_Description,UOM,Rate,Quantity,Amount,Tax_Code,TISTATUS,Session,Firm) "
                    + "values(@p0,@p1,'TI1',@p2,'','LK1','LK Soap','LKU',30,2,60,'GST18','Completed','2026-27',@p3)", LK.From, LK.To, new DateTime(2026, 12, 1), LK.Firm);
                Ui.Call(f, "toolStripPrint_Click", f, EventArgs.Empty);
                // Printing opens a TransferInternalForm whose viewer holds the report, and the
                // asserts read its table and its FIRM parameter.
                var report = (CrystalDecisions.CrystalReports.Engine.ReportDocument)Ui.Get<CrystalDecisions.Windows.Forms.CrystalReportViewer>(LK.Form<TransferInternalForm>(), "crystalReportViewer1").ReportSource;
                Assert.Equal(1, report.Table.Rows.Count);
                Assert.Equal("LK1", report.Table.Rows[0]["Item_Code"]);
                Assert.Equal(LK.Firm, report.ParameterValues["FIRM"]);
            });
        }
    }
}
