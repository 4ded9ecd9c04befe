#pragma warning disable 1591

using System;
using System.Windows.Forms;

namespace POS.Report
{
    /// <summary>
    /// The form holds one CrystalReportViewer docked to fill it. Its state is a connection, the
    /// adapter and table from the last query, and the filter strings stored by GETDATA. Those
    /// strings must be set before the form loads, because Load reads them only once.
    /// </summary>
    public class APPOINTSTATUS : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null here. The report
            // document shown in the viewer is closed and disposed before base.Dispose. The viewer
            // sits in Controls and is disposed through that base call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
                ShownReport.Release(crystalReportViewer1);
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(POS.Report.APPOINTSTATUS));
            this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.SuspendLayout();
            // 
            // crystalReportViewer1
            // 
            this.crystalReportViewer1.ActiveViewIndex = -1;
            this.crystalReportViewer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crystalReportViewer1.Cursor = System.Windows.Forms.Cursors.Default;
            this.crystalReportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.crystalReportViewer1.Location = new System.Drawing.Point(0, 0);
            this.crystalReportViewer1.Name = "crystalReportViewer1";
            this.crystalReportViewer1.ShowCloseButton = false;
            this.crystalReportViewer1.ShowLogo = false;
            this.crystalReportViewer1.ShowRefreshButton = false;
            this.crystalReportViewer1.Size = new System.Drawing.Size(331, 282);
            this.crystalReportViewer1.TabIndex = 0;
            this.crystalReportViewer1.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            // 
            // APPOINTSTATUS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ClientSize = new System.Drawing.Size(331, 282);
            this.Controls.Add(this.crystalReportViewer1);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.KeyPreview = true;
            this.Name = "APPOINTSTATUS";
            this.Text = "APPOINT STATUS";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.APPOINTSTATUS_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.APPOINTSTATUS_KeyDown);
            this.ResumeLayout(false);

        }

        #endregion

        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
        /// <summary>
        /// The constructor assigns a new connection, built from dlac's connection string, over this
        /// one. Every adapter created in Load is given that constructor-built connection.
        /// </summary>
        private System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection();
        /// <summary>
        /// Only two members of dlac are used here, CreateConnection and SqlCon.ConnectionString,
        /// and both only in the constructor.
        /// </summary>
        private DataLAccess dlac = new DataLAccess();
        /// <summary>
        /// Each Load branch replaces da and dt with a fresh adapter and a fresh table. dt is the
        /// table handed to the report, so after Load it holds the rows on screen.
        /// </summary>
        private System.Data.SqlClient.SqlDataAdapter da;
        private System.Data.DataSet ds;
        private System.Data.DataTable dt;
        /// <summary>
        /// These filter strings stay null until GETDATA runs. AddFilterParameters replaces null
        /// with an empty string for SQL. The header text and the string comparisons in Load see the
        /// null unchanged.
        /// </summary>
        string firm;
        string session;
        string poscode;
        /// <summary>
        /// type picks the Bill_Status branch by an exact, case-sensitive comparison with CONFIRMED,
        /// CANCELED, COMPLETED, PENDING or SALE/SERVICE. Any other value, null included, reaches
        /// the final branch of each block, which applies no status filter.
        /// </summary>
        string type;
        /// <summary>
        /// header is not passed in. Load builds it from frmdate and todate and sends it to every
        /// layout as the HEADER parameter.
        /// </summary>
        string header;
        /// <summary>
        /// frmdate and todate travel to SQL Server as text and are converted there with CONVERT
        /// style 103, so they must be written day first, as dd/mm/yyyy. A month-first value whose
        /// middle part is above 12 fails that conversion, and the resulting SqlException appears as
        /// a message box.
        /// </summary>
        string frmdate;
        string todate;
        /// <summary>
        /// The bill-number range applies only when frmorder and toorder are both non-empty. If
        /// either one is null or empty, the unranged queries run and the other value is ignored.
        /// </summary>
        string frmorder;
        string toorder;
        /// <summary>
        /// Only the exact text "OR" selects the status layouts. Any other value, null included,
        /// selects the collection layouts.
        /// </summary>
        string ortype;

        /// <summary>
        /// CreateConnection must run first so that dlac.SqlCon carries a connection string to copy.
        /// The form then gets its own SqlConnection from that string, so closing con in Load leaves
        /// dlac's connection as it was. No query runs here; data is read only when the Load event,
        /// wired inside InitializeComponent, fires on first show.
        /// </summary>
        public APPOINTSTATUS()
        {
            dlac.CreateConnection();
            con = new System.Data.SqlClient.SqlConnection(dlac.SqlCon.ConnectionString);
            InitializeComponent();
        }

        /// <summary>
        /// Only stores its arguments. It must be called after construction and before the form is
        /// shown, because Load reads these fields once; a call after the form has loaded changes
        /// nothing on screen. The argument order differs from the field order: ssn goes to session,
        /// fm to firm, tp to type, pcode to poscode and ordertype to ortype.
        /// </summary>
        public void GETDATA(string ssn, string fm, string fdt, string tdt, string tp, string pcode, string forder, string torder,string ordertype)
        {
            session = ssn;
            firm = fm;
            frmdate = fdt;
            todate = tdt;
            type = tp;
            poscode = pcode;
            frmorder = forder;
            toorder = torder;
            ortype = ordertype;
        }

        private void AddFilterParameters(System.Data.SqlClient.SqlDataAdapter adapter)
        {
            // Example: if GETDATA was never called, every parameter is an empty string. The query
            // still runs, with session, firm and POS code compared against empty text.
            adapter.SelectCommand.Parameters.AddWithValue("@frmdate", frmdate ?? string.Empty);
            adapter.SelectCommand.Parameters.AddWithValue("@todate", todate ?? string.Empty);
            adapter.SelectCommand.Parameters.AddWithValue("@session", session ?? string.Empty);
            adapter.SelectCommand.Parameters.AddWithValue("@firm", firm ?? string.Empty);
            adapter.SelectCommand.Parameters.AddWithValue("@poscode", poscode ?? string.Empty);
            adapter.SelectCommand.Parameters.AddWithValue("@frmorder", frmorder ?? string.Empty);
            adapter.SelectCommand.Parameters.AddWithValue("@toorder", toorder ?? string.Empty);
        }

        /// <summary>
        /// Runs once, when the form is first shown. After building the header it walks a fixed
        /// tree: ortype chooses the status or collection block, the bill range chooses unranged or
        /// ranged, and type chooses one of six queries. That makes 24 branches. Each branch makes
        /// the same four moves in order: set the SQL text, attach the parameters and fill dt, load
        /// the .rpt and give it dt plus FIRM and HEADER, then assign it to the viewer.
        /// </summary>
        private void APPOINTSTATUS_Load(object sender, EventArgs e)
        {
            try
            {
                // Concatenation turns null into empty text, so without GETDATA the header reads
                // "ORDER STATUS FROM  TO ". The same header goes to the collection and sale
                // layouts as well.
                header = "ORDER STATUS FROM " + frmdate + " TO " + todate;

                // The comparison is case-sensitive, so "or" or " OR" sends the request to the
                // collection block instead.
                if (ortype == "OR")
                {
                    // Example: frmorder "100" with toorder "" counts as no range, and every bill
                    // in the date range is listed. The ranged queries below run only when both
                    // values are present.
                    if (string.IsNullOrEmpty(frmorder) || string.IsNullOrEmpty(toorder))
                    {
                        // The status CONFIRMED query selects Item_Rate and leaves out
                        // ServiceStatus, unlike the COMPLETED, PENDING and fallback queries, which
                        // select SubTotal and ServiceStatus.
                        if (type == "CONFIRMED")
                        {
                            string ord;
                            // The inner join to APOS_Billing gives one row per line of a bill, so
                            // bill-level values such as BPAMT, Paid_Amt and Bal_Amt repeat on each
                            // line. A bill with no APOS_Billing rows, or with no matching
                            // APOS_Customer row, is left out. Amount is renamed BPAMT, so that is
                            // the column name dt carries. Both date bounds convert to midnight, so
                            // a Date on the end day matches only if its time part is midnight.
                            ord = @"select APOS_Billing.Item_Description,APOS_Billing.Item_Rate,APOS_Billing.BookingDate,APOS_Billing.Staff,APOS_Billing.FromTime,APOS_Billing.ToTime,APOS_BillPrint.Bill_No,APOS_BillPrint.Cust_Code,APOS_BillPrint.MobileNo,APOS_BillPrint.Amount as BPAMT,APOS_BillPrint.Paid_Amt,
APOS_BillPrint.Bal_Amt,APOS_BillPrint.Bill_Status,APOS_BillPrint.Sett_Mode,APOS_BillPrint.DiscCoupon,APOS_BillPrint.DiscCouponCode,APOS_BillPrint.Date,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,
    APOS_Customer.Cust_City from APOS_BillPrint INNER JOIN APOS_Billing ON APOS_BillPrint.Bill_No=APOS_Billing.Bill_No INNER JOIN APOS_Customer on APOS_BillPrint.Cust_Code=APOS_Customer.Cust_Code where APOS_BillPrint.Date between Convert(DateTime,@frmdate,103) and Convert(DateTime,@todate,103) and APOS_BillPrint.Sett_Type='ORDER' and APOS_BillPrint.Session=@session and APOS_BillPrint.Firm=@firm and APOS_BillPrint.POS_Code=@poscode and APOS_BillPrint.Bill_Status='Confirmed'";

                            // Fill opens con when it is closed and closes it again afterwards, so
                            // no explicit Open is needed. The parameters have to be attached
                            // before Fill because Fill is what runs the command.
                            da = new System.Data.SqlClient.SqlDataAdapter(ord, con);
                            AddFilterParameters(da);
                            dt = new System.Data.DataTable();
                            da.Fill(dt);

                            CrystalDecisions.CrystalReports.Engine.ReportDocument rd;
                            rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                            // The path is fixed and absolute. If the file is missing or cannot be
                            // read, Load throws, the general catch shows the message, and the
                            // viewer gets no report.
                            rd.Load(@"C:\SLNREPORTS\APPOINTSTATUS.rpt");
                            // The report takes its rows from dt, so the fields in the layout are
                            // matched against dt's column names, the BPAMT alias included.
                            rd.SetDataSource(dt);
                            // The layout must declare parameters named FIRM and HEADER. A name it
                            // does not declare makes SetParameterValue throw, and that exception
                            // lands in the general catch.
                            rd.SetParameterValue("FIRM", firm);
                            rd.SetParameterValue("HEADER", header);
                            // ReportSource is assigned last, so the viewer only ever receives a
                            // document that already has its data and both parameters. An exception
                            // in any earlier step leaves the viewer with no report.
                            crystalReportViewer1.ReportSource = rd;
                        }
                        else if (type == "CANCELED")
                        {
                            string ord;
                            // The unranged CANCELED query selects Item_Rate together with
                            // ServiceStatus. The ranged CANCELED query further down selects
                            // SubTotal instead, so the same layout receives different columns
                            // depending on whether a bill range was given.
                            ord = @"select APOS_Billing.Item_Description,APOS_Billing.Item_Rate,APOS_Billing.BookingDate,APOS_Billing.Staff,APOS_Billing.ServiceStatus,APOS_Billing.FromTime,APOS_Billing.ToTime,APOS_BillPrint.Bill_No,APOS_BillPrint.Cust_Code,APOS_BillPrint.MobileNo,APOS_BillPrint.Amount as BPAMT,APOS_BillPrint.Paid_Amt,
APOS_BillPrint.Bal_Amt,APOS_BillPrint.Bill_Status,APOS_BillPrint.Sett_Mode,APOS_BillPrint.DiscCoupon,APOS_BillPrint.DiscCouponCode,APOS_BillPrint.Date,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,
    APOS_Customer.Cust_City from APOS_BillPrint INNER JOIN APOS_Billing ON APOS_BillPrint.Bill_No=APOS_Billing.Bill_No INNER JOIN APOS_Customer on APOS_BillPrint.Cust_Code=APOS_Customer.Cust_Code where APOS_BillPrint.Date between Convert(DateTime,@frmdate,103) and Convert(DateTime,@todate,103) and APOS_BillPrint.Sett_Type='ORDER' and APOS_BillPrint.Session=@session and APOS_BillPrint.Firm=@firm and APOS_BillPrint.POS_Code=@poscode and APOS_BillPrint.Bill_Status='Canceled'";

                            da = new System.Data.SqlClient.SqlDataAdapter(ord, con);
                            AddFilterParameters(da);
                            dt = new System.Data.DataTable();
                            da.Fill(dt);

                            CrystalDecisions.CrystalReports.Engine.ReportDocument rd;
                            rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                            rd.Load(@"C:\SLNREPORTS\APPOINTSTATUS.rpt");
                            rd.SetDataSource(dt);
                            rd.SetParameterValue("FIRM", firm);
                            rd.SetParameterValue("HEADER", header);
                            crystalReportViewer1.ReportSource = rd;
                        }
                        else if (type == "COMPLETED")
                        {
                            string ord;
                            // Same joins and filters as CONFIRMED, but with SubTotal and
                            // ServiceStatus in place of Item_Rate, and the Bill_Status literal
                            // 'Completed'.
                            ord = @"select APOS_Billing.Item_Description,APOS_Billing.SubTotal,APOS_Billing.BookingDate,APOS_Billing.Staff,APOS_Billing.ServiceStatus,APOS_Billing.FromTime,APOS_Billing.ToTime,APOS_BillPrint.Bill_No,APOS_BillPrint.Cust_Code,APOS_BillPrint.MobileNo,APOS_BillPrint.Amount as BPAMT,APOS_BillPrint.Paid_Amt,
APOS_BillPrint.Bal_Amt,APOS_BillPrint.Bill_Status,APOS_BillPrint.Sett_Mode,APOS_BillPrint.DiscCoupon,APOS_BillPrint.DiscCouponCode,APOS_BillPrint.Date,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,
    APOS_Customer.Cust_City from APOS_BillPrint INNER JOIN APOS_Billing ON APOS_BillPrint.Bill_No=APOS_Billing.Bill_No INNER JOIN APOS_Customer on APOS_BillPrint.Cust_Code=APOS_Customer.Cust_Code where APOS_BillPrint.Date between Convert(DateTime,@frmdate,103) and Convert(DateTime,@todate,103) and APOS_BillPrint.Sett_Type='ORDER' and APOS_BillPrint.Session=@session and APOS_BillPrint.Firm=@firm and APOS_BillPrint.POS_Code=@poscode and APOS_BillPrint.Bill_Status='Completed'";

                            da = new System.Data.SqlClient.SqlDataAdapter(ord, con);
                            AddFilterParameters(da);
                            dt = new System.Data.DataTable();
                            da.Fill(dt);

                            CrystalDecisions.CrystalReports.Engine.ReportDocument rd;
                            rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                            rd.Load(@"C:\SLNREPORTS\APPOINTSTATUS.rpt");
                            rd.SetDataSource(dt);
                            rd.SetParameterValue("FIRM", firm);
                            rd.SetParameterValue("HEADER", header);
                            crystalReportViewer1.ReportSource = rd;
                        }
                        else if (type == "PENDING")
                        {
                            string ord;
                            // Unlike every other branch in this block, this date range is tested
                            // on APOS_Billing.Date, the line row's date, and not on
                            // APOS_BillPrint.Date. Each line of a pending bill is therefore kept
                            // or dropped by its own date. The ranged PENDING query tests
                            // APOS_BillPrint.Date instead.
                            ord = @"select APOS_Billing.Item_Description,APOS_Billing.SubTotal,APOS_Billing.BookingDate,APOS_Billing.Staff,APOS_Billing.ServiceStatus,APOS_Billing.FromTime,APOS_Billing.ToTime,APOS_BillPrint.Bill_No,APOS_BillPrint.Cust_Code,APOS_BillPrint.MobileNo,APOS_BillPrint.Amount as BPAMT,APOS_BillPrint.Paid_Amt,
APOS_BillPrint.Bal_Amt,APOS_BillPrint.Bill_Status,APOS_BillPrint.Sett_Mode,APOS_BillPrint.DiscCoupon,APOS_BillPrint.DiscCouponCode,APOS_BillPrint.Date,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,
    APOS_Customer.Cust_City from APOS_BillPrint INNER JOIN APOS_Billing ON APOS_BillPrint.Bill_No=APOS_Billing.Bill_No INNER JOIN APOS_Customer on APOS_BillPrint.Cust_Code=APOS_Customer.Cust_Code where APOS_Billing.Date between Convert(DateTime,@frmdate,103) and Convert(DateTime,@todate,103) and APOS_BillPrint.Sett_Type='ORDER' and APOS_BillPrint.Session=@session and APOS_BillPrint.Firm=@firm and APOS_BillPrint.POS_Code=@poscode and APOS_BillPrint.Bill_Status='Pending'";

                            da = new System.Data.SqlClient.SqlDataAdapter(ord, con);
                            AddFilterParameters(da);
                            dt = new System.Data.DataTable();
                            da.Fill(dt);

                            CrystalDecisions.CrystalReports.Engine.ReportDocument rd;
                            rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                            rd.Load(@"C:\SLNREPORTS\APPOINTSTATUS.rpt");
                            rd.SetDataSource(dt);
                            rd.SetParameterValue("FIRM", firm);
                            rd.SetParameterValue("HEADER", header);
                            crystalReportViewer1.ReportSource = rd;
                        }
                        else if (type == "SALE/SERVICE")
                        {
                            // This query has no status filter and no APOS_Billing join. Each
                            // APOS_BillPrint row appears once per matching customer row, whatever
                            // its Bill_Status, and bills that have no line rows are included too.
                            // The result carries no line columns such as Item_Description or
                            // Staff.
                            string ord = "select APOS_BillPrint.Bill_No,APOS_BillPrint.Cust_Code,APOS_BillPrint.MobileNo,APOS_BillPrint.Amount as BPAMT,APOS_BillPrint.Paid_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Bill_Status,APOS_BillPrint.Sett_Mode,APOS_BillPrint.DiscCoupon,APOS_BillPrint.DiscCouponCode,APOS_BillPrint.Date,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City from APOS_BillPrint  INNER JOIN APOS_Customer on APOS_BillPrint.Cust_Code=APOS_Customer.Cust_Code where APOS_BillPrint.Date between Convert(DateTime,@frmdate,103) and Convert(DateTime,@todate,103) and APOS_BillPrint.Sett_Type='ORDER' and APOS_BillPrint.Session=@session and APOS_BillPrint.Firm=@firm and APOS_BillPrint.POS_Code=@poscode";

                            da = new System.Data.SqlClient.SqlDataAdapter(ord, con);
                            AddFilterParameters(da);
                            dt = new System.Data.DataTable();
                            da.Fill(dt);

                            CrystalDecisions.CrystalReports.Engine.ReportDocument rd;
                            rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                            // The sale layout receives bill-level columns only, which is why
                            // SALE/SERVICE loads this file instead of APPOINTSTATUS.rpt.
                            rd.Load(@"C:\SLNREPORTS\APPOINTSALE.rpt");
                            rd.SetDataSource(dt);
                            rd.SetParameterValue("FIRM", firm);
                            rd.SetParameterValue("HEADER", header);
                            crystalReportViewer1.ReportSource = rd;
                        }
                        else
                        {
                            string ord;
                            // Reached for any type not matched above, null included. With no
                            // Bill_Status filter, bills of every status appear, one row per bill
                            // line, with SubTotal and ServiceStatus.
                            ord = @"select APOS_Billing.Item_Description,APOS_Billing.SubTotal,APOS_Billing.BookingDate,APOS_Billing.Staff,APOS_Billing.ServiceStatus,APOS_Billing.FromTime,APOS_Billing.ToTime,APOS_BillPrint.Bill_No,APOS_BillPrint.Cust_Code,APOS_BillPrint.MobileNo,APOS_BillPrint.Amount as BPAMT,APOS_BillPrint.Paid_Amt,
APOS_BillPrint.Bal_Amt,APOS_BillPrint.Bill_Status,APOS_BillPrint.Sett_Mode,APOS_BillPrint.DiscCoupon,APOS_BillPrint.DiscCouponCode,APOS_BillPrint.Date,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,
    APOS_Customer.Cust_City from APOS_BillPrint INNER JOIN APOS_Billing ON APOS_BillPrint.Bill_No=APOS_Billing.Bill_No INNER JOIN APOS_Customer on APOS_BillPrint.Cust_Code=APOS_Customer.Cust_Code where APOS_BillPrint.Date between Convert(DateTime,@frmdate,103) and Convert(DateTime,@todate,103) and APOS_BillPrint.Sett_Type='ORDER' and APOS_BillPrint.Session=@session and APOS_BillPrint.Firm=@firm and APOS_BillPrint.POS_Code=@poscode ";

                            da = new System.Data.SqlClient.SqlDataAdapter(ord, con);
                            AddFilterParameters(da);
                            dt = new System.Data.DataTable();
                            da.Fill(dt);

                            CrystalDecisions.CrystalReports.Engine.ReportDocument rd;
                            rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                            rd.Load(@"C:\SLNREPORTS\APPOINTSTATUS.rpt");
                            rd.SetDataSource(dt);
                            rd.SetParameterValue("FIRM", firm);
                            rd.SetParameterValue("HEADER", header);
                            crystalReportViewer1.ReportSource = rd;
                        }
                    }
                    else
                    {
                        // Both frmorder and toorder are non-empty here. Each query below adds
                        // "Bill_No between @frmorder and @toorder", which is inclusive at both
                        // ends, on top of the same date, type, session, firm and POS filters.
                        if (type == "CONFIRMED")
                        {
                            string ord;
                            // Example: frmorder "5" and toorder "9" keep bills 5 through 9 when
                            // Bill_No compares as a number. Both bounds are sent as text, so how
                            // they compare depends on the type of the Bill_No column.
                            ord = @"select APOS_Billing.Item_Description,APOS_Billing.Item_Rate,APOS_Billing.BookingDate,APOS_Billing.Staff,APOS_Billing.FromTime,APOS_Billing.ToTime,APOS_BillPrint.Bill_No,APOS_BillPrint.Cust_Code,APOS_BillPrint.MobileNo,APOS_BillPrint.Amount as BPAMT,APOS_BillPrint.Paid_Amt,
APOS_BillPrint.Bal_Amt,APOS_BillPrint.Bill_Status,APOS_BillPrint.Sett_Mode,APOS_BillPrint.DiscCoupon,APOS_BillPrint.DiscCouponCode,APOS_BillPrint.Date,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,
    APOS_Customer.Cust_City from APOS_BillPrint INNER JOIN APOS_Billing ON APOS_BillPrint.Bill_No=APOS_Billing.Bill_No INNER JOIN APOS_Customer on APOS_BillPrint.Cust_Code=APOS_Customer.Cust_Code where APOS_BillPrint.Date between Convert(DateTime,@frmdate,103) and Convert(DateTime,@todate,103) and APOS_BillPrint.Sett_Type='ORDER' and APOS_BillPrint.Session=@session and APOS_BillPrint.Firm=@firm and APOS_BillPrint.POS_Code=@poscode and APOS_BillPrint.Bill_Status='Confirmed' and APOS_BillPrint.Bill_No between @frmorder and @toorder";

                            da = new System.Data.SqlClient.SqlDataAdapter(ord, con);
                            AddFilterParameters(da);
                            dt = new System.Data.DataTable();
                            da.Fill(dt);

                            CrystalDecisions.CrystalReports.Engine.ReportDocument rd;
                            rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                            rd.Load(@"C:\SLNREPORTS\APPOINTSTATUS.rpt");
                            rd.SetDataSource(dt);
                            rd.SetParameterValue("FIRM", firm);
                            rd.SetParameterValue("HEADER", header);
                            crystalReportViewer1.ReportSource = rd;
                        }
                        else if (type == "CANCELED")
                        {
                            string ord;
                            // This ranged CANCELED query selects SubTotal, where the unranged
                            // CANCELED query above selects Item_Rate.
                            ord = @"select APOS_Billing.Item_Description,APOS_Billing.SubTotal,APOS_Billing.BookingDate,APOS_Billing.Staff,APOS_Billing.ServiceStatus,APOS_Billing.FromTime,APOS_Billing.ToTime,APOS_BillPrint.Bill_No,APOS_BillPrint.Cust_Code,APOS_BillPrint.MobileNo,APOS_BillPrint.Amount as BPAMT,APOS_BillPrint.Paid_Amt,
APOS_BillPrint.Bal_Amt,APOS_BillPrint.Bill_Status,APOS_BillPrint.Sett_Mode,APOS_BillPrint.DiscCoupon,APOS_BillPrint.DiscCouponCode,APOS_BillPrint.Date,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,
    APOS_Customer.Cust_City from APOS_BillPrint INNER JOIN APOS_Billing ON APOS_BillPrint.Bill_No=APOS_Billing.Bill_No INNER JOIN APOS_Customer on APOS_BillPrint.Cust_Code=APOS_Customer.Cust_Code where APOS_BillPrint.Date between Convert(DateTime,@frmdate,103) and Convert(DateTime,@todate,103) and APOS_BillPrint.Sett_Type='ORDER' and APOS_BillPrint.Session=@session and APOS_BillPrint.Firm=@firm and APOS_BillPrint.POS_Code=@poscode and APOS_BillPrint.Bill_Status='Canceled' and APOS_BillPrint.Bill_No between @frmorder and @toorder";

                            da = new System.Data.SqlClient.SqlDataAdapter(ord, con);
                            // This call supplies @frmorder and @toorder, which this SQL text now
                            // uses; they are the raw strings passed to GETDATA.
                            AddFilterParameters(da);
                            dt = new System.Data.DataTable();
                            da.Fill(dt);

                            CrystalDecisions.CrystalReports.Engine.ReportDocument rd;
                            rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                            rd.Load(@"C:\SLNREPORTS\APPOINTSTATUS.rpt");
                            rd.SetDataSource(dt);
                            rd.SetParameterValue("FIRM", firm);
                            rd.SetParameterValue("HEADER", header);
                            crystalReportViewer1.ReportSource = rd;
                        }
                        else if (type == "COMPLETED")
                        {
                            string ord;
                            ord = @"select APOS_Billing.Item_Description,APOS_Billing.SubTotal,APOS_Billing.BookingDate,APOS_Billing.Staff,APOS_Billing.ServiceStatus,APOS_Billing.FromTime,APOS_Billing.ToTime,APOS_BillPrint.Bill_No,APOS_BillPrint.Cust_Code,APOS_BillPrint.MobileNo,APOS_BillPrint.Amount as BPAMT,APOS_BillPrint.Paid_Amt,
APOS_BillPrint.Bal_Amt,APOS_BillPrint.Bill_Status,APOS_BillPrint.Sett_Mode,APOS_BillPrint.DiscCoupon,APOS_BillPrint.DiscCouponCode,APOS_BillPrint.Date,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,
    APOS_Customer.Cust_City from APOS_BillPrint INNER JOIN APOS_Billing ON APOS_BillPrint.Bill_No=APOS_Billing.Bill_No INNER JOIN APOS_Customer on APOS_BillPrint.Cust_Code=APOS_Customer.Cust_Code where APOS_BillPrint.Date between Convert(DateTime,@frmdate,103) and Convert(DateTime,@todate,103) and APOS_BillPrint.Sett_Type='ORDER' and APOS_BillPrint.Session=@session and APOS_BillPrint.Firm=@firm and APOS_BillPrint.POS_Code=@poscode and APOS_BillPrint.Bill_Status='Completed' and APOS_BillPrint.Bill_No between @frmorder and @toorder";

                            da = new System.Data.SqlClient.SqlDataAdapter(ord, con);
                            AddFilterParameters(da);
                            dt = new System.Data.DataTable();
                            da.Fill(dt);

                            CrystalDecisions.CrystalReports.Engine.ReportDocument rd;
                            rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                            rd.Load(@"C:\SLNREPORTS\APPOINTSTATUS.rpt");
                            rd.SetDataSource(dt);
                            rd.SetParameterValue("FIRM", firm);
                            rd.SetParameterValue("HEADER", header);
                            crystalReportViewer1.ReportSource = rd;
                        }
                        else if (type == "PENDING")
                        {
                            string ord;
                            // In the ranged PENDING query the date filter is back on
                            // APOS_BillPrint.Date. A pending bill is kept or dropped by the bill's
                            // own date rather than by each line's date.
                            ord = @"select APOS_Billing.Item_Description,APOS_Billing.SubTotal,APOS_Billing.BookingDate,APOS_Billing.Staff,APOS_Billing.ServiceStatus,APOS_Billing.FromTime,APOS_Billing.ToTime,APOS_BillPrint.Bill_No,APOS_BillPrint.Cust_Code,APOS_BillPrint.MobileNo,APOS_BillPrint.Amount as BPAMT,APOS_BillPrint.Paid_Amt,
APOS_BillPrint.Bal_Amt,APOS_BillPrint.Bill_Status,APOS_BillPrint.Sett_Mode,APOS_BillPrint.DiscCoupon,APOS_BillPrint.DiscCouponCode,APOS_BillPrint.Date,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,
    APOS_Customer.Cust_City from APOS_BillPrint INNER JOIN APOS_Billing ON APOS_BillPrint.Bill_No=APOS_Billing.Bill_No INNER JOIN APOS_Customer on APOS_BillPrint.Cust_Code=APOS_Customer.Cust_Code where APOS_BillPrint.Date between Convert(DateTime,@frmdate,103) and Convert(DateTime,@todate,103) and APOS_BillPrint.Sett_Type='ORDER' and APOS_BillPrint.Session=@session and APOS_BillPrint.Firm=@firm and APOS_BillPrint.POS_Code=@poscode and APOS_BillPrint.Bill_Status='Pending' and APOS_BillPrint.Bill_No between @frmorder and @toorder";

                            da = new System.Data.SqlClient.SqlDataAdapter(ord, con);
                            AddFilterParameters(da);
                            dt = new System.Data.DataTable();
                            da.Fill(dt);

                            CrystalDecisions.CrystalReports.Engine.ReportDocument rd;
                            rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                            rd.Load(@"C:\SLNREPORTS\APPOINTSTATUS.rpt");
                            rd.SetDataSource(dt);
                            rd.SetParameterValue("FIRM", firm);
                            rd.SetParameterValue("HEADER", header);
                            crystalReportViewer1.ReportSource = rd;
                        }
                        else if (type == "SALE/SERVICE")
                        {
                            // Same bill-level columns and the same APPOINTSALE.rpt as the unranged
                            // SALE/SERVICE branch; the only filter added is the bill range.
                            string ord = "select APOS_BillPrint.Bill_No,APOS_BillPrint.Cust_Code,APOS_BillPrint.MobileNo,APOS_BillPrint.Amount as BPAMT,APOS_BillPrint.Paid_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Bill_Status,APOS_BillPrint.Sett_Mode,APOS_BillPrint.DiscCoupon,APOS_BillPrint.DiscCouponCode,APOS_BillPrint.Date,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City from APOS_BillPrint  INNER JOIN APOS_Customer on APOS_BillPrint.Cust_Code=APOS_Customer.Cust_Code where APOS_BillPrint.Date between Convert(DateTime,@frmdate,103) and Convert(DateTime,@todate,103) and APOS_BillPrint.Sett_Type='ORDER' and APOS_BillPrint.Session=@session and APOS_BillPrint.Firm=@firm and APOS_BillPrint.POS_Code=@poscode  and APOS_BillPrint.Bill_No between @frmorder and @toorder";

                            da = new System.Data.SqlClient.SqlDataAdapter(ord, con);
                            AddFilterParameters(da);
                            dt = new System.Data.DataTable();
                            da.Fill(dt);

                            CrystalDecisions.CrystalReports.Engine.ReportDocument rd;
                            rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                            rd.Load(@"C:\SLNREPORTS\APPOINTSALE.rpt");
                            rd.SetDataSource(dt);
                            rd.SetParameterValue("FIRM", firm);
                            rd.SetParameterValue("HEADER", header);
                            crystalReportViewer1.ReportSource = rd;
                        }
                        else
                        {
                            string ord;
                            // Bills of every status inside the bill range, listed line by line
                            // with SubTotal and ServiceStatus.
                            ord = @"select APOS_Billing.Item_Description,APOS_Billing.SubTotal,APOS_Billing.BookingDate,APOS_Billing.Staff,APOS_Billing.ServiceStatus,APOS_Billing.FromTime,APOS_Billing.ToTime,APOS_BillPrint.Bill_No,APOS_BillPrint.Cust_Code,APOS_BillPrint.MobileNo,APOS_BillPrint.Amount as BPAMT,APOS_BillPrint.Paid_Amt,
APOS_BillPrint.Bal_Amt,APOS_BillPrint.Bill_Status,APOS_BillPrint.Sett_Mode,APOS_BillPrint.DiscCoupon,APOS_BillPrint.DiscCouponCode,APOS_BillPrint.Date,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,
    APOS_Customer.Cust_City from APOS_BillPrint INNER JOIN APOS_Billing ON APOS_BillPrint.Bill_No=APOS_Billing.Bill_No INNER JOIN APOS_Customer on APOS_BillPrint.Cust_Code=APOS_Customer.Cust_Code where APOS_BillPrint.Date between Convert(DateTime,@frmdate,103) and Convert(DateTime,@todate,103) and APOS_BillPrint.Sett_Type='ORDER' and APOS_BillPrint.Session=@session and APOS_BillPrint.Firm=@firm and APOS_BillPrint.POS_Code=@poscode and APOS_BillPrint.Bill_No between @frmorder and @toorder";

                            da = new System.Data.SqlClient.SqlDataAdapter(ord, con);
                            AddFilterParameters(da);
                            dt = new System.Data.DataTable();
                            da.Fill(dt);

                            CrystalDecisions.CrystalReports.Engine.ReportDocument rd;
                            rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                            rd.Load(@"C:\SLNREPORTS\APPOINTSTATUS.rpt");
                            rd.SetDataSource(dt);
                            rd.SetParameterValue("FIRM", firm);
                            rd.SetParameterValue("HEADER", header);
                            crystalReportViewer1.ReportSource = rd;
                        }
                    }
                }
                else
                {
                    // Collection layouts. The filters are the same as in the status block, but
                    // every branch here renders APPOINTCOLLECTION.rpt except SALE/SERVICE.
                    if (string.IsNullOrEmpty(frmorder) || string.IsNullOrEmpty(toorder))
                    {
                        // Every SQL text in the collection block is the same as its twin in the
                        // status block, including the unranged CANCELED Item_Rate column and the
                        // unranged PENDING APOS_Billing.Date filter. Only the layout file differs,
                        // so a change to one twin's query leaves the other layout showing the old
                        // columns or filter.
                        if (type == "CONFIRMED")
                        {
                            string ord;
                            ord = @"select APOS_Billing.Item_Description,APOS_Billing.Item_Rate,APOS_Billing.BookingDate,APOS_Billing.Staff,APOS_Billing.FromTime,APOS_Billing.ToTime,APOS_BillPrint.Bill_No,APOS_BillPrint.Cust_Code,APOS_BillPrint.MobileNo,APOS_BillPrint.Amount as BPAMT,APOS_BillPrint.Paid_Amt,
APOS_BillPrint.Bal_Amt,APOS_BillPrint.Bill_Status,APOS_BillPrint.Sett_Mode,APOS_BillPrint.DiscCoupon,APOS_BillPrint.DiscCouponCode,APOS_BillPrint.Date,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,
    APOS_Customer.Cust_City from APOS_BillPrint INNER JOIN APOS_Billing ON APOS_BillPrint.Bill_No=APOS_Billing.Bill_No INNER JOIN APOS_Customer on APOS_BillPrint.Cust_Code=APOS_Customer.Cust_Code where APOS_BillPrint.Date between Convert(DateTime,@frmdate,103) and Convert(DateTime,@todate,103) and APOS_BillPrint.Sett_Type='ORDER' and APOS_BillPrint.Session=@session and APOS_BillPrint.Firm=@firm and APOS_BillPrint.POS_Code=@poscode and APOS_BillPrint.Bill_Status='Confirmed'";

                            da = new System.Data.SqlClient.SqlDataAdapter(ord, con);
                            AddFilterParameters(da);
                            dt = new System.Data.DataTable();
                            da.Fill(dt);

                            CrystalDecisions.CrystalReports.Engine.ReportDocument rd;
                            rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                            // APPOINTCOLLECTION.rpt receives exactly the columns that
                            // APPOINTSTATUS.rpt receives for the same type and range, and it also
                            // takes the FIRM and HEADER parameters.
                            rd.Load(@"C:\SLNREPORTS\APPOINTCOLLECTION.rpt");
                            rd.SetDataSource(dt);
                            rd.SetParameterValue("FIRM", firm);
                            rd.SetParameterValue("HEADER", header);
                            crystalReportViewer1.ReportSource = rd;
                        }
                        else if (type == "CANCELED")
                        {
                            string ord;
                            ord = @"select APOS_Billing.Item_Description,APOS_Billing.Item_Rate,APOS_Billing.BookingDate,APOS_Billing.Staff,APOS_Billing.ServiceStatus,APOS_Billing.FromTime,APOS_Billing.ToTime,APOS_BillPrint.Bill_No,APOS_BillPrint.Cust_Code,APOS_BillPrint.MobileNo,APOS_BillPrint.Amount as BPAMT,APOS_BillPrint.Paid_Amt,
APOS_BillPrint.Bal_Amt,APOS_BillPrint.Bill_Status,APOS_BillPrint.Sett_Mode,APOS_BillPrint.DiscCoupon,APOS_BillPrint.DiscCouponCode,APOS_BillPrint.Date,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,
    APOS_Customer.Cust_City from APOS_BillPrint INNER JOIN APOS_Billing ON APOS_BillPrint.Bill_No=APOS_Billing.Bill_No INNER JOIN APOS_Customer on APOS_BillPrint.Cust_Code=APOS_Customer.Cust_Code where APOS_BillPrint.Date between Convert(DateTime,@frmdate,103) and Convert(DateTime,@todate,103) and APOS_BillPrint.Sett_Type='ORDER' and APOS_BillPrint.Session=@session and APOS_BillPrint.Firm=@firm and APOS_BillPrint.POS_Code=@poscode and APOS_BillPrint.Bill_Status='Canceled'";

                            da = new System.Data.SqlClient.SqlDataAdapter(ord, con);
                            AddFilterParameters(da);
                            dt = new System.Data.DataTable();
                            da.Fill(dt);

                            CrystalDecisions.CrystalReports.Engine.ReportDocument rd;
                            rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                            rd.Load(@"C:\SLNREPORTS\APPOINTCOLLECTION.rpt");
                            rd.SetDataSource(dt);
                            rd.SetParameterValue("FIRM", firm);
                            rd.SetParameterValue("HEADER", header);
                            crystalReportViewer1.ReportSource = rd;
                        }
                        else if (type == "COMPLETED")
                        {
                            string ord;
                            ord = @"select APOS_Billing.Item_Description,APOS_Billing.SubTotal,APOS_Billing.BookingDate,APOS_Billing.Staff,APOS_Billing.ServiceStatus,APOS_Billing.FromTime,APOS_Billing.ToTime,APOS_BillPrint.Bill_No,APOS_BillPrint.Cust_Code,APOS_BillPrint.MobileNo,APOS_BillPrint.Amount as BPAMT,APOS_BillPrint.Paid_Amt,
APOS_BillPrint.Bal_Amt,APOS_BillPrint.Bill_Status,APOS_BillPrint.Sett_Mode,APOS_BillPrint.DiscCoupon,APOS_BillPrint.DiscCouponCode,APOS_BillPrint.Date,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,
    APOS_Customer.Cust_City from APOS_BillPrint INNER JOIN APOS_Billing ON APOS_BillPrint.Bill_No=APOS_Billing.Bill_No INNER JOIN APOS_Customer on APOS_BillPrint.Cust_Code=APOS_Customer.Cust_Code where APOS_BillPrint.Date between Convert(DateTime,@frmdate,103) and Convert(DateTime,@todate,103) and APOS_BillPrint.Sett_Type='ORDER' and APOS_BillPrint.Session=@session and APOS_BillPrint.Firm=@firm and APOS_BillPrint.POS_Code=@poscode and APOS_BillPrint.Bill_Status='Completed'";

                            da = new System.Data.SqlClient.SqlDataAdapter(ord, con);
                            AddFilterParameters(da);
                            dt = new System.Data.DataTable();
                            da.Fill(dt);

                            CrystalDecisions.CrystalReports.Engine.ReportDocument rd;
                            rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                            rd.Load(@"C:\SLNREPORTS\APPOINTCOLLECTION.rpt");
                            rd.SetDataSource(dt);
                            rd.SetParameterValue("FIRM", firm);
                            rd.SetParameterValue("HEADER", header);
                            crystalReportViewer1.ReportSource = rd;
                        }
                        else if (type == "PENDING")
                        {
                            string ord;
                            // As in the status block, the unranged PENDING query filters on
                            // APOS_Billing.Date, so line rows are tested by their own date.
                            ord = @"select APOS_Billing.Item_Description,APOS_Billing.SubTotal,APOS_Billing.BookingDate,APOS_Billing.Staff,APOS_Billing.ServiceStatus,APOS_Billing.FromTime,APOS_Billing.ToTime,APOS_BillPrint.Bill_No,APOS_BillPrint.Cust_Code,APOS_BillPrint.MobileNo,APOS_BillPrint.Amount as BPAMT,APOS_BillPrint.Paid_Amt,
APOS_BillPrint.Bal_Amt,APOS_BillPrint.Bill_Status,APOS_BillPrint.Sett_Mode,APOS_BillPrint.DiscCoupon,APOS_BillPrint.DiscCouponCode,APOS_BillPrint.Date,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,
    APOS_Customer.Cust_City from APOS_BillPrint INNER JOIN APOS_Billing ON APOS_BillPrint.Bill_No=APOS_Billing.Bill_No INNER JOIN APOS_Customer on APOS_BillPrint.Cust_Code=APOS_Customer.Cust_Code where APOS_Billing.Date between Convert(DateTime,@frmdate,103) and Convert(DateTime,@todate,103) and APOS_BillPrint.Sett_Type='ORDER' and APOS_BillPrint.Session=@session and APOS_BillPrint.Firm=@firm and APOS_BillPrint.POS_Code=@poscode and APOS_BillPrint.Bill_Status='Pending'";

                            da = new System.Data.SqlClient.SqlDataAdapter(ord, con);
                            AddFilterParameters(da);
                            dt = new System.Data.DataTable();
                            da.Fill(dt);

                            CrystalDecisions.CrystalReports.Engine.ReportDocument rd;
                            rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                            rd.Load(@"C:\SLNREPORTS\APPOINTCOLLECTION.rpt");
                            rd.SetDataSource(dt);
                            rd.SetParameterValue("FIRM", firm);
                            rd.SetParameterValue("HEADER", header);
                            crystalReportViewer1.ReportSource = rd;
                        }
                        else if (type == "SALE/SERVICE")
                        {
                            // One row per bill, as in the unranged SALE/SERVICE status branch.
                            string ord = "select APOS_BillPrint.Bill_No,APOS_BillPrint.Cust_Code,APOS_BillPrint.MobileNo,APOS_BillPrint.Amount as BPAMT,APOS_BillPrint.Paid_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Bill_Status,APOS_BillPrint.Sett_Mode,APOS_BillPrint.DiscCoupon,APOS_BillPrint.DiscCouponCode,APOS_BillPrint.Date,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City from APOS_BillPrint  INNER JOIN APOS_Customer on APOS_BillPrint.Cust_Code=APOS_Customer.Cust_Code where APOS_BillPrint.Date between Convert(DateTime,@frmdate,103) and Convert(DateTime,@todate,103) and APOS_BillPrint.Sett_Type='ORDER' and APOS_BillPrint.Session=@session and APOS_BillPrint.Firm=@firm and APOS_BillPrint.POS_Code=@poscode";

                            da = new System.Data.SqlClient.SqlDataAdapter(ord, con);
                            AddFilterParameters(da);
                            dt = new System.Data.DataTable();
                            da.Fill(dt);

                            CrystalDecisions.CrystalReports.Engine.ReportDocument rd;
                            rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                            rd.Load(@"C:\SLNREPORTS\APPOINTSALE.rpt");
                            rd.SetDataSource(dt);
                            rd.SetParameterValue("FIRM", firm);
                            rd.SetParameterValue("HEADER", header);
                            crystalReportViewer1.ReportSource = rd;
                        }
                        else
                        {
                            string ord;
                            // Fallback for any other type: no status filter, collection layout,
                            // all bill lines in the date range.
                            ord = @"select APOS_Billing.Item_Description,APOS_Billing.SubTotal,APOS_Billing.BookingDate,APOS_Billing.Staff,APOS_Billing.ServiceStatus,APOS_Billing.FromTime,APOS_Billing.ToTime,APOS_BillPrint.Bill_No,APOS_BillPrint.Cust_Code,APOS_BillPrint.MobileNo,APOS_BillPrint.Amount as BPAMT,APOS_BillPrint.Paid_Amt,
APOS_BillPrint.Bal_Amt,APOS_BillPrint.Bill_Status,APOS_BillPrint.Sett_Mode,APOS_BillPrint.DiscCoupon,APOS_BillPrint.DiscCouponCode,APOS_BillPrint.Date,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,
    APOS_Customer.Cust_City from APOS_BillPrint INNER JOIN APOS_Billing ON APOS_BillPrint.Bill_No=APOS_Billing.Bill_No INNER JOIN APOS_Customer on APOS_BillPrint.Cust_Code=APOS_Customer.Cust_Code where APOS_BillPrint.Date between Convert(DateTime,@frmdate,103) and Convert(DateTime,@todate,103) and APOS_BillPrint.Sett_Type='ORDER' and APOS_BillPrint.Session=@session and APOS_BillPrint.Firm=@firm and APOS_BillPrint.POS_Code=@poscode ";

                            da = new System.Data.SqlClient.SqlDataAdapter(ord, con);
                            AddFilterParameters(da);
                            dt = new System.Data.DataTable();
                            da.Fill(dt);

                            CrystalDecisions.CrystalReports.Engine.ReportDocument rd;
                            rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                            rd.Load(@"C:\SLNREPORTS\APPOINTCOLLECTION.rpt");
                            rd.SetDataSource(dt);
                            rd.SetParameterValue("FIRM", firm);
                            rd.SetParameterValue("HEADER", header);
                            crystalReportViewer1.ReportSource = rd;
                        }
                    }
                    else
                    {
                        // The ranged collection branches run the ranged status queries unchanged,
                        // each paired with APPOINTCOLLECTION.rpt, except SALE/SERVICE.
                        if (type == "CONFIRMED")
                        {
                            string ord;
                            ord = @"select APOS_Billing.Item_Description,APOS_Billing.Item_Rate,APOS_Billing.BookingDate,APOS_Billing.Staff,APOS_Billing.FromTime,APOS_Billing.ToTime,APOS_BillPrint.Bill_No,APOS_BillPrint.Cust_Code,APOS_BillPrint.MobileNo,APOS_BillPrint.Amount as BPAMT,APOS_BillPrint.Paid_Amt,
APOS_BillPrint.Bal_Amt,APOS_BillPrint.Bill_Status,APOS_BillPrint.Sett_Mode,APOS_BillPrint.DiscCoupon,APOS_BillPrint.DiscCouponCode,APOS_BillPrint.Date,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,
    APOS_Customer.Cust_City from APOS_BillPrint INNER JOIN APOS_Billing ON APOS_BillPrint.Bill_No=APOS_Billing.Bill_No INNER JOIN APOS_Customer on APOS_BillPrint.Cust_Code=APOS_Customer.Cust_Code where APOS_BillPrint.Date between Convert(DateTime,@frmdate,103) and Convert(DateTime,@todate,103) and APOS_BillPrint.Sett_Type='ORDER' and APOS_BillPrint.Session=@session and APOS_BillPrint.Firm=@firm and APOS_BillPrint.POS_Code=@poscode and APOS_BillPrint.Bill_Status='Confirmed' and APOS_BillPrint.Bill_No between @frmorder and @toorder";

                            da = new System.Data.SqlClient.SqlDataAdapter(ord, con);
                            AddFilterParameters(da);
                            dt = new System.Data.DataTable();
                            da.Fill(dt);

                            CrystalDecisions.CrystalReports.Engine.ReportDocument rd;
                            rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                            rd.Load(@"C:\SLNREPORTS\APPOINTCOLLECTION.rpt");
                            rd.SetDataSource(dt);
                            rd.SetParameterValue("FIRM", firm);
                            rd.SetParameterValue("HEADER", header);
                            crystalReportViewer1.ReportSource = rd;
                        }
                        else if (type == "CANCELED")
                        {
                            string ord;
                            ord = @"select APOS_Billing.Item_Description,APOS_Billing.SubTotal,APOS_Billing.BookingDate,APOS_Billing.Staff,APOS_Billing.ServiceStatus,APOS_Billing.FromTime,APOS_Billing.ToTime,APOS_BillPrint.Bill_No,APOS_BillPrint.Cust_Code,APOS_BillPrint.MobileNo,APOS_BillPrint.Amount as BPAMT,APOS_BillPrint.Paid_Amt,
APOS_BillPrint.Bal_Amt,APOS_BillPrint.Bill_Status,APOS_BillPrint.Sett_Mode,APOS_BillPrint.DiscCoupon,APOS_BillPrint.DiscCouponCode,APOS_BillPrint.Date,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,
    APOS_Customer.Cust_City from APOS_BillPrint INNER JOIN APOS_Billing ON APOS_BillPrint.Bill_No=APOS_Billing.Bill_No INNER JOIN APOS_Customer on APOS_BillPrint.Cust_Code=APOS_Customer.Cust_Code where APOS_BillPrint.Date between Convert(DateTime,@frmdate,103) and Convert(DateTime,@todate,103) and APOS_BillPrint.Sett_Type='ORDER' and APOS_BillPrint.Session=@session and APOS_BillPrint.Firm=@firm and APOS_BillPrint.POS_Code=@poscode and APOS_BillPrint.Bill_Status='Canceled' and APOS_BillPrint.Bill_No between @frmorder and @toorder";

                            da = new System.Data.SqlClient.SqlDataAdapter(ord, con);
                            AddFilterParameters(da);
                            dt = new System.Data.DataTable();
                            da.Fill(dt);

                            CrystalDecisions.CrystalReports.Engine.ReportDocument rd;
                            rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                            rd.Load(@"C:\SLNREPORTS\APPOINTCOLLECTION.rpt");
                            rd.SetDataSource(dt);
                            rd.SetParameterValue("FIRM", firm);
                            rd.SetParameterValue("HEADER", header);
                            crystalReportViewer1.ReportSource = rd;
                        }
                        else if (type == "COMPLETED")
                        {
                            string ord;
                            ord = @"select APOS_Billing.Item_Description,APOS_Billing.SubTotal,APOS_Billing.BookingDate,APOS_Billing.Staff,APOS_Billing.ServiceStatus,APOS_Billing.FromTime,APOS_Billing.ToTime,APOS_BillPrint.Bill_No,APOS_BillPrint.Cust_Code,APOS_BillPrint.MobileNo,APOS_BillPrint.Amount as BPAMT,APOS_BillPrint.Paid_Amt,
APOS_BillPrint.Bal_Amt,APOS_BillPrint.Bill_Status,APOS_BillPrint.Sett_Mode,APOS_BillPrint.DiscCoupon,APOS_BillPrint.DiscCouponCode,APOS_BillPrint.Date,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,
    APOS_Customer.Cust_City from APOS_BillPrint INNER JOIN APOS_Billing ON APOS_BillPrint.Bill_No=APOS_Billing.Bill_No INNER JOIN APOS_Customer on APOS_BillPrint.Cust_Code=APOS_Customer.Cust_Code where APOS_BillPrint.Date between Convert(DateTime,@frmdate,103) and Convert(DateTime,@todate,103) and APOS_BillPrint.Sett_Type='ORDER' and APOS_BillPrint.Session=@session and APOS_BillPrint.Firm=@firm and APOS_BillPrint.POS_Code=@poscode and APOS_BillPrint.Bill_Status='Completed' and APOS_BillPrint.Bill_No between @frmorder and @toorder";

                            da = new System.Data.SqlClient.SqlDataAdapter(ord, con);
                            AddFilterParameters(da);
                            dt = new System.Data.DataTable();
                            da.Fill(dt);

                            CrystalDecisions.CrystalReports.Engine.ReportDocument rd;
                            rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                            rd.Load(@"C:\SLNREPORTS\APPOINTCOLLECTION.rpt");
                            rd.SetDataSource(dt);
                            rd.SetParameterValue("FIRM", firm);
                            rd.SetParameterValue("HEADER", header);
                            crystalReportViewer1.ReportSource = rd;
                        }
                        else if (type == "PENDING")
                        {
                            string ord;
                            // This ranged PENDING query tests APOS_BillPrint.Date, like the other
                            // ranged branches and unlike its unranged twin.
                            ord = @"select APOS_Billing.Item_Description,APOS_Billing.SubTotal,APOS_Billing.BookingDate,APOS_Billing.Staff,APOS_Billing.ServiceStatus,APOS_Billing.FromTime,APOS_Billing.ToTime,APOS_BillPrint.Bill_No,APOS_BillPrint.Cust_Code,APOS_BillPrint.MobileNo,APOS_BillPrint.Amount as BPAMT,APOS_BillPrint.Paid_Amt,
APOS_BillPrint.Bal_Amt,APOS_BillPrint.Bill_Status,APOS_BillPrint.Sett_Mode,APOS_BillPrint.DiscCoupon,APOS_BillPrint.DiscCouponCode,APOS_BillPrint.Date,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,
    APOS_Customer.Cust_City from APOS_BillPrint INNER JOIN APOS_Billing ON APOS_BillPrint.Bill_No=APOS_Billing.Bill_No INNER JOIN APOS_Customer on APOS_BillPrint.Cust_Code=APOS_Customer.Cust_Code where APOS_BillPrint.Date between Convert(DateTime,@frmdate,103) and Convert(DateTime,@todate,103) and APOS_BillPrint.Sett_Type='ORDER' and APOS_BillPrint.Session=@session and APOS_BillPrint.Firm=@firm and APOS_BillPrint.POS_Code=@poscode and APOS_BillPrint.Bill_Status='Pending' and APOS_BillPrint.Bill_No between @frmorder and @toorder";

                            da = new System.Data.SqlClient.SqlDataAdapter(ord, con);
                            AddFilterParameters(da);
                            dt = new System.Data.DataTable();
                            da.Fill(dt);

                            CrystalDecisions.CrystalReports.Engine.ReportDocument rd;
                            rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                            rd.Load(@"C:\SLNREPORTS\APPOINTCOLLECTION.rpt");
                            rd.SetDataSource(dt);
                            rd.SetParameterValue("FIRM", firm);
                            rd.SetParameterValue("HEADER", header);
                            crystalReportViewer1.ReportSource = rd;
                        }
                        else if (type == "SALE/SERVICE")
                        {
                            // As in the unranged branch, SALE/SERVICE uses APPOINTSALE.rpt.
                            string ord = "select APOS_BillPrint.Bill_No,APOS_BillPrint.Cust_Code,APOS_BillPrint.MobileNo,APOS_BillPrint.Amount as BPAMT,APOS_BillPrint.Paid_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Bill_Status,APOS_BillPrint.Sett_Mode,APOS_BillPrint.DiscCoupon,APOS_BillPrint.DiscCouponCode,APOS_BillPrint.Date,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City from APOS_BillPrint  INNER JOIN APOS_Customer on APOS_BillPrint.Cust_Code=APOS_Customer.Cust_Code where APOS_BillPrint.Date between Convert(DateTime,@frmdate,103) and Convert(DateTime,@todate,103) and APOS_BillPrint.Sett_Type='ORDER' and APOS_BillPrint.Session=@session and APOS_BillPrint.Firm=@firm and APOS_BillPrint.POS_Code=@poscode  and APOS_BillPrint.Bill_No between @frmorder and @toorder";

                            da = new System.Data.SqlClient.SqlDataAdapter(ord, con);
                            AddFilterParameters(da);
                            dt = new System.Data.DataTable();
                            da.Fill(dt);

                            CrystalDecisions.CrystalReports.Engine.ReportDocument rd;
                            rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                            rd.Load(@"C:\SLNREPORTS\APPOINTSALE.rpt");
                            rd.SetDataSource(dt);
                            rd.SetParameterValue("FIRM", firm);
                            rd.SetParameterValue("HEADER", header);
                            crystalReportViewer1.ReportSource = rd;
                        }
                        else
                        {
                            string ord;
                            ord = @"select APOS_Billing.Item_Description,APOS_Billing.SubTotal,APOS_Billing.BookingDate,APOS_Billing.Staff,APOS_Billing.ServiceStatus,APOS_Billing.FromTime,APOS_Billing.ToTime,APOS_BillPrint.Bill_No,APOS_BillPrint.Cust_Code,APOS_BillPrint.MobileNo,APOS_BillPrint.Amount as BPAMT,APOS_BillPrint.Paid_Amt,
APOS_BillPrint.Bal_Amt,APOS_BillPrint.Bill_Status,APOS_BillPrint.Sett_Mode,APOS_BillPrint.DiscCoupon,APOS_BillPrint.DiscCouponCode,APOS_BillPrint.Date,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,
    APOS_Customer.Cust_City from APOS_BillPrint INNER JOIN APOS_Billing ON APOS_BillPrint.Bill_No=APOS_Billing.Bill_No INNER JOIN APOS_Customer on APOS_BillPrint.Cust_Code=APOS_Customer.Cust_Code where APOS_BillPrint.Date between Convert(DateTime,@frmdate,103) and Convert(DateTime,@todate,103) and APOS_BillPrint.Sett_Type='ORDER' and APOS_BillPrint.Session=@session and APOS_BillPrint.Firm=@firm and APOS_BillPrint.POS_Code=@poscode and APOS_BillPrint.Bill_No between @frmorder and @toorder";

                            da = new System.Data.SqlClient.SqlDataAdapter(ord, con);
                            AddFilterParameters(da);
                            dt = new System.Data.DataTable();
                            da.Fill(dt);

                            CrystalDecisions.CrystalReports.Engine.ReportDocument rd;
                            rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                            // The last branch lists every status within the bill range, using the
                            // collection layout.
                            rd.Load(@"C:\SLNREPORTS\APPOINTCOLLECTION.rpt");
                            rd.SetDataSource(dt);
                            rd.SetParameterValue("FIRM", firm);
                            rd.SetParameterValue("HEADER", header);
                            crystalReportViewer1.ReportSource = rd;
                        }
                    }

                }

            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // Both catch blocks show only the message text. The form stays open with an empty
                // viewer, and the user can close it with Escape.
                System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
            }
            catch (Exception ex)
            {
                // Catches the failures that are not SQL errors, such as a missing .rpt file or a
                // parameter name the layout does not declare, and handles them the same way as the
                // SQL case.
                System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
            }
            finally
            {
                // Runs on every path and keeps con closed. Fill has already closed a connection it
                // opened itself, and Close on an already closed SqlConnection has no effect.
                con.Close();
            }
        }

        /// <summary>
        /// Acts on Escape only. KeyPreview, set in InitializeComponent, lets the form see the key
        /// before the focused viewer does; without it, Escape pressed inside the viewer would not
        /// reach this handler.
        /// </summary>
        private void APPOINTSTATUS_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // OK closes the form. Cancel, or closing the message box with its X, which also
                // returns Cancel, leaves the form open with the report still shown.
                if (MessageBox.Show("Do You want to Close ?", "Warning", MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Asterisk) == DialogResult.OK)
                {
                    // For a form opened with Show, Close also disposes it, which runs Dispose and
                    // releases the report document. A form opened with ShowDialog is only hidden,
                    // and its caller has to dispose it.
                    this.Close();
                }
            }
        }
    }
}
