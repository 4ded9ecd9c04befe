/*
 * Shows a Crystal Reports ranking of completed services for one POS code, session and firm over a
 * date range, with services summed and ordered by quantity. A caller stores the filters through
 * TOPData before the form is shown. TopServiceForm_Load then runs its queries on the form's own
 * connection. It first reads a footer text from PCS_INFO, then an on/off attribute that decides
 * whether a stored report header is fetched, and last the ranking query. The ranking table and
 * four text parameters feed TopServiceReport.rpt, which is bound to the viewer, and Escape asks
 * for confirmation before closing.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using CrystalDecisions.CrystalReports.Engine;

namespace POS.Report
{
    public partial class TopServiceForm : Form
    {
        /// <summary>
        /// Each adapter Fill opens and closes this connection, and the finally block in the Load
        /// handler closes it again after any outcome.
        /// </summary>
        private SqlConnection con;
        /// <summary>
        /// Load replaces this adapter for every query, and AddServiceParameters works on whichever
        /// adapter is current, so it must run right after the ranking adapter is created.
        /// </summary>
        private SqlDataAdapter da;
        private DataTable dt;
        private DataSet ds;
        DataLAccess dlac = new DataLAccess();
        /// <summary>
        /// Title line passed to the report as HEADER, rebuilt in Load from the row limit and the
        /// two date strings.
        /// </summary>
        public string header = "";
        public string poscode;
        /// <summary>
        /// Raw combo text holding the row limit: empty means 100, and anything else must parse as
        /// an integer.
        /// </summary>
        public string citb;
        /// <summary>
        /// Sent as strings and turned into dates in SQL by CONVERT with style 103, so they are
        /// expected as day/month/year text.
        /// </summary>
        public string fromdate;
        public string todate;
        /// <summary>
        /// Report header text, left empty unless the attribute reads "True" and a header row exists
        /// for the POS code.
        /// </summary>
        public string rphead;
        /// <summary>
        /// Text of the Active column; only the exact string "True" enables the header lookup.
        /// </summary>
        public string active;
        public string session;
        public string firm;
        /// <summary>
        /// Footer text handed to the report as SNO.
        /// </summary>
        public string sno;
        public string def;
        public TopServiceForm()
        {
            // CreateConnection runs before SqlCon is read, and the form then builds its own
            // SqlConnection from that connection string instead of using the DataLAccess one.
            dlac.CreateConnection();
            this.con = new SqlConnection(dlac.SqlCon.ConnectionString);
            InitializeComponent();
        }

        /// <summary>
        /// Copies the caller's selection into the fields that Load reads, so it has to be called
        /// before the form is shown; values set after Load do not change the displayed report.
        /// </summary>
        public void TOPData(ComboBox pcode, ComboBox cmbITB, string fdt, string tdt, string ssn, string fm, string pdef)
        {
            // Only the POS code is trimmed; the row-limit text and the other values are stored as
            // given.
            this.poscode = pcode.Text.Trim();
            this.citb = cmbITB.Text;
            this.fromdate = fdt;
            this.todate = tdt;
            this.session = ssn;
            this.firm = fm;
            this.def = pdef;
        }

        /// <summary>
        /// Binds the five filters shared by all four ranking queries to the current adapter's
        /// command, sending null fields as empty strings so every parameter gets a value.
        /// </summary>
        private void AddServiceParameters()
        {
            da.SelectCommand.Parameters.AddWithValue("@POSCode", poscode ?? "");
            da.SelectCommand.Parameters.AddWithValue("@FromDate", fromdate ?? "");
            da.SelectCommand.Parameters.AddWithValue("@ToDate", todate ?? "");
            da.SelectCommand.Parameters.AddWithValue("@Session", session ?? "");
            da.SelectCommand.Parameters.AddWithValue("@Firm", firm ?? "");
        }

        private void TopServiceForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The footer comes from the first Admin row of PCS_INFO; Office_PhoneNo is
                // selected but not read.
                string stqrphn = "select Office_PhoneNo,CPrintText from PCS_INFO where User_Level='Admin'";
                da = new SqlDataAdapter(stqrphn, con);
                ds = new DataSet();
                da.Fill(ds, "PCS_INFO");
                if (ds.Tables["PCS_INFO"].Rows.Count > 0)
                {
                    // An empty or NULL CPrintText gives an empty footer, because DBNull converts
                    // to "". Only a missing Admin row gives the fixed text below.
                    sno = string.IsNullOrEmpty(ds.Tables["PCS_INFO"].Rows[0]["CPrintText"].ToString()) ? "" : ds.Tables["PCS_INFO"].Rows[0]["CPrintText"].ToString();
                }
                else
                {
                    sno = "Developed by Example Soft-0000000000";
                }
                // The switch is a per-POS attribute row, and when no row exists it counts as
                // "False".
                string chk = "select Active from APOS_ARAttributes where POS_Code=@POSCode and Attributes='Top/Bottom Service Report'";
                da = new SqlDataAdapter(chk, con);
                da.SelectCommand.Parameters.AddWithValue("@POSCode", poscode ?? "");
                ds = new DataSet();
                da.Fill(ds);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A bit column converts to "True" or "False", which is the form the comparison
                    // below expects.
                    active = ds.Tables[0].Rows[0]["Active"].ToString();
                }
                else
                {
                    active = "False";
                }
                if (active == "True")
                {
                    string str = "select Report_Header from APOS_AllHeader where POS_Code=@POSCode";
                    da = new SqlDataAdapter(str, con);
                    da.SelectCommand.Parameters.AddWithValue("@POSCode", poscode ?? "");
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
                // The four branches differ in only two ways. def picks the column matched against
                // @POSCode: POS_Code for "Y", DPOS otherwise. citb picks the TOP limit, and the
                // report loading is the same in every branch.
                if (def == "Y")
                {
                    if (string.IsNullOrEmpty(citb))
                    {
                        // With no limit given, the ranking is capped at 100 rows, and the header
                        // reads "TOP(100) SERVICE FROM DATE <from> TO DATE <to>".
                        header = "TOP(100) SERVICE FROM DATE " + fromdate + " TO DATE " + todate;
                        // Groups completed incentive rows by service; the inner join keeps only
                        // services listed in AUTO_Service. NoService is summed twice, as float
                        // (NoService) and as DECIMAL(18,2) with NULL as 0 (TQTY), and Sale_Amt is
                        // summed as TotalAmount. Rows are ranked by TQTY descending.
                        string str1 = "SELECT TOP(100) AUTO_EMPINCENTIVE.Service,SUM(CAST(AUTO_EMPINCENTIVE.NoService as Float)) as NoService ," +
                                      "SUM(ISNULL(convert(DECIMAL(18, 2), AUTO_EMPINCENTIVE.NoService), 0)) as TQTY,SUM(CAST(AUTO_EMPINCENTIVE.Sale_Amt as Float)) as TotalAmount " +
                                      "FROM AUTO_EMPINCENTIVE INNER JOIN AUTO_Service ON AUTO_EMPINCENTIVE.Service = AUTO_Service.Service " +
                                      "where AUTO_EMPINCENTIVE.POS_Code=@POSCode  and AUTO_EMPINCENTIVE.Date between Convert(DateTime,@FromDate,103) and " +
                                      "Convert(DateTime,@ToDate,103) and AUTO_EMPINCENTIVE.OJStatus='Completed' and " +
                                      "AUTO_EMPINCENTIVE.Session=@Session and AUTO_EMPINCENTIVE.Firm=@Firm " +
                                      "GROUP BY AUTO_EMPINCENTIVE.Service ORDER BY SUM(ISNULL(convert(DECIMAL(18, 2), AUTO_EMPINCENTIVE.NoService), 0)) DESC";
                        da = new SqlDataAdapter(str1, con);
                        AddServiceParameters();
                        dt = new DataTable();
                        da.Fill(dt);
                        ReportDocument rptTopService = new ReportDocument();
                        // The layout is read from a fixed folder, and the parameter names FIRM,
                        // RPHEAD, HEADER and SNO must exist in that .rpt file.
                        rptTopService.Load(@"C:\SLNREPORTS\TopServiceReport.rpt");
                        rptTopService.SetDataSource(dt);
                        rptTopService.SetParameterValue("FIRM", firm);
                        rptTopService.SetParameterValue("RPHEAD", rphead);
                        rptTopService.SetParameterValue("HEADER", header);
                        rptTopService.SetParameterValue("SNO", sno);
                        crystalReportViewer1.ReportSource = rptTopService;
                    }
                    else
                    {
                        // For example, citb "25" gives the header "TOP(25) SERVICE FROM DATE
                        // <from> TO DATE <to>" and a query starting "SELECT TOP(25)".
                        header = "TOP(" + citb + ") SERVICE FROM DATE " + fromdate + " TO DATE " + todate;
                        // Convert.ToInt32 lets only an integer into the SQL text. Non-numeric text
                        // throws FormatException, which the general catch reports, and no report
                        // is bound.
                        string str1 = "SELECT TOP(" + Convert.ToInt32(citb) + ") AUTO_EMPINCENTIVE.Service,SUM(CAST(AUTO_EMPINCENTIVE.NoService as Float)) as NoService ,SUM(ISNULL(convert(DECIMAL(18, 2), AUTO_EMPINCENTIVE.NoService), 0)) as TQTY," +
                                      "SUM(CAST(AUTO_EMPINCENTIVE.Sale_Amt as Float)) as TotalAmount " +
                                      "FROM AUTO_EMPINCENTIVE INNER JOIN AUTO_Service ON AUTO_EMPINCENTIVE.Service = AUTO_Service.Service " +
                                      "where AUTO_EMPINCENTIVE.POS_Code=@POSCode  and AUTO_EMPINCENTIVE.Date between Convert(DateTime,@FromDate,103) and " +
                                      "Convert(DateTime,@ToDate,103) and AUTO_EMPINCENTIVE.OJStatus='Completed' and " +
                                      "AUTO_EMPINCENTIVE.Session=@Session and AUTO_EMPINCENTIVE.Firm=@Firm " +
                            "GROUP BY AUTO_EMPINCENTIVE.Service ORDER BY SUM(ISNULL(convert(DECIMAL(18, 2), AUTO_EMPINCENTIVE.NoService), 0)) DESC";
                        da = new SqlDataAdapter(str1, con);
                        AddServiceParameters();
                        dt = new DataTable();
                        da.Fill(dt);
                        ReportDocument rptTopService = new ReportDocument();
                        rptTopService.Load(@"C:\SLNREPORTS\TopServiceReport.rpt");
                        rptTopService.SetDataSource(dt);
                        rptTopService.SetParameterValue("FIRM", firm);
                        rptTopService.SetParameterValue("RPHEAD", rphead);
                        rptTopService.SetParameterValue("HEADER", header);
                        rptTopService.SetParameterValue("SNO", sno);
                        crystalReportViewer1.ReportSource = rptTopService;
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(citb))
                    {
                        header = "TOP(100) SERVICE FROM DATE " + fromdate + " TO DATE " + todate;
                        // Same query as the "Y" branch except that @POSCode is compared with DPOS
                        // instead of POS_Code.
                        string str1 = "SELECT TOP(100) AUTO_EMPINCENTIVE.Service,SUM(CAST(AUTO_EMPINCENTIVE.NoService as Float)) as NoService ," +
                                      "SUM(ISNULL(convert(DECIMAL(18, 2), AUTO_EMPINCENTIVE.NoService), 0)) as TQTY,SUM(CAST(AUTO_EMPINCENTIVE.Sale_Amt as Float)) as TotalAmount " +
                                      "FROM AUTO_EMPINCENTIVE INNER JOIN AUTO_Service ON AUTO_EMPINCENTIVE.Service = AUTO_Service.Service " +
                                      "where AUTO_EMPINCENTIVE.DPOS=@POSCode  and AUTO_EMPINCENTIVE.Date between Convert(DateTime,@FromDate,103) and " +
                                      "Convert(DateTime,@ToDate,103) and AUTO_EMPINCENTIVE.OJStatus='Completed' and " +
                                      "AUTO_EMPINCENTIVE.Session=@Session and AUTO_EMPINCENTIVE.Firm=@Firm " +
                                      "GROUP BY AUTO_EMPINCENTIVE.Service ORDER BY SUM(ISNULL(convert(DECIMAL(18, 2), AUTO_EMPINCENTIVE.NoService), 0)) DESC";
                        da = new SqlDataAdapter(str1, con);
                        AddServiceParameters();
                        dt = new DataTable();
                        da.Fill(dt);
                        ReportDocument rptTopService = new ReportDocument();
                        rptTopService.Load(@"C:\SLNREPORTS\TopServiceReport.rpt");
                        rptTopService.SetDataSource(dt);
                        rptTopService.SetParameterValue("FIRM", firm);
                        rptTopService.SetParameterValue("RPHEAD", rphead);
                        rptTopService.SetParameterValue("HEADER", header);
                        rptTopService.SetParameterValue("SNO", sno);
                        crystalReportViewer1.ReportSource = rptTopService;
                    }
                    else
                    {
                        header = "TOP(" + citb + ") SERVICE FROM DATE " + fromdate + " TO DATE " + todate;
                        // Custom-limit version of the DPOS query; the limit goes through
                        // Convert.ToInt32 exactly as in the "Y" branch.
                        string str1 = "SELECT TOP(" + Convert.ToInt32(citb) + ") AUTO_EMPINCENTIVE.Service,SUM(CAST(AUTO_EMPINCENTIVE.NoService as Float)) as NoService ,SUM(ISNULL(convert(DECIMAL(18, 2), AUTO_EMPINCENTIVE.NoService), 0)) as TQTY," +
                                      "SUM(CAST(AUTO_EMPINCENTIVE.Sale_Amt as Float)) as TotalAmount " +
                                      "FROM AUTO_EMPINCENTIVE INNER JOIN AUTO_Service ON AUTO_EMPINCENTIVE.Service = AUTO_Service.Service " +
                                      "where AUTO_EMPINCENTIVE.DPOS=@POSCode  and AUTO_EMPINCENTIVE.Date between Convert(DateTime,@FromDate,103) and " +
                                      "Convert(DateTime,@ToDate,103) and AUTO_EMPINCENTIVE.OJStatus='Completed' and " +
                                      "AUTO_EMPINCENTIVE.Session=@Session and AUTO_EMPINCENTIVE.Firm=@Firm " +
                            "GROUP BY AUTO_EMPINCENTIVE.Service ORDER BY SUM(ISNULL(convert(DECIMAL(18, 2), AUTO_EMPINCENTIVE.NoService), 0)) DESC";
                        da = new SqlDataAdapter(str1, con);
                        AddServiceParameters();
                        dt = new DataTable();
                        da.Fill(dt);
                        ReportDocument rptTopService = new ReportDocument();
                        rptTopService.Load(@"C:\SLNREPORTS\TopServiceReport.rpt");
                        rptTopService.SetDataSource(dt);
                        rptTopService.SetParameterValue("FIRM", firm);
                        rptTopService.SetParameterValue("RPHEAD", rphead);
                        rptTopService.SetParameterValue("HEADER", header);
                        rptTopService.SetParameterValue("SNO", sno);
                        crystalReportViewer1.ReportSource = rptTopService;
                    }
                }
            }
            catch (SqlException se)
            {
                // A database error is shown in a message box, and the viewer stays without a
                // report.
                MessageBox.Show(se.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                // Catches other failures, such as a non-numeric row limit or a report file that
                // cannot be loaded, with the same result.
                MessageBox.Show(ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so the form gets Escape even while the viewer
        /// has focus.
        /// </summary>
        private void TopServiceForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                if (MessageBox.Show("Do You want to Close ?", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                {
                    this.Close();
                }
                else
                {
                    // Cancel leaves the form open.
                    return;
                }
            }
        }
    }
}
