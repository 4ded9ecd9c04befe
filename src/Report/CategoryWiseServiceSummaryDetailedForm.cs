/*
 * Shows a Crystal report of completed service jobs for a date range, session and firm, grouped by
 * service category and optionally limited to a range of categories. The caller fills the public
 * fields through GETDATA and then shows the form. The Load handler then reads those fields and
 * pulls three things from SQL Server: a print footer, the POS report header and the job rows. It
 * binds the results to one of two .rpt layouts. The layout depends on the report type, but both
 * receive the same joined columns and the same four parameters. Pressing Escape asks before
 * closing, and disposal passes the viewer to ShownReport.Release.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using CrystalDecisions.CrystalReports.Engine;
namespace POS.Report
{
    /// <summary>
    /// One form is used for both the detailed and the summary variant; only the .rpt file loaded in
    /// the Load handler differs between them.
    /// </summary>
    public class CategoryWiseServiceSummaryDetailedForm : Form
    {
        /// <summary>
        /// CreateConnection is called on this object in the constructor, before con copies the
        /// connection string from its SqlCon.
        /// </summary>
        DataLAccess dlac = new DataLAccess();
        /// <summary>
        /// This single connection is shared by every adapter in the Load handler; each Fill opens
        /// and closes it on demand, because it is handed over closed.
        /// </summary>
        SqlConnection con;
        SqlDataAdapter da;
        DataTable dt;
        DataSet ds;
        /// <summary>
        /// GETDATA sets the input fields; the Load handler fills header, sno, rphead and active.
        /// Because they are public, a caller could also set them directly, but they must be set
        /// before the form loads.
        /// </summary>
        public string fcat, tcat, header = "", fromdate, todate, reporttype, poscode, session, firm, rphead, active, sno, def;
        private IContainer components;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;

        public CategoryWiseServiceSummaryDetailedForm()
        {
            // The order matters here: CreateConnection runs first so that dlac.SqlCon is ready
            // when con is built from its connection string on the next line.
            dlac.CreateConnection();
            con = new SqlConnection(dlac.SqlCon.ConnectionString);
            InitializeComponent();
        }

        /// <summary>
        /// Copies the trimmed combo box texts and the given strings into fields. Call it before
        /// Show, because the Load handler reads reporttype without a null check. The date strings
        /// are kept as text and only converted to DateTime when the query runs.
        /// </summary>
        public void GETDATA(ComboBox cmbPOS, ComboBox cmbfcat, ComboBox cmbtcat, string fdt, string tdt, ComboBox cmbreporttype, string ssn, string fm, string pdef)
        {
            poscode = cmbPOS.Text.Trim();
            fcat = cmbfcat.Text.Trim();
            tcat = cmbtcat.Text.Trim();
            fromdate = fdt; todate = tdt;
            reporttype = cmbreporttype.Text.Trim();
            session = ssn;
            firm = fm;
            def = pdef;
        }

        private void CategoryWiseServiceSummaryDetailedForm_Load(object sender, EventArgs e)
        {
            // Any failure, including an unparsable date string or a missing .rpt file, is caught
            // below and shown in a message box. In that case the viewer keeps no report source.
            try
            {
                // If GETDATA was never called, reporttype is null here. ToUpper then throws, and
                // the general catch shows the message.
                this.Text = "CATEGORY WISE SERVICE " + reporttype.ToUpper() + " REPORT";
                string scom = "select Office_PhoneNo,CPrintText from PCS_INFO where User_Level='Admin'";
                // The footer text comes from the first row whose User_Level is 'Admin'. If there
                // are several such rows, their order is up to the database.
                da = new SqlDataAdapter(scom, con); ds = new DataSet(); da.Fill(ds, "PCS_INFO");
                if (ds.Tables["PCS_INFO"].Rows.Count > 0)
                {
                    // When the row exists but CPrintText is NULL or empty, the footer becomes an
                    // empty string. The fallback text is used only when no Admin row exists at
                    // all.
                    sno = string.IsNullOrEmpty(ds.Tables["PCS_INFO"].Rows[0]["CPrintText"].ToString()) ? "" : ds.Tables["PCS_INFO"].Rows[0]["CPrintText"].ToString();
                }
                else
                {
                    sno = "Developed by Demo Systems-5550100100";
                }
                // The stored report header is used only when this POS has a 'Service Summary
                // Report' attribute marked active.
                string com = "select Active from APOS_ARAttributes where POS_Code=@POS_Code and Attributes='Service Summary Report'";
                da = new SqlDataAdapter(com, con);
                da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                ds = new DataSet();
                da.Fill(ds);
                // If no attribute row exists, active falls back to "False", so the header is left
                // blank.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    active = ds.Tables[0].Rows[0]["Active"].ToString();
                }
                else
                {
                    active = "False";
                }
                // This is an exact, case-sensitive match with "True". Any other text, such as
                // "true" or "1", yields an empty report header.
                if (active == "True")
                {
                    string scom1 = "select Report_Header from APOS_AllHeader where POS_Code=@POS_Code";
                    da = new SqlDataAdapter(scom1, con);
                    da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                    ds = new DataSet();
                    da.Fill(ds);
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        rphead = ds.Tables[0].Rows[0]["Report_Header"].ToString();
                    }
                    else
                    {
                        rphead = "";
                    }
                }
                else
                {
                    rphead = "";
                }
                // Example: with reporttype "Summary" and dates "01/04/2024" and "30/04/2024", the
                // header reads "CATEGORY WISE SERVICE SUMMARY FROM 01/04/2024 TO 30/04/2024". The
                // date strings appear exactly as passed in.
                header = "CATEGORY WISE SERVICE " + reporttype.ToUpper() + " FROM " + fromdate + " TO " + todate;
                // This is a case-sensitive comparison. Any value other than "Detailed", including
                // "detailed", falls through to the summary layout.
                if (reporttype.Equals("Detailed"))
                {
                    // If either category box is blank, the category filter is dropped entirely
                    // rather than treated as an open-ended bound.
                    if (string.IsNullOrEmpty(fcat) || string.IsNullOrEmpty(tcat))
                    {
                        // The inner join keeps only job rows whose Service has a matching
                        // AUTO_Service row. Only jobs with OJStatus 'Completed' in the given
                        // session and firm are included.
                        string scom1 = "SELECT AUTO_EMPINCENTIVE.Service,  AUTO_EMPINCENTIVE.Sale_Amt,  AUTO_EMPINCENTIVE.Staff,  AUTO_EMPINCENTIVE.BookingDate,  AUTO_EMPINCENTIVE.Date,  AUTO_EMPINCENTIVE.OJNo,  AUTO_EMPINCENTIVE.Session,  AUTO_EMPINCENTIVE.POS_Code,  AUTO_EMPINCENTIVE.Firm,  AUTO_EMPINCENTIVE.Discount_Amt,  AUTO_EMPINCENTIVE.Incentive,  AUTO_EMPINCENTIVE.Employee_Id,  AUTO_EMPINCENTIVE.ServiceType,  AUTO_EMPINCENTIVE.Type,  AUTO_EMPINCENTIVE.NTAMT, AUTO_EMPINCENTIVE.NoService,AUTO_Service.ServiceGroup,AUTO_Service.ServiceCategory FROM AUTO_EMPINCENTIVE INNER JOIN AUTO_Service on AUTO_EMPINCENTIVE.Service=AUTO_Service.Service WHERE AUTO_EMPINCENTIVE.Date between @FRMDATE and @TODATE and AUTO_EMPINCENTIVE.OJStatus=@OJStatus and AUTO_EMPINCENTIVE.Session=@Session and AUTO_EMPINCENTIVE.Firm=@Firm";
                        da = new SqlDataAdapter(scom1, con);
                        // Convert.ToDateTime parses using the current culture, so the date strings
                        // must match that format. BETWEEN includes both end dates.
                        da.SelectCommand.Parameters.AddWithValue("@FRMDATE", Convert.ToDateTime(fromdate));
                        da.SelectCommand.Parameters.AddWithValue("@TODATE", Convert.ToDateTime(todate));
                        // The fixed status value is passed as a parameter rather than written into
                        // the SQL text. The other three queries do the same.
                        da.SelectCommand.Parameters.AddWithValue("@OJStatus", "Completed");
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        da.Fill(dt);
                        // A new ReportDocument is created on every load and set as the viewer's
                        // source. SetParameterValue uses names that must match the parameters
                        // defined in the .rpt file.
                        ReportDocument cryrpt = new ReportDocument();
                        // This is an absolute path on the local machine, so the report file must
                        // exist there at run time.
                        cryrpt.Load(@"C:\SLNREPORTS\CategoryWiseServiceDetailedReport.rpt");
                        cryrpt.SetDataSource(dt);
                        cryrpt.SetParameterValue("RPHEAD", rphead);
                        cryrpt.SetParameterValue("FIRM", firm);
                        cryrpt.SetParameterValue("Header", header);
                        cryrpt.SetParameterValue("SNO", sno);
                        // Assigning the source makes the viewer render the report straight away,
                        // using the parameter values set above.
                        crystalReportViewer1.ReportSource = cryrpt;
                    }
                    else
                    {
                        // This query is the same as the unfiltered one, plus an inclusive BETWEEN
                        // on ServiceCategory. The comparison follows the database collation: from
                        // "Hair" to "Skin" also includes "Nails".
                        string scom1 = "SELECT AUTO_EMPINCENTIVE.Service,  AUTO_EMPINCENTIVE.Sale_Amt,  AUTO_EMPINCENTIVE.Staff,  AUTO_EMPINCENTIVE.BookingDate,  AUTO_EMPINCENTIVE.Date,  AUTO_EMPINCENTIVE.OJNo,  AUTO_EMPINCENTIVE.Session,  AUTO_EMPINCENTIVE.POS_Code,  AUTO_EMPINCENTIVE.Firm,  AUTO_EMPINCENTIVE.Discount_Amt,  AUTO_EMPINCENTIVE.Incentive,  AUTO_EMPINCENTIVE.Employee_Id,  AUTO_EMPINCENTIVE.ServiceType,  AUTO_EMPINCENTIVE.Type,  AUTO_EMPINCENTIVE.NTAMT, AUTO_EMPINCENTIVE.NoService,AUTO_Service.ServiceGroup,AUTO_Service.ServiceCategory FROM AUTO_EMPINCENTIVE INNER JOIN AUTO_Service on AUTO_EMPINCENTIVE.Service=AUTO_Service.Service WHERE AUTO_Service.ServiceCategory between @FRMCATEGORY and @TOCATEGORY and AUTO_EMPINCENTIVE.Date between @FRMDATE and @TODATE and AUTO_EMPINCENTIVE.OJStatus=@OJStatus and AUTO_EMPINCENTIVE.Session=@Session and AUTO_EMPINCENTIVE.Firm=@Firm";
                        da = new SqlDataAdapter(scom1, con);
                        // The category bounds are bound as strings, exactly as trimmed from the
                        // combo boxes.
                        da.SelectCommand.Parameters.AddWithValue("@FRMCATEGORY", fcat);
                        da.SelectCommand.Parameters.AddWithValue("@TOCATEGORY", tcat);
                        da.SelectCommand.Parameters.AddWithValue("@FRMDATE", Convert.ToDateTime(fromdate));
                        da.SelectCommand.Parameters.AddWithValue("@TODATE", Convert.ToDateTime(todate));
                        da.SelectCommand.Parameters.AddWithValue("@OJStatus", "Completed");
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        da.Fill(dt);
                        ReportDocument cryrpt = new ReportDocument();
                        cryrpt.Load(@"C:\SLNREPORTS\CategoryWiseServiceDetailedReport.rpt");
                        cryrpt.SetDataSource(dt);
                        cryrpt.SetParameterValue("RPHEAD", rphead);
                        cryrpt.SetParameterValue("FIRM", firm);
                        cryrpt.SetParameterValue("Header", header);
                        cryrpt.SetParameterValue("SNO", sno);
                        crystalReportViewer1.ReportSource = cryrpt;
                    }
                }
                else
                {
                    // The summary branch chooses between its two queries the same way: a blank
                    // bound removes the category filter.
                    if (string.IsNullOrEmpty(fcat) || string.IsNullOrEmpty(tcat))
                    {
                        string scom1 = "SELECT AUTO_EMPINCENTIVE.Service,  AUTO_EMPINCENTIVE.Sale_Amt,  AUTO_EMPINCENTIVE.Staff,  AUTO_EMPINCENTIVE.BookingDate,  AUTO_EMPINCENTIVE.Date,  AUTO_EMPINCENTIVE.OJNo,  AUTO_EMPINCENTIVE.Session,  AUTO_EMPINCENTIVE.POS_Code,  AUTO_EMPINCENTIVE.Firm,  AUTO_EMPINCENTIVE.Discount_Amt,  AUTO_EMPINCENTIVE.Incentive,  AUTO_EMPINCENTIVE.Employee_Id,  AUTO_EMPINCENTIVE.ServiceType,  AUTO_EMPINCENTIVE.Type,  AUTO_EMPINCENTIVE.NTAMT, AUTO_EMPINCENTIVE.NoService,AUTO_Service.ServiceGroup,AUTO_Service.ServiceCategory FROM AUTO_EMPINCENTIVE INNER JOIN AUTO_Service on AUTO_EMPINCENTIVE.Service=AUTO_Service.Service WHERE AUTO_EMPINCENTIVE.Date between @FRMDATE and @TODATE and AUTO_EMPINCENTIVE.OJStatus=@OJStatus and AUTO_EMPINCENTIVE.Session=@Session and AUTO_EMPINCENTIVE.Firm=@Firm";
                        da = new SqlDataAdapter(scom1, con);
                        da.SelectCommand.Parameters.AddWithValue("@FRMDATE", Convert.ToDateTime(fromdate));
                        da.SelectCommand.Parameters.AddWithValue("@TODATE", Convert.ToDateTime(todate));
                        da.SelectCommand.Parameters.AddWithValue("@OJStatus", "Completed");
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        da.Fill(dt);
                        ReportDocument cryrpt = new ReportDocument();
                        // The summary layout is fed the same columns as the detailed one; it
                        // differs only in the .rpt file.
                        cryrpt.Load(@"C:\SLNREPORTS\CategoryWiseServiceSummaryReport.rpt");
                        cryrpt.SetDataSource(dt);
                        cryrpt.SetParameterValue("RPHEAD", rphead);
                        cryrpt.SetParameterValue("FIRM", firm);
                        cryrpt.SetParameterValue("Header", header);
                        cryrpt.SetParameterValue("SNO", sno);
                        crystalReportViewer1.ReportSource = cryrpt;
                    }
                    else
                    {
                        string scom1 = "SELECT AUTO_EMPINCENTIVE.Service,  AUTO_EMPINCENTIVE.Sale_Amt,  AUTO_EMPINCENTIVE.Staff,  AUTO_EMPINCENTIVE.BookingDate,  AUTO_EMPINCENTIVE.Date,  AUTO_EMPINCENTIVE.OJNo,  AUTO_EMPINCENTIVE.Session,  AUTO_EMPINCENTIVE.POS_Code,  AUTO_EMPINCENTIVE.Firm,  AUTO_EMPINCENTIVE.Discount_Amt,  AUTO_EMPINCENTIVE.Incentive,  AUTO_EMPINCENTIVE.Employee_Id,  AUTO_EMPINCENTIVE.ServiceType,  AUTO_EMPINCENTIVE.Type,  AUTO_EMPINCENTIVE.NTAMT, AUTO_EMPINCENTIVE.NoService,AUTO_Service.ServiceGroup,AUTO_Service.ServiceCategory FROM AUTO_EMPINCENTIVE INNER JOIN AUTO_Service on AUTO_EMPINCENTIVE.Service=AUTO_Service.Service WHERE AUTO_Service.ServiceCategory between @FRMCATEGORY and @TOCATEGORY and AUTO_EMPINCENTIVE.Date between @FRMDATE and @TODATE and AUTO_EMPINCENTIVE.OJStatus=@OJStatus and AUTO_EMPINCENTIVE.Session=@Session and AUTO_EMPINCENTIVE.Firm=@Firm";
                        da = new SqlDataAdapter(scom1, con);
                        da.SelectCommand.Parameters.AddWithValue("@FRMCATEGORY", fcat);
                        da.SelectCommand.Parameters.AddWithValue("@TOCATEGORY", tcat);
                        da.SelectCommand.Parameters.AddWithValue("@FRMDATE", Convert.ToDateTime(fromdate));
                        da.SelectCommand.Parameters.AddWithValue("@TODATE", Convert.ToDateTime(todate));
                        da.SelectCommand.Parameters.AddWithValue("@OJStatus", "Completed");
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        da.Fill(dt);
                        ReportDocument cryrpt = new ReportDocument();
                        cryrpt.Load(@"C:\SLNREPORTS\CategoryWiseServiceSummaryReport.rpt");
                        cryrpt.SetDataSource(dt);
                        cryrpt.SetParameterValue("RPHEAD", rphead);
                        cryrpt.SetParameterValue("FIRM", firm);
                        cryrpt.SetParameterValue("Header", header);
                        cryrpt.SetParameterValue("SNO", sno);
                        crystalReportViewer1.ReportSource = cryrpt;
                    }
                }
            }
            catch (SqlException ex)
            {
                // Database errors only show their message; the form stays open with an empty
                // viewer.
                MessageBox.Show(ex.Message);
            }
            catch (Exception ex)
            {
                // Other errors, such as a bad date format, a null reporttype or Crystal load
                // failures, are reported the same way.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Closing an already closed connection is harmless, so this holds even when the
                // failure happened before any Fill.
                con.Close();
            }
        }

        private void CategoryWiseServiceSummaryDetailedForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set to true in InitializeComponent, so Escape reaches this handler
            // even while the viewer has focus.
            if (e.KeyCode == Keys.Escape)
            {
                if (MessageBox.Show("Do You want to Close ?", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
                {
                    Close();
                }
                else
                {
                    return;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The viewer goes to ShownReport.Release only on explicit disposal, and before the
            // container's components are disposed.
            if (disposing)
                ShownReport.Release(crystalReportViewer1);
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docks a single report viewer to fill the form, with the close, refresh and logo items
        /// hidden. It maximizes the window and wires up the Load and KeyDown handlers, so the
        /// report is built when the form is first shown.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CategoryWiseServiceSummaryDetailedForm));
            this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.SuspendLayout();
            // 
            // crystalReportViewer1
            // 
            this.crystalReportViewer1.ActiveViewIndex = -1;
            this.crystalReportViewer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crystalReportViewer1.Cursor = Cursors.Default;
            this.crystalReportViewer1.Dock = DockStyle.Fill;
            this.crystalReportViewer1.Location = new Point(0, 0);
            this.crystalReportViewer1.Name = "crystalReportViewer1";
            this.crystalReportViewer1.ShowCloseButton = false;
            this.crystalReportViewer1.ShowLogo = false;
            this.crystalReportViewer1.ShowRefreshButton = false;
            this.crystalReportViewer1.Size = new Size(608, 429);
            this.crystalReportViewer1.TabIndex = 0;
            this.crystalReportViewer1.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            // 
            // CategoryWiseServiceSummaryDetailedForm
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(608, 429);
            this.Controls.Add(this.crystalReportViewer1);
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Name = "CategoryWiseServiceSummaryDetailedForm";
            this.Text = "CATEGORY WISE SERVICE SUMMARY/DETAILED REPORT";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.CategoryWiseServiceSummaryDetailedForm_Load);
            this.KeyDown += new KeyEventHandler(this.CategoryWiseServiceSummaryDetailedForm_KeyDown);
            this.ResumeLayout(false);
        }
    }
}
