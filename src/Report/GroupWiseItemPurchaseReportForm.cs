/*
 * Builds and shows a purchase report for one location, firm and session, grouped by item group, in
 * an embedded Crystal Reports viewer. The caller first hands in the filter values through
 * GroupData, which only stores them in public fields. When the form loads, it runs several lookups
 * in order: a footer text, the location's POS code, whether that code has the report header
 * switched on, and the header text. It then picks one of four branches from the report type and
 * the group range, fills a DataTable from a joined purchase query and binds it to a .rpt layout
 * with four parameters. Escape asks before closing, and Dispose releases the viewer.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
namespace POS.Report
{
    public class GroupWiseItemPurchaseReportForm : Form
    {
        /// <summary>
        /// Used only to build a connection; the form then opens its own SqlConnection from the same
        /// connection string, so Close in Load's finally block affects only this form's connection.
        /// </summary>
        DataLAccess dlac = new DataLAccess();
        SqlConnection con;
        /// <summary>
        /// The adapter, data set and table are replaced by each query in Load, so they hold only
        /// the most recent result and carry nothing from one lookup to the next.
        /// </summary>
        SqlDataAdapter da;
        DataTable dt;
        DataSet ds;

        public string location;
        /// <summary>
        /// Stays "" if the location has no APOS_LocationAssign row, and the attribute lookup is
        /// then run with that empty code.
        /// </summary>
        public string poscode="";
        public string fromdate;
        public string todate;
        /// <summary>
        /// When either end of the group range is empty, the group filter is left out entirely, even
        /// if the other end was chosen.
        /// </summary>
        public string fromgroup="";
        public string togroup="";
        /// <summary>
        /// Only the exact, case-sensitive text "Summary" selects the summary layout; any other
        /// value, including "", gives the detailed one.
        /// </summary>
        public string reporttype="";
        public string Header;
        public string active;
        public string rphead;
        public string session;
        public string firm;
        /// <summary>
        /// Printed on the report through the SNO parameter; it comes from the first Admin row, or a
        /// fixed text when there is none.
        /// </summary>
        public string sno;
        public string def;

        private System.ComponentModel.IContainer components = null;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;

        public GroupWiseItemPurchaseReportForm()
        {
            dlac.CreateConnection();
            con = new SqlConnection(dlac.SqlCon.ConnectionString);
            InitializeComponent();
        }

        /// <summary>
        /// Copies the trimmed combo texts and the pickers' display texts into fields, and queries
        /// nothing. It must be called before the form is shown, because the Load handler reads
        /// these fields. The date texts stay strings here and are parsed later with
        /// Convert.ToDateTime under the current culture.
        /// </summary>
        public void GroupData(ComboBox cmbLocation, DateTimePicker dateFrom, DateTimePicker dateTo, ComboBox cmbFromGroup,ComboBox cmbToGroup,ComboBox rpttype,string ssn,string fm,string pdef)
        {
            location = cmbLocation.Text.Trim();
            fromdate = dateFrom.Text;
            todate = dateTo.Text;
            fromgroup = cmbFromGroup.Text.Trim();
            togroup = cmbToGroup.Text.Trim();
            reporttype = rpttype.Text.Trim();
            session = ssn;
            firm = fm;
            def = pdef;
        }

        /// <summary>
        /// Every Fill opens the closed connection itself and returns it to closed, so no explicit
        /// Open is needed. The lookups must run in this order: poscode feeds the Active check, and
        /// active decides whether the header query runs. Any failure, including a date text that
        /// Convert.ToDateTime cannot parse, is caught and shown as a message box, and the viewer is
        /// left empty.
        /// </summary>
        private void GroupWiseItemPurchaseReportForm_Load(object sender, EventArgs e)
        {

            try
            {
                //SNO

                var selsno = "select Office_PhoneNo,CPrintText from IXRORIO_INFO where User_Level='Admin'";
                da = new SqlDataAdapter(selsno, con);
                ds = new DataSet();
                da.Fill(ds, "IXRORIO_INFO");
                if (ds.Tables["IXRORIO_INFO"].Rows.Count > 0)
                {
                    // A DBNull or empty CPrintText gives "", so an Admin row with no text prints a
                    // blank line instead of the fallback string.
                    sno = string.IsNullOrEmpty(ds.Tables["IXRORIO_INFO"].Rows[0]["CPrintText"].ToString()) ? "" : ds.Tables["IXRORIO_INFO"].Rows[0]["CPrintText"].ToString();
                }
                else
                {
                    sno = "Developed by Contoso Systems-0000000000";
                }
                //POSCODE

                var selposcode = "select POS_Code from APOS_LocationAssign where Location=@Location and Firm=@Firm";
                da = new SqlDataAdapter(selposcode, con);
                da.SelectCommand.Parameters.AddWithValue("@Location", location);
                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                ds = new DataSet();
                da.Fill(ds, "APOS_LocationAssign");
                if (ds.Tables["APOS_LocationAssign"].Rows.Count > 0)
                {
                    // Only the first matching row is used if a location and firm map to several
                    // POS codes.
                    poscode = ds.Tables["APOS_LocationAssign"].Rows[0]["POS_Code"].ToString();
                }
                //Active

                var selactive = "select Active from APOS_ARAttributes where POS_Code=@POS_Code and Attributes='Group Wise Item Purchase Report'";
                da = new SqlDataAdapter(selactive, con);
                da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                ds = new DataSet();
                da.Fill(ds);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // The value is compared as text below, so only a ToString result of exactly
                    // "True" turns the header on.
                    active = ds.Tables[0].Rows[0]["Active"].ToString();
                }
                else
                {
                    // A missing attribute row counts as switched off.
                    active = "False";
                }
                //Header

                if (active == "True")
                {
                    // This runs only when the attribute is active; the header row is matched by
                    // POS code alone, not by firm.
                    var selhead = "select Report_Header from APOS_AllHeader where POS_Code=@POS_Code";
                    da = new SqlDataAdapter(selhead, con);
                    da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                    ds = new DataSet();
                    da.Fill(ds);
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        rphead = ds.Tables[0].Rows[0]["Report_Header"].ToString();
                    }
                    else
                    {
                        // Both the "no header row" case and the inactive case give an empty
                        // RPHEAD, so the .rpt always receives a value for that parameter.
                        rphead = "";
                    }
                }
                else
                {
                    rphead = "";
                }

                // Summary and detailed use the same column list; only the title text and the .rpt
                // file differ, so any grouping or totalling comes from the layout.
                if (reporttype.Equals("Summary"))
                {
                    if (string.IsNullOrEmpty(fromgroup) || string.IsNullOrEmpty(togroup))
                    {
                        // Example: with no group range, the title reads "Group Wise Item
                        // Purchase(Summary) Period : " followed by the two picker texts joined by
                        // " - ".
                        Header = "Group Wise Item Purchase(Summary) Period : " + fromdate + " - " + todate;
                        // The join matches item code, location and firm, so an entry shows only if
                        // the master has the item at the same location and firm. Rows are kept
                        // only for Completed entries in the chosen session and in the inclusive
                        // date range.
                        var salesquery = "SELECT  APOS_PurchaseMaster.Item_Code AS PMItemCode, APOS_PurchaseMaster.Item_Description,APOS_PurchaseMaster.Item_Group as PMItemGroup, APOS_PurchaseEntry.Quantity, APOS_PurchaseEntry.Amount,APOS_PurchaseEntry.Date FROM APOS_PurchaseMaster INNER JOIN APOS_PurchaseEntry ON APOS_PurchaseMaster.Item_Code = APOS_PurchaseEntry.Item_Code and APOS_PurchaseMaster.Location=APOS_PurchaseEntry.Location and APOS_PurchaseMaster.Firm=APOS_PurchaseEntry.Firm where APOS_PurchaseEntry.Location=@Location and APOS_PurchaseEntry.Date between @FromDate and @Todate and APOS_PurchaseEntry.PESTATUS=@PESTATUS and APOS_PurchaseEntry.Session=@Session and APOS_PurchaseEntry.Firm=@Firm";

                        da = new SqlDataAdapter(salesquery, con);
                        da.SelectCommand.Parameters.AddWithValue("@Location", location);
                        // These parse the picker display text into a DateTime; BETWEEN then
                        // includes both end values.
                        da.SelectCommand.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(fromdate));
                        da.SelectCommand.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(todate));
                        da.SelectCommand.Parameters.AddWithValue("@PESTATUS", "Completed");
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        da.Fill(dt);

                        ReportDocument reportDocument = new ReportDocument();
                        // The layout is loaded from a fixed absolute path, so the file must exist
                        // on every machine that runs this form.
                        reportDocument.Load("C:\\SLNREPORTS\\GroupWiseItemPurchaseSummaryReport.rpt");

                        // Each parameter name has to match a parameter defined in the .rpt file,
                        // or SetParameterValue throws and the catch shows the message.
                        reportDocument.SetDataSource(dt);
                        reportDocument.SetParameterValue("RPHEAD", rphead);
                        reportDocument.SetParameterValue("FIRM", firm);
                        reportDocument.SetParameterValue("Header", Header);
                        reportDocument.SetParameterValue("SNO", sno);
                        this.crystalReportViewer1.ReportSource = reportDocument;
                    }
                    else
                    {
                        // Example: for groups A and C, the title reads "Group Wise Item
                        // Purchase(Summary) between A and C Period : " followed by the dates.
                        Header = "Group Wise Item Purchase(Summary) between " + fromgroup +" and "+togroup+ " Period : " + fromdate + " - " + todate;
                        // Item_Group BETWEEN is inclusive and compares text under the column's
                        // collation, so groups from A to C include every group name that sorts
                        // between those two values.
                        var salesquery = "SELECT  APOS_PurchaseMaster.Item_Code AS PMItemCode, APOS_PurchaseMaster.Item_Description,APOS_PurchaseMaster.Item_Group as PMItemGroup, APOS_PurchaseEntry.Quantity, APOS_PurchaseEntry.Amount,APOS_PurchaseEntry.Date FROM APOS_PurchaseMaster INNER JOIN APOS_PurchaseEntry ON APOS_PurchaseMaster.Item_Code = APOS_PurchaseEntry.Item_Code and APOS_PurchaseMaster.Location=APOS_PurchaseEntry.Location and APOS_PurchaseMaster.Firm=APOS_PurchaseEntry.Firm where APOS_PurchaseEntry.Location=@Location and APOS_PurchaseEntry.Date between @FromDate and @Todate and APOS_PurchaseMaster.Item_Group between @FromGroup and @ToGroup and APOS_PurchaseEntry.PESTATUS=@PESTATUS and APOS_PurchaseEntry.Session=@Session and APOS_PurchaseEntry.Firm=@Firm";

                        da = new SqlDataAdapter(salesquery, con);
                        da.SelectCommand.Parameters.AddWithValue("@Location", location);
                        da.SelectCommand.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(fromdate));
                        da.SelectCommand.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(todate));
                        da.SelectCommand.Parameters.AddWithValue("@FromGroup", fromgroup);
                        da.SelectCommand.Parameters.AddWithValue("@ToGroup", togroup);
                        da.SelectCommand.Parameters.AddWithValue("@PESTATUS", "Completed");
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        da.Fill(dt);

                        ReportDocument reportDocument = new ReportDocument();
                        reportDocument.Load("C:\\SLNREPORTS\\GroupWiseItemPurchaseSummaryReport.rpt");

                        reportDocument.SetDataSource(dt);
                        reportDocument.SetParameterValue("RPHEAD", rphead);
                        reportDocument.SetParameterValue("FIRM", firm);
                        reportDocument.SetParameterValue("Header", Header);
                        reportDocument.SetParameterValue("SNO", sno);
                        this.crystalReportViewer1.ReportSource = reportDocument;
                    }
                }
                else
                {
                    // This is the detailed counterpart of the summary branch, with the same
                    // filters and parameters but the detailed .rpt.
                    if (string.IsNullOrEmpty(fromgroup) || string.IsNullOrEmpty(togroup))
                    {
                        Header = "Group Wise Item Purchase(Detailed) Period : " + fromdate + " - " + todate;
                        var salesquery = "SELECT  APOS_PurchaseMaster.Item_Code AS PMItemCode, APOS_PurchaseMaster.Item_Description,APOS_PurchaseMaster.Item_Group as PMItemGroup, APOS_PurchaseEntry.Quantity, APOS_PurchaseEntry.Amount,APOS_PurchaseEntry.Date FROM APOS_PurchaseMaster INNER JOIN APOS_PurchaseEntry ON APOS_PurchaseMaster.Item_Code = APOS_PurchaseEntry.Item_Code and APOS_PurchaseMaster.Location=APOS_PurchaseEntry.Location and APOS_PurchaseMaster.Firm=APOS_PurchaseEntry.Firm where APOS_PurchaseEntry.Location=@Location and APOS_PurchaseEntry.Date between @FromDate and @ToDate and APOS_PurchaseEntry.PESTATUS=@PESTATUS and APOS_PurchaseEntry.Session=@Session and APOS_PurchaseEntry.Firm=@Firm";

                        da = new SqlDataAdapter(salesquery, con);
                        da.SelectCommand.Parameters.AddWithValue("@Location", location);
                        da.SelectCommand.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(fromdate));
                        da.SelectCommand.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(todate));
                        da.SelectCommand.Parameters.AddWithValue("@PESTATUS", "Completed");
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        da.Fill(dt);

                        ReportDocument reportDocument = new ReportDocument();
                        // A new ReportDocument is built for each load and handed to the viewer,
                        // which keeps it as its ReportSource until Dispose.
                        reportDocument.Load("C:\\SLNREPORTS\\GroupWiseItemPurchaseDetailedReport.rpt");

                        reportDocument.SetDataSource(dt);
                        reportDocument.SetParameterValue("RPHEAD", rphead);
                        reportDocument.SetParameterValue("FIRM", firm);
                        reportDocument.SetParameterValue("Header", Header);
                        reportDocument.SetParameterValue("SNO", sno);
                        this.crystalReportViewer1.ReportSource = reportDocument;
                    }
                    else
                    {
                        // This is the same title pattern as the summary range branch, with
                        // "(Detailed)" in place of "(Summary)".
                        Header = "Group Wise Item Purchase(Detailed) between " + fromgroup + " and " + togroup + " Period : " + fromdate + " - " + todate;
                        var salesquery = "SELECT  APOS_PurchaseMaster.Item_Code AS PMItemCode, APOS_PurchaseMaster.Item_Description,APOS_PurchaseMaster.Item_Group as PMItemGroup, APOS_PurchaseEntry.Quantity, APOS_PurchaseEntry.Amount,APOS_PurchaseEntry.Date FROM APOS_PurchaseMaster INNER JOIN APOS_PurchaseEntry ON APOS_PurchaseMaster.Item_Code = APOS_PurchaseEntry.Item_Code and APOS_PurchaseMaster.Location=APOS_PurchaseEntry.Location and APOS_PurchaseMaster.Firm=APOS_PurchaseEntry.Firm where APOS_PurchaseEntry.Location=@Location and APOS_PurchaseEntry.Date between @FromDate and @Todate and APOS_PurchaseMaster.Item_Group between @FromGroup and @ToGroup and APOS_PurchaseEntry.PESTATUS=@PESTATUS and APOS_PurchaseEntry.Session=@Session and APOS_PurchaseEntry.Firm=@Firm";

                        da = new SqlDataAdapter(salesquery, con);
                        da.SelectCommand.Parameters.AddWithValue("@Location", location);
                        da.SelectCommand.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(fromdate));
                        da.SelectCommand.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(todate));
                        da.SelectCommand.Parameters.AddWithValue("@FromGroup", fromgroup);
                        da.SelectCommand.Parameters.AddWithValue("@ToGroup", togroup);
                        da.SelectCommand.Parameters.AddWithValue("@PESTATUS", "Completed");
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        da.Fill(dt);

                        ReportDocument reportDocument = new ReportDocument();
                        reportDocument.Load("C:\\SLNREPORTS\\GroupWiseItemPurchaseDetailedReport.rpt");

                        reportDocument.SetDataSource(dt);
                        reportDocument.SetParameterValue("RPHEAD", rphead);
                        reportDocument.SetParameterValue("FIRM", firm);
                        reportDocument.SetParameterValue("Header", Header);
                        reportDocument.SetParameterValue("SNO", sno);
                        this.crystalReportViewer1.ReportSource = reportDocument;
                    }
                }
            }
            catch (SqlException sqe)
            {
                MessageBox.Show(sqe.Message);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // This runs after the report is bound and also after an error, so the connection
                // is left closed either way.
                con.Close();
            }
        }


        /// <summary>
        /// The form's KeyPreview is on, so Escape reaches this handler even while the viewer has
        /// focus. Choosing Cancel leaves the form open.
        /// </summary>
        private void GroupWiseItemPurchaseReportForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                if (MessageBox.Show("Do You want to Close ?", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
                {
                    Close();
                }
                return;
            }
        }

        /// <summary>
        /// Besides the designer components, the viewer is passed to ShownReport.Release, but only
        /// on an explicit dispose and not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
                ShownReport.Release(crystalReportViewer1);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docks the viewer to fill the form and hides its close, refresh, logo and tool panel. The
        /// form opens maximized with a fixed dialog border, and Load and KeyDown are wired here, so
        /// removing those lines would stop the report from loading and Escape from working.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupWiseItemPurchaseReportForm));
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
            this.crystalReportViewer1.Size = new System.Drawing.Size(659, 508);
            this.crystalReportViewer1.TabIndex = 0;
            this.crystalReportViewer1.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            // 
            // GroupWiseItemPurchaseReportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(659, 508);
            this.Controls.Add(this.crystalReportViewer1);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Name = "GroupWiseItemPurchaseReportForm";
            this.Text = "Group Wise Item Purchase Report";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.GroupWiseItemPurchaseReportForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GroupWiseItemPurchaseReportForm_KeyDown);
            this.ResumeLayout(false);

        }

    }
}
