/*
 * Tests report screens end to end against the database. Each test clears this class's rows with
 * Reset, inserts its own rows with Ins, and opens the screen through the Login menu with Ui.Open.
 * It then calls the screen's public data method and Run, which runs the Load handler again and
 * returns the ReportDocument placed in the viewer. Assertions check the chosen .rpt file, the
 * values of one column (Col) and the report parameters. Every body runs inside Ui.Run, so all
 * calls happen on Ui's single UI thread, one test at a time.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using POS.Report;
using Xunit;

namespace POS.Tests
{
    /// <summary>The eleven report screens: each opened from Login's Reports menu, then run on rows of firm "Reports Firm".</summary>
    public class ReportsTests
    {
        /// <summary>
        /// F is the firm that rows are inserted under and that Reset deletes by, S is the session
        /// given both to inserts and to the data methods, and From is the fixed start of every
        /// range, in the dd/MM/yyyy form the screens take.
        /// </summary>
        const string F = "Reports Firm", S = "2026-27", From = "01/04/2026";
        /// <summary>
        /// Invariant culture keeps the "/" separators in the format literal, since a "/" in a
        /// custom date format is replaced by the current culture's date separator.
        /// </summary>
        static readonly string To = DateTime.Today.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
        /// <summary>
        /// Inserted Date columns use Today, so the rows fall inside From..To whenever today is on
        /// or after From.
        /// </summary>
        static readonly DateTime Today = DateTime.Today;

        static void Ins(string table, string cols, params object[] v)
        {
            // Parameter names are numbered by position and Ui.Exec binds values by the same index.
            // For example, Ins("T", "A,B", 1, 2) runs "insert into T (A,B) values (@p0,@p1)". The
            // column list must name as many columns as values are given, because only the values
            // are parameters and the table and column names are pasted into the text.
            Ui.Exec("insert into " + table + " (" + cols + ") values (" + string.Join(",", v.Select((x, i) => "@p" + i)) + ")", v);
        }

        /// <summary>Deletes the rows of this class's firm and keys, so each test starts from its own rows.</summary>
        static void Reset()
        {
            // Each space-separated table name gets its own delete by the Firm column.
            foreach (string t in "APOS_ARAttributes APOS_AllHeader APOS_SaleInfo APOS_LocationAssign APOS_BillPrint APOS_Billing APOS_DayBook_Management AUTO_SPECIALPACKAGE AUTO_EMPINCENTIVE APOS_PurchaseMaster APOS_PurchaseEntry AUTO_OJUSEPRODUCT APOS_Transfer_Issue".Split(' '))
                Ui.Exec("delete from " + t + " where Firm=@p0", F);
            // The firm row itself is keyed by Company_Name, not Firm.
            Ui.Exec("delete from AUTO_Firm where Company_Name=@p0", F);
            // Customers, services and salary rows are cleared by the RPT key prefix instead of by
            // firm, so every code the tests insert into these three tables has to start with RPT.
            Ui.Exec("delete from APOS_Customer where Cust_Code like 'RPT%'");
            Ui.Exec("delete from AUTO_Service where Service like 'RPT%'");
            Ui.Exec("delete from AUTO_EMPSS where SalEmp_Id like 'RPT%'");
        }

        /// <summary>Runs the form's Load handler again (after its data method) and returns the report the viewer shows.</summary>
        static ReportDocument Run(Form f, string load)
        {
            // The viewer is a non-public field of the form, read by reflection through its field
            // name.
            var viewer = Ui.Get<CrystalReportViewer>(f, "crystalReportViewer1");
            // Clearing the source first means a Load that sets no report leaves null, which is
            // what the Assert.Null checks depend on; otherwise the previous call's report would be
            // returned.
            viewer.ReportSource = null;
            // The Load handler is invoked with the form itself as sender, as the form's own Load
            // would pass it.
            Ui.Call(f, load, f, EventArgs.Empty);
            // Messages is cleared only when Ui.Run starts, so a box shown anywhere earlier in the
            // same test body also fails this check.
            Assert.Empty(Ui.Messages);
            return (ReportDocument)viewer.ReportSource;
        }

        /// <summary>
        /// The values come back as strings in the report table's row order, so tests that care
        /// about order compare directly and the others sort with OrderBy first.
        /// </summary>
        static string[] Col(ReportDocument rd, string col) { return rd.Table.Rows.Cast<DataRow>().Select(r => r[col].ToString()).ToArray(); }
        /// <summary>
        /// The data methods take controls; these are never shown and carry only the Text the method
        /// reads.
        /// </summary>
        static ComboBox Cb(string text) { return new ComboBox { Text = text }; }
        static TextBox Tb(string text) { return new TextBox { Text = text }; }

        [Fact]
        public void AppointStatusListsOrdersByStatusAsSalesOrCollectionsInARange()
        {
            Ui.Run(() =>
            {
                Reset();
                Ins("APOS_Customer", "Cust_Code,Cust_Name", "RPTC1", "Asha");
                // RPTO1 is a confirmed order of 500 with one open item, Facial; RPTO2 is a
                // completed order of 1000 with Haircut at 300 and Spa at 700.
                Ins("APOS_BillPrint", "Bill_No,POS_Code,Session,Firm,Sett_Type,Date,Cust_Code,Amount,Bill_Status", "RPTO1", "RPOS", S, F, "ORDER", Today, "RPTC1", "500", "Confirmed");
                Ins("APOS_BillPrint", "Bill_No,POS_Code,Session,Firm,Sett_Type,Date,Cust_Code,Amount,Bill_Status", "RPTO2", "RPOS", S, F, "ORDER", Today, "RPTC1", "1000", "Completed");
                Ins("APOS_Billing", "Bill_No,POS_Code,Session,Firm,Date,Item_Description,Item_Rate,SubTotal,ServiceStatus", "RPTO1", "RPOS", S, F, Today, "Facial", "500", "500", "Open");
                Ins("APOS_Billing", "Bill_No,POS_Code,Session,Firm,Date,Item_Description,Item_Rate,SubTotal,ServiceStatus", "RPTO2", "RPOS", S, F, Today, "Haircut", "300", "300", "Done");
                Ins("APOS_Billing", "Bill_No,POS_Code,Session,Firm,Date,Item_Description,Item_Rate,SubTotal,ServiceStatus", "RPTO2", "RPOS", S, F, Today, "Spa", "700", "700", "Done");
                var f = Ui.Open<APPOINTSTATUS>(Ui.Start(), "Appointment Status");

                // Status CONFIRMED in the OR mode is expected to give only RPTO1's Facial row,
                // with ServiceStatus removed from the table.
                f.GETDATA(S, F, From, To, "CONFIRMED", "RPOS", "", "", "OR");
                var rd = Run(f, "APPOINTSTATUS_Load");
                Assert.Equal(@"C:\SLNREPORTS\APPOINTSTATUS.rpt", rd.FileName);
                Assert.Equal(new[] { "Facial" }, Col(rd, "Item_Description"));
                Assert.False(rd.Table.Columns.Contains("ServiceStatus"));
                Assert.Equal("ORDER STATUS FROM " + From + " TO " + To, rd.ParameterValues["HEADER"]);
                Assert.Equal(F, rd.ParameterValues["FIRM"]);

                // SALE/SERVICE switches to the sale layout and expects one row per bill, RPTO1 and
                // RPTO2, whatever their status.
                f.GETDATA(S, F, From, To, "SALE/SERVICE", "RPOS", "", "", "OR");
                rd = Run(f, "APPOINTSTATUS_Load");
                Assert.Equal(@"C:\SLNREPORTS\APPOINTSALE.rpt", rd.FileName);
                Assert.Equal(new[] { "RPTO1", "RPTO2" }, Col(rd, "Bill_No").OrderBy(b => b));
                // as a collection too: one row a bill, in the sale layout
                f.GETDATA(S, F, From, To, "SALE/SERVICE", "RPOS", "", "", "CL");
                rd = Run(f, "APPOINTSTATUS_Load");
                Assert.Equal(@"C:\SLNREPORTS\APPOINTSALE.rpt", rd.FileName);
                Assert.Equal(new[] { "RPTO1", "RPTO2" }, Col(rd, "Bill_No").OrderBy(b => b));

                // With bill range RPTO2..RPTO2 in collection mode, one row per item of RPTO2 is
                // expected. BPAMT repeats the bill's amount of 1000 on both rows, not the item
                // rates of 300 and 700.
                f.GETDATA(S, F, From, To, "COMPLETED", "RPOS", "RPTO2", "RPTO2", "CL");
                rd = Run(f, "APPOINTSTATUS_Load");
                Assert.Equal(@"C:\SLNREPORTS\APPOINTCOLLECTION.rpt", rd.FileName);
                Assert.Equal(new[] { "Haircut", "Spa" }, Col(rd, "Item_Description").OrderBy(b => b));
                Assert.Equal(new[] { "1000", "1000" }, Col(rd, "BPAMT"));
            });
        }

        /// <summary>Two completed services of groups G1/G2 and categories K1/K2, one pending; the POS's header switched on.</summary>
        static void Services(string attribute)
        {
            Reset();
            Ins("AUTO_Service", "Service,ServiceGroup,ServiceCategory", "RPTS1", "RPTG1", "RPTK1");
            Ins("AUTO_Service", "Service,ServiceGroup,ServiceCategory", "RPTS2", "RPTG2", "RPTK2");
            // J1 and J2 are completed: RPTS1 once for 200 and RPTS2 three times for 900.
            Ins("AUTO_EMPINCENTIVE", "OJNo,POS_Code,DPOS,Session,Firm,Date,OJStatus,Service,NoService,Sale_Amt", "J1", "RPOS", "RDP", S, F, Today, "Completed", "RPTS1", "1", "200");
            Ins("AUTO_EMPINCENTIVE", "OJNo,POS_Code,DPOS,Session,Firm,Date,OJStatus,Service,NoService,Sale_Amt", "J2", "RPOS", "RDP", S, F, Today, "Completed", "RPTS2", "3", "900");
            // J3 is pending, so its 5 services and 1000 should appear in no report.
            Ins("AUTO_EMPINCENTIVE", "OJNo,POS_Code,DPOS,Session,Firm,Date,OJStatus,Service,NoService,Sale_Amt", "J3", "RPOS", "RDP", S, F, Today, "Pending", "RPTS1", "5", "1000");
            // J4 repeats J1, so the completed totals of RPTS1 become 1+1 = 2 services and 200+200
            // = 400.
            Ins("AUTO_EMPINCENTIVE", "OJNo,POS_Code,DPOS,Session,Firm,Date,OJStatus,Service,NoService,Sale_Amt", "J4", "RPOS", "RDP", S, F, Today, "Completed", "RPTS1", "1", "200");
            // The active attribute row for the screen's report and the header row of the POS are
            // what the tests expect to see as the RPHEAD parameter, Reports Salon.
            Ins("APOS_ARAttributes", "POS_Code,FIRM,Attributes,Active", "RPOS", F, attribute, true);
            Ins("APOS_AllHeader", "POS_Code,FIRM,Report_Header", "RPOS", F, "Reports Salon");
        }

        [Fact]
        public void CategoryWiseServiceShowsCompletedServicesSummaryOrDetailedInACategoryRange()
        {
            Ui.Run(() =>
            {
                Services("Service Summary Report");
                var f = Ui.Open<CategoryWiseServiceSummaryDetailedForm>(Ui.Start(), "Category Wise Service");

                // An empty category range gives all completed jobs, J1, J2 and J4, while pending
                // J3 is left out.
                f.GETDATA(Cb("RPOS"), Cb(""), Cb(""), From, To, Cb("Summary"), S, F, "Y");
                var rd = Run(f, "CategoryWiseServiceSummaryDetailedForm_Load");
                Assert.Equal(@"C:\SLNREPORTS\CategoryWiseServiceSummaryReport.rpt", rd.FileName);
                Assert.Equal(new[] { "J1", "J2", "J4" }, Col(rd, "OJNo").OrderBy(j => j));
                Assert.Equal("Reports Salon", rd.ParameterValues["RPHEAD"]);
                Assert.Equal("CATEGORY WISE SERVICE SUMMARY FROM " + From + " TO " + To, rd.ParameterValues["Header"]);

                // Range RPTK2..RPTK2 keeps only J2, the one job of RPTS2. The Detailed choice also
                // changes the layout file and the form's title.
                f.GETDATA(Cb("RPOS"), Cb("RPTK2"), Cb("RPTK2"), From, To, Cb("Detailed"), S, F, "Y");
                rd = Run(f, "CategoryWiseServiceSummaryDetailedForm_Load");
                Assert.Equal(@"C:\SLNREPORTS\CategoryWiseServiceDetailedReport.rpt", rd.FileName);
                Assert.Equal(new[] { "J2" }, Col(rd, "OJNo"));
                Assert.Equal("CATEGORY WISE SERVICE DETAILED REPORT", f.Text);
            });
        }

        [Fact]
        public void GroupWiseServiceShowsCompletedServicesOfAGroupRange()
        {
            Ui.Run(() =>
            {
                Services("Service Summary Report");
                var f = Ui.Open<GroupWiseServiceSummaryDetailedForm>(Ui.Start(), "Group Wise Service");

                // Group range RPTG1..RPTG1 keeps only the completed jobs of RPTS1, J1 and J4.
                f.GETDATA(Cb("RPOS"), Cb("RPTG1"), Cb("RPTG1"), From, To, Cb("Detailed"), S, F, "Y");
                var rd = Run(f, "GroupWiseServiceSummaryDetailedFormcs_Load");
                Assert.Equal(@"C:\SLNREPORTS\GroupWiseServiceDetailedReport.rpt", rd.FileName);
                Assert.Equal(new[] { "J1", "J4" }, Col(rd, "OJNo").OrderBy(j => j));
                Assert.Equal("GROUP WISE SERVICE DETAILED FROM " + From + " TO " + To, rd.ParameterValues["Header"]);
                Assert.Equal("Reports Salon", rd.ParameterValues["RPHEAD"]);
            });
        }

        [Fact]
        public void CustomerPackageBookingListsAllPackagesOrCompletedOnesPerCustomer()
        {
            Ui.Run(() =>
            {
                Reset();
                Ins("APOS_Customer", "Cust_Code,Cust_Name", "RPTC1", "Asha");
                Ins("APOS_Customer", "Cust_Code,Cust_Name", "RPTC2", "Ravi");
                // Three active packages of 5000: RPTP1 and RPTP3 for RPTC1, RPTP2 for RPTC2.
                foreach (var p in new[] { new[] { "RPTP1", "RPTC1" }, new[] { "RPTP2", "RPTC2" }, new[] { "RPTP3", "RPTC1" } })
                    Ins("AUTO_SPECIALPACKAGE", "PACKAGENO,Cust_Code,POS_Code,SESSION,FIRM,SPACT,PACKAGEAMT,PCKBOOKINGDATE", p[0], p[1], "RPOS", S, F, "Y", "5000", Today);
                // Package bills: RPTP1 has one completed and one canceled bill, RPTP2 only a
                // pending one, and RPTP3 none.
                Ins("APOS_Billing", "Bill_No,POS_Code,Session,Firm,BOJPackageNo,BOJPackageSsn,Bill_Status,Item_Rate", "B1", "RPOS", S, F, "RPTP1", S, "Completed", "100");
                Ins("APOS_Billing", "Bill_No,POS_Code,Session,Firm,BOJPackageNo,BOJPackageSsn,Bill_Status,Item_Rate", "B2", "RPOS", S, F, "RPTP1", S, "Canceled", "200");
                Ins("APOS_Billing", "Bill_No,POS_Code,Session,Firm,BOJPackageNo,BOJPackageSsn,Bill_Status,Item_Rate", "B3", "RPOS", S, F, "RPTP2", S, "Pending", "300");
                var f = Ui.Open<CustomerPackageBookingForm>(Ui.Start(), "Customer Package Booking");

                // Mode PB with an empty customer range is expected to list all three packages.
                f.PACKBOOKDATA("PB", Cb("RPOS"), Tb(""), Tb(""), From, To, S, F);
                var rd = Run(f, "CustomerPackageBookingForm_Load");
                Assert.Equal(@"C:\SLNREPORTS\PackageBookingReport.rpt", rd.FileName);
                Assert.Equal(new[] { "RPTP1", "RPTP2", "RPTP3" }, Col(rd, "PACKAGENO").OrderBy(p => p));
                Assert.Equal("PACKAGE BOOKING DETAIL BETWEEN " + From + " and " + To, rd.ParameterValues["HEADER"]);

                // Mode CW is expected to drop RPTP2, whose only bill is pending, and to keep RPTP1
                // and RPTP3.
                f.PACKBOOKDATA("CW", Cb("RPOS"), Tb(""), Tb(""), From, To, S, F);
                rd = Run(f, "CustomerPackageBookingForm_Load");
                Assert.Equal(@"C:\SLNREPORTS\CustomerPackageBookingReport.rpt", rd.FileName);
                Assert.Equal(new[] { "RPTP1", "RPTP3" }, Col(rd, "PACKAGENO").OrderBy(p => p));

                // Limiting CW to RPTC2 leaves only RPTP2, which CW drops, so no report should be
                // set at all.
                f.PACKBOOKDATA("CW", Cb("RPOS"), Tb("RPTC2"), Tb("RPTC2"), From, To, S, F);
                Assert.Null(Run(f, "CustomerPackageBookingForm_Load"));
            });
        }

        [Fact]
        public void GroupWiseItemPurchaseShowsCompletedPurchasesOfALocationSummaryOrInAGroupRange()
        {
            Ui.Run(() =>
            {
                Reset();
                // The location is assigned to the POS so the purchase rows of RPTL belong to it.
                Ins("APOS_LocationAssign", "Location,POS_Code,Firm", "RPTL", "RPOS", F);
                Ins("APOS_ARAttributes", "POS_Code,FIRM,Attributes,Active", "RPOS", F, "Group Wise Item Purchase Report", true);
                Ins("APOS_AllHeader", "POS_Code,FIRM,Report_Header", "RPOS", F, "Reports Salon");
                // RI1 is in group RPTA and RI2 in group RPTC.
                Ins("APOS_PurchaseMaster", "Item_Code,Location,Firm,Item_Description,Item_Group", "RI1", "RPTL", F, "Shampoo", "RPTA");
                Ins("APOS_PurchaseMaster", "Item_Code,Location,Firm,Item_Description,Item_Group", "RI2", "RPTL", F, "Wax", "RPTC");
                // The completed entries are 2 of RI1 for 400 and 1 of RI2 for 150; the pending 9
                // for 900 below should be left out.
                Ins("APOS_PurchaseEntry", "Item_Code,Location,Firm,Session,Date,PESTATUS,Quantity,Amount", "RI1", "RPTL", F, S, Today, "Completed", "2", "400");
                Ins("APOS_PurchaseEntry", "Item_Code,Location,Firm,Session,Date,PESTATUS,Quantity,Amount", "RI2", "RPTL", F, S, Today, "Completed", "1", "150");
                Ins("APOS_PurchaseEntry", "Item_Code,Location,Firm,Session,Date,PESTATUS,Quantity,Amount", "RI1", "RPTL", F, S, Today, "Pending", "9", "900");
                var f = Ui.Open<GroupWiseItemPurchaseReportForm>(Ui.Start(), "Group Wise Item Purchase");
                var d1 = new DateTimePicker { Value = new DateTime(2026, 4, 1) };
                var d2 = new DateTimePicker { Value = Today };
                // The pickers are created as controls before use, and the expected header is built
                // from their own Text, so it follows whatever format they display.
                d1.CreateControl();
                d2.CreateControl();

                // An empty group range with Summary is expected to list both items that have
                // completed entries.
                f.GroupData(Cb("RPTL"), d1, d2, Cb(""), Cb(""), Cb("Summary"), S, F, "Y");
                var rd = Run(f, "GroupWiseItemPurchaseReportForm_Load");
                Assert.Equal(@"C:\SLNREPORTS\GroupWiseItemPurchaseSummaryReport.rpt", rd.FileName);
                Assert.Equal(new[] { "RI1", "RI2" }, Col(rd, "PMItemCode").OrderBy(i => i));
                Assert.Equal("Group Wise Item Purchase(Summary) Period : " + d1.Text + " - " + d2.Text, rd.ParameterValues["Header"]);
                Assert.Equal("Reports Salon", rd.ParameterValues["RPHEAD"]);

                // Group range RPTA..RPTB takes in RPTA but not RPTC, so only RI1's completed 400
                // remains, shown with two decimals.
                f.GroupData(Cb("RPTL"), d1, d2, Cb("RPTA"), Cb("RPTB"), Cb("Detailed"), S, F, "Y");
                rd = Run(f, "GroupWiseItemPurchaseReportForm_Load");
                Assert.Equal(@"C:\SLNREPORTS\GroupWiseItemPurchaseDetailedReport.rpt", rd.FileName);
                Assert.Equal(new[] { "400.00" }, Col(rd, "Amount"));
            });
        }

        static void Used(string bill, string pos, string dpos, string code, string status, string itype)
        {
            // Each used item is dated Today under session S and firm F, for customer RPTC1, with
            // quantity 1 in ml and a description made from its code.
            Ins("AUTO_OJUSEPRODUCT", "Bill_No,POS_Code,DPOS,Session,Firm,Date,Bill_Status,ITYPE,Cust_Code,Item_Code,Item_Description,Quantity,SUOM",
                bill, pos, dpos, S, F, Today, status, itype, "RPTC1", code, "Item " + code, "1", "ml");
        }

        [Fact]
        public void ItemServiceUsedListsItemsUsedInCodeOrderAndInANumericCodeRange()
        {
            Ui.Run(() =>
            {
                Reset();
                // Of RPOS's rows, only RI10 and RI2 are completed items of type I: RI3 is
                // cancelled and RI4 has ITYPE N.
                Used("B1", "RPOS", "", "RI10", "Completed", "I");
                Used("B2", "RPOS", "", "RI2", "Completed", "I");
                Used("B3", "RPOS", "", "RI3", "Cancelled", "I");
                Used("B4", "RPOS", "", "RI4", "Completed", "N");
                // Three plain numeric codes under a second POS, inserted out of order.
                foreach (var code in new[] { "12", "10", "9" }) Used("B5", "RPOS2", "", code, "Completed", "I");
                var f = Ui.Open<ItemServiceUsedSummaryForm>(Ui.Start(), "Item Used In Service");

                // An empty range should give RI2 before RI10, the order of the numbers after the
                // prefix; a plain string sort would put RI10 first.
                f.SummaryData("RPOS", From, To, "", "", S, F);
                var rd = Run(f, "ItemServiceUsedSummaryForm_Load");
                Assert.Equal(@"C:\SLNREPORTS\ItemServiceUseSummaryReport.rpt", rd.FileName);
                Assert.Equal(new[] { "RI2", "RI10" }, Col(rd, "Item_Code"));
                Assert.Equal("ITEM USED(SERVICE) FROM " + From + " TO " + To, rd.ParameterValues["Header"]);

                // Range 9..10 should keep 9 and 10 and drop 12. As strings, "9" sorts after "10",
                // so a text comparison would match nothing.
                f.SummaryData("RPOS2", From, To, "9", "10", S, F);
                Assert.Equal(new[] { "9", "10" }, Col(Run(f, "ItemServiceUsedSummaryForm_Load"), "Item_Code"));
                // codes with a letter prefix, as the sort expects them
                f.SummaryData("RPOS", From, To, "RI2", "RI10", S, F);
                Assert.Equal(new[] { "RI2", "RI10" }, Col(Run(f, "ItemServiceUsedSummaryForm_Load"), "Item_Code"));
            });
        }

        [Fact]
        public void JobServiceItemUtilizationListsJobsByPosInBillOrderOrByDposInAJobRange()
        {
            Ui.Run(() =>
            {
                Reset();
                Ins("APOS_Customer", "Cust_Code,Cust_Name", "RPTC1", "Asha");
                // The purchase master supplies the HSN that the report is expected to show for
                // item RI1.
                Ins("APOS_PurchaseMaster", "Item_Code,Location,Firm,HSN", "RI1", "RPTL", F, "3305");
                // Bills are inserted as RJ10, RJ2, RJ11 to check the order the report sorts them
                // into.
                foreach (var bill in new[] { "RJ10", "RJ2", "RJ11" }) Used(bill, "RPOS", "RDP", "RI1", "Completed", "I");
                var f = Ui.Open<JobServiceItemUtilizationForm>(Ui.Start(), "Job Service Item Utilization");

                // Given the POS code with "Y", all three jobs are expected in numeric bill order,
                // RJ2, RJ10, RJ11, each with HSN 3305.
                f.IUData("RPOS", Cb(""), Cb(""), From, To, "", S, F, "Y");
                var rd = Run(f, "JobServiceItemUtilizationForm_Load");
                Assert.Equal(@"C:\SLNREPORTS\JobServiceProductUtilizationReport.rpt", rd.FileName);
                Assert.Equal(new[] { "RJ2", "RJ10", "RJ11" }, Col(rd, "BPBillNo"));
                Assert.Equal(new[] { "3305", "3305", "3305" }, Col(rd, "HSN"));
                Assert.Equal("JOB SERVICE PRODUCT HISTORY FROM " + From + " TO " + To, rd.ParameterValues["Header"]);

                // Given the DPOS code with "N" and job range RJ2..RJ10, RJ11 falls outside and the
                // two remaining rows are read from Bill_No.
                f.IUData("RDP", Cb("RJ2"), Cb("RJ10"), From, To, "", S, F, "N");
                rd = Run(f, "JobServiceItemUtilizationForm_Load");
                Assert.Equal(new[] { "RJ2", "RJ10" }, Col(rd, "Bill_No"));
                Assert.Equal(new[] { "ml", "ml" }, Col(rd, "SUOM"));
            });
        }

        [Fact]
        public void OrderReprintShowsAnOrderWithItsPaymentsInTheStandardOrPackageLayout()
        {
            Ui.Run(() =>
            {
                Reset();
                // Sale texts of the POS and the firm's CST fields feed the report parameters
                // checked below.
                Ins("APOS_SaleInfo", "POS_Code,Firm,Bill_Text,Bill_SubText,Bill_Header,Bill_Footer", "RPOS", F, "Reports Salon", "Since 2001", "Tax invoice", "Thank you");
                Ins("AUTO_Firm", "Company_Name,CST_No,CS_Name", F, "CST9", "RS");
                Ins("APOS_Customer", "Cust_Code,Cust_Name", "RPTC1", "Asha");
                foreach (var o in new[] { new[] { "RPTO1", "N" }, new[] { "RPTO2", "Y" } })
                {
                    // Each order has a Haircut line of 300 and a Cash payment of 400 whose
                    // Narration is the order number; RPTO2 is flagged as a special package.
                    Ins("APOS_BillPrint", "Bill_No,POS_Code,Session,Firm,Sett_Type,Date,Cust_Code,Amount,SPLPCKG", o[0], "RPOS", S, F, "ORDER", Today, "RPTC1", "1000", o[1]);
                    Ins("APOS_Billing", "Bill_No,POS_Code,Session,Firm,Item_Description,Item_Rate", o[0], "RPOS", S, F, "Haircut", "300");
                    Ins("APOS_DayBook_Management", "POS_Code,Session,Firm,Narration,Date,Amount,Settlement_Mode", "RPOS", S, F, o[0], Today, "400", "Cash");
                }
                // RPTO1 alone also gets a Spa line of 700.
                Ins("APOS_Billing", "Bill_No,POS_Code,Session,Firm,Item_Description,Item_Rate", "RPTO1", "RPOS", S, F, "Spa", "700");
                // a payment of another session's bill of the same number
                Ins("APOS_DayBook_Management", "POS_Code,Session,Firm,Narration,Date,Amount,Settlement_Mode", "RPOS", "2025-26", F, "RPTO2", Today, "90", "Card");
                var f = Ui.Open<ORDERREPRINTFORM>(Ui.Start(), "Order Reprint");

                // RPTO1 with "True" is expected to use the layout named by the third argument,
                // with both items, its one payment of 400 in the first subreport, and no PAMT
                // parameter.
                f.GETDATA("RPOS", Cb("RPTO1"), "GT3-J1", "GA5-A2-PR", "True", S, F);
                var rd = Run(f, "ORDERREPRINTFORM_Load");
                Assert.Equal(@"C:\SLNREPORTS\GT3-J1.rpt", rd.FileName);
                Assert.Equal(new[] { "Haircut", "Spa" }, Col(rd, "Item_Description").OrderBy(i => i));
                Assert.Equal(new[] { "400" }, Col(rd.Subreports[0], "Amount"));
                Assert.Equal("Reports Salon|Tax invoice|Thank you|CST9|RS", string.Join("|", new[] { "BILLTEXT", "HEADER", "FOOTER", "CST", "CSName" }.Select(p => rd.ParameterValues[p])));
                Assert.False(rd.ParameterValues.ContainsKey("PAMT"));

                // RPTO2 with "False" is expected to use the layout named by the fourth argument,
                // with PAMT set to an empty string.
                f.GETDATA("RPOS", Cb("RPTO2"), "GT3-J1", "GA5-A2-PR", "False", S, F);
                rd = Run(f, "ORDERREPRINTFORM_Load");
                Assert.Equal(@"C:\SLNREPORTS\GA5-A2-PR.rpt", rd.FileName);
                Assert.Equal(new[] { "Haircut" }, Col(rd, "Item_Description"));
                // Only the Cash payment of session S is expected; the Card payment of the other
                // session is left out even though its Narration matches.
                Assert.Equal(new[] { "Cash" }, Col(rd.Subreports[0], "Settlement_Mode"));
                Assert.Equal("", rd.ParameterValues["PAMT"]);

                // all sessions: the order of a session other than the working one is found too
                f.GETDATA("RPOS", Cb("RPTO2"), "GT3-J1", "GA5-A2-PR", "False", "2099-00", F);
                Assert.Equal(new[] { "Haircut" }, Col(Run(f, "ORDERREPRINTFORM_Load"), "Item_Description"));
            });
        }

        [Fact]
        public void SalaryVoucherShowsTheEmployeesSlipOfTheMonth()
        {
            Ui.Run(() =>
            {
                Reset();
                Ins("AUTO_Firm", "Company_Name,Address,CST_No,City", F, "1 Main Rd", "CST9", "Chennai");
                // The salary row stores its month as the two-digit text "03".
                Ins("AUTO_EMPSS", "SalEmp_Id,Sal_MonthDigit,Sal_Year,SalEmp_Desg,SalEmp_NetInHand", "RPTE1", "03", "2026", "Stylist", "15000");
                var f = Ui.Open<SALARYVOUCHERREPORT>(Ui.Start(), "Salary Voucher");

                // Month digit "3" is expected to match the stored "03", giving the slip with net
                // 15000. The HEADER parameter joins the name and code text boxes as "LEDGER OF
                // name(code)".
                f.DATA(To, Tb("Ravi"), Tb("RPTE1"), "Stylist", "3", Cb("March"), Cb("2026"), Tb(""), "", S, F);
                var rd = Run(f, "SALARYVOUCHERREPORT_Load");
                Assert.Equal(@"C:\SLNREPORTS\SALARYSLIPREPORT.rpt", rd.FileName);
                Assert.Equal(new[] { "15000" }, Col(rd, "SalEmp_NetInHand"));
                Assert.Equal("LEDGER OF Ravi(RPTE1)|0.00|ST NO. CST9|1 Main Rd|Chennai|March", string.Join("|", new[] { "HEADER", "EMPSALARY", "CSTNO", "ADDRESSL1", "CITY", "MONTH" }.Select(p => rd.ParameterValues[p])));

                // No salary row exists for month 4, so no report should be set.
                f.DATA(To, Tb("Ravi"), Tb("RPTE1"), "Stylist", "4", Cb("April"), Cb("2026"), Tb(""), "", S, F);
                Assert.Null(Run(f, "SALARYVOUCHERREPORT_Load"));
            });
        }

        [Fact]
        public void TopServiceRanksCompletedServicesByQuantityForAPosOrTheTopNForADpos()
        {
            Ui.Run(() =>
            {
                Services("Top/Bottom Service Report");
                var f = Ui.Open<TopServiceForm>(Ui.Start(), "Top Service");

                // For the POS with "Y", completed services are expected ranked by quantity: RPTS2
                // with 3 services and 900 ahead of RPTS1 with 2 and 400. The header shows 100 when
                // the count box is empty.
                f.TOPData(Cb("RPOS"), Cb(""), From, To, S, F, "Y");
                var rd = Run(f, "TopServiceForm_Load");
                Assert.Equal(@"C:\SLNREPORTS\TopServiceReport.rpt", rd.FileName);
                Assert.Equal(new[] { "RPTS2", "RPTS1" }, Col(rd, "Service"));
                Assert.Equal(new[] { "3", "2" }, Col(rd, "NoService"));
                Assert.Equal(new[] { "900", "400" }, Col(rd, "TotalAmount"));
                Assert.Equal("TOP(100) SERVICE FROM DATE " + From + " TO DATE " + To, rd.ParameterValues["HEADER"]);

                // For the DPOS with "N" and a count of 1, only the top service, RPTS2, should
                // remain, and the header shows TOP(1).
                f.TOPData(Cb("RDP"), Cb("1"), From, To, S, F, "N");
                rd = Run(f, "TopServiceForm_Load");
                Assert.Equal(new[] { "RPTS2" }, Col(rd, "Service"));
                Assert.Equal("TOP(1) SERVICE FROM DATE " + From + " TO DATE " + To, rd.ParameterValues["HEADER"]);
            });
        }

        [Fact]
        public void TransferIssueListsALocationsIssuesSummaryOrDetailedInANumericCodeRange()
        {
            Ui.Run(() =>
            {
                Reset();
                // These attribute and header rows have an empty POS_Code, since this screen works
                // by location.
                Ins("APOS_ARAttributes", "POS_Code,FIRM,Attributes,Active", "", F, "Transfer Issue", true);
                Ins("APOS_AllHeader", "POS_Code,FIRM,Report_Header", "", F, "Reports Salon");
                foreach (var code in new[] { "10", "9", "12", "11" })
                {
                    // Each item's HSN is "33" followed by its code, so code 9 gets 339 and code 12
                    // gets 3312.
                    Ins("APOS_PurchaseMaster", "Item_Code,Location,Firm,HSN", code, "RPTL", F, "33" + code);
                    // All four items share reference T1; only code 11's issue is cancelled.
                    Ins("APOS_Transfer_Issue", "Reference_No,Location,Firm,Session,Date,TISTATUS,Item_Code,Quantity", "T1", "RPTL", F, S, Today, code == "11" ? "Cancelled" : "Completed", code, "1");
                }
                var f = Ui.Open<TransferIssueTransactionForm>(Ui.Start(), "Transfer Issue Transaction");

                // Summary over all codes should list the completed issues in numeric order 9, 10,
                // 12, with the matching HSN values.
                f.TRIData("Summary", "RPTL", "", "", "Transaction Date", "", "", From, To, S, F);
                var rd = Run(f, "TransferIssueTransactionForm_Load");
                Assert.Equal(@"C:\SLNREPORTS\TransferIssueTransactionSummaryReport.rpt", rd.FileName);
                Assert.Equal(new[] { "9", "10", "12" }, Col(rd, "Item_Code"));
                Assert.Equal("339|3310|3312", string.Join("|", Col(rd, "HSN")));
                Assert.Equal("Reports Salon", rd.ParameterValues["RPHEAD"]);

                // Detailed with code range 9..10 keeps the two codes that fall inside it
                // numerically.
                f.TRIData("Detailed", "RPTL", "", "", "Transaction Date", "9", "10", From, To, S, F);
                rd = Run(f, "TransferIssueTransactionForm_Load");
                Assert.Equal(@"C:\SLNREPORTS\TransferIssueTransactionDetailedReport.rpt", rd.FileName);
                Assert.Equal(new[] { "9", "10" }, Col(rd, "Item_Code"));
            });
        }
    }
}
