using System;
using System.Configuration;
using System.Windows.Forms;

namespace POS
{
    /// <summary>
    /// The program's MDI main window. Its title carries the session, firm and working date that the
    /// screens parse ("POS -- 2026-27 ->Main Branch-@- 14/12/2026"); its menu opens each screen.
    /// </summary>
    public class Login : Form
    {
        public string session = ConfigurationManager.AppSettings["Session"];
        public string firm = ConfigurationManager.AppSettings["Firm"];
        public string userid = ConfigurationManager.AppSettings["UserId"];
        public string username = ConfigurationManager.AppSettings["UserName"];
        public string userlevel = ConfigurationManager.AppSettings["UserLevel"];
        public string date = DateTime.Today.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
        public MenuStrip menu = new MenuStrip();

        public Login()
        {
            IsMdiContainer = true;
            ClientSize = new System.Drawing.Size(1000, 700);
            WindowState = FormWindowState.Maximized;
            Text = "POS -- " + session + " ->" + firm + "-@- " + date;
            MainMenuStrip = menu;
            Controls.Add(menu);

            // reports
            // The report forms' criteria screens are not in the source: each opens on the session's dates up to the
            // working date, the first POS / location / order / employee in the database and the first option of a type.
            string rfrom = "01/04/" + session.Substring(0, 4);
            Item("Reports", "Appointment Status", () => { var f = new Report.APPOINTSTATUS(); f.GETDATA(session, firm, rfrom, date, "CONFIRMED", ReportsPos(), "", "", "OR"); Child(f); });
            Item("Reports", "Category Wise Service", () => { var f = new Report.CategoryWiseServiceSummaryDetailedForm(); f.GETDATA(ReportsCombo(ReportsPos()), ReportsCombo(""), ReportsCombo(""), rfrom, date, ReportsCombo("Summary"), session, firm, "Y"); Child(f); });
            Item("Reports", "Category Wise Service Detailed", () => { var f = new Report.CategoryWiseServiceSummaryDetailedForm(); f.GETDATA(ReportsCombo(ReportsPos()), ReportsCombo(""), ReportsCombo(""), rfrom, date, ReportsCombo("Detailed"), session, firm, "Y"); Child(f); });
            Item("Reports", "Group Wise Service", () => { var f = new Report.GroupWiseServiceSummaryDetailedForm(); f.GETDATA(ReportsCombo(ReportsPos()), ReportsCombo(""), ReportsCombo(""), rfrom, date, ReportsCombo("Summary"), session, firm, "Y"); Child(f); });
            Item("Reports", "Group Wise Service Detailed", () => { var f = new Report.GroupWiseServiceSummaryDetailedForm(); f.GETDATA(ReportsCombo(ReportsPos()), ReportsCombo(""), ReportsCombo(""), rfrom, date, ReportsCombo("Detailed"), session, firm, "Y"); Child(f); });
            Item("Reports", "Customer Package Booking", () => { var f = new Report.CustomerPackageBookingForm(); f.PACKBOOKDATA("PB", ReportsCombo(ReportsPos()), ReportsText(""), ReportsText(""), rfrom, date, session, firm); Child(f); });
            Item("Reports", "Group Wise Item Purchase", () => { var f = new Report.GroupWiseItemPurchaseReportForm(); f.GroupData(ReportsCombo(ReportsLocation()), ReportsPicker(rfrom), ReportsPicker(date), ReportsCombo(""), ReportsCombo(""), ReportsCombo("Summary"), session, firm, "Y"); Child(f); });
            Item("Reports", "Group Wise Item Purchase Detailed", () => { var f = new Report.GroupWiseItemPurchaseReportForm(); f.GroupData(ReportsCombo(ReportsLocation()), ReportsPicker(rfrom), ReportsPicker(date), ReportsCombo(""), ReportsCombo(""), ReportsCombo("Detailed"), session, firm, "Y"); Child(f); });
            Item("Reports", "Item Used In Service", () => { var f = new Report.ItemServiceUsedSummaryForm(); f.SummaryData(ReportsPos(), rfrom, date, "", "", session, firm); Child(f); });
            Item("Reports", "Job Service Item Utilization", () => { var f = new Report.JobServiceItemUtilizationForm(); f.IUData(ReportsPos(), ReportsCombo(""), ReportsCombo(""), rfrom, date, "", session, firm, "Y"); Child(f); });
            Item("Reports", "Order Reprint", () => { var o = ReportsFirst("select POS_Code, Bill_No from APOS_BillPrint where Sett_Type='ORDER' and Session=@Session and Firm=@Firm order by Bill_No"); var f = new Report.ORDERREPRINTFORM(); f.GETDATA(o[0], ReportsCombo(o[1]), "GT3-J1", "GA5-A2-PR", "True", session, firm); Child(f); });
            Item("Reports", "Salary Voucher", () => { var e = ReportsFirst("select Employee_Id, Employee_Name from AUTO_Employee where Status='Active' order by Employee_Id"); int m = int.Parse(date.Substring(3, 2)); var f = new Report.SALARYVOUCHERREPORT(); f.DATA(date, ReportsText(e[1]), ReportsText(e[0]), "", m.ToString(), ReportsCombo(System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat.GetMonthName(m)), ReportsCombo(date.Substring(6)), ReportsText(""), "", session, firm); Child(f); });
            Item("Reports", "Top Service", () => { var f = new Report.TopServiceForm(); f.TOPData(ReportsCombo(ReportsPos()), ReportsCombo(""), rfrom, date, session, firm, "Y"); Child(f); });
            Item("Reports", "Transfer Issue Transaction", () => { var f = new Report.TransferIssueTransactionForm(); f.TRIData("Summary", ReportsLocation(), "", "", "Transaction Date", "", "", rfrom, date, session, firm); Child(f); });
            Item("Reports", "Transfer Issue Transaction Detailed", () => { var f = new Report.TransferIssueTransactionForm(); f.TRIData("Detailed", ReportsLocation(), "", "", "Transaction Date", "", "", rfrom, date, session, firm); Child(f); });

            // lookup
            Item("Transactions", "Order Booking", () => Child(new OrderBooking()));
            Item("Transactions", "Transfer Internal", () => { var f = new Transfer_Internal(); f.LevelDATA(userlevel, userid); f.SNMDATA(username); Child(f); });

            // customer
            Item("Masters", "Customer Profile", () => { var f = new CustomerProfile(); f.SNMDATA(userlevel, userid, username); Child(f); });

            // items
            Item("Masters", "Item Master", () => { var f = new ItemMaster(); f.firm = firm; f.sname = username; f.suid = userid; f.date = date; f.dlcpos = "True"; Child(f); });
            Item("Transactions", "Purchase Order", () => { var f = new PurchaseOrder(); f.firm = firm; f.session = session; Child(f); });
            Item("Transactions", "Wastage", () => { var f = new Wastage(); f.firm = firm; f.session = session; Child(f); });

            // gst
            Item("GST", "GSTR1 Export", () => Child(new GSTOUTPUTREPORT()));
            Item("GST", "GSTR1 Report", () => { var f = new POS.Report.GSTB2B(); f.DATA(rfrom, date, ReportsCombo("Bill"), "B2B", session, firm, ReportsPos(), "Y", "1"); Child(f); });
            Item("GST", "GSTR1 Report B2CL", () => { var f = new POS.Report.GSTB2B(); f.DATA(rfrom, date, ReportsCombo("Bill"), "B2CL", session, firm, ReportsPos(), "Y", "1"); Child(f); });
            Item("GST", "GSTR1 Report B2CS", () => { var f = new POS.Report.GSTB2B(); f.DATA(rfrom, date, ReportsCombo("Bill"), "B2CS", session, firm, ReportsPos(), "Y", "1"); Child(f); });
            Item("GST", "GSTR1 Report HSN", () => { var f = new POS.Report.GSTB2B(); f.DATA(rfrom, date, ReportsCombo("Bill"), "HSN", session, firm, ReportsPos(), "Y", "1"); Child(f); });
            Item("GST", "GSTR1 Report CDNR", () => { var f = new POS.Report.GSTB2B(); f.DATA(rfrom, date, ReportsCombo("Bill"), "CDNR", session, firm, ReportsPos(), "Y", "1"); Child(f); });
            Item("GST", "GSTR3B Report", () => { var f = new POS.Report.GSTR3BFORM(); f.DATA(rfrom, date, ReportsCombo("Bill"), "OS", session, firm, ReportsPos(), "Y"); Child(f); });
            Item("GST", "GSTR3B IE", () => { var f = new POS.Report.GSTR3BFORM(); f.DATA(rfrom, date, ReportsCombo("Bill"), "IE", session, firm, ReportsPos(), "Y"); Child(f); });
            Item("GST", "GSTR3B OSIS", () => { var f = new POS.Report.GSTR3BFORM(); f.DATA(rfrom, date, ReportsCombo("Bill"), "OSIS", session, firm, ReportsPos(), "Y"); Child(f); });
            Item("JOB", "Customer JOB Bills", () => { var f = new JOBARR(); string pos = ReportsPos(); f.JOBBILL(ReportsCombo(pos), pos, ReportsText(ReportsFirst("select top 1 Cust_Code from APOS_Customer order by Cust_Code")[0]), session, firm); Child(f); });

            // messages
            Item("Messages", "Send Service Reminder", () => new SendServiceReminder().Show(this));
        }

