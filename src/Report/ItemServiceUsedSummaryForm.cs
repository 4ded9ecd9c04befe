/*
 * Shows a Crystal Reports view of items consumed on service jobs for one POS, session and firm
 * over a date range, optionally limited to a range of item codes. SummaryData stores the filters,
 * and the Load handler reads them. It fetches a credit line and an optional per-POS header from
 * the settings tables, runs one of two queries depending on whether both codes were given, and
 * binds the rows and four parameters to a report file. Errors while loading are shown in a message
 * box, and Escape asks before closing.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using CrystalDecisions.CrystalReports.Engine;


namespace POS.Report
{
    public partial class ItemServiceUsedSummaryForm : Form
    {        
        /// <summary>
        /// The empty connection made here is replaced in the constructor by one built from the
        /// DataLAccess connection string; every adapter in Load uses it.
        /// </summary>
        SqlConnection con= new SqlConnection();
        SqlDataAdapter da;
        DataTable dt;
        DataSet ds;      
        /// <summary>
        /// SummaryData fills these before the form loads; rphead and active are set in Load.
        /// </summary>
        public string poscode,frmdate,todate,fromcode,tocode,rphead,active,session,firm;
        DataLAccess dlac = new DataLAccess();
        public string header = "";
        /// <summary>
        /// Replaced in Load with the credit text read from PCS_INFO, or with a fixed fallback line
        /// when no admin row exists.
        /// </summary>
        public string sno = "";        
        public ItemServiceUsedSummaryForm()
        {
            // Called before dlac.SqlCon is read on the next line.
            dlac.CreateConnection();
            con = new SqlConnection(dlac.SqlCon.ConnectionString);
            
            InitializeComponent();
        }
        /// <summary>
        /// Must run before the form is shown, because Load reads every field it sets; the dates
        /// stay as text until Load parses them.
        /// </summary>
        public void SummaryData(string pcode,string fdate,string tdate,string ficode,string ticode,string ssn,string fm)
        {
            poscode = pcode;
            frmdate = fdate;
            todate = tdate;
            fromcode = ficode;
            tocode = ticode;
            session = ssn;
            firm = fm;
        }

        private void ItemServiceUsedSummaryForm_Load(object sender, EventArgs e)
        {
            try
            {
                string query = ("select Office_PhoneNo,CPrintText from PCS_INFO where User_Level='Admin'");
                da = new SqlDataAdapter(query, con);
                ds = new DataSet();
                da.Fill(ds, "PCS_INFO");
                if (ds.Tables["PCS_INFO"].Rows.Count > 0)
                {
                    // A null or empty CPrintText gives an empty credit line; the fallback applies
                    // only when no admin row exists.
                    sno = string.IsNullOrEmpty(ds.Tables["PCS_INFO"].Rows[0]["CPrintText"].ToString()) == true ? "" : (ds.Tables["PCS_INFO"].Rows[0]["CPrintText"].ToString());
                }
                else
                {
                    sno = "Developed by ExampleSoft-0000000000";
                }
                string query1 = ("select Active from APOS_ARAttributes where POS_Code=@POS_Code and Attributes=@Attributes");
                da = new SqlDataAdapter(query1, con);
                da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                // This report checks the header switch stored under the "Item Sales Report"
                // attribute for the POS, and a missing row counts as off.
                da.SelectCommand.Parameters.AddWithValue("@Attributes", "Item Sales Report");
                ds = new DataSet();
                da.Fill(ds, "APOS_ARAttributes");
                if (ds.Tables["APOS_ARAttributes"].Rows.Count > 0)
                {
                    active = ds.Tables["APOS_ARAttributes"].Rows[0]["Active"].ToString();
                }
                else
                {
                    active = "False";
                }
                // Exact, case-sensitive match on the text form of Active; any other value leaves
                // the header blank.
                if (active == "True")
                {
                    string query2 = ("select Report_Header from APOS_AllHeader where POS_Code=@POS_Code");
                    da = new SqlDataAdapter(query2, con);
                    da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                    ds = new DataSet();
                    da.Fill(ds, "APOS_AllHeader");
                    if (ds.Tables["APOS_AllHeader"].Rows.Count > 0)
                    {
                        rphead = ds.Tables["APOS_AllHeader"].Rows[0]["Report_Header"].ToString();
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
                // Dates appear in the heading as passed in, for example "ITEM USED(SERVICE) FROM
                // d1 TO d2".
                header = "ITEM USED(SERVICE) FROM " + frmdate + " TO " + todate;
                // A blank at either end drops the code filter entirely.
                if (String.IsNullOrEmpty(fromcode) || String.IsNullOrEmpty(tocode))
                {
                    // Excludes ITYPE 'N' and cancelled, refunded or finished bills. The ORDER BY
                    // splits each code at its first digit: for "AB12", PATINDEX gives 3, LEFT
                    // takes "AB" and SUBSTRING gives 12, so "AB2" sorts before "AB10", which a
                    // plain text sort would reverse.
                    string query3 = "SELECT AUTO_OJUSEPRODUCT.Item_Code, AUTO_OJUSEPRODUCT.Item_Description,AUTO_OJUSEPRODUCT.Item_Rate, AUTO_OJUSEPRODUCT.Quantity,AUTO_OJUSEPRODUCT.SUOM,AUTO_OJUSEPRODUCT.MUOM,AUTO_OJUSEPRODUCT.UC,AUTO_OJUSEPRODUCT.UnitType, AUTO_OJUSEPRODUCT.NetAmount,AUTO_OJUSEPRODUCT.Date FROM AUTO_OJUSEPRODUCT where AUTO_OJUSEPRODUCT.ITYPE<>'N' and AUTO_OJUSEPRODUCT.POS_Code=@POS_Code and AUTO_OJUSEPRODUCT.Date between @FROMDATE and @TODATE and AUTO_OJUSEPRODUCT.Bill_Status<>'Cancelled' and AUTO_OJUSEPRODUCT.Bill_Status<>'Refund' and AUTO_OJUSEPRODUCT.Bill_Status<>'Finished' and AUTO_OJUSEPRODUCT.Session=@Session and AUTO_OJUSEPRODUCT.Firm=@Firm order by LEFT(AUTO_OJUSEPRODUCT.Item_Code,PATINDEX('%[0-9]%',AUTO_OJUSEPRODUCT.Item_Code)-1), CONVERT(INT,SUBSTRING(AUTO_OJUSEPRODUCT.Item_Code,PATINDEX('%[0-9]%',AUTO_OJUSEPRODUCT.Item_Code),LEN(AUTO_OJUSEPRODUCT.Item_Code)))";
                    da = new SqlDataAdapter(query3, con);
                    da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                    // Convert.ToDateTime uses the current culture; unreadable text throws, and the
                    // error is shown in the message box.
                    da.SelectCommand.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(frmdate));
                    da.SelectCommand.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(todate));
                    da.SelectCommand.Parameters.AddWithValue("@Session", session);
                    da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                    dt = new DataTable();
                    // Fill opens the connection when it is closed and closes it again afterwards.
                    da.Fill(dt);
                    ReportDocument rdoc = new ReportDocument();
                    // The layout file comes from a fixed local path; its fields must match the
                    // selected columns, and the four parameter names must exist in it.
                    rdoc.Load(@"C:\SLNREPORTS\ItemServiceUseSummaryReport.rpt");
                    rdoc.SetDataSource(dt);
                    rdoc.SetParameterValue("FIRM", firm);
                    rdoc.SetParameterValue("RPHEAD", rphead);
                    rdoc.SetParameterValue("Header", header);
                    rdoc.SetParameterValue("SNO", sno);
                    crystalReportViewer1.ReportSource = rdoc;                 
                }
                else
                {
                    // Only the numeric parts are compared and the prefix is not checked: with "S5"
                    // and "S20", any code whose number is 5 to 20, such as "T7", is included.
                    string query4 = "SELECT AUTO_OJUSEPRODUCT.Item_Code, AUTO_OJUSEPRODUCT.Item_Description,AUTO_OJUSEPRODUCT.Item_Rate, AUTO_OJUSEPRODUCT.Quantity,AUTO_OJUSEPRODUCT.SUOM,AUTO_OJUSEPRODUCT.MUOM,AUTO_OJUSEPRODUCT.UC,AUTO_OJUSEPRODUCT.UnitType, AUTO_OJUSEPRODUCT.NetAmount,AUTO_OJUSEPRODUCT.Date FROM AUTO_OJUSEPRODUCT where AUTO_OJUSEPRODUCT.ITYPE<>'N' and AUTO_OJUSEPRODUCT.POS_Code=@POS_Code and AUTO_OJUSEPRODUCT.Date between @FROMDATE and @TODATE and CONVERT(INT,SUBSTRING(AUTO_OJUSEPRODUCT.Item_Code,PATINDEX('%[0-9]%',AUTO_OJUSEPRODUCT.Item_Code),LEN(AUTO_OJUSEPRODUCT.Item_Code))) between CONVERT(INT,SUBSTRING(@FROMCODE,PATINDEX('%[0-9]%',@FROMCODE),LEN(@FROMCODE))) and CONVERT(INT,SUBSTRING(@TOCODE,PATINDEX('%[0-9]%',@TOCODE),LEN(@TOCODE))) and AUTO_OJUSEPRODUCT.Bill_Status<>'Cancelled' and AUTO_OJUSEPRODUCT.Bill_Status<>'Refund' and AUTO_OJUSEPRODUCT.Bill_Status<>'Finished' and AUTO_OJUSEPRODUCT.Session=@Session and AUTO_OJUSEPRODUCT.Firm=@Firm order by LEFT(AUTO_OJUSEPRODUCT.Item_Code,PATINDEX('%[0-9]%',AUTO_OJUSEPRODUCT.Item_Code)-1), CONVERT(INT,SUBSTRING(AUTO_OJUSEPRODUCT.Item_Code,PATINDEX('%[0-9]%',AUTO_OJUSEPRODUCT.Item_Code),LEN(AUTO_OJUSEPRODUCT.Item_Code)))";
                    da = new SqlDataAdapter(query4, con);
                    da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                    // The codes are compared by the number after their letter prefix, as the
                    // sort splits them. A code with no digit fails the query, and the error is
                    // shown in a message box.
                    da.SelectCommand.Parameters.AddWithValue("@FromCode", fromcode);
                    da.SelectCommand.Parameters.AddWithValue("@ToCode", tocode);
                    da.SelectCommand.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(frmdate));
                    da.SelectCommand.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(todate));
                    da.SelectCommand.Parameters.AddWithValue("@Session", session);
                    da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                    dt = new DataTable();
                    da.Fill(dt);
                    ReportDocument rdoc = new ReportDocument();
                    rdoc.Load(@"C:\SLNREPORTS\ItemServiceUseSummaryReport.rpt");
                    rdoc.SetDataSource(dt);
                    rdoc.SetParameterValue("FIRM", firm);
                    rdoc.SetParameterValue("RPHEAD", rphead);
                    rdoc.SetParameterValue("Header", header);
                    rdoc.SetParameterValue("SNO", sno);
                    crystalReportViewer1.ReportSource = rdoc;                 
                }
            }
            catch (SqlException ex)
            {
                // Both handlers show only the message; the viewer stays empty when the failure
                // comes before ReportSource is set.
                MessageBox.Show(ex.Message);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Closing an already closed connection does nothing, so this has no effect after
                // Fill.
                con.Close();
            }
        }
       
        /// <summary>
        /// KeyPreview, set in the designer, lets the form see Escape even while the viewer has
        /// focus.
        /// </summary>
        private void ItemServiceUsedSummaryForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                if (MessageBox.Show("Do You want to Close ?", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                {
                    this.Close();
                }
            }
        }

    }
}
