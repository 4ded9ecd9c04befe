/*
 * Shows transfer-issue lines for one location, session and firm between two dates, optionally
 * limited to a numeric item-code range, in a detailed or a summary Crystal layout. TRIData stores
 * the filters before the form is shown. The Load handler then reads a footer text, then a per-firm
 * switch that decides whether a stored report header is fetched. Last, it reads the issue lines
 * joined to APOS_PurchaseMaster for their HSN. When rows come back, the chosen layout gets the
 * table plus FIRM, RPHEAD and SNO; otherwise the viewer stays empty.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;

//imported of system & sqlclient

using CrystalDecisions.CrystalReports.Engine;

namespace POS.Report
{
    public partial class TransferIssueTransactionForm : Form
    {
        private SqlConnection con;
        private SqlDataAdapter da;
        private DataTable dt;
        private DataSet ds;
        DataLAccess dlac = new DataLAccess();
        public string fromscode;
        public string tscode;
        public string loc;
        /// <summary>
        /// Lower bound of the item-code range; if it or ticode is empty, the range filter is
        /// dropped entirely.
        /// </summary>
        public string fromicode;
        public string ticode;
        /// <summary>
        /// Parsed with Convert.ToDateTime under the current culture before being sent as a typed
        /// date.
        /// </summary>
        public string fromdate;
        public string tdate;
        public string session;
        public string firm;
        public string active = "False";
        /// <summary>
        /// Prefix joined directly to the .rpt file names, so it has to end with a backslash.
        /// </summary>
        public string reportpath = @"C:\SLNREPORTS\";
        public string sno="";
        public string rphead="";
        /// <summary>
        /// Only the exact value "Detailed" selects the detailed layout.
        /// </summary>
        public string reporttype = "Detail";
        public string reportdateType = "Transaction Date";

        public TransferIssueTransactionForm()
        {
            // CreateConnection runs before SqlCon is read; the form keeps a separate SqlConnection
            // built from its connection string.
            dlac.CreateConnection();
            this.con = new SqlConnection(dlac.SqlCon.ConnectionString);
            InitializeComponent();
        }

        /// <summary>
        /// Stores every argument for the Load handler, so it must be called before the form is
        /// shown; note that frmtoicode becomes the upper code bound ticode.
        /// </summary>
        public void TRIData(string rpttype, string location, string frmscode, string toscode, string rptdttype, string frmicode, string frmtoicode, string frmdate, string todate, string ssn, string fm)
        {
            reporttype = rpttype;
            loc = location;
            fromscode = frmscode;
            tscode = toscode;
            reportdateType = rptdttype;
            fromicode = frmicode;
            ticode = frmtoicode;
            fromdate = frmdate;
            tdate = todate;
            session = ssn;
            firm = fm;
        }

        private void TransferIssueTransactionForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The footer comes from the first Admin row; an empty or NULL CPrintText gives "",
                // and no Admin row gives the fixed text.
                string stqrphn = "select Office_PhoneNo,CPrintText from PCS_INFO where User_Level='Admin'";
                da = new SqlDataAdapter(stqrphn, con);
                ds = new DataSet();
                da.Fill(ds, "PCS_INFO");
                if (ds.Tables["PCS_INFO"].Rows.Count > 0)
                {
                    sno = string.IsNullOrEmpty(ds.Tables["PCS_INFO"].Rows[0]["CPrintText"].ToString()) ? "" : ds.Tables["PCS_INFO"].Rows[0]["CPrintText"].ToString();
                }
                else
                {
                    sno = "Developed by Example Soft-0000000000";
                }
                // The firm name is put into the literal with apostrophes doubled so they stay
                // inside the quotes; firm must already be set by TRIData for Replace to run.
                string chk = "select Active from APOS_ARAttributes where FIRM='" + firm.Replace("'", "''") + "' and Attributes='Transfer Issue'";
                da = new SqlDataAdapter(chk, con);
                ds = new DataSet();
                da.Fill(ds);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A bit column converts to "True" or "False", which is what the comparison
                    // below tests.
                    active = ds.Tables[0].Rows[0]["Active"].ToString();
                }
                else
                {
                    active = "False";
                }
                if (active == "True")
                {
                    // The header is looked up per firm, and only when the switch is on.
                    string str = "select Report_Header from APOS_AllHeader where FIRM='" + firm.Replace("'", "''") + "'";
                    da = new SqlDataAdapter(str, con);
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
                string q = "";
                // Both bounds are needed for the range; for example, from "5" with an empty upper
                // bound lists every item.
                if (string.IsNullOrEmpty(fromicode) || string.IsNullOrEmpty(ticode))
                {
                    // The inner join drops issue lines with no purchase-master row for the same
                    // item, location and firm, and cancelled issues are excluded. Sorting by
                    // length and then by code puts "9" before "10" before "100".
                    q = "SELECT  APOS_Transfer_Issue.Location, APOS_Transfer_Issue.Turn_UOM, APOS_Transfer_Issue.Reference_No, APOS_Transfer_Issue.Date, " +
                        "APOS_Transfer_Issue.Item_Code, APOS_Transfer_Issue.Item_Description, APOS_Transfer_Issue.UOM, APOS_Transfer_Issue.Rate, " +
                        "APOS_Transfer_Issue.Quantity, APOS_Transfer_Issue.Tax_Code,APOS_Transfer_Issue.Amount,APOS_Transfer_Issue.Cal_Vat,APOS_Transfer_Issue.Cal_Amt," +
                        "APOS_Transfer_Issue.Item_Remark,APOS_Transfer_Issue.Pur_Cost,APOS_Transfer_Issue.Tax_Amt,APOS_Transfer_Issue.NonTax_Amt," +
                        "APOS_Transfer_Issue.DiscPer,APOS_Transfer_Issue.DiscAmt,APOS_Transfer_Issue.Firm,APOS_Transfer_Issue.Session,APOS_Transfer_Issue.VT,APOS_Transfer_Issue.VT_Value," +
                        "APOS_Transfer_Issue.ST,APOS_Transfer_Issue.ST_Value,APOS_Transfer_Issue.CessPer,APOS_Transfer_Issue.CessAmt,APOS_Transfer_Issue.MRP,APOS_Transfer_Issue.ExpiryDate,APOS_Transfer_Issue.ProExpire,APOS_Transfer_Issue.RoundValue," +
                        "APOS_PurchaseMaster.HSN " +
                        "FROM  APOS_Transfer_Issue INNER JOIN APOS_PurchaseMaster on APOS_Transfer_Issue.Item_Code=APOS_PurchaseMaster.Item_Code and " +
                        "APOS_Transfer_Issue.Location=APOS_PurchaseMaster.Location and APOS_Transfer_Issue.Firm=APOS_PurchaseMaster.Firm " +
                        "where APOS_Transfer_Issue.Date between @FromDate and @ToDate and APOS_Transfer_Issue.TISTATUS<>'Cancelled' and " +
                        "APOS_Transfer_Issue.Location=@Location and APOS_Transfer_Issue.Session=@Session and APOS_Transfer_Issue.Firm=@Firm " +
                        "Order by len(APOS_Transfer_Issue.Item_Code),APOS_Transfer_Issue.Item_Code";
                }
                else
                {
                    // Casting the codes and the bounds to int makes the range numeric. For
                    // example, "9" to "12" includes "10" and "11", while a text comparison with
                    // '9' above '12' would match nothing.
                    q = "SELECT  APOS_Transfer_Issue.Location, APOS_Transfer_Issue.Turn_UOM, APOS_Transfer_Issue.Reference_No, APOS_Transfer_Issue.Date, " +
                        "APOS_Transfer_Issue.Item_Code, APOS_Transfer_Issue.Item_Description, APOS_Transfer_Issue.UOM, APOS_Transfer_Issue.Rate, " +
                        "APOS_Transfer_Issue.Quantity, APOS_Transfer_Issue.Tax_Code,APOS_Transfer_Issue.Amount,APOS_Transfer_Issue.Cal_Vat,APOS_Transfer_Issue.Cal_Amt," +
                        "APOS_Transfer_Issue.Item_Remark,APOS_Transfer_Issue.Pur_Cost,APOS_Transfer_Issue.Tax_Amt,APOS_Transfer_Issue.NonTax_Amt," +
                        "APOS_Transfer_Issue.DiscPer,APOS_Transfer_Issue.DiscAmt,APOS_Transfer_Issue.Firm,APOS_Transfer_Issue.Session,APOS_Transfer_Issue.VT,APOS_Transfer_Issue.VT_Value," +
                        "APOS_Transfer_Issue.ST,APOS_Transfer_Issue.ST_Value,APOS_Transfer_Issue.CessPer,APOS_Transfer_Issue.CessAmt,APOS_Transfer_Issue.MRP,APOS_Transfer_Issue.ExpiryDate,APOS_Transfer_Issue.ProExpire,APOS_Transfer_Issue.RoundValue," +
                        "APOS_PurchaseMaster.HSN " +
                        "FROM  APOS_Transfer_Issue INNER JOIN APOS_PurchaseMaster on APOS_Transfer_Issue.Item_Code=APOS_PurchaseMaster.Item_Code and " +
                        "APOS_Transfer_Issue.Location=APOS_PurchaseMaster.Location and APOS_Transfer_Issue.Firm=APOS_PurchaseMaster.Firm " +
                        "where Cast(APOS_Transfer_Issue.Item_Code as Int) between Cast(@FromCode as Int) and Cast(@ToCode as Int) and APOS_Transfer_Issue.Date between @FromDate and @ToDate and APOS_Transfer_Issue.TISTATUS<>'Cancelled' and " +
                        "APOS_Transfer_Issue.Location=@Location and APOS_Transfer_Issue.Session=@Session and APOS_Transfer_Issue.Firm=@Firm " +
                        "Order by len(APOS_Transfer_Issue.Item_Code),APOS_Transfer_Issue.Item_Code";
                }
                da = new SqlDataAdapter(q, con);
                // Both code parameters are added in either case; the query without a range does
                // not reference them.
                da.SelectCommand.Parameters.AddWithValue("@FromCode", fromicode);
                da.SelectCommand.Parameters.AddWithValue("@ToCode", ticode);
                // Text that does not parse as a date throws FormatException, which the general
                // catch reports before any query runs.
                da.SelectCommand.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(fromdate));
                da.SelectCommand.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(tdate));
                da.SelectCommand.Parameters.AddWithValue("@Location", loc);
                da.SelectCommand.Parameters.AddWithValue("@Session", session);
                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                dt = new DataTable();
                da.Fill(dt);
                // With no matching rows, no layout is loaded and the viewer stays blank without a
                // message.
                if (dt.Rows.Count > 0)
                {
                    ReportDocument rptTReport = new ReportDocument();
                    // Equals is case-sensitive, so any other value, such as "Detail" or
                    // "detailed", loads the summary layout.
                    if (reporttype.Equals("Detailed"))
                    {
                        rptTReport.Load(reportpath + "TransferIssueTransactionDetailedReport.rpt");
                    }
                    else
                    {
                        rptTReport.Load(reportpath + "TransferIssueTransactionSummaryReport.rpt");
                    }
                    rptTReport.SetDataSource(dt);
                    // Both layouts must define the FIRM, RPHEAD and SNO parameters.
                    rptTReport.SetParameterValue("FIRM", firm);
                    rptTReport.SetParameterValue("RPHEAD", rphead);
                    rptTReport.SetParameterValue("SNO", sno);
                    crystalReportViewer1.ReportSource = rptTReport;
                }
            }
            catch (SqlException ex)
            {
                // The two message titles separate database errors from other failures, such as bad
                // date text or a missing report file.
                MessageBox.Show(ex.Message, "Error 127", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error 131", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Each Fill has already closed the connection, and this closes it once more after
                // any outcome.
                con.Close();
            }
        }

        /// <summary>
        /// KeyPreview lets the form see keys pressed while the viewer has focus, and every key
        /// other than Escape is ignored.
        /// </summary>
        private void TransferIssueTransactionForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Escape)
            {
                return;
            }
            if (MessageBox.Show("Do You want to Close ?", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
            {
                this.Close();
            }
            else
            {
                return;
            }
        }
    }
}
