/*
 * Shows one GST outward-supply summary in a Crystal Reports viewer, filled from SQL Server billing
 * or credit-note tables. A caller constructs the form, passes dates, firm, session, point-of-sale
 * code and options through DATA, then shows it. The Load handler reads those fields, looks up the
 * firm's tax number, picks a parameterized query by report type, collection type and mode, fills a
 * DataTable and binds it to a .rpt file from a fixed folder. Escape asks before closing, and
 * Dispose releases the viewer.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

namespace POS.Report
{
    /// <summary>
    /// A form that displays one GST summary report. Create it, call DATA, and only then show it,
    /// because the report is built in the Load handler from the values DATA stored.
    /// </summary>
    public class GSTB2B : Form
    {
        /// <summary>
        /// The form's own connection, shared by every adapter Load creates and closed in Load's
        /// finally block.
        /// </summary>
        SqlConnection con;
        /// <summary>
        /// Reused for each query: Load replaces it with a new adapter for the firm lookup and again
        /// for the report query.
        /// </summary>
        SqlDataAdapter da;
        /// <summary>
        /// Holds only the AUTO_Firm table read for the tax number.
        /// </summary>
        DataSet ds;
        DataSet dsRPTPATH;
        /// <summary>
        /// The report rows: each type block creates a fresh table before its Fill and hands it to
        /// the report document.
        /// </summary>
        DataTable dt;

        /// <summary>
        /// Date range as the caller's text: parsed to DateTime for the query parameters and used
        /// verbatim in the report header.
        /// </summary>
        string frmdt;
        string todt;
        private System.ComponentModel.IContainer components;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
        /// <summary>
        /// Report code compared exactly against B2B, B2CL, B2CS, HSN and CDNR; any other value
        /// matches no block.
        /// </summary>
        string type;
        string firm;
        string session;
        string pcode;
        string header;
        /// <summary>
        /// Mode flag: only the exact string "Y" selects the POS_Code filters, and every other
        /// value, null included, selects the DPOS filters.
        /// </summary>
        string def;
        DataLAccess dlac = new DataLAccess();
        /// <summary>
        /// Trimmed combo text: "Bill" picks the bill query in every report type, and anything else
        /// picks the alternate query.
        /// </summary>
        string collectionType="";
        /// <summary>
        /// Firm tax number read from AUTO_Firm in Load and passed as the GSTIN parameter to the
        /// B2CS and HSN reports.
        /// </summary>
        string TIN="";
        /// <summary>
        /// Suffix appended to GSTHSNREPORT to choose the HSN layout file; it stays "1" unless DATA
        /// supplies another value.
        /// </summary>
        string hsnfrmt="1";
        /// <summary>
        /// Folder holding every .rpt file. File names are appended directly, so the value must keep
        /// its trailing backslash.
        /// </summary>
        string reportpath="C:\\SLNREPORTS\\";

        public GSTB2B()
        {
            // CreateConnection is called before SqlCon is read, so the connection string taken on
            // the next line comes from an initialized dlac.
            dlac.CreateConnection();
            // This is a separate SqlConnection object built from dlac's connection string, so
            // closing con in Load does not close dlac.SqlCon itself.
            con = new SqlConnection(dlac.SqlCon.ConnectionString);
            // InitializeComponent creates crystalReportViewer1 and wires the Load and KeyDown
            // handlers, so nothing may touch the viewer before this call.
            InitializeComponent();
        }

        /// <summary>
        /// Copies the report settings into fields that GSTB2B_Load reads, so it must run before the
        /// form is shown. Load fires once, and calling DATA afterwards changes nothing on screen.
        /// frm and to must be text that Convert.ToDateTime can parse, because they become the date
        /// parameters.
        /// </summary>
        public void DATA(string frm, string to,ComboBox cmbCollType, string tp, string ssn,string fm,string pos,string pdef,string hsnformat)
        {
            frmdt = frm;
            todt = to;
            // Only the combo's trimmed text is kept, read at the moment DATA runs, so later
            // selection changes are not seen. Load compares it to "Bill" with ordinal,
            // case-sensitive Equals, so "bill" takes the alternate query path.
            collectionType = cmbCollType.Text.Trim();
            type = tp;
            firm = fm;
            session = ssn;
            pcode = pos;
            def = pdef;
            // A null hsnformat is stored as null. The HSN file name then concatenates to
            // GSTHSNREPORT.rpt, because string concatenation treats null as empty.
            hsnfrmt = hsnformat;
        }

        /// <summary>
        /// Runs once when the form first loads. It fills TIN first, then at most one type block
        /// runs, because type holds a single value and each block tests a different literal. Each
        /// block builds the header, picks the query text, binds parameters, fills dt, loads the
        /// .rpt, sets the data source and parameters, and assigns the report to the viewer.
        /// </summary>
        private void GSTB2B_Load(object sender, EventArgs e)
        {
            try
            {
                // Looks up the tax number of the firm whose Company_Name equals the firm field.
                // The value later reaches the B2CS and HSN reports as GSTIN.
                string strQry = "select TIN_No from AUTO_Firm where Company_Name=@Firm";
                da = new SqlDataAdapter(strQry, con);
                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                ds = new DataSet();
                // Fill opens con itself when it is closed and closes it again afterwards, so no
                // explicit Open is needed here or before any later Fill.
                da.Fill(ds, "AUTO_Firm");

                // With no matching row, TIN keeps its initial value. With several rows, only the
                // first one returned is used, and without an ORDER BY which row comes first is not
                // fixed.
                if (ds.Tables["AUTO_Firm"].Rows.Count > 0)
                {
                    // ToString turns a DBNull TIN_No into an empty string instead of throwing.
                    TIN =ds.Tables["AUTO_Firm"].Rows[0]["TIN_No"].ToString();
                }


                // This half binds pcode to the POS_Code columns. The else half mirrors it report
                // by report but binds pcode to the DPOS columns. A change to one report's query
                // has to be repeated in its twin to keep both modes alike.
                if (def == "Y")
                {
                    if (type == "B2B")
                    {
                        // The header uses the raw frmdt and todt text, not the parsed dates, so
                        // dates appear exactly as the caller formatted them. For from text A and
                        // to text B it reads SUMMARY FOR B2B FROM A TO B.
                        header = "SUMMARY FOR B2B FROM " + frmdt + " TO " + todt + "";
                        string strqeri = "";
                        // Bill keeps rows with Sett_Type='Bill', an ITYPE other than N, and a
                        // status other than Cancelled, Refund or Finished. Any other collection
                        // type keeps rows whose Sett_Type is not Bill and drops only the Cancelled
                        // and Canceled statuses, with no ITYPE test.
                        if (collectionType.Equals("Bill"))
                        {
                            // Returns one row per billed item line, joined to its bill header on
                            // Bill_No, POS_Code, Session and Firm together, and to its customer.
                            // The customer inner join drops lines with no matching Cust_Code.
                            // Cust_TINNO<>'' keeps only customers whose tax number is non-empty
                            // and not NULL. Repeated column names get Expr aliases, and the
                            // DataTable carries those alias names into the report.
                            strqeri = "SELECT APOS_Billing.Bill_No,APOS_Billing.POS_Code,APOS_Billing.Date,APOS_Billing.Item_Code,APOS_Billing.Item_Rate,APOS_Billing.MRP,APOS_BillPrint.VAT,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.Rate, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_Billing.Discount_Percentage, APOS_Billing.Discount AS Expr1,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_BillPrint.SubTotal As Expr4,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt,APOS_BillPrint.Round_Value, APOS_BillPrint.Taxable_Amt,APOS_BillPrint.Discount,APOS_BillPrint.Sale_Person,APOS_BillPrint.Tender_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Amount,APOS_BillPrint.Date As Expr3,APOS_BillPrint.Billing_Time,APOS_BillPrint.Sett_Mode,APOS_BillPrint.Sett_BillAmt,APOS_Customer.Title,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City,APOS_Customer.Cust_State,APOS_Customer.Cust_StateCode,APOS_Customer.Cust_Country,APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_TINNO,APOS_Customer.Cust_GRT,APOS_BillPrint.RCM,APOS_BillPrint.Special_DiscAmt,APOS_BillPrint.PointAmt_Discount FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code where APOS_Billing.ITYPE<>'N' and APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.POS_Code=@POS_Code and APOS_BillPrint.Date between @FromDate and @ToDate and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Refund' and APOS_BillPrint.Bill_Status<>'Finished' and APOS_BillPrint.Sett_Type='Bill' and APOS_Customer.Cust_TINNO<>''";
                        }
                        else
                        {
                            // Same columns and joins as the Bill variant; only the WHERE clause
                            // differs. Both feed GSTB2BREPORT.rpt, so their column lists are
                            // identical. Comparisons with <> are not true for NULL values, so rows
                            // with a NULL Sett_Type or Bill_Status are left out.
                            strqeri = "SELECT APOS_Billing.Bill_No,APOS_Billing.POS_Code,APOS_Billing.Date,APOS_Billing.Item_Code,APOS_Billing.Item_Rate,APOS_Billing.MRP,APOS_BillPrint.VAT,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.Rate, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_Billing.Discount_Percentage, APOS_Billing.Discount AS Expr1,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_BillPrint.SubTotal As Expr4,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt,APOS_BillPrint.Round_Value, APOS_BillPrint.Taxable_Amt,APOS_BillPrint.Discount,APOS_BillPrint.Sale_Person,APOS_BillPrint.Tender_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Amount,APOS_BillPrint.Date As Expr3,APOS_BillPrint.Billing_Time,APOS_BillPrint.Sett_Mode,APOS_BillPrint.Sett_BillAmt,APOS_Customer.Title,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City,APOS_Customer.Cust_State,APOS_Customer.Cust_StateCode,APOS_Customer.Cust_Country,APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_TINNO,APOS_Customer.Cust_GRT,APOS_BillPrint.RCM,APOS_BillPrint.Special_DiscAmt,APOS_BillPrint.PointAmt_Discount FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code where APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.POS_Code=@POS_Code and APOS_BillPrint.Date between @FromDate and @ToDate and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Canceled' and APOS_BillPrint.Sett_Type<>'Bill' and APOS_Customer.Cust_TINNO<>''";
                        }
                        da = new SqlDataAdapter(strqeri, con);
                        // AddWithValue infers the SQL type from the .NET value: the strings go as
                        // nvarchar and the dates as datetime. SqlClient binds parameters by name,
                        // so the order in which they are added does not matter.
                        da.SelectCommand.Parameters.AddWithValue("@POS_Code", pcode);
                        // Convert.ToDateTime parses with the current culture. Text it cannot parse
                        // throws FormatException, which the general catch shows, and no report
                        // appears. BETWEEN includes both ends.
                        da.SelectCommand.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(frmdt));
                        da.SelectCommand.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(todt));
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        // An empty result is not an error: the report still loads and shows with
                        // no detail rows.
                        da.Fill(dt);
                        CrystalDecisions.CrystalReports.Engine.ReportDocument rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                        // The .rpt is read from the fixed reportpath folder. A missing or
                        // unreadable file throws, and the general catch reports it in a message
                        // box.
                        rd.Load(reportpath + "GSTB2BREPORT.rpt");
                        // SetDataSource makes the report read its rows from the filled DataTable
                        // instead of querying a database itself.
                        rd.SetDataSource(dt);
                        // FIRM and HEADER must exist as parameter fields in the .rpt; setting a
                        // name the report does not define causes an exception.
                        rd.SetParameterValue("FIRM", firm);
                        rd.SetParameterValue("HEADER", header);
                        // Assigning ReportSource makes the viewer render this document; it
                        // replaces any earlier source.
                        crystalReportViewer1.ReportSource = rd;
                    }
                    // B2CL uses the B2B column list without Cust_GRT and RCM. It keeps only bills
                    // whose APOS_BillPrint Amount, cast to money, exceeds 250000, and whose
                    // customer has no tax number.
                    if (type == "B2CL")
                    {
                        header = "SUMMARY FOR B2CL FROM " + frmdt + " TO " + todt + "";
                        string strqeri = "";
                        if (collectionType.Equals("Bill"))
                        {
                            // In T-SQL, NOT binds more loosely than <>, so
                            // NOT(APOS_Customer.Cust_TINNO)<>'' reads as NOT (Cust_TINNO <> '').
                            // That is true only when Cust_TINNO equals the empty string; a NULL
                            // tax number makes the test unknown, and the row is dropped. The cast
                            // needs Amount values convertible to money, or the query fails. An
                            // amount of 250000.01 is included; 250000 is not.
                            strqeri = "SELECT APOS_Billing.Bill_No,APOS_Billing.POS_Code,APOS_Billing.Date,APOS_Billing.Item_Code,APOS_Billing.Item_Rate,APOS_Billing.MRP,APOS_BillPrint.VAT,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.Rate, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_Billing.Discount_Percentage, APOS_Billing.Discount AS Expr1,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_BillPrint.SubTotal As Expr4,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt,APOS_BillPrint.Round_Value, APOS_BillPrint.Taxable_Amt,APOS_BillPrint.Discount,APOS_BillPrint.Sale_Person,APOS_BillPrint.Tender_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Amount,APOS_BillPrint.Date As Expr3,APOS_BillPrint.Billing_Time,APOS_BillPrint.Sett_Mode,APOS_BillPrint.Sett_BillAmt,APOS_Customer.Title,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City,APOS_Customer.Cust_State,APOS_Customer.Cust_StateCode,APOS_Customer.Cust_Country,APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_TINNO,APOS_BillPrint.Special_DiscAmt,APOS_BillPrint.PointAmt_Discount FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code where APOS_Billing.ITYPE<>'N' and APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.POS_Code=@POS_Code and APOS_BillPrint.Date between @FromDate and @ToDate and Cast(APOS_BillPrint.Amount as money)>250000 and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Refund' and APOS_BillPrint.Bill_Status<>'Finished' and APOS_BillPrint.Sett_Type='Bill' and NOT(APOS_Customer.Cust_TINNO)<>''";
                        }
                        else
                        {
                            // Alternate-collection twin of the query above. As in the B2B pair, it
                            // differs only in the Sett_Type, status and ITYPE conditions.
                            strqeri = "SELECT APOS_Billing.Bill_No,APOS_Billing.POS_Code,APOS_Billing.Date,APOS_Billing.Item_Code,APOS_Billing.Item_Rate,APOS_Billing.MRP,APOS_BillPrint.VAT,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.Rate, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_Billing.Discount_Percentage, APOS_Billing.Discount AS Expr1,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_BillPrint.SubTotal As Expr4,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt,APOS_BillPrint.Round_Value, APOS_BillPrint.Taxable_Amt,APOS_BillPrint.Discount,APOS_BillPrint.Sale_Person,APOS_BillPrint.Tender_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Amount,APOS_BillPrint.Date As Expr3,APOS_BillPrint.Billing_Time,APOS_BillPrint.Sett_Mode,APOS_BillPrint.Sett_BillAmt,APOS_Customer.Title,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City,APOS_Customer.Cust_State,APOS_Customer.Cust_StateCode,APOS_Customer.Cust_Country,APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_TINNO,APOS_BillPrint.Special_DiscAmt,APOS_BillPrint.PointAmt_Discount FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code where APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.POS_Code=@POS_Code and APOS_BillPrint.Date between @FromDate and @ToDate and Cast(APOS_BillPrint.Amount as money)>250000 and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Canceled' and APOS_BillPrint.Sett_Type<>'Bill' and NOT(APOS_Customer.Cust_TINNO)<>''";
                        }
                        da = new SqlDataAdapter(strqeri, con);
                        da.SelectCommand.Parameters.AddWithValue("@POS_Code", pcode);
                        da.SelectCommand.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(frmdt));
                        da.SelectCommand.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(todt));
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        da.Fill(dt);
                        // A new ReportDocument is created on each run of this block, so it shares
                        // no state with any other block's document.
                        CrystalDecisions.CrystalReports.Engine.ReportDocument wr = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                        wr.Load(reportpath + "GSTB2CLREPORT.rpt");
                        wr.SetDataSource(dt);
                        wr.SetParameterValue("FIRM", firm);
                        wr.SetParameterValue("HEADER", header);
                        crystalReportViewer1.ReportSource = wr;
                    }

                    // B2CS selects only the rate, taxable, non-taxable and cess columns, one row
                    // per item line. It covers bills under 250000 whose customer has no tax
                    // number; the query itself does no grouping. A bill of exactly 250000 fails
                    // both this < test and the B2CL > test, so it appears in neither report.
                    if (type == "B2CS")
                    {
                        header = "SUMMARY FOR B2CS FROM " + frmdt + " TO " + todt + "";
                        string strqeri = "";
                        if (collectionType.Equals("Bill"))
                        {
                            // In this default-mode variant the Firm, Session, POS_Code, Date,
                            // Bill_Status and Type='Billed' filters read APOS_Billing's own
                            // columns. The amount test still reads APOS_BillPrint.Amount. The
                            // DPOS-mode twin filters APOS_BillPrint columns and Sett_Type instead.
                            strqeri = "SELECT APOS_Billing.VAT_Percentage,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code where APOS_Billing.ITYPE<>'N' and APOS_Billing.Firm=@Firm and APOS_Billing.Session=@Session and APOS_Billing.POS_Code=@POS_Code and APOS_Billing.Date between @FromDate and @ToDate and Cast(APOS_BillPrint.Amount as money)<250000 and APOS_Billing.Bill_Status<>'Cancelled' and APOS_Billing.Bill_Status<>'Refund' and APOS_Billing.Bill_Status<>'Finished' and APOS_Billing.Type='Billed' and NOT(APOS_Customer.Cust_TINNO)<>''";
                        }
                        else
                        {
                            // Alternate variant: Type<>'Billed' replaces Type='Billed', the ITYPE
                            // test is dropped, and Canceled is excluded alongside Cancelled.
                            strqeri = "SELECT APOS_Billing.VAT_Percentage,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code where APOS_Billing.Firm=@Firm and APOS_Billing.Session=@Session and APOS_Billing.POS_Code=@POS_Code and APOS_Billing.Date between @FromDate and @ToDate and Cast(APOS_BillPrint.Amount as money)<250000 and APOS_Billing.Bill_Status<>'Cancelled' and APOS_Billing.Bill_Status<>'Canceled' and APOS_Billing.Type<>'Billed' and NOT(APOS_Customer.Cust_TINNO)<>''";
                        }
                        da = new SqlDataAdapter(strqeri, con);
                        da.SelectCommand.Parameters.AddWithValue("@POS_Code", pcode);
                        da.SelectCommand.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(frmdt));
                        da.SelectCommand.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(todt));
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        da.Fill(dt);
                        CrystalDecisions.CrystalReports.Engine.ReportDocument wr = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                        wr.Load(reportpath + "GSTB2CSREPORT.rpt");
                        wr.SetDataSource(dt);
                        wr.SetParameterValue("FIRM", firm);
                        wr.SetParameterValue("HEADER", header);
                        // Only B2CS and HSN receive GSTIN, so only their .rpt files need that
                        // parameter. The B2B, B2CL and CDNR files get FIRM and HEADER alone.
                        wr.SetParameterValue("GSTIN", TIN);
                        crystalReportViewer1.ReportSource = wr;
                    }
                    // HSN has no customer join and no tax-number or amount filter, so it covers
                    // every qualifying item line whoever the customer is. Its filters use Type on
                    // APOS_Billing, not Sett_Type.
                    if (type == "HSN")
                    {
                        header = "SUMMARY FOR HSN FROM " + frmdt + " TO " + todt + "";
                        string strqeri = "";
                        if (collectionType.Equals("Bill"))
                        {
                            // HSN and UOM come from APOS_PurchaseMaster, matched on Item_Code,
                            // Location and Firm. An item line with no matching row is dropped by
                            // the inner join, and a line with several matching rows appears once
                            // per match.
                            strqeri = "SELECT APOS_Billing.Item_Code,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_PurchaseMaster.HSN, APOS_PurchaseMaster.UOM,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt FROM APOS_Billing INNER JOIN APOS_PurchaseMaster ON APOS_Billing.Item_Code = APOS_PurchaseMaster.Item_Code  and APOS_Billing.Location=APOS_PurchaseMaster.Location and APOS_Billing.Firm=APOS_PurchaseMaster.Firm where APOS_Billing.ITYPE<>'N' and APOS_Billing.Date between @FromDate and @ToDate and APOS_Billing.Bill_Status<>'Cancelled' and APOS_Billing.Bill_Status<>'Refund' and APOS_Billing.Bill_Status<>'Finished' and APOS_Billing.Type='Billed' and APOS_Billing.POS_Code=@POS_Code and APOS_Billing.Firm=@Firm and APOS_Billing.Session=@Session";
                        }
                        else
                        {
                            // For the alternate collection type, HSN and UOM come from
                            // AUTO_Service by comparing Item_Description with Service. Lines whose
                            // description matches no service name are dropped.
                            strqeri = "SELECT APOS_Billing.Item_Code,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,AUTO_Service.HSN,AUTO_Service.UOM,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt FROM APOS_Billing INNER JOIN AUTO_Service ON APOS_Billing.Item_Description = AUTO_Service.Service where APOS_Billing.Date between @FromDate and @ToDate and APOS_Billing.Bill_Status<>'Cancelled' and APOS_Billing.Bill_Status<>'Canceled' and APOS_Billing.Type<>'Billed' and APOS_Billing.POS_Code=@POS_Code and APOS_Billing.Firm=@Firm and APOS_Billing.Session=@Session";
                        }

                        da = new SqlDataAdapter(strqeri, con);
                        // These parameters are added in a different order from the other blocks,
                        // which has no effect because SqlClient matches them by name.
                        da.SelectCommand.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(frmdt));
                        da.SelectCommand.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(todt));
                        da.SelectCommand.Parameters.AddWithValue("@POS_Code", pcode);
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        da.Fill(dt);
                        CrystalDecisions.CrystalReports.Engine.ReportDocument rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                        // hsnfrmt chooses the layout file: the default "1" loads
                        // GSTHSNREPORT1.rpt, "2" would load GSTHSNREPORT2.rpt, and null loads
                        // GSTHSNREPORT.rpt. Each such file receives the same columns and the FIRM,
                        // HEADER and GSTIN parameters.
                        rd.Load(reportpath + "GSTHSNREPORT"+hsnfrmt+".rpt");
                        rd.SetDataSource(dt);
                        rd.SetParameterValue("FIRM", firm);
                        rd.SetParameterValue("HEADER", header);
                        rd.SetParameterValue("GSTIN", TIN);
                        crystalReportViewer1.ReportSource = rd;
                    }
                    // CDNR reads credit-note tables instead of bills.
                    if (type == "CDNR")
                    {
                        header = "SUMMARY FOR CDNR FROM " + frmdt + " TO " + todt + "";
                        string strqeri = "";
                        // The query and report are set up only when the collection type is Bill.
                        // For any other collection type this block does nothing, and the viewer
                        // gets no report source.
                        if (collectionType.Equals("Bill"))
                        {
                            // Joins each APOS_Credit line to its purchase-master HSN and UOM and
                            // to its APOS_CreditPrint header on Bill_No, POS_Code, Session and
                            // Firm. It also joins APOS_SaleInfo on POS_Code and Firm,
                            // APOS_Item_Master on Item_Code and POS_Code, and the customer. These
                            // are all inner joins, so a line missing any partner is dropped.
                            // APOS_SaleInfo and APOS_Item_Master add no columns. There is no
                            // tax-number filter.
                            strqeri = "SELECT  APOS_PurchaseMaster.UOM, APOS_PurchaseMaster.HSN, APOS_CreditPrint.Bill_No, APOS_CreditPrint.Amount, APOS_CreditPrint.SubTotal, APOS_CreditPrint.OInvoice, APOS_Credit.Item_Code, APOS_Credit.Item_Description, APOS_Credit.Quantity, APOS_Credit.SubTotal AS Expr1, APOS_Credit.Discount_Percentage, APOS_Credit.Rate, APOS_Credit.VAT_Percentage, APOS_Credit.Discount, APOS_Credit.Item_Rate, APOS_Credit.VAT, APOS_Credit.Taxable_Amt, APOS_Credit.NonTax_Amt, APOS_Credit.NetAmount, APOS_Credit.Tax_Code, APOS_Credit.VT, APOS_Credit.CessAmt,APOS_Credit.VT_Value, APOS_Credit.ST, APOS_Credit.ST_Value, APOS_Credit.MRP, APOS_CreditPrint.Bill_Status, APOS_CreditPrint.Date, APOS_CreditPrint.OInvDate,APOS_CreditPrint.OInvAmt,APOS_CreditPrint.RID,APOS_CreditPrint.Sett_Mode, APOS_CreditPrint.Round_Value, APOS_CreditPrint.Cust_Code, APOS_Customer.Title, APOS_Customer.Cust_Name, APOS_Customer.Cust_Address, APOS_Customer.Cust_City, APOS_Customer.Cust_Locality, APOS_Customer.Cust_State, APOS_Customer.Cust_StateCode, APOS_Customer.Cust_GRT,APOS_Customer.Cust_CT,APOS_Customer.Cust_StateType,APOS_Customer.Cust_Country, APOS_Customer.Cust_MobileNo, APOS_Customer.Cust_EmailId, APOS_Customer.Cust_Identifier, APOS_Customer.Cust_TINNO FROM APOS_Credit INNER JOIN APOS_PurchaseMaster ON APOS_Credit.Item_Code = APOS_PurchaseMaster.Item_Code  and APOS_Credit.Location=APOS_PurchaseMaster.Location and APOS_Credit.Firm=APOS_PurchaseMaster.Firm INNER JOIN APOS_CreditPrint ON APOS_Credit.Bill_No = APOS_CreditPrint.Bill_No and APOS_Credit.POS_Code=APOS_CreditPrint.POS_Code and APOS_Credit.Session=APOS_CreditPrint.Session and APOS_Credit.Firm=APOS_CreditPrint.Firm INNER JOIN APOS_SaleInfo ON APOS_Credit.POS_Code=APOS_SaleInfo.POS_Code and APOS_Credit.Firm=APOS_SaleInfo.Firm Inner Join APOS_Item_Master on APOS_Credit.Item_Code=APOS_Item_Master.Item_Code and APOS_Credit.POS_Code=APOS_Item_Master.POS_Code Inner Join APOS_Customer on APOS_Credit.Cust_Code=APOS_Customer.Cust_Code where APOS_Credit.ITYPE<>'N' and APOS_CreditPrint.Firm=@Firm and APOS_CreditPrint.Session=@Session and APOS_CreditPrint.POS_Code=@POS_Code and APOS_CreditPrint.Date between @FromDate and @ToDate and APOS_CreditPrint.Bill_Status<>'Cancelled' and APOS_CreditPrint.Bill_Status<>'Refund' and APOS_CreditPrint.Bill_Status<>'Finished'";
                            da = new SqlDataAdapter(strqeri, con);
                            da.SelectCommand.Parameters.AddWithValue("@POS_Code", pcode);
                            da.SelectCommand.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(frmdt));
                            da.SelectCommand.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(todt));
                            da.SelectCommand.Parameters.AddWithValue("@Session", session);
                            da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                            dt = new DataTable();
                            da.Fill(dt);
                            CrystalDecisions.CrystalReports.Engine.ReportDocument rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                            // GSTR1CDNR.rpt receives FIRM and HEADER only.
                            rd.Load(reportpath + "GSTR1CDNR.rpt");
                            rd.SetDataSource(dt);
                            rd.SetParameterValue("FIRM", firm);
                            rd.SetParameterValue("HEADER", header);
                            crystalReportViewer1.ReportSource = rd;
                        }
                    }
                }
                else
                {
                    // DPOS mode offers the same five report types, but pcode is bound to @DPOS. It
                    // is compared with a DPOS column: the header table's, or APOS_Billing's for
                    // HSN.
                    if (type == "B2B")
                    {
                        header = "SUMMARY FOR B2B FROM " + frmdt + " TO " + todt + "";
                        string strqeri = "";
                        if (collectionType.Equals("Bill"))
                        {
                            // Same as the default-mode B2B Bill query except that
                            // APOS_BillPrint.DPOS replaces APOS_BillPrint.POS_Code in the WHERE
                            // clause. The join still matches the two tables on POS_Code.
                            strqeri = "SELECT APOS_Billing.Bill_No,APOS_Billing.POS_Code,APOS_Billing.Date,APOS_Billing.Item_Code,APOS_Billing.Item_Rate,APOS_Billing.MRP,APOS_BillPrint.VAT,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.Rate, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_Billing.Discount_Percentage, APOS_Billing.Discount AS Expr1,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_BillPrint.SubTotal As Expr4,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt,APOS_BillPrint.Round_Value, APOS_BillPrint.Taxable_Amt,APOS_BillPrint.Discount,APOS_BillPrint.Sale_Person,APOS_BillPrint.Tender_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Amount,APOS_BillPrint.Date As Expr3,APOS_BillPrint.Billing_Time,APOS_BillPrint.Sett_Mode,APOS_BillPrint.Sett_BillAmt,APOS_Customer.Title,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City,APOS_Customer.Cust_State,APOS_Customer.Cust_StateCode,APOS_Customer.Cust_Country,APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_TINNO,APOS_Customer.Cust_GRT,APOS_BillPrint.RCM,APOS_BillPrint.Special_DiscAmt,APOS_BillPrint.PointAmt_Discount FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code where APOS_Billing.ITYPE<>'N' and APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.DPOS=@DPOS and APOS_BillPrint.Date between @FromDate and @ToDate and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Refund' and APOS_BillPrint.Bill_Status<>'Finished' and APOS_BillPrint.Sett_Type='Bill' and APOS_Customer.Cust_TINNO<>''";
                        }
                        else
                        {
                            strqeri = "SELECT APOS_Billing.Bill_No,APOS_Billing.POS_Code,APOS_Billing.Date,APOS_Billing.Item_Code,APOS_Billing.Item_Rate,APOS_Billing.MRP,APOS_BillPrint.VAT,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.Rate, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_Billing.Discount_Percentage, APOS_Billing.Discount AS Expr1,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_BillPrint.SubTotal As Expr4,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt,APOS_BillPrint.Round_Value, APOS_BillPrint.Taxable_Amt,APOS_BillPrint.Discount,APOS_BillPrint.Sale_Person,APOS_BillPrint.Tender_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Amount,APOS_BillPrint.Date As Expr3,APOS_BillPrint.Billing_Time,APOS_BillPrint.Sett_Mode,APOS_BillPrint.Sett_BillAmt,APOS_Customer.Title,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City,APOS_Customer.Cust_State,APOS_Customer.Cust_StateCode,APOS_Customer.Cust_Country,APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_TINNO,APOS_Customer.Cust_GRT,APOS_BillPrint.RCM,APOS_BillPrint.Special_DiscAmt,APOS_BillPrint.PointAmt_Discount FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code where APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.DPOS=@DPOS and APOS_BillPrint.Date between @FromDate and @ToDate and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Canceled' and APOS_BillPrint.Sett_Type<>'Bill' and APOS_Customer.Cust_TINNO<>''";
                        }
                        da = new SqlDataAdapter(strqeri, con);
                        // @DPOS carries the same pcode value that @POS_Code carries in the default
                        // half. The name must match the placeholder in the query text, or the
                        // command fails.
                        da.SelectCommand.Parameters.AddWithValue("@DPOS", pcode);
                        da.SelectCommand.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(frmdt));
                        da.SelectCommand.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(todt));
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        da.Fill(dt);
                        CrystalDecisions.CrystalReports.Engine.ReportDocument rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                        rd.Load(reportpath + "GSTB2BREPORT.rpt");
                        rd.SetDataSource(dt);
                        rd.SetParameterValue("FIRM", firm);
                        rd.SetParameterValue("HEADER", header);
                        crystalReportViewer1.ReportSource = rd;
                    }
                    // Same B2CL rules as the default half: amount above 250000 and no customer tax
                    // number, with the DPOS filter.
                    if (type == "B2CL")
                    {
                        header = "SUMMARY FOR B2CL FROM " + frmdt + " TO " + todt + "";
                        string strqeri = "";
                        if (collectionType.Equals("Bill"))
                        {
                            strqeri = "SELECT APOS_Billing.Bill_No,APOS_Billing.POS_Code,APOS_Billing.Date,APOS_Billing.Item_Code,APOS_Billing.Item_Rate,APOS_Billing.MRP,APOS_BillPrint.VAT,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.Rate, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_Billing.Discount_Percentage, APOS_Billing.Discount AS Expr1,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_BillPrint.SubTotal As Expr4,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt,APOS_BillPrint.Round_Value, APOS_BillPrint.Taxable_Amt,APOS_BillPrint.Discount,APOS_BillPrint.Sale_Person,APOS_BillPrint.Tender_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Amount,APOS_BillPrint.Date As Expr3,APOS_BillPrint.Billing_Time,APOS_BillPrint.Sett_Mode,APOS_BillPrint.Sett_BillAmt,APOS_Customer.Title,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City,APOS_Customer.Cust_State,APOS_Customer.Cust_StateCode,APOS_Customer.Cust_Country,APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_TINNO,APOS_BillPrint.Special_DiscAmt,APOS_BillPrint.PointAmt_Discount FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code where APOS_Billing.ITYPE<>'N' and APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.DPOS=@DPOS and APOS_BillPrint.Date between @FromDate and @ToDate and Cast(APOS_BillPrint.Amount as money)>250000 and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Refund' and APOS_BillPrint.Bill_Status<>'Finished' and APOS_BillPrint.Sett_Type='Bill' and NOT(APOS_Customer.Cust_TINNO)<>''";
                        }
                        else
                        {
                            strqeri = "SELECT APOS_Billing.Bill_No,APOS_Billing.POS_Code,APOS_Billing.Date,APOS_Billing.Item_Code,APOS_Billing.Item_Rate,APOS_Billing.MRP,APOS_BillPrint.VAT,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.Rate, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_Billing.Discount_Percentage, APOS_Billing.Discount AS Expr1,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_BillPrint.SubTotal As Expr4,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt,APOS_BillPrint.Round_Value, APOS_BillPrint.Taxable_Amt,APOS_BillPrint.Discount,APOS_BillPrint.Sale_Person,APOS_BillPrint.Tender_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Amount,APOS_BillPrint.Date As Expr3,APOS_BillPrint.Billing_Time,APOS_BillPrint.Sett_Mode,APOS_BillPrint.Sett_BillAmt,APOS_Customer.Title,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City,APOS_Customer.Cust_State,APOS_Customer.Cust_StateCode,APOS_Customer.Cust_Country,APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_TINNO,APOS_BillPrint.Special_DiscAmt,APOS_BillPrint.PointAmt_Discount FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code where APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.DPOS=@DPOS and APOS_BillPrint.Date between @FromDate and @ToDate and Cast(APOS_BillPrint.Amount as money)>250000 and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Canceled' and APOS_BillPrint.Sett_Type<>'Bill' and NOT(APOS_Customer.Cust_TINNO)<>''";
                        }
                        da = new SqlDataAdapter(strqeri, con);
                        da.SelectCommand.Parameters.AddWithValue("@DPOS", pcode);
                        da.SelectCommand.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(frmdt));
                        da.SelectCommand.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(todt));
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        da.Fill(dt);
                        CrystalDecisions.CrystalReports.Engine.ReportDocument rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                        rd.Load(reportpath + "GSTB2CLREPORT.rpt");
                        rd.SetDataSource(dt);
                        rd.SetParameterValue("FIRM", firm);
                        rd.SetParameterValue("HEADER", header);
                        crystalReportViewer1.ReportSource = rd;
                    }

                    // Here the B2CS filters read APOS_BillPrint columns and Sett_Type, like B2B
                    // and B2CL in this half. The default-half B2CS reads APOS_Billing columns and
                    // Type.
                    if (type == "B2CS")
                    {
                        header = "SUMMARY FOR B2CS FROM " + frmdt + " TO " + todt + "";
                        string strqeri = "";
                        if (collectionType.Equals("Bill"))
                        {
                            strqeri = "SELECT APOS_Billing.VAT_Percentage,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code where APOS_Billing.ITYPE<>'N' and APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.DPOS=@DPOS and APOS_BillPrint.Date between @FromDate and @ToDate and Cast(APOS_BillPrint.Amount as money)<250000 and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Refund' and APOS_BillPrint.Bill_Status<>'Finished' and APOS_BillPrint.Sett_Type='Bill' and NOT(APOS_Customer.Cust_TINNO)<>''";
                        }
                        else
                        {
                            strqeri = "SELECT APOS_Billing.VAT_Percentage,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code where APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.DPOS=@DPOS and APOS_BillPrint.Date between @FromDate and @ToDate and Cast(APOS_BillPrint.Amount as money)<250000 and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Canceled' and APOS_BillPrint.Sett_Type<>'Bill' and NOT(APOS_Customer.Cust_TINNO)<>''";
                        }
                        da = new SqlDataAdapter(strqeri, con);
                        da.SelectCommand.Parameters.AddWithValue("@DPOS", pcode);
                        da.SelectCommand.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(frmdt));
                        da.SelectCommand.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(todt));
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        da.Fill(dt);
                        CrystalDecisions.CrystalReports.Engine.ReportDocument wr = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                        wr.Load(reportpath + "GSTB2CSREPORT.rpt");
                        wr.SetDataSource(dt);
                        wr.SetParameterValue("FIRM", firm);
                        wr.SetParameterValue("HEADER", header);
                        wr.SetParameterValue("GSTIN", TIN);
                        crystalReportViewer1.ReportSource = wr;
                    }
                    // HSN filters APOS_Billing.DPOS directly, because this query has no header
                    // join.
                    if (type == "HSN")
                    {
                        header = "SUMMARY FOR HSN FROM " + frmdt + " TO " + todt + "";
                        string strqeri = "";
                        if (collectionType.Equals("Bill"))
                        {
                            strqeri = "SELECT APOS_Billing.Item_Code,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_PurchaseMaster.HSN, APOS_PurchaseMaster.UOM,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt FROM APOS_Billing INNER JOIN APOS_PurchaseMaster ON APOS_Billing.Item_Code = APOS_PurchaseMaster.Item_Code and APOS_Billing.Location=APOS_PurchaseMaster.Location and APOS_Billing.Firm=APOS_PurchaseMaster.Firm where APOS_Billing.ITYPE<>'N' and APOS_Billing.Date between @FromDate and @ToDate and APOS_Billing.Bill_Status<>'Cancelled' and APOS_Billing.Bill_Status<>'Refund' and APOS_Billing.Bill_Status<>'Finished' and APOS_Billing.Type='Billed' and APOS_Billing.DPOS=@DPOS and APOS_Billing.Firm=@Firm and APOS_Billing.Session=@Session";
                        }
                        else
                        {
                            strqeri = "SELECT APOS_Billing.Item_Code,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,AUTO_Service.HSN, AUTO_Service.UOM,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt FROM APOS_Billing INNER JOIN AUTO_Service ON APOS_Billing.Item_Description = AUTO_Service.Service where APOS_Billing.Date between @FromDate and @ToDate and APOS_Billing.Bill_Status<>'Cancelled' and APOS_Billing.Bill_Status<>'Canceled' and APOS_Billing.Type<>'Billed' and APOS_Billing.DPOS=@DPOS and APOS_Billing.Firm=@Firm and APOS_Billing.Session=@Session";
                        }
                        da = new SqlDataAdapter(strqeri, con);
                        da.SelectCommand.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(frmdt));
                        da.SelectCommand.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(todt));
                        da.SelectCommand.Parameters.AddWithValue("@DPOS", pcode);
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        da.Fill(dt);
                        CrystalDecisions.CrystalReports.Engine.ReportDocument rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                        // Same file choice as the default half: GSTHSNREPORT followed by hsnfrmt.
                        rd.Load(reportpath + "GSTHSNREPORT"+hsnfrmt+".rpt");
                        rd.SetDataSource(dt);
                        rd.SetParameterValue("FIRM", firm);
                        rd.SetParameterValue("HEADER", header);
                        rd.SetParameterValue("GSTIN", TIN);
                        crystalReportViewer1.ReportSource = rd;
                    }
                    // As in the default half, CDNR builds a report only for the Bill collection
                    // type.
                    if (type == "CDNR")
                    {
                        header = "SUMMARY FOR CDNR FROM " + frmdt + " TO " + todt + "";
                        string strqeri = "";
                        if (collectionType.Equals("Bill"))
                        {
                            // Matches the default-half CDNR query except that
                            // APOS_CreditPrint.DPOS replaces APOS_CreditPrint.POS_Code in the
                            // filter.
                            strqeri = "SELECT  APOS_PurchaseMaster.UOM, APOS_PurchaseMaster.HSN, APOS_CreditPrint.Bill_No, APOS_CreditPrint.Amount, APOS_CreditPrint.SubTotal, APOS_CreditPrint.OInvoice, APOS_Credit.Item_Code, APOS_Credit.Item_Description, APOS_Credit.Quantity, APOS_Credit.SubTotal AS Expr1, APOS_Credit.Discount_Percentage, APOS_Credit.Rate, APOS_Credit.VAT_Percentage, APOS_Credit.Discount, APOS_Credit.Item_Rate, APOS_Credit.VAT, APOS_Credit.Taxable_Amt, APOS_Credit.NonTax_Amt, APOS_Credit.NetAmount, APOS_Credit.Tax_Code, APOS_Credit.VT, APOS_Credit.CessAmt,APOS_Credit.VT_Value, APOS_Credit.ST, APOS_Credit.ST_Value, APOS_Credit.MRP, APOS_CreditPrint.Bill_Status, APOS_CreditPrint.Date, APOS_CreditPrint.OInvDate,APOS_CreditPrint.OInvAmt,APOS_CreditPrint.RID,APOS_CreditPrint.Sett_Mode, APOS_CreditPrint.Round_Value, APOS_CreditPrint.Cust_Code, APOS_Customer.Title, APOS_Customer.Cust_Name, APOS_Customer.Cust_Address, APOS_Customer.Cust_City, APOS_Customer.Cust_Locality, APOS_Customer.Cust_State, APOS_Customer.Cust_StateCode, APOS_Customer.Cust_GRT,APOS_Customer.Cust_CT,APOS_Customer.Cust_StateType,APOS_Customer.Cust_Country, APOS_Customer.Cust_MobileNo, APOS_Customer.Cust_EmailId, APOS_Customer.Cust_Identifier, APOS_Customer.Cust_TINNO FROM APOS_Credit INNER JOIN APOS_PurchaseMaster ON APOS_Credit.Item_Code = APOS_PurchaseMaster.Item_Code  and APOS_Credit.Location=APOS_PurchaseMaster.Location and APOS_Credit.Firm=APOS_PurchaseMaster.Firm INNER JOIN APOS_CreditPrint ON APOS_Credit.Bill_No = APOS_CreditPrint.Bill_No and APOS_Credit.POS_Code=APOS_CreditPrint.POS_Code and APOS_Credit.Session=APOS_CreditPrint.Session and APOS_Credit.Firm=APOS_CreditPrint.Firm INNER JOIN APOS_SaleInfo ON APOS_Credit.POS_Code=APOS_SaleInfo.POS_Code and APOS_Credit.Firm=APOS_SaleInfo.Firm Inner Join APOS_Item_Master on APOS_Credit.Item_Code=APOS_Item_Master.Item_Code and APOS_Credit.POS_Code=APOS_Item_Master.POS_Code Inner Join APOS_Customer on APOS_Credit.Cust_Code=APOS_Customer.Cust_Code where APOS_Credit.ITYPE<>'N' and APOS_CreditPrint.Firm=@Firm and APOS_CreditPrint.Session=@Session and APOS_CreditPrint.DPOS=@DPOS and APOS_CreditPrint.Date between @FromDate and @ToDate and APOS_CreditPrint.Bill_Status<>'Cancelled' and APOS_CreditPrint.Bill_Status<>'Refund' and APOS_CreditPrint.Bill_Status<>'Finished'";
                            da = new SqlDataAdapter(strqeri, con);
                            da.SelectCommand.Parameters.AddWithValue("@DPOS", pcode);
                            da.SelectCommand.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(frmdt));
                            da.SelectCommand.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(todt));
                            da.SelectCommand.Parameters.AddWithValue("@Session", session);
                            da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                            dt = new DataTable();
                            da.Fill(dt);
                            CrystalDecisions.CrystalReports.Engine.ReportDocument rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                            rd.Load(reportpath + "GSTR1CDNR.rpt");
                            rd.SetDataSource(dt);
                            rd.SetParameterValue("FIRM", firm);
                            rd.SetParameterValue("HEADER", header);
                            crystalReportViewer1.ReportSource = rd;
                        }
                    }
                }

            }
            catch (SqlException ex)
            {
                // Fill throws SqlException for connection or query errors. It is caught before the
                // general handler because it is the more specific type. Both handlers only show
                // the message, so the form stays open, and the failing block never reaches its
                // ReportSource assignment.
                MessageBox.Show(ex.Message); 
            }
            catch (Exception ex)
            {
                // Catches everything else, such as FormatException from the date parsing or a
                // failure while loading the .rpt or setting its parameters.
                MessageBox.Show(ex.Message); 
            }

            finally
            {
                // Runs whether or not an error occurred. Fill already closes a connection it
                // opened, and Close on a closed SqlConnection does nothing, so this only makes
                // sure con ends closed.
                con.Close();
            }

        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so this handler sees Escape even while the
        /// report viewer has focus.
        /// </summary>
        private void GSTB2B_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Escape)
            {

                // Only OK closes the form. Cancel, or dismissing the message box, keeps it open.
                if (MessageBox.Show("Do You want to Close ?", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
                {
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Builds the single viewer, docked to fill the maximized fixed-dialog form, and hooks Load
        /// and KeyDown to the handlers above. The viewer's close and refresh buttons, logo and tool
        /// panel are hidden.
        /// </summary>
        private void InitializeComponent()
        {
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
            this.crystalReportViewer1.Size = new System.Drawing.Size(434, 344);
            this.crystalReportViewer1.TabIndex = 0;
            this.crystalReportViewer1.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            // 
            // GSTB2B
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ClientSize = new System.Drawing.Size(434, 344);
            this.Controls.Add(this.crystalReportViewer1);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Name = "GSTB2B";
            this.Text = "GST OUTWARD REPORT";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.GSTB2B_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GSTB2B_KeyDown);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Disposes the designer components and releases the viewer through ShownReport.Release
        /// only when called from Dispose, not from a finalizer. The base Form cleanup runs last in
        /// both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // This runs even when components is null, which it is here because InitializeComponent
            // never assigns it.
            if (disposing)
                ShownReport.Release(crystalReportViewer1);
            base.Dispose(disposing);
        }
    }
}
