/*
 * Tests the lookup dialog ListofUser end to end against the database. LK.Seed clears and
 * re-inserts rows for one firm of its own, and LK.Start returns a Login re-pointed at that firm.
 * Each test runs inside Ui.Run and either opens the dialog from Order Booking's code box or builds
 * it directly with an expando owner whose delegate members record what is picked. The tests check
 * filtering, each way of picking, and that Esc or Close hands nothing back. Rows that other firms
 * could share are removed again in finally blocks.
 */
using System;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace POS.Tests
{
    /// <summary>Rows and keys of the lookup, order booking and transfer tests: all under a firm of their own.</summary>
    static class LK
    {
        /// <summary>
        /// Every seeded row carries Firm, so Seed's deletes by firm reach only these tests' rows in
        /// those tables.
        /// </summary>
        public const string Firm = "LK Firm", From = "LK From", To = "LK To", Pos = "LKPOS";

        /// <summary>Login working for the tests' firm (the title the screens parse, and its field).</summary>
        public static Login Start()
        {
            Login login = Ui.Start();
            // The title is rewritten as well as the field, because opened screens read the firm
            // from the text between "->" and "-@-". Setting login.firm alone would leave them on
            // the login's own firm.
            login.Text = login.Text.Replace("->" + login.firm + "-@-", "->" + Firm + "-@-");
            login.firm = Firm;
            return login;
        }

        /// <summary>
        /// Deletes run before inserts so repeated runs start from the same rows. The unit row is
        /// keyed by its code LKU rather than by firm, so it is removed and re-added by code.
        /// </summary>
        public static void Seed()
        {
            foreach (string t in new[] { "APOS_DefaultLocation", "APOS_LocationAssign", "APOS_Item_Master", "APOS_TempRate", "APOS_PurchaseMaster", "APOS_Transfer_Internal", "APOS_TransactionSeries" })
                Ui.Exec("delete from " + t + " where Firm=@p0", Firm);
            Ui.Exec("delete from AUTO_UOM where UOM_Code='LKU'");
            Ui.Exec("insert into AUTO_UOM(UOM_Code,Description,Decimal_Place) values('LKU','LK unit',0)");
            // From is the default location and To is not. Only From is assigned to the POS code.
            Ui.Exec("insert into APOS_DefaultLocation(Location,Default_Set,Firm) values(@p0,'True',@p2),(@p1,'False',@p2)", From, To, Firm);
            Ui.Exec("insert into APOS_LocationAssign(Location,POS_Code,Firm) values(@p0,@p1,@p2)", From, Pos, Firm);
            // Each item's bar, short and EAN codes are its item code prefixed with B, S and E. LK9
            // is seeded with Active "N", and the item lists asserted below show only LK1 and LK2.
            foreach (object[] i in new[] { new object[] { "LK1", "LK Soap", "Y", "N", "GST18" }, new object[] { "LK2", "LK Oil", "Y", "Y", "NT" }, new object[] { "LK9", "LK Old", "N", "N", "NT" } })
                Ui.Exec("insert into APOS_Item_Master(Item_Code,Description,POS_Code,Firm,Active,BarCode,Short_Code,EANCode,Open_Rate,UOM,Expire,Tax) values(@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,'LKU','N',@p9)",
                    i[0], i[1], Pos, Firm, i[2], "B" + i[0], "S" + i[0], "E" + i[0], i[3], i[4]);
            // LK2 gets two rate rows at From (MRP 100 and 120), while LK1 gets one row at each
            // location, with QOH 20 at From and 5 at To.
            foreach (object[] r in new[] { new object[] { "LK1", From, 50, 40, 0, 20 }, new object[] { "LK1", To, 50, 40, 0, 5 }, new object[] { "LK2", From, 100, 90, 85, 10 }, new object[] { "LK2", From, 120, 110, 0, 10 } })
                Ui.Exec("insert into APOS_TempRate(Item_Code,Location,Firm,MRP,Rate_F,Rate_S,Rate_T,QOH,Free_Qty) values(@p0,@p1,@p2,@p3,@p4,@p5,0,@p6,0)", r[0], r[1], Firm, r[2], r[3], r[4], r[5]);
            // QOH and FQOH both take the same value (@p6), so each purchase row starts with equal
            // quantities.
            foreach (object[] r in new[] { new object[] { "LK1", From, "LK Soap", 20, 30, 50 }, new object[] { "LK1", To, "LK Soap", 5, 30, 50 }, new object[] { "LK2", From, "LK Oil", 20, 80, 100 } })
                Ui.Exec("insert into APOS_PurchaseMaster(Item_Code,Location,Firm,Item_Description,BarCode,Short_Code,Active,QOH,FQOH,Free_Qty,Purchase_Cost,MRP,CessPer,Expire) values(@p0,@p1,@p2,@p3,@p4,@p5,'Y',@p6,@p6,0,@p7,@p8,0,'N')",
                    r[0], r[1], Firm, r[2], "B" + r[0], "S" + r[0], r[3], r[4], r[5]);
        }

        /// <summary>A key as the user presses it: through the form's key preview, then the control.</summary>
        public static void Press(Control c, Keys key)
        {
            c.Focus();
            // 0x100 is the Windows key-down message, carrying the key as wParam. Invoking the
            // non-public ProcessKeyMessage sends it through the parent form's key preview before
            // the control's own handling, as a real key press would.
            object[] args = { Message.Create(c.Handle, 0x100, (IntPtr)(int)key, IntPtr.Zero) };
            typeof(Control).GetMethod("ProcessKeyMessage", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, args);
            // Pumping after the key lets the handlers' effects, such as a form opening or closing,
            // show before the test asserts.
            Ui.Pump(100);
        }

        /// <summary>
        /// Text is set directly and then a key is pressed, Return by default. With "" and F1 this
        /// opens the code box's help.
        /// </summary>
        public static void Type(Control c, string text, Keys key = Keys.Return)
        {
            c.Focus();
            c.Text = text;
            Press(c, key);
        }

        /// <summary>
        /// LastOrDefault takes the most recently opened form of the type, or null when none is
        /// open.
        /// </summary>
        public static T Form<T>() where T : Form { return Application.OpenForms.OfType<T>().LastOrDefault(); }

        /// <summary>
        /// Every cell in the column must hold a value; a null Value would throw on ToString.
        /// </summary>
        public static string[] Column(DataGridView g, int col) { return g.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[col].Value.ToString()).ToArray(); }

        public static double Qoh(string table, string item, string loc)
        {
            // Rows[0] throws when no row matches the item, location and firm.
            return Convert.ToDouble(Ui.Query("select QOH from " + table + " where Item_Code=@p0 and Location=@p1 and Firm=@p2", item, loc, Firm).Rows[0][0]);
        }
    }

    /// <summary>The lookup dialog, through Order Booking's item code help (F1 in the code box).</summary>
    public class ListofUserTests
    {
        /// <summary>
        /// Seeding on every call lets loops reopen the dialog from a fresh state. F1 in the empty
        /// code box opens the dialog titled "Item Code".
        /// </summary>
        static ListofUser OpenItemHelp(out OrderBooking ob)
        {
            LK.Seed();
            ob = Ui.Open<OrderBooking>(LK.Start(), "Order Booking");
            LK.Type(Ui.Get<TextBox>(ob, "txtCode"), "", Keys.F1);
            ListofUser lu = LK.Form<ListofUser>();
            Assert.Equal("Item Code", lu.Text);
            return lu;
        }

        [Fact]
        public void ItemCodeListFillsWithCountAndNarrowsByCodeOrDescription()
        {
            Ui.Run(() =>
            {
                ListofUser lu = OpenItemHelp(out OrderBooking ob);
                var grid = Ui.Get<DataGridView>(lu, "dgvHELP");
                // Only the two active items are listed; the inactive LK9 is absent.
                Assert.Equal(new[] { "LK1", "LK2" }, LK.Column(grid, 0));
                // the count is over the whole item master, as its query is written
                Assert.Equal(Ui.Query("select count(*) from APOS_Item_Master").Rows[0][0].ToString(), Ui.Get<TextBox>(lu, "txtCountRecord").Text);
                var search = Ui.Get<TextBox>(lu, "txtSearch");
                // Setting Text filters at once with no key press. In code mode, "K2" matches LK2
                // only.
                search.Text = "K2";
                Assert.Equal(new[] { "LK2" }, LK.Column(grid, 0));
                // F2 switches to description search, which the checked rbtnDesc confirms. Column 0
                // then holds descriptions, which is why "Soap" yields "LK Soap".
                LK.Press(search, Keys.F2);
                Assert.True(Ui.Get<RadioButton>(lu, "rbtnDesc").Checked);
                search.Text = "Soap";
                Assert.Equal(new[] { "LK Soap" }, LK.Column(grid, 0));
                // F1 switches back to code search, and "LK" matches both codes again.
                LK.Press(search, Keys.F1);
                search.Text = "LK";
                Assert.Equal(new[] { "LK1", "LK2" }, LK.Column(grid, 0));
            });
        }

        [Fact]
        public void PickBySelectEnterOrDoubleClickHandsTheCodeToOrderBooking()
        {
            Ui.Run(() =>
            {
                // Each way gets a fresh Order Booking and dialog, because a pick disposes the
                // dialog.
                foreach (string way in new[] { "Select", "Enter", "DoubleClick" })
                {
                    ListofUser lu = OpenItemHelp(out OrderBooking ob);
                    var grid = Ui.Get<DataGridView>(lu, "dgvHELP");
                    // In code order, row 1 is LK2.
                    grid.Rows[1].Selected = true;
                    if (way == "Select") Ui.Get<Button>(lu, "btnSelect").PerformClick();
                    if (way == "Enter") LK.Press(grid, Keys.Return);
                    // OnCellDoubleClick is protected, so it is raised by reflection for column 0,
                    // row 1, as a double click on that cell would.
                    if (way == "DoubleClick") typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, 1) });
                    Assert.Equal("LK2", Ui.Get<TextBox>(ob, "txtCode").Text);
                    Assert.True(lu.IsDisposed, way);
                    ob.Close();
                }
            });
        }

        [Fact]
        public void EscOrCloseEndsWithNothingHandedBack()
        {
            Ui.Run(() =>
            {
                // true presses Esc in the search box; false clicks Close.
                foreach (bool esc in new[] { true, false })
                {
                    ListofUser lu = OpenItemHelp(out OrderBooking ob);
                    // A row is selected first, so an empty code box afterwards shows that the
                    // selection was not handed back.
                    Ui.Get<DataGridView>(lu, "dgvHELP").Rows[0].Selected = true;
                    if (esc) LK.Press(Ui.Get<TextBox>(lu, "txtSearch"), Keys.Escape); else Ui.Get<Button>(lu, "btnClose").PerformClick();
                    Assert.True(lu.IsDisposed);
                    Assert.Equal("", Ui.Get<TextBox>(ob, "txtCode").Text);
                    ob.Close();
                }
                // the received-by list of Transfer Internal (employees) ends the same way
                Ui.Exec("delete from AUTO_Employee where Employee_Id='LKE1'");
                Ui.Exec("insert into AUTO_Employee(Employee_Id,Employee_Name,Status) values('LKE1','LK Clerk','Active')");
                var ti = Ui.Open<Transfer_Internal>(LK.Start(), "Transfer Internal");
                // The handler that opens the received-by list is private and is called by name.
                Ui.Call(ti, "pictureBox3_Click", ti, EventArgs.Empty);
                ListofUser rec = LK.Form<ListofUser>();
                Assert.Contains("LKE1", LK.Column(Ui.Get<DataGridView>(rec, "dgvHELP"), 0));
                LK.Press(Ui.Get<TextBox>(rec, "txtSearch"), Keys.Escape);
                Assert.True(rec.IsDisposed);
            });
        }

        /// <summary>The supplier-wise report's To lookup hands the pick to its To end, by every way of picking, and lists in description order too.</summary>
        [Fact]
        public void SupplierWiseToPickReachesTheToEnd()
        {
            Ui.Run(() =>
            {
                Ui.Exec("delete from APOS_Supplier_Master where Supplier_Code='LKS1'");
                Ui.Exec("insert into APOS_Supplier_Master(Supplier_Code,Supplier_Name) values('LKS1','LK Supplier')");
                try
                {
                    // The last pass inserts an APOS_UserHelp row of 'Description' so the dialog
                    // lists in description order. The finally block removes that row.
                    foreach (string way in new[] { "Select", "Enter", "RowHeader", "Description" })
                    {
                        if (way == "Description") Ui.Exec("insert into APOS_UserHelp(User_Help) values('Description')");
                        string from = null, to = null;
                        // The expando acts as the owning report. PassValue1 records a From pick
                        // and PassValue5 a To pick, so a correct pick leaves from null and sets
                        // to.
                        dynamic report = new ExpandoObject();
                        report.PassValue1 = new Action<string, string>((c, n) => from = c);
                        report.PassValue5 = new Action<string, string>((c, n) => to = c);
                        report.cmbFSupp = new ComboBox();
                        var lu = new ListofUser { Owner = LK.Start() };
                        // The dialog reaches its owner through this private field, so the expando
                        // is placed there by reflection.
                        lu.GetType().GetField("ownerForm42", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(lu, (object)report);
                        // This title selects the To supplier lookup.
                        lu.TXTData("Help on To Supplier Wise Code", new ComboBox());
                        lu.Show();
                        var grid = Ui.Get<DataGridView>(lu, "dgvHELP");
                        // The row is found by any cell equal to LKS1, because in description order
                        // the code is not in column 0.
                        int row = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells.Cast<DataGridViewCell>().Any(c => "LKS1".Equals(c.Value))).Index;
                        grid.Rows[row].Selected = true;
                        if (way == "Select" || way == "Description") Ui.Get<Button>(lu, "btnSelect").PerformClick();
                        if (way == "Enter") LK.Press(grid, Keys.Return);
                        // Column -1 is the row header. The protected handler is raised with a
                        // left-button double click on that row.
                        if (way == "RowHeader") typeof(DataGridView).GetMethod("OnRowHeaderMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(-1, row, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)) });
                        Assert.Null(from);
                        Assert.Equal("LKS1", to);
                        Assert.True(lu.IsDisposed, way);
                    }
                }
                finally
                {
                    // Cleanup runs even when an assertion fails, so the shared tables keep no test
                    // rows.
                    Ui.Exec("delete from APOS_UserHelp where User_Help='Description'");
                    Ui.Exec("delete from APOS_Supplier_Master where Supplier_Code='LKS1'");
                }
            });
        }

        /// <summary>With the customer-identifier search on, a pick in Cust. ID order hands back the code.</summary>
        [Fact]
        public void CustomerIdOrderStillHandsBackTheCode()
        {
            Ui.Run(() =>
            {
                Ui.Exec("delete from APOS_Customer where Cust_Code='LKC1'");
                Ui.Exec("insert into APOS_Customer(Cust_Code,Cust_Name,Cust_Identifier,Cust_Status) values('LKC1','LK Customer','LKID1','Active')");
                // This attribute row turns on identifier-wise customer search. It has no Firm,
                // which is why the cleanup deletes where Firm is null.
                Ui.Exec("insert into APOS_Attributes(Attributes,Active) values('Search Cust. Identifier Wise','True')");
                try
                {
                    string got = null;
                    dynamic billing = new ExpandoObject();
                    billing.PassValue = new Action<string>(c => got = c);
                    billing.txtCode = new TextBox();
                    var lu = new ListofUser { Owner = LK.Start() };
                    // For the "POS Billing" title the dialog reaches its owner through ownerForm1,
                    // and PassValue there records the handed-back code.
                    lu.GetType().GetField("ownerForm1", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(lu, (object)billing);
                    lu.TXTData("POS Billing", new ComboBox());
                    lu.Show();
                    // In Cust. ID order, column 0 holds the identifier, so the row is found by
                    // LKID1, yet the pick must still hand back the code LKC1.
                    Ui.Get<RadioButton>(lu, "rbtnCustId").Checked = true;
                    var grid = Ui.Get<DataGridView>(lu, "dgvHELP");
                    grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells[0].Value.ToString() == "LKID1").Selected = true;
                    Ui.Get<Button>(lu, "btnSelect").PerformClick();
                    Assert.Equal("LKC1", got);
                }
                finally { Ui.Exec("delete from APOS_Attributes where Attributes='Search Cust. Identifier Wise' and Firm is null"); }
            });
        }
    }
}