        /// <summary>The first row of a query (its columns as text, empty when there is none), for a screen's plainest criteria.</summary>
        string[] ReportsFirst(string sql)
        {
            var dl = new DataLAccess();
            dl.CreateConnection();
            var da = new System.Data.SqlClient.SqlDataAdapter(sql, dl.SqlCon);
            da.SelectCommand.Parameters.AddWithValue("@Session", session);
            da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
            var t = new System.Data.DataTable();
            da.Fill(t);
            var row = new string[t.Columns.Count];
            for (int i = 0; i < row.Length; i++) row[i] = t.Rows.Count > 0 ? t.Rows[0][i].ToString() : "";
            return row;
        }

        string ReportsPos() { return ReportsFirst("select POS_Code from APOS_SaleInfo where Firm=@Firm")[0]; }
        string ReportsLocation() { return ReportsFirst("select Location from APOS_LocationAssign where Firm=@Firm")[0]; }
        static ComboBox ReportsCombo(string text) { return new ComboBox { Text = text }; }
        static TextBox ReportsText(string text) { return new TextBox { Text = text }; }
        // Mono's DateTimePicker has its Text only once its control exists.
        static DateTimePicker ReportsPicker(string text) { var p = new DateTimePicker { Value = DateTime.ParseExact(text, "dd/MM/yyyy", null) }; p.CreateControl(); return p; }

        /// <summary>Adds a menu item that opens a screen.</summary>
        void Item(string group, string text, Action open)
        {
            ToolStripMenuItem top = null;
            foreach (ToolStripMenuItem m in menu.Items)
                if (m.Text == group) top = m;
            if (top == null) menu.Items.Add(top = new ToolStripMenuItem(group));
            top.DropDownItems.Add(text, null, (s, e) => open());
        }

        /// <summary>Shows a screen as an MDI child of this window.</summary>
        public Form Child(Form f)
        {
            f.MdiParent = this;
            f.Show();
            return f;
        }
    }
}
