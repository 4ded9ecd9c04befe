/*
 * Tests the customer profile form against a live database. Each test first runs Seed, which
 * deletes every row keyed with a CP prefix and inserts a till, two groups, a tax structure, lookup
 * values, a bill paper type and a printer. It then adds customers with Customer. Form work happens
 * inside the callback given to Ui.Run: Open logs in under a user name, opens the form and picks
 * the CPPOS till, and the helpers reach controls and event handlers by their field and method
 * names. Assertions check controls, tooltip texts or the texts gathered in Ui.Messages, and some
 * tests query the tables afterwards to confirm what was written.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using Xunit;

namespace POS.Tests
{
    /// <summary>The Customer Profile screen as Login opens it, on rows keyed CP... that the tests insert.</summary>
    public class CustomerProfileTests
    {
        /// <summary>
        /// The firm and session that seeded rows carry, so that inserts and the assertions' queries
        /// refer to the same firm and session.
        /// </summary>
        const string Firm = "Main Branch", Session = "2026-27";

        /// <summary>Runs in src, where the settings folder C:/SLNREPORTS is (the runner starts in the test assembly's folder).</summary>
        public CustomerProfileTests()
        {
            // The check is only whether the folder exists, so where it does the working directory
            // is left alone. Otherwise the relative path climbs four levels up from the test
            // assembly's folder.
            if (!System.IO.Directory.Exists("C:/SLNREPORTS"))
                Environment.CurrentDirectory = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../src");
        }

        static void Seed()
        {
            // Each entry is a table plus its key column, completed by the appended pattern, for
            // example "delete from APOS_Customer where Cust_Code like 'CP%'". Every test therefore
            // starts without CP rows left by an earlier test or run.
            foreach (string t in new[] { "APOS_Customer where Cust_Code", "APOS_Customer_Disc where Customer_Code", "APOS_Customer_Credit where Customer_Code",
                "AUTO_CUSTMEMBER where Cust_Code", "APOS_BillPrint where Cust_Code", "APOS_CustBill where Cust_Code", "APOS_OpeningBalance where OpnSCCode",
                "APOS_SaleInfo where POS_Code", "APOS_Group_Master where GroupCode", "APOS_Tax_Structure where Tax_Structure_Code", "APOS_Title where Title",
                "AUTO_State where State", "APOS_CustomerType where Customer_Type", "APOS_BillPaperType where BillType", "AUTO_PrinterSetup where PrinterName" })
                Ui.Exec("delete from " + t + " like 'CP%'");
            // Membership_Type CPMEMBER links the till to the paper type row below (BillType
            // CPMEMBER, PrintType Membership). The membership test expects the printed layout to
            // end in CPMEMBER.rpt.
            Ui.Exec("insert into APOS_SaleInfo(POS_Code,Firm,Bill_Header,Membership_Type,Membership_Copies) values('CPPOS',@p0,'CP Header','CPMEMBER','1')", Firm);
            // Two groups, so the discount and credit grids have a CPG1 and a CPG2 row for tests to
            // look up by code.
            Ui.Exec("insert into APOS_Group_Master(GroupCode,Firm) values('CPG1',@p0)", Firm);
            Ui.Exec("insert into APOS_Group_Master(GroupCode,Firm) values('CPG2',@p0)", Firm);
            // The tax code is stored with the status text 'A-Active'. The open test expects CPGST5
            // among the tax column's choices.
            Ui.Exec("insert into APOS_Tax_Structure(Tax_Structure_Code,Status) values('CPGST5','A-Active')");
            Ui.Exec("insert into APOS_Title(Title) values('CPMr')");
            Ui.Exec("insert into AUTO_State(State) values('CPState')");
            Ui.Exec("insert into APOS_CustomerType(Customer_Type) values('CPRetail')");
            Ui.Exec("insert into APOS_BillPaperType(BillType,PaperType,PrintType) values('CPMEMBER','A5','Membership')");
            // Printer type and paper match the paper type row, the machine name is this machine's,
            // and IsDefault is 1. The membership print asserts this printer's name.
            Ui.Exec("insert into AUTO_PrinterSetup(PrinterName,IsGeneric,PrintType,PaperType,MachineName,IsDefault,Firm) values('CPPrinter',0,'Membership','A5',@p0,1,@p1)",
                Environment.MachineName, Firm);
        }

        static void Customer(string code, string mobile = "")
        {
            Ui.Exec("insert into APOS_Customer(Cust_Code,Title,Cust_Name,Cust_MobileNo,Cust_DOB,Cust_SpouseDOB,Cust_MarriageDate,Cust_InfoDate,Cust_LoyalityEffDate," +
                "Cust_Gender,Marital_Status,Cust_DOBTYPE,Cust_Status,Cust_Credit,DueDays,Cust_SMS,Cust_PMBNo,POS_Code,Value,Point) " +
                "values(@p0,'CPMr',@p1,@p2,@p3,@p3,@p3,@p3,@p3,'F','Single','YES','Active','2000',0,1,0,'CPPOS','0','0')",
                code, "Name of " + code, mobile, new DateTime(1990, 5, 6));
        }

        /// <summary>
        /// Admin is the default user. The deactivation test opens as Cashier to check that delete
        /// is disabled.
        /// </summary>
        static CustomerProfile Open(string user = "Admin")
        {
            Login login = Ui.Start();
            login.username = user;
            CustomerProfile f = Ui.Open<CustomerProfile>(login, "Customer Profile");
            // the tests' till, chosen as a user would (other tills of the firm may come first)
            ComboBox pos = C<ComboBox>(f, "cmbPOS");
            // IndexOf matches the displayed text. If CPPOS were missing it returns -1, and setting
            // SelectedIndex to -1 clears the selection instead of failing.
            pos.SelectedIndex = Items(pos).IndexOf("CPPOS");
            return f;
        }

        /// <summary>
        /// Looks a control or component up on the form by field name and casts it to T.
        /// </summary>
        static T C<T>(CustomerProfile f, string name) { return Ui.Get<T>(f, name); }
        static string Text(CustomerProfile f, string name) { return Ui.Get<Control>(f, name).Text; }
        /// <summary>
        /// Calls the named handler directly with the form as sender and empty event args, so a
        /// button's Enabled state does not stop the call.
        /// </summary>
        static void Click(CustomerProfile f, string handler) { Ui.Call(f, handler, f, EventArgs.Empty); }
        /// <summary>
        /// Selecting a tab can trigger the form's per-tab loading. The visit, bill and credit
        /// assertions depend on the tab being selected before they read it.
        /// </summary>
        static void Tab(CustomerProfile f, string page) { C<TabControl>(f, "tabControl1").SelectedTab = C<TabPage>(f, page); }
        static List<string> Items(ListControl c)
        {
            // GetItemText gives each item's display text, so data-bound items compare by what the
            // user sees. CheckedListBox works here because it derives from ListBox; any other
            // ListControl would fail the cast.
            return (c is ComboBox ? ((ComboBox)c).Items.Cast<object>() : ((ListBox)c).Items.Cast<object>()).Select(c.GetItemText).ToList();
        }
        static DataGridViewRow Row(DataGridView g, int col, string value)
        {
            // Convert.ToString turns a null cell into an empty string. First throws
            // InvalidOperationException when no row matches, which fails the test.
            return g.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[col].Value) == value);
        }
        static string Tip(CustomerProfile f)
        {
            var tip = C<ToolTip>(f, "tooltip");
            // Reads the text of the ToolTip's non-public tooltip_window control, that is, the last
            // shown tooltip text. If the field is not found, GetField returns null and GetValue
            // throws.
            return ((Control)typeof(ToolTip).GetField("tooltip_window", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tip)).Text;
        }
        static string NextCode()
        {
            // Current series number plus one. For example, a Curr_No of 41 gives "42". It is read
            // at assertion time, so it reflects the counter after the form's actions. Rows[0]
            // throws if the firm has no Customer series row.
            return (Convert.ToInt32(Ui.Query("select Curr_No from APOS_Series where Transaction_Description='Customer' and Firm=@p0", Firm).Rows[0][0]) + 1).ToString();
        }

        [Fact]
        public void OpenFillsTheListsAndOffersTheNextCode()
        {
            Seed();
            Ui.Run(() =>
            {
                CustomerProfile f = Open();
                Assert.Contains("CPMr", Items(C<ComboBox>(f, "cmbTitle")));
                Assert.Contains("CPState", Items(C<ComboBox>(f, "cmbState")));
                Assert.Contains("CPRetail", Items(C<ComboBox>(f, "cmbCT")));
                Assert.Contains("CPPOS", Items(C<ComboBox>(f, "cmbPOS")));
                var tax = (DataGridViewComboBoxColumn)C<DataGridView>(f, "dataGridView2").Columns[1];
                Assert.Contains("CPGST5", ((DataTable)tax.DataSource).Rows.Cast<DataRow>().Select(r => r[0].ToString()));
                // A new form proposes the next customer code and starts in new-customer mode
                // (rbtnCUSTN).
                Assert.Equal(NextCode(), Text(f, "cmbCustCode"));
                Assert.True(C<RadioButton>(f, "rbtnCUSTN").Checked);
                Assert.Empty(Ui.Messages);
            });
        }

        [Fact]
        public void LoadingACustomerFillsDetailsDiscountsVisitsBillsAndOpeningBalance()
        {
            Seed();
            Customer("CPL01");
            Ui.Exec("insert into APOS_Customer_Disc(Customer_Code,Group_Code,Discount,Discount_Valid,Valid_To,Active,TaxActive,TaxCode,Firm) values('CPL01','CPG1','7.5',@p0,@p1,'Y','N','CPGST5',@p2)",
                new DateTime(2026, 4, 1), new DateTime(2027, 3, 31), Firm);
            Ui.Exec("insert into APOS_OpeningBalance(OpnType,OpnSCCode,OpnBalType,OpnBal,OpnSession,OpnFirm) values('Customer','CPL01','Cr',150,@p0,@p1)", Session, Firm);
            // another customer's row for the same till comes first and is not this customer's
            Ui.Exec("insert into APOS_Customer_Credit(Customer_Code,Type,Description,Credit_Limit,Status,POS_Code,Firm) values('CPL02','Group','CPG1','80',0,'CPPOS',@p0)", Firm);
            Ui.Exec("insert into APOS_Customer_Credit(Customer_Code,Type,Description,Credit_Limit,Status,POS_Code,Firm) values('CPL01','Group','CPG1','1000',1,'CPPOS',@p0)", Firm);
            // Both bills total 500 with card 100. CPB1 is Paid with cash 300 and customer credit
            // 100, and CPB2 is Cancelled with cash 50. Leaving out the cancelled bill gives 300 +
            // 100 = 400, and counting both gives 300 + 100 + 50 + 100 = 550.
            foreach (var b in new[] { new[] { "CPB1", "Paid", "300", "100" }, new[] { "CPB2", "Cancelled", "50", "0" } })
            {
                Ui.Exec("insert into APOS_BillPrint(Bill_No,Date,Amount,Bill_Status,Sett_Type,POS_Code,Session,Cust_Code,Firm,Cash,Credit_Card,Cheque,Cust_Credit,Transfer_Amt) " +
                    "values(@p0,@p1,'500',@p2,'Bill','CPPOS',@p3,'CPL01',@p4,@p5,'100','0',@p6,'0')", b[0], new DateTime(2026, 6, 1), b[1], Session, Firm, b[2], b[3]);
                Ui.Exec("insert into APOS_CustBill(Bill_No,Cust_Code,POS_Code,Session,Firm) values(@p0,'CPL01','CPPOS',@p1,@p2)", b[0], Session, Firm);
            }
            Ui.Run(() =>
            {
                CustomerProfile f = Open();
                Tab(f, "tbGrpCatCredit");   // lists the tills, whose credit status the customer's load then ticks
                f.PassValue("CPL01");
                Assert.Equal("Name of CPL01", Text(f, "txtCName"));
                Assert.True(C<RadioButton>(f, "rbtnCUSTM").Checked && C<RadioButton>(f, "rbtnFemale").Checked && C<CheckBox>(f, "chkSMS").Checked);
                Assert.Equal("Cr", Text(f, "cmbOpnBalType"));
                // The opening balance row stores 150, and the form shows it with two decimals.
                Assert.Equal("150.00", Text(f, "txtOpnBal"));
                Assert.Equal("400.00", Text(f, "label6"));   // cash + card of the bill that is not cancelled
                // 100 is the customer credit of CPB1, the bill that is not cancelled.
                Assert.Equal("100.00", Text(f, "label44"));
                Tab(f, "tbCustDisc");
                DataGridViewRow g1 = Row(C<DataGridView>(f, "dataGridView2"), 2, "CPG1"), g2 = Row(C<DataGridView>(f, "dataGridView2"), 2, "CPG2");
                // CPG2 has no discount row for this customer, so it shows an empty discount and
                // the tax code NT.
                Assert.Equal(new object[] { "7.5", "CPGST5", "", "NT" }, new[] { g1.Cells[0].Value, g1.Cells[1].Value, g2.Cells[0].Value, g2.Cells[1].Value });
                Assert.True(C<CheckBox>(f, "chkACTIVEDISC").Checked && !C<CheckBox>(f, "chkTAXACTIVE").Checked);
                Tab(f, "tbGrpCatCredit");
                // The limit is CPL01's 1000, not the 80 on CPL02's row for the same till and
                // group.
                Assert.Equal("1000", Row(C<DataGridView>(f, "dataGridView5"), 0, "CPG1").Cells[1].Value);
                CheckedListBox pos = C<CheckedListBox>(f, "checkedListBox1");
                // CPPOS is ticked because CPL01's credit row has Status 1, and its Type 'Group'
                // selects rbtnGrp.
                Assert.True(pos.GetItemChecked(pos.Items.IndexOf("CPPOS")));
                Assert.True(C<RadioButton>(f, "rbtnGrp").Checked);
                Tab(f, "tbVisitDetail");
                Assert.Equal(new[] { "CPB1", "CPB2" }, C<DataGridView>(f, "dgvVISITDETAIL").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value.ToString()).OrderBy(s => s));
                Tab(f, "tbBillHistory");
                Assert.Equal("2000", Text(f, "label40"));
                Assert.Equal("550.00", Text(f, "label6"));   // the tab counts every bill of APOS_CustBill, cancelled too
                Assert.Equal(new[] { "CPB1", "CPB2" }, Items(C<ListBox>(f, "listBill")).OrderBy(s => s));
                Assert.Empty(Ui.Messages);
                // a listed bill with no bill row ends the tab's load, and the user is told
                Ui.Exec("insert into APOS_CustBill(Bill_No,Cust_Code,POS_Code,Session,Firm) values('CPB3','CPL01','CPPOS',@p0,@p1)", Session, Firm);
                // Switching away and back selects the tab again, which loads it anew with the
                // extra bill.
                Tab(f, "tbVisitDetail");
                Tab(f, "tbBillHistory");
                Assert.Equal(new[] { "There is no row at position 0." }, Ui.Messages);
            });
        }

        [Fact]
        public void SearchByMobileLoadsTheCustomerOrStartsANewOne()
        {
            Seed();
            Customer("CPF01", "9800000301");
            Ui.Run(() =>
            {
                CustomerProfile f = Open();
                C<TextBox>(f, "txtSMob").Text = "9800000301";
                // Calls the leave handler directly. A mobile number that is on file loads that
                // customer into edit mode (rbtnCUSTM).
                Click(f, "txtSMob_Leave");
                Assert.Equal("CPF01", Text(f, "cmbCustCode"));
                Assert.Equal("Name of CPF01", Text(f, "txtCName"));
                Assert.True(C<RadioButton>(f, "rbtnCUSTM").Checked);
                C<TextBox>(f, "txtSMob").Text = "9800000399";
                // An unknown number resets the form to a new customer with the next code and a
                // blank name.
                Click(f, "txtSMob_Leave");
                Assert.Equal(NextCode(), Text(f, "cmbCustCode"));
                Assert.Equal("", Text(f, "txtCName"));
                Assert.True(C<RadioButton>(f, "rbtnCUSTN").Checked);
                Assert.Empty(Ui.Messages);
            });
        }

        [Fact]
        public void SavingANewCustomerChecksTheEntriesThenIsRefusedWithoutALicence()
        {
            Seed();
            Ui.Run(() =>
            {
                CustomerProfile f = Open();
                string code = Text(f, "cmbCustCode");
                // Each step sets one field, saves, and expects the tooltip for the next failing
                // check. The order of the checks is name, pin code, mobile, email, GSTIN, member
                // card.
                var steps = new List<Tuple<string, string, string>>
                {
                    Tuple.Create("txtCName", "", "Customer Name shouldn't empty"),
                    Tuple.Create("txtCName", "CP New", "Please Enter Correct PinCode"),
                    Tuple.Create("txtPinCode", "560001", "Enter 10 digit mobile no."),
                    Tuple.Create("txtMobileNo", "9800000302", "Please Enter Correct Email Id"),
                    Tuple.Create("txtEmailId", "cp@example.com", "Please Enter Correct GSTIN No."),
                    Tuple.Create("txtTIN", "29ABCDE1234F1Z5", "Member Card No. Shouldn't Empty"),
                };
                // Invalid starting values make each later check fail until its own step corrects
                // it.
                C<TextBox>(f, "txtPinCode").Text = "12";
                C<TextBox>(f, "txtMobileNo").Text = "98000";
                C<TextBox>(f, "txtEmailId").Text = "cp@";
                C<TextBox>(f, "txtTIN").Text = "29ABC";
                // Membership status Y is what makes the member card number required in the last
                // step.
                C<ComboBox>(f, "cmbMEMSTATUS").Text = "Y";
                foreach (var s in steps)
                {
                    C<Control>(f, s.Item1).Text = s.Item2;
                    Click(f, "btnSave_Click");
                    Assert.Equal(s.Item3, Tip(f));
                }
                C<TextBox>(f, "txtIdentifier").Text = "CPCARD1";
                Click(f, "btnSave_Click");
                Assert.Equal(new[] { "You can't create more than  Customer...For further please contact to administrator...http://www.vendor-support.example..." }, Ui.Messages);
                // The refused save writes no customer, either under the proposed code or under the
                // new name.
                Assert.Equal(0, Ui.Query("select Cust_Code from APOS_Customer where Cust_Code=@p0 or Cust_Name='CP New'", code).Rows.Count);
                C<ComboBox>(f, "cmbCustCode").Text = "";
                Click(f, "btnSave_Click");
                // An empty code is also refused, with its own tooltip.
                Assert.Equal("Customer Code shouldn't empty", Tip(f));
            });
        }

        [Fact]
        public void UpdatingACustomerWritesItsDiscountAndCreditRows()
        {
            Seed();
            Customer("CPU01");
            // A second till that stays unticked, so the save must write one credit row for each
            // till with different statuses.
            Ui.Exec("insert into APOS_SaleInfo(POS_Code,Firm) values('CPPOS2',@p0)", Firm);
            Ui.Run(() =>
            {
                CustomerProfile f = Open();
                f.PassValue("CPU01");
                C<TextBox>(f, "txtCName").Text = "CP Renamed";
                C<TextBox>(f, "txtOpnBal").Text = "75";
                Tab(f, "tbCustDisc");
                DataGridViewRow g2 = Row(C<DataGridView>(f, "dataGridView2"), 2, "CPG2");
                g2.Cells[0].Value = "12";
                g2.Cells[1].Value = "CPGST5";
                C<CheckBox>(f, "chkACTIVEDISC").Checked = true;
                Tab(f, "tbGrpCatCredit");
                CheckedListBox pos = C<CheckedListBox>(f, "checkedListBox1");
                pos.SetItemChecked(pos.Items.IndexOf("CPPOS"), true);
                // A credit limit for CPG2, which is saved as a Group row because rbtnGrp is the
                // customer's type.
                Row(C<DataGridView>(f, "dataGridView5"), 0, "CPG2").Cells[1].Value = "500";
                Click(f, "btnSave_Click");
                Assert.Equal(new[] { "Customer Record Updated Successfully" }, Ui.Messages);
            });
            // These queries run after the form work is done and read what the save wrote.
            Assert.Equal("CP Renamed", Ui.Query("select Cust_Name from APOS_Customer where Cust_Code='CPU01'").Rows[0][0]);
            DataRow d = Ui.Query("select Discount,TaxCode,Active from APOS_Customer_Disc where Customer_Code='CPU01' and Group_Code='CPG2'").Rows[0];
            Assert.Equal(new object[] { "12", "CPGST5", "Y" }, d.ItemArray);
            // The untouched CPG1 group is still written, with the NT tax code.
            Assert.Equal("NT", Ui.Query("select TaxCode from APOS_Customer_Disc where Customer_Code='CPU01' and Group_Code='CPG1'").Rows[0][0]);
            // one row a till: the ticked till's is active, the other till's is not
            DataRow c = Ui.Query("select Credit_Limit,Type,Status from APOS_Customer_Credit where Customer_Code='CPU01' and Description='CPG2' and POS_Code='CPPOS'").Rows[0];
            Assert.Equal(new object[] { "500", "Group", true }, c.ItemArray);
            Assert.Equal(false, Ui.Query("select Status from APOS_Customer_Credit where Customer_Code='CPU01' and Description='CPG2' and POS_Code='CPPOS2'").Rows[0][0]);
            // The edited opening balance 75 replaces the customer's stored value.
            Assert.Equal(75m, Convert.ToDecimal(Ui.Query("select OpnBal from APOS_OpeningBalance where OpnSCCode='CPU01'").Rows[0][0]));
        }

        [Fact]
        public void OnlyAdminDeactivatesACustomerAndClearsItsOpeningBalance()
        {
            Seed();
            Customer("CPD01");
            Ui.Exec("insert into APOS_OpeningBalance(OpnType,OpnSCCode,OpnBalType,OpnBal,OpnSession,OpnFirm) values('Customer','CPD01','Dr',90,@p0,@p1)", Session, Firm);
            Ui.Run(() =>
            {
                // A form opened by Cashier has delete disabled, while Admin's form has it enabled.
                Assert.False(C<Button>(Open("Cashier"), "btnDelete").Enabled);
                CustomerProfile f = Open();
                Assert.True(C<Button>(f, "btnDelete").Enabled);
                f.PassValue("CPD01");
                Ui.Answer = DialogResult.Yes;   // OK on the OK/Cancel question
                Click(f, "btnDelete_Click");
                Assert.Equal(new[] { "Do you want to Delete ?" }, Ui.Messages);
                // After deactivating, the form returns to a new customer with the next code.
                Assert.Equal(NextCode(), Text(f, "cmbCustCode"));
            });
            // The customer is not deleted: its status becomes InActive, while its opening balance
            // row is removed.
            Assert.Equal("InActive", Ui.Query("select Cust_Status from APOS_Customer where Cust_Code='CPD01'").Rows[0][0]);
            Assert.Equal(0, Ui.Query("select OpnBal from APOS_OpeningBalance where OpnSCCode='CPD01'").Rows.Count);
        }

        [Fact]
        public void MembershipReceiptIsSavedEditedAndPrinted()
        {
            Seed();
            Customer("CPM01");
            Ui.Run(() =>
            {
                CustomerProfile f = Open();
                C<ComboBox>(f, "cmbPOS").Text = "CPPOS";
                f.PassValue("CPM01");
                Tab(f, "tbSellMembership");
                // Saving with no amount gives the first message; the second save, with amount and
                // settlement, stores the receipt.
                Click(f, "btnMEMSAVE_Click");
                C<TextBox>(f, "txtMEMAMOUNT").Text = "500";
                C<ComboBox>(f, "cmbMEMSETT").Text = "Cash";
                Click(f, "btnMEMSAVE_Click");
                Assert.Equal(new[] { "AMOUNT SHOULDN'T EMPTY", "MEMBERSHIP RECEIPT SAVED/UPDATE SUCCESSFULLY" }, Ui.Messages);
                string receipt = Ui.Query("select MemReceipt from AUTO_CUSTMEMBER where Cust_Code='CPM01'").Rows[0][0].ToString();
                // The receipt number from the table is the first row of the member grid.
                Assert.Equal(receipt, C<DataGridView>(f, "dgvMEMBERDETAIL").Rows[0].Cells[0].Value);

                // Edit mode with an existing receipt number updates that receipt in place, so its
                // amount becomes 650.
                C<RadioButton>(f, "rbtnMEMEDIT").Checked = true;
                C<TextBox>(f, "txtMEMRECEIPTNO").Text = receipt;
                C<TextBox>(f, "txtMEMAMOUNT").Text = "650";
                Click(f, "btnMEMSAVE_Click");
                Assert.Equal("650", Ui.Query("select MemAmount from AUTO_CUSTMEMBER where MemReceipt=@p0", receipt).Rows[0][0]);

                C<RadioButton>(f, "rbtnMEMNEW").Checked = true;
                C<TextBox>(f, "txtMEMAMOUNT").Text = "300";
                // Printed is a static list shared by all tests in the process, so the test
                // compares counts instead of expecting a fixed size.
                int printed = ReportDocument.Printed.Count;
                Click(f, "btnSPRINT_Click");
                ReportDocument r = ReportDocument.Printed.Last();
                Assert.Equal(printed + 1, ReportDocument.Printed.Count);
                Assert.EndsWith("CPMEMBER.rpt", r.FileName);
                // The printed data holds the new receipt's amount, 300, not the edited 650.
                Assert.Equal(new object[] { "CPM01", "300", "Name of CPM01" }, new[] { r.Table.Rows[0]["Cust_Code"], r.Table.Rows[0]["MemAmount"], r.Table.Rows[0]["Cust_Name"] });
                Assert.Equal(Firm, r.ParameterValues["FIRM"]);
                Assert.Equal("CPPrinter", r.PrintOptions.PrinterName);
                // Two receipts exist, the edited one and the one created by printing in new mode.
                Assert.Equal(2, Ui.Query("select MemReceipt from AUTO_CUSTMEMBER where Cust_Code='CPM01'").Rows.Count);
            });
        }
    

        [Fact]
        public void TheLookupHandsTheChosenCustomerBack()
        {
            Seed();
            Customer("CPK01");
            Customer("CPK02");
            Ui.Run(() =>
            {
                CustomerProfile f = Open();
                // The picture box opens the ListofUser lookup form, and the newest open one is the
                // one opened here.
                Click(f, "pictureBox5_Click");
                ListofUser lu = Application.OpenForms.OfType<ListofUser>().Last();
                Assert.Equal("Customer Profile", lu.Text);
                // The search text narrows the grid to the CPK customers, and the test then selects
                // CPK02's row.
                Ui.Get<TextBox>(lu, "txtSearch").Text = "CPK";
                DataGridView grid = Ui.Get<DataGridView>(lu, "dgvHELP");
                Row(grid, 0, "CPK02").Selected = true;
                Ui.Get<Button>(lu, "btnSelect").PerformClick();
                // Selecting disposes the lookup, and the profile form loads the chosen customer in
                // edit mode.
                Assert.True(lu.IsDisposed);
                Assert.Equal("CPK02", Text(f, "cmbCustCode"));
                Assert.Equal("Name of CPK02", Text(f, "txtCName"));
                Assert.True(C<RadioButton>(f, "rbtnCUSTM").Checked);
            });
        }
    }
}
