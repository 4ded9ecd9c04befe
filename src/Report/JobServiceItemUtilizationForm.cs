/*
 * Shows a Crystal Reports view of products used on job service bills for one firm, session and
 * date range, which can be narrowed to a range of job bill numbers. A caller sets the filters
 * through IUData before the form loads. The Load handler then reads footer text, an active flag
 * and a report header from settings tables. It runs one of four queries and binds the resulting
 * table and four parameters to a report file shown in the viewer. The def value picks whether rows
 * are matched on POS_Code or on DPOS, a blank job box drops the bill-number filter, and Escape
 * asks before closing.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using CrystalDecisions.CrystalReports.Engine;

namespace POS.Report
{
    /// <summary>
    /// Hosts a single docked report viewer; every value the report shows comes from the fields
    /// below, filled before Load runs.
    /// </summary>
    public class JobServiceItemUtilizationForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Created in InitializeComponent; each load sets its ReportSource to the ReportDocument
        /// built by whichever branch runs.
        /// </summary>
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
        /// <summary>
        /// Replaced in the constructor by a connection built from DataLAccess's connection string,
        /// so this first empty instance never runs a query.
        /// </summary>
        private SqlConnection con = new SqlConnection();
        /// <summary>
        /// The adapter, table and dataset are shared by every query in Load; each step creates new
        /// instances, so earlier results are overwritten rather than merged.
        /// </summary>
        private SqlDataAdapter da;
        private DataTable dt;
        private DataSet ds;
        /// <summary>
        /// CreateConnection has to run before SqlCon is read, and the constructor calls them in
        /// that order.
        /// </summary>
        DataLAccess dlac = new DataLAccess();
        /// <summary>
        /// Only sno gets an initial value here; the other fields stay null until IUData or Load
        /// assigns them. header, rphead and sno end up as report parameters.
        /// </summary>
        public String header, poscode, fromjob, tojob, fromdate, todate, type, session, firm, CMPHeader, sno = "";
        /// <summary>
        /// active holds the flag text read in Load; def is the caller's mode, where "Y" matches
        /// rows on POS_Code and any other value matches them on DPOS.
        /// </summary>
        public string active, rphead, def;

        /// <summary>
        /// The connection is built before InitializeComponent, which attaches the Load handler that
        /// uses it.
        /// </summary>
        public JobServiceItemUtilizationForm()
        {
            dlac.CreateConnection();
            con = new SqlConnection(dlac.SqlCon.ConnectionString);
            InitializeComponent();
        }
        /// <summary>
        /// Call this before showing the form, because Load reads these fields. The job combo boxes
        /// are read once and trimmed, so later edits to them have no effect. A box holding only
        /// spaces becomes an empty string, which turns off the bill range filter. Dates stay as
        /// text until Load parses them.
        /// </summary>
        public void IUData(String pos, ComboBox cmbfromJob, ComboBox cmbtoJob, String fdt, String tdt, String typ, String ssn, String fm, String pdef)
        {
            poscode = pos;
            fromjob = cmbfromJob.Text.Trim();
            tojob = cmbtoJob.Text.Trim();
            fromdate = fdt;
            todate = tdt;
            type = typ;
            session = ssn;
            firm = fm;
            def = pdef;
        }

        /// <summary>
        /// The settings lookups run first because their results, sno and rphead, are passed to
        /// whichever report is built afterwards. Any failure, including a date that
        /// Convert.ToDateTime cannot parse, ends in a message box and leaves the viewer empty.
        /// </summary>
        private void JobServiceItemUtilizationForm_Load(object sender, EventArgs e)
        {
            try
            {
                string query = @"select Office_PhoneNo,CPrintText from PCS_INFO where User_Level='Admin'";
                da = new SqlDataAdapter(query, con);
                ds = new DataSet();
                da.Fill(ds, "PCS_INFO");
                if (ds.Tables["PCS_INFO"].Rows.Count > 0)
                {
                    // DBNull and empty text both come out as "". Only the first Admin row is read,
                    // and the fixed text below is used only when no Admin row exists.
                    sno = string.IsNullOrEmpty(ds.Tables["PCS_INFO"].Rows[0]["CPrintText"].ToString()) ? "" : ds.Tables["PCS_INFO"].Rows[0]["CPrintText"].ToString();
                }
                else
                {
                    sno = "Developed by Example Vendor";
                }
                // If no row matches this POS code and attribute, the header feature counts as off.
                string qryact = @"select Active from APOS_ARAttributes where POS_Code=@POS_Code and Attributes='Item Utilization Report'";
                da = new SqlDataAdapter(qryact, con);
                da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode ?? "");
                ds = new DataSet();
                da.Fill(ds);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    active = ds.Tables[0].Rows[0]["Active"].ToString();
                }
                else
                {
                    active = "False";
                }
                // A bit column read through ToString gives "True" or "False", so only a true flag
                // fetches the header. Any other value, including no row, leaves rphead empty.
                if (active == "True")
                {
                    String qryh = @"select Report_Header from APOS_AllHeader where POS_Code=@POS_Code";
                    da = new SqlDataAdapter(qryh, con);
                    da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode ?? "");
                    ds = new DataSet();
                    da.Fill(ds);
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Only the first header row for the POS code is used.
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
                // The header text is the same in both modes, and the dates appear exactly as the
                // caller passed them.
                if (def == "Y")
                {
                    header = "JOB SERVICE PRODUCT HISTORY FROM " + fromdate + " TO " + todate + "";
                    // If either box is blank, the whole bill-range filter is dropped, even when
                    // the other box has a value.
                    if (string.IsNullOrEmpty(fromjob) || string.IsNullOrEmpty(tojob))
                    {
                        // Inner joins drop usage rows that have no matching customer, or no
                        // purchase master row for the same item and firm. The date test is
                        // inclusive at both ends. ORDER BY sorts first on the letters before the
                        // first digit, then on the digit part as an integer, so JB2 comes before
                        // JB10, which plain text order would reverse.
                        string qry = @"SELECT AUTO_OJUSEPRODUCT.Bill_No, AUTO_OJUSEPRODUCT.Quantity,AUTO_OJUSEPRODUCT.SUOM,AUTO_OJUSEPRODUCT.MUOM,AUTO_OJUSEPRODUCT.UC,AUTO_OJUSEPRODUCT.UnitType, AUTO_OJUSEPRODUCT.NetAmount, AUTO_OJUSEPRODUCT.Item_Code, AUTO_OJUSEPRODUCT.Item_Description, AUTO_OJUSEPRODUCT.Session, AUTO_OJUSEPRODUCT.Firm, AUTO_OJUSEPRODUCT.Date, AUTO_OJUSEPRODUCT.Bill_Status, AUTO_OJUSEPRODUCT.Cust_Code, APOS_Customer.Title, APOS_Customer.Cust_Name, APOS_Customer.Cust_StateCode, APOS_Customer.Cust_State, APOS_Customer.Cust_PhoneNo, APOS_Customer.Cust_MobileNo, APOS_Customer.Cust_City, APOS_Customer.Cust_Locality, APOS_Customer.Cust_Address, AUTO_OJUSEPRODUCT.SubTotal, AUTO_OJUSEPRODUCT.Discount_Percentage, AUTO_OJUSEPRODUCT.Rate, AUTO_OJUSEPRODUCT.VAT_Percentage, AUTO_OJUSEPRODUCT.Discount, AUTO_OJUSEPRODUCT.Item_Rate,AUTO_OJUSEPRODUCT.VAT, AUTO_OJUSEPRODUCT.Taxable_Amt, AUTO_OJUSEPRODUCT.NonTax_Amt, AUTO_OJUSEPRODUCT.Tax_Code, AUTO_OJUSEPRODUCT.MRP, AUTO_OJUSEPRODUCT.ST, AUTO_OJUSEPRODUCT.ST_Value, AUTO_OJUSEPRODUCT.VT_Value, AUTO_OJUSEPRODUCT.VT,AUTO_OJUSEPRODUCT.Bill_No as BPBillNo,APOS_PurchaseMaster.HSN FROM AUTO_OJUSEPRODUCT INNER JOIN APOS_Customer on AUTO_OJUSEPRODUCT.Cust_Code=APOS_Customer.Cust_Code INNER JOIN APOS_PurchaseMaster ON AUTO_OJUSEPRODUCT.Item_Code=APOS_PurchaseMaster.Item_Code and AUTO_OJUSEPRODUCT.Firm=APOS_PurchaseMaster.Firm where AUTO_OJUSEPRODUCT.POS_Code=@POS_Code and AUTO_OJUSEPRODUCT.Date between @FROMDATE and @TODATE and AUTO_OJUSEPRODUCT.Session=@Session and AUTO_OJUSEPRODUCT.Firm=@Firm order by LEFT(AUTO_OJUSEPRODUCT.Bill_No,PATINDEX('%[0-9]%',AUTO_OJUSEPRODUCT.Bill_No)-1), CONVERT(INT,SUBSTRING(AUTO_OJUSEPRODUCT.Bill_No,PATINDEX('%[0-9]%',AUTO_OJUSEPRODUCT.Bill_No),LEN(AUTO_OJUSEPRODUCT.Bill_No)))";
                        da = new SqlDataAdapter(qry, con);
                        da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                        // Convert.ToDateTime parses the strings with the current culture, so their
                        // format has to match it.
                        da.SelectCommand.Parameters.AddWithValue("@FROMDATE", Convert.ToDateTime(fromdate));
                        da.SelectCommand.Parameters.AddWithValue("@TODATE", Convert.ToDateTime(todate));
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        da.Fill(dt);
                        // The report file is loaded from a fixed path. Its data source is set
                        // before the parameters, and all four parameter names must exist in the
                        // report or SetParameterValue throws.
                        ReportDocument cryrpt = new ReportDocument();
                        cryrpt.Load("C:\\SLNREPORTS\\JobServiceProductUtilizationReport.rpt");
                        cryrpt.SetDataSource(dt);
                        cryrpt.SetParameterValue("Header", header);
                        cryrpt.SetParameterValue("FIRM", firm);
                        cryrpt.SetParameterValue("RPHEAD", rphead);
                        cryrpt.SetParameterValue("SNO", sno);
                        crystalReportViewer1.ReportSource = cryrpt;
                    }
                    else
                    {
                        // The range compares only the first run of digits. For @FRMBILL "JB12",
                        // the first digit is at 3, and "JB12t" has a digit followed by a non-digit
                        // at 4. The length is 4-3+1=2, so SUBSTRING gives "12". The appended 't'
                        // gives a trailing number a non-digit to end on, and the '1' literal is
                        // converted to the number 1. Letters are not compared, so AB12 and JB12
                        // both fall in a range starting at 12. The stored side goes through
                        // CONVERT INT, so the comparison is numeric.
                        string qry = @"SELECT AUTO_OJUSEPRODUCT.Bill_No, AUTO_OJUSEPRODUCT.Quantity,AUTO_OJUSEPRODUCT.SUOM,AUTO_OJUSEPRODUCT.MUOM,AUTO_OJUSEPRODUCT.UC,AUTO_OJUSEPRODUCT.UnitType, AUTO_OJUSEPRODUCT.NetAmount, AUTO_OJUSEPRODUCT.Item_Code, AUTO_OJUSEPRODUCT.Item_Description, AUTO_OJUSEPRODUCT.Session, AUTO_OJUSEPRODUCT.Firm, AUTO_OJUSEPRODUCT.Date, AUTO_OJUSEPRODUCT.Bill_Status, AUTO_OJUSEPRODUCT.Cust_Code, APOS_Customer.Title, APOS_Customer.Cust_Name, APOS_Customer.Cust_StateCode, APOS_Customer.Cust_State, APOS_Customer.Cust_PhoneNo, APOS_Customer.Cust_MobileNo, APOS_Customer.Cust_City, APOS_Customer.Cust_Locality, APOS_Customer.Cust_Address, AUTO_OJUSEPRODUCT.SubTotal, AUTO_OJUSEPRODUCT.Discount_Percentage, AUTO_OJUSEPRODUCT.Rate, AUTO_OJUSEPRODUCT.VAT_Percentage, AUTO_OJUSEPRODUCT.Discount, AUTO_OJUSEPRODUCT.Item_Rate,AUTO_OJUSEPRODUCT.VAT, AUTO_OJUSEPRODUCT.Taxable_Amt, AUTO_OJUSEPRODUCT.NonTax_Amt, AUTO_OJUSEPRODUCT.Tax_Code, AUTO_OJUSEPRODUCT.MRP, AUTO_OJUSEPRODUCT.ST, AUTO_OJUSEPRODUCT.ST_Value, AUTO_OJUSEPRODUCT.VT_Value, AUTO_OJUSEPRODUCT.VT,AUTO_OJUSEPRODUCT.Bill_No as BPBillNo,APOS_PurchaseMaster.HSN FROM AUTO_OJUSEPRODUCT INNER JOIN APOS_Customer on AUTO_OJUSEPRODUCT.Cust_Code=APOS_Customer.Cust_Code INNER JOIN APOS_PurchaseMaster ON AUTO_OJUSEPRODUCT.Item_Code=APOS_PurchaseMaster.Item_Code and AUTO_OJUSEPRODUCT.Firm=APOS_PurchaseMaster.Firm where CONVERT(INT,SUBSTRING(AUTO_OJUSEPRODUCT.Bill_No,PATINDEX('%[0-9]%',AUTO_OJUSEPRODUCT.Bill_No),LEN(AUTO_OJUSEPRODUCT.Bill_No))) between SUBSTRING(@FRMBILL,patindex('%[0-9]%',@FRMBILL),PATINDEX('%[0-9][^0-9]%',@FRMBILL +'t')-PATINDEX('%[0-9]%',@FRMBILL)+ '1')  and SUBSTRING(@TOBILL,patindex('%[0-9]%',@TOBILL),PATINDEX('%[0-9][^0-9]%',@TOBILL +'t')-PATINDEX('%[0-9]%',@TOBILL)+ '1') and AUTO_OJUSEPRODUCT.POS_Code=@POS_Code and AUTO_OJUSEPRODUCT.Date between @FROMDATE and @TODATE and AUTO_OJUSEPRODUCT.Session=@Session and AUTO_OJUSEPRODUCT.Firm=@Firm order by LEFT(AUTO_OJUSEPRODUCT.Bill_No,PATINDEX('%[0-9]%',AUTO_OJUSEPRODUCT.Bill_No)-1), CONVERT(INT,SUBSTRING(AUTO_OJUSEPRODUCT.Bill_No,PATINDEX('%[0-9]%',AUTO_OJUSEPRODUCT.Bill_No),LEN(AUTO_OJUSEPRODUCT.Bill_No)))";
                        da = new SqlDataAdapter(qry, con);
                        da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                        da.SelectCommand.Parameters.AddWithValue("@FROMDATE", Convert.ToDateTime(fromdate));
                        da.SelectCommand.Parameters.AddWithValue("@TODATE", Convert.ToDateTime(todate));
                        // The raw combo text is passed on; the SQL keeps only its digit run.
                        da.SelectCommand.Parameters.AddWithValue("@FRMBILL", fromjob);
                        da.SelectCommand.Parameters.AddWithValue("@TOBILL", tojob);
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        da.Fill(dt);
                        ReportDocument cryrpt1 = new ReportDocument();
                        // All four branches load the same report file; only the rows and the
                        // header inputs differ.
                        cryrpt1.Load("C:\\SLNREPORTS\\JobServiceProductUtilizationReport.rpt");
                        cryrpt1.SetDataSource(dt);
                        cryrpt1.SetParameterValue("Header", header);
                        cryrpt1.SetParameterValue("FIRM", firm);
                        cryrpt1.SetParameterValue("RPHEAD", rphead);
                        cryrpt1.SetParameterValue("SNO", sno);
                        crystalReportViewer1.ReportSource = cryrpt1;
                    }
                }
                else
                {

                    header = "JOB SERVICE PRODUCT HISTORY FROM " + fromdate + " TO " + todate + "";
                    if (string.IsNullOrEmpty(fromjob) || string.IsNullOrEmpty(tojob))
                    {
                        // Same as the first unfiltered query, except rows are matched on DPOS
                        // instead of POS_Code.
                        string qry = @"SELECT AUTO_OJUSEPRODUCT.Bill_No, AUTO_OJUSEPRODUCT.Quantity,AUTO_OJUSEPRODUCT.SUOM,AUTO_OJUSEPRODUCT.MUOM,AUTO_OJUSEPRODUCT.UC,AUTO_OJUSEPRODUCT.UnitType, AUTO_OJUSEPRODUCT.NetAmount, AUTO_OJUSEPRODUCT.Item_Code, AUTO_OJUSEPRODUCT.Item_Description, AUTO_OJUSEPRODUCT.Session, AUTO_OJUSEPRODUCT.Firm, AUTO_OJUSEPRODUCT.Date, AUTO_OJUSEPRODUCT.Bill_Status, AUTO_OJUSEPRODUCT.Cust_Code, APOS_Customer.Title, APOS_Customer.Cust_Name, APOS_Customer.Cust_StateCode, APOS_Customer.Cust_State, APOS_Customer.Cust_PhoneNo, APOS_Customer.Cust_MobileNo, APOS_Customer.Cust_City, APOS_Customer.Cust_Locality, APOS_Customer.Cust_Address, AUTO_OJUSEPRODUCT.SubTotal, AUTO_OJUSEPRODUCT.Discount_Percentage, AUTO_OJUSEPRODUCT.Rate, AUTO_OJUSEPRODUCT.VAT_Percentage, AUTO_OJUSEPRODUCT.Discount, AUTO_OJUSEPRODUCT.Item_Rate,AUTO_OJUSEPRODUCT.VAT, AUTO_OJUSEPRODUCT.Taxable_Amt, AUTO_OJUSEPRODUCT.NonTax_Amt, AUTO_OJUSEPRODUCT.Tax_Code, AUTO_OJUSEPRODUCT.MRP, AUTO_OJUSEPRODUCT.ST, AUTO_OJUSEPRODUCT.ST_Value, AUTO_OJUSEPRODUCT.VT_Value, AUTO_OJUSEPRODUCT.VT,AUTO_OJUSEPRODUCT.Bill_No as BPBillNo,APOS_PurchaseMaster.HSN FROM AUTO_OJUSEPRODUCT INNER JOIN APOS_Customer on AUTO_OJUSEPRODUCT.Cust_Code=APOS_Customer.Cust_Code INNER JOIN APOS_PurchaseMaster ON AUTO_OJUSEPRODUCT.Item_Code=APOS_PurchaseMaster.Item_Code and AUTO_OJUSEPRODUCT.Firm=APOS_PurchaseMaster.Firm where AUTO_OJUSEPRODUCT.DPOS=@POS_Code and AUTO_OJUSEPRODUCT.Date between @FROMDATE and @TODATE and AUTO_OJUSEPRODUCT.Session=@Session and AUTO_OJUSEPRODUCT.Firm=@Firm order by LEFT(AUTO_OJUSEPRODUCT.Bill_No,PATINDEX('%[0-9]%',AUTO_OJUSEPRODUCT.Bill_No)-1), CONVERT(INT,SUBSTRING(AUTO_OJUSEPRODUCT.Bill_No,PATINDEX('%[0-9]%',AUTO_OJUSEPRODUCT.Bill_No),LEN(AUTO_OJUSEPRODUCT.Bill_No)))";
                        da = new SqlDataAdapter(qry, con);
                        da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                        da.SelectCommand.Parameters.AddWithValue("@FROMDATE", Convert.ToDateTime(fromdate));
                        da.SelectCommand.Parameters.AddWithValue("@TODATE", Convert.ToDateTime(todate));
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        da.Fill(dt);
                        ReportDocument cryrpt = new ReportDocument();
                        cryrpt.Load("C:\\SLNREPORTS\\JobServiceProductUtilizationReport.rpt");
                        cryrpt.SetDataSource(dt);
                        cryrpt.SetParameterValue("Header", header);
                        cryrpt.SetParameterValue("FIRM", firm);
                        cryrpt.SetParameterValue("RPHEAD", rphead);
                        cryrpt.SetParameterValue("SNO", sno);
                        crystalReportViewer1.ReportSource = cryrpt;
                    }
                    else
                    {
                        // Same job-range rule as above, matched on DPOS.
                        string qry = @"SELECT AUTO_OJUSEPRODUCT.Bill_No, AUTO_OJUSEPRODUCT.Quantity,AUTO_OJUSEPRODUCT.SUOM,AUTO_OJUSEPRODUCT.MUOM,AUTO_OJUSEPRODUCT.UC,AUTO_OJUSEPRODUCT.UnitType, AUTO_OJUSEPRODUCT.NetAmount, AUTO_OJUSEPRODUCT.Item_Code, AUTO_OJUSEPRODUCT.Item_Description, AUTO_OJUSEPRODUCT.Session, AUTO_OJUSEPRODUCT.Firm, AUTO_OJUSEPRODUCT.Date, AUTO_OJUSEPRODUCT.Bill_Status, AUTO_OJUSEPRODUCT.Cust_Code, APOS_Customer.Title, APOS_Customer.Cust_Name, APOS_Customer.Cust_StateCode, APOS_Customer.Cust_State, APOS_Customer.Cust_PhoneNo, APOS_Customer.Cust_MobileNo, APOS_Customer.Cust_City, APOS_Customer.Cust_Locality, APOS_Customer.Cust_Address, AUTO_OJUSEPRODUCT.SubTotal, AUTO_OJUSEPRODUCT.Discount_Percentage, AUTO_OJUSEPRODUCT.Rate, AUTO_OJUSEPRODUCT.VAT_Percentage, AUTO_OJUSEPRODUCT.Discount, AUTO_OJUSEPRODUCT.Item_Rate,AUTO_OJUSEPRODUCT.VAT, AUTO_OJUSEPRODUCT.Taxable_Amt, AUTO_OJUSEPRODUCT.NonTax_Amt, AUTO_OJUSEPRODUCT.Tax_Code, AUTO_OJUSEPRODUCT.MRP, AUTO_OJUSEPRODUCT.ST, AUTO_OJUSEPRODUCT.ST_Value, AUTO_OJUSEPRODUCT.VT_Value, AUTO_OJUSEPRODUCT.VT,AUTO_OJUSEPRODUCT.Bill_No as BPBillNo,APOS_PurchaseMaster.HSN FROM AUTO_OJUSEPRODUCT INNER JOIN APOS_Customer on AUTO_OJUSEPRODUCT.Cust_Code=APOS_Customer.Cust_Code INNER JOIN APOS_PurchaseMaster ON AUTO_OJUSEPRODUCT.Item_Code=APOS_PurchaseMaster.Item_Code and AUTO_OJUSEPRODUCT.Firm=APOS_PurchaseMaster.Firm where CONVERT(INT,SUBSTRING(AUTO_OJUSEPRODUCT.Bill_No,PATINDEX('%[0-9]%',AUTO_OJUSEPRODUCT.Bill_No),LEN(AUTO_OJUSEPRODUCT.Bill_No))) between SUBSTRING(@FRMBILL,patindex('%[0-9]%',@FRMBILL),PATINDEX('%[0-9][^0-9]%',@FRMBILL +'t')-PATINDEX('%[0-9]%',@FRMBILL)+ '1')  and SUBSTRING(@TOBILL,patindex('%[0-9]%',@TOBILL),PATINDEX('%[0-9][^0-9]%',@TOBILL +'t')-PATINDEX('%[0-9]%',@TOBILL)+ '1') and AUTO_OJUSEPRODUCT.DPOS=@POS_Code and AUTO_OJUSEPRODUCT.Date between @FROMDATE and @TODATE and AUTO_OJUSEPRODUCT.Session=@Session and AUTO_OJUSEPRODUCT.Firm=@Firm order by LEFT(AUTO_OJUSEPRODUCT.Bill_No,PATINDEX('%[0-9]%',AUTO_OJUSEPRODUCT.Bill_No)-1), CONVERT(INT,SUBSTRING(AUTO_OJUSEPRODUCT.Bill_No,PATINDEX('%[0-9]%',AUTO_OJUSEPRODUCT.Bill_No),LEN(AUTO_OJUSEPRODUCT.Bill_No)))";
                        da = new SqlDataAdapter(qry, con);
                        da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                        // The parameters are added in a different order than in the POS_Code
                        // branch, but they bind by name, so the order does not matter.
                        da.SelectCommand.Parameters.AddWithValue("@FRMBILL", fromjob);
                        da.SelectCommand.Parameters.AddWithValue("@TOBILL", tojob);
                        da.SelectCommand.Parameters.AddWithValue("@FROMDATE", Convert.ToDateTime(fromdate));
                        da.SelectCommand.Parameters.AddWithValue("@TODATE", Convert.ToDateTime(todate));
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        da.Fill(dt);
                        ReportDocument cryrpt1 = new ReportDocument();
                        cryrpt1.Load("C:\\SLNREPORTS\\JobServiceProductUtilizationReport.rpt");
                        cryrpt1.SetDataSource(dt);
                        cryrpt1.SetParameterValue("Header", header);
                        cryrpt1.SetParameterValue("FIRM", firm);
                        cryrpt1.SetParameterValue("RPHEAD", rphead);
                        cryrpt1.SetParameterValue("SNO", sno);
                        // This branch assigns its own report to the viewer, just as the other
                        // three do, so exactly one assignment happens per load.
                        crystalReportViewer1.ReportSource = cryrpt1;
                    }
                }
            }

            catch (SqlException sqlex)
            {
                // SqlException is caught before Exception because it is a subclass; both handlers
                // only show the message text.
                MessageBox.Show(sqlex.Message);
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            finally
            {
                // Fill opens and closes the connection itself when it starts closed, and Close on
                // a closed connection does nothing, so this runs harmlessly after any outcome.
                con.Close();
            }
        }
        /// <summary>
        /// InitializeComponent sets KeyPreview, so Escape reaches the form even while the viewer
        /// has focus. Cancel leaves the form open, and other keys are ignored.
        /// </summary>
        private void JobServiceItemUtilizationForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                if (MessageBox.Show("Do You want to Close ?", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
                {
                    this.Close();
                }
                return;
            }
        }

        /// <summary>
        /// The designer components are disposed first, then the viewer is passed to
        /// ShownReport.Release. Both happen only when disposing is true, not on the finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing)
                ShownReport.Release(crystalReportViewer1);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the form: the viewer fills it with its close, refresh and logo items hidden,
        /// and the form opens maximized as a fixed dialog. The last lines hook up Load and KeyDown;
        /// without them the report is never built and Escape does nothing.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JobServiceItemUtilizationForm));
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
            this.crystalReportViewer1.Size = new System.Drawing.Size(582, 428);
            this.crystalReportViewer1.TabIndex = 0;
            this.crystalReportViewer1.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            // 
            // JobServiceItemUtilizationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(582, 428);
            this.Controls.Add(this.crystalReportViewer1);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Name = "JobServiceItemUtilizationForm";
            this.Text = "Job Service History(Product)";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.JobServiceItemUtilizationForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.JobServiceItemUtilizationForm_KeyDown);
            this.ResumeLayout(false);
        }
    }
}
