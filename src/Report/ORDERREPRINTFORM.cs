/*
 * Builds and shows a reprint of one saved order bill in a Crystal Reports viewer, from a set of
 * SQL Server queries. The caller creates the form, calls GETDATA to store the POS code, order
 * number, report names, session flag, session and firm, and then shows it; the Load handler reads
 * those fields, so GETDATA has to come first. Load first gathers header text, firm tax numbers and
 * a print credit line into fields. It then reads the bill's SPLPCKG flag to pick a package or a
 * regular layout, fills the bill lines and the payment rows, and binds both to the loaded report.
 * Escape closes the form after a confirmation.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using CrystalDecisions.CrystalReports.Engine;
namespace POS.Report
{
    public partial class ORDERREPRINTFORM : Form
    {
        /// <summary>
        /// Single connection shared by every query in Load; the adapters open and close it around
        /// each Fill when it is closed, and the finally block closes it again.
        /// </summary>
        SqlConnection con = new SqlConnection();
        /// <summary>
        /// Scratch ADO.NET objects reused by each query step in Load; each step assigns a fresh
        /// adapter and DataSet, so no result outlives the next step except dt, which the report
        /// keeps.
        /// </summary>
        SqlDataAdapter da; SqlCommand cmd; DataTable dt; DataSet ds;
        /// <summary>
        /// Helper whose SqlCon supplies the connection string; it is created before the constructor
        /// body runs, so CreateConnection can be called there.
        /// </summary>
        DataLAccess dlac = new DataLAccess();
        /// <summary>
        /// Values stored by GETDATA. orderssn is compared with the exact text "True" throughout
        /// Load, so "true" or any other value takes the query forms without the session filter.
        /// </summary>
        string firm; string orderpcktype = ""; string orderno; string ordertype; string poscode; string orderssn = "False";
        /// <summary>
        /// Header, tax and print-credit text collected in Load and passed as report parameters.
        /// cashier is never assigned, so the CASHIER parameter is always the empty string.
        /// </summary>
        string btitle = ""; string csname = ""; string billtext; string billsubtext; string billheader; string billfooter; string cstno; string tinno; string sno = ""; string cashier = "";
        string session;
        /// <summary>
        /// Creates the connection from the helper's connection string before InitializeComponent,
        /// so con exists before any event handler wired there can run.
        /// </summary>
        public ORDERREPRINTFORM()
        {

            dlac.CreateConnection();
            con = new SqlConnection(dlac.SqlCon.ConnectionString);
            InitializeComponent();
        }

        /// <summary>
        /// Stores the order selection for the next Load. ono.Text is read once here, so a later
        /// change to the combo box does not change the order that gets printed.
        /// </summary>
        public void GETDATA(string pcode, ComboBox ono, string otype, string pcktype,string allodrssn, string ssn, string fm)
        {
            poscode = pcode;
            orderno = ono.Text;
            ordertype = otype;
            orderpcktype = pcktype;
            // allodrssn decides whether the queries also match on session; ssn is always passed as
            // @Session but only the "True" query forms use it.
            orderssn = allodrssn;
            session = ssn;
            firm = fm;
        }

        /// <summary>
        /// Runs the queries in a fixed order: header data first, then the package flag, then lines
        /// and payments, then the report. Any SqlException or other exception is shown in a message
        /// box, and the viewer is then left without a report.
        /// </summary>
        private void ORDERREPRINTFORM_Load(object sender, EventArgs e)
        {
            try
            {
               

                // Title & Store Details
                string btc = "select Title from AUTO_BILLTITLE";
                // The title query has no filter, so the first row of AUTO_BILLTITLE is used,
                // whichever that is.
                da = new SqlDataAdapter(btc, con);
                ds = new DataSet();
                da.Fill(ds, "AUTO_BILLTITLE");
                // When the table is empty the title falls back to the empty string rather than
                // staying null, so the BTITLE parameter always receives a string.
                if (ds.Tables["AUTO_BILLTITLE"].Rows.Count > 0)
                {
                    btitle = ds.Tables["AUTO_BILLTITLE"].Rows[0]["Title"].ToString();
                }
                else
                {
                    btitle = "";
                }

                // Bill text, subtext, header and footer come from the sale settings row for this
                // POS code and firm; without a match all four become empty strings.
                string ps = "select Bill_Text,Bill_SubText,Bill_Header,Bill_Footer from APOS_SaleInfo where POS_Code=@POS_Code and Firm=@Firm";
                da = new SqlDataAdapter(ps, con);
                da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                ds = new DataSet();
                da.Fill(ds, "APOS_SaleInfo");
                if (ds.Tables["APOS_SaleInfo"].Rows.Count > 0)
                {
                    billtext = ds.Tables["APOS_SaleInfo"].Rows[0]["Bill_Text"].ToString();
                    billsubtext = ds.Tables["APOS_SaleInfo"].Rows[0]["Bill_SubText"].ToString();
                    billheader = ds.Tables["APOS_SaleInfo"].Rows[0]["Bill_Header"].ToString();
                    billfooter = ds.Tables["APOS_SaleInfo"].Rows[0]["Bill_Footer"].ToString();
                }
                else
                {
                    billtext = "";
                    billsubtext = "";
                    billheader = "";
                    billfooter = "";
                }

                // Firm details are matched on Company_Name, using the firm value passed to
                // GETDATA.
                string comps = "select TIN_No,CST_No,CS_Name from AUTO_Firm where Company_Name=@Company_Name";
                da = new SqlDataAdapter(comps, con);
                da.SelectCommand.Parameters.AddWithValue("@Company_Name", firm);
                ds = new DataSet();
                da.Fill(ds, "AUTO_Firm");
                if (ds.Tables["AUTO_Firm"].Rows.Count > 0)
                {
                    tinno = ds.Tables["AUTO_Firm"].Rows[0]["TIN_No"].ToString();
                    // A DBNull or empty CST_No ends up as "". When no firm row is found, tinno and
                    // cstno are cleared, but csname keeps its previous value, which is empty on
                    // the first load.
                    cstno = string.IsNullOrEmpty(ds.Tables["AUTO_Firm"].Rows[0]["CST_No"].ToString()) ? "" : ds.Tables["AUTO_Firm"].Rows[0]["CST_No"].ToString();
                    csname = ds.Tables["AUTO_Firm"].Rows[0]["CS_Name"].ToString();
                }
                else
                {
                    tinno = "";
                    cstno = "";
                }

                // Only the first row whose User_Level is the literal 'Admin' is read, for its
                // CPrintText.
                string ccon = "select Office_PhoneNo,CPrintText from PCS_INFO where User_Level='Admin'";
                da = new SqlDataAdapter(ccon, con);
                ds = new DataSet();
                da.Fill(ds, "PCS_INFO");
                if (ds.Tables["PCS_INFO"].Rows.Count > 0)
                {
                
                    // An Admin row with empty CPrintText yields "", so the SNO parameter prints
                    // nothing; the fixed credit text below is used only when no Admin row exists
                    // at all.
                    sno  =(string.IsNullOrEmpty(ds.Tables["PCS_INFO"].Rows[0]["CPrintText"].ToString())) ? "" :ds.Tables["PCS_INFO"].Rows[0]["CPrintText"].ToString();
                   
                }
                else
                {               
                    // Fallback credit line used when PCS_INFO has no Admin row.
                    sno = "Developed by Example Soft";
                }

                // Package Service
                string pck = orderssn.Equals("True") ? "select SPLPCKG from APOS_BillPrint where Bill_No=@Bill_No and POS_Code=@POS_Code and Session=@Session and Firm=@Firm" : "select SPLPCKG from APOS_BillPrint where Bill_No=@Bill_No and POS_Code=@POS_Code and Firm=@Firm";
                // With orderssn "True", the bill is looked up in the given session; otherwise any
                // session with the same bill number, POS code and firm can match, and only the
                // first returned row's flag is used. @Session is added in both cases and is unused
                // by the second query form. If no row is found, nothing is loaded and the viewer
                // stays empty with no message.
                da = new SqlDataAdapter(pck, con);
                da.SelectCommand.Parameters.AddWithValue("@Bill_No", orderno);
                da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                da.SelectCommand.Parameters.AddWithValue("@Session", session);
                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                ds = new DataSet();
                da.Fill(ds, "APOS_BillPrint");
                if (ds.Tables["APOS_BillPrint"].Rows.Count > 0)
                {
                    // Only the exact value "Y" selects the package layout; any other value,
                    // including "y" or an empty string, takes the regular branch.
                    if (ds.Tables["APOS_BillPrint"].Rows[0]["SPLPCKG"].ToString().Equals("Y"))
                    {
                        string vwbill = "";
                        // The package form of the line query returns package columns such as
                        // PackageAmt, PackageExpiry and PckServiceAmt, and BillPrint.Amount
                        // aliased as BPAMT. All joins are inner, so a line appears only when its
                        // bill, customer and sale-settings rows all exist. SaleInfo is joined on
                        // POS_Code alone, so each SaleInfo row with that code repeats the item
                        // lines.
                        if (orderssn.Equals("True"))
                        {
                            vwbill = "select APOS_Billing.Item_Description,APOS_Billing.Item_Rate,APOS_Billing.BookingDate,APOS_Billing.Staff,APOS_Billing.FromTime,APOS_Billing.ToTime,APOS_Billing.SubTotal,APOS_Billing.Taxable_Amt,APOS_Billing.NonTax_Amt,APOS_Billing.Discount,APOS_Billing.VAT_Percentage,APOS_Billing.VAT,APOS_Billing.Tax_Code,APOS_Billing.ST,APOS_Billing.ST_Value,APOS_Billing.VT,APOS_Billing.VT_Value,APOS_Billing.ServiceType,APOS_Billing.ODPER,APOS_Billing.ODDISC,APOS_Billing.PNTPER,APOS_Billing.PNTDISC,APOS_BillPrint.Bill_No,APOS_BillPrint.Cust_Code,APOS_BillPrint.MobileNo,APOS_BillPrint.Special_DiscAmt,APOS_BillPrint.Amount as BPAMT,APOS_BillPrint.Paid_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Bill_Status,APOS_BillPrint.Sett_Mode,APOS_BillPrint.DiscCoupon,APOS_BillPrint.DiscCouponCode,APOS_BillPrint.Date,APOS_BillPrint.Round_Value,APOS_BillPrint.OD,APOS_BillPrint.SPLPCKG,APOS_BillPrint.PackageAmt,APOS_BillPrint.PackageExpiry,APOS_BillPrint.EndDate,APOS_BillPrint.SPLPCKG,APOS_BillPrint.PckServiceAmt,APOS_BillPrint.PckCompSerAmt,APOS_BillPrint.PckBalSerAmt,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City,APOS_SaleInfo.PrintImage,APOS_SaleInfo.Background_Image from APOS_Billing INNER JOIN APOS_SaleInfo ON APOS_Billing.POS_Code=APOS_SaleInfo.POS_Code INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No=APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm  INNER JOIN APOS_Customer on APOS_BillPrint.Cust_Code=APOS_Customer.Cust_Code where APOS_Billing.Bill_No=@Bill_No and APOS_BillPrint.Sett_Type=@Sett_Type and APOS_Billing.POS_Code=@POS_Code and APOS_Billing.Session=@Session and APOS_Billing.Firm=@Firm";
                        }
                        else
                        {
                            vwbill = "select APOS_Billing.Item_Description,APOS_Billing.Item_Rate,APOS_Billing.BookingDate,APOS_Billing.Staff,APOS_Billing.FromTime,APOS_Billing.ToTime,APOS_Billing.SubTotal,APOS_Billing.Taxable_Amt,APOS_Billing.NonTax_Amt,APOS_Billing.Discount,APOS_Billing.VAT_Percentage,APOS_Billing.VAT,APOS_Billing.Tax_Code,APOS_Billing.ST,APOS_Billing.ST_Value,APOS_Billing.VT,APOS_Billing.VT_Value,APOS_Billing.ServiceType,APOS_Billing.ODPER,APOS_Billing.ODDISC,APOS_Billing.PNTPER,APOS_Billing.PNTDISC,APOS_BillPrint.Bill_No,APOS_BillPrint.Cust_Code,APOS_BillPrint.MobileNo,APOS_BillPrint.Special_DiscAmt,APOS_BillPrint.Amount as BPAMT,APOS_BillPrint.Paid_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Bill_Status,APOS_BillPrint.Sett_Mode,APOS_BillPrint.DiscCoupon,APOS_BillPrint.DiscCouponCode,APOS_BillPrint.Date,APOS_BillPrint.Round_Value,APOS_BillPrint.OD,APOS_BillPrint.SPLPCKG,APOS_BillPrint.PackageAmt,APOS_BillPrint.PackageExpiry,APOS_BillPrint.EndDate,APOS_BillPrint.SPLPCKG,APOS_BillPrint.PckServiceAmt,APOS_BillPrint.PckCompSerAmt,APOS_BillPrint.PckBalSerAmt,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City,APOS_SaleInfo.PrintImage,APOS_SaleInfo.Background_Image from APOS_Billing INNER JOIN APOS_SaleInfo ON APOS_Billing.POS_Code=APOS_SaleInfo.POS_Code INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No=APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm  INNER JOIN APOS_Customer on APOS_BillPrint.Cust_Code=APOS_Customer.Cust_Code where APOS_Billing.Bill_No=@Bill_No and APOS_BillPrint.Sett_Type=@Sett_Type and APOS_Billing.POS_Code=@POS_Code and APOS_Billing.Firm=@Firm";
                        }

                        da = new SqlDataAdapter(vwbill, con);
                        da.SelectCommand.Parameters.AddWithValue("@Bill_No", orderno);
                        // Sett_Type is fixed to "ORDER", so bills settled under any other type are
                        // not returned even when the bill number matches.
                        da.SelectCommand.Parameters.AddWithValue("@Sett_Type", "ORDER");
                        da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        // dt holds the main report rows and stays referenced by the report after
                        // Load returns.
                        da.Fill(dt);

                        string paydet = "";
                        if (orderssn.Equals("True"))
                        {
                            // Payments are matched by Narration holding the bill number, in the
                            // bill's own session.
                            paydet = "select APOS_DayBook_Management.Date as VDate,APOS_DayBook_Management.Amount,APOS_DayBook_Management.Reference_No,APOS_DayBook_Management.Settlement_Mode from APOS_BillPrint INNER JOIN APOS_DayBook_Management ON APOS_BillPrint.POS_Code=APOS_DayBook_Management.POS_Code and APOS_BillPrint.Bill_No=APOS_DayBook_Management.Narration and APOS_BillPrint.Firm=APOS_DayBook_Management.Firm and APOS_BillPrint.Session=APOS_DayBook_Management.Session where APOS_BillPrint.Bill_No=@Bill_No and APOS_BillPrint.POS_Code=@POS_Code and APOS_BillPrint.Session=@Session and APOS_BillPrint.Firm=@Firm";
                        }
                        else
                        {
                            paydet = "select APOS_DayBook_Management.Date as VDate,APOS_DayBook_Management.Amount,APOS_DayBook_Management.Reference_No,APOS_DayBook_Management.Settlement_Mode from APOS_BillPrint INNER JOIN APOS_DayBook_Management ON APOS_BillPrint.POS_Code=APOS_DayBook_Management.POS_Code and APOS_BillPrint.Bill_No=APOS_DayBook_Management.Narration and APOS_BillPrint.Firm=APOS_DayBook_Management.Firm and APOS_BillPrint.Session=APOS_DayBook_Management.Session where APOS_BillPrint.Bill_No=@Bill_No and APOS_BillPrint.POS_Code=@POS_Code and APOS_BillPrint.Firm=@Firm";
                        }
                        // Payment rows go into a separate DataSet; their first table becomes the
                        // subreport's data source below.
                        da = new SqlDataAdapter(paydet, con);
                        da.SelectCommand.Parameters.AddWithValue("@Bill_No", orderno);
                        da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        DataSet dss = new DataSet();
                        da.Fill(dss);

                        // In the package branch the report is built only when line rows exist;
                        // with zero rows the viewer stays empty.
                        if (dt.Rows.Count > 0)
                        {
                            ReportDocument myReport1 = new ReportDocument();
                            {

                                // The package layout file is named by orderpcktype; for example, a
                                // value of "X" loads C:\SLNREPORTS\X.rpt. A missing file throws,
                                // and the catch below shows the message.
                                myReport1.Load(@"C:\SLNREPORTS\" + orderpcktype + ".rpt");
                                // Payments bind to the first subreport by index, so the layout
                                // must have at least one subreport and it must be the payment one.
                                myReport1.Subreports[0].SetDataSource(dss.Tables[0]);
                                myReport1.SetDataSource(dt);
                                // Each parameter name must exist in the loaded report or
                                // SetParameterValue throws; the package layout also takes PAMT,
                                // SAMT and BAMT, which are sent empty here.
                                myReport1.SetParameterValue("BILLTEXT", billtext);
                                myReport1.SetParameterValue("BILLSUBTEXT", billsubtext);
                                myReport1.SetParameterValue("HEADER", billheader);
                                myReport1.SetParameterValue("FOOTER", billfooter);
                                myReport1.SetParameterValue("CST", cstno);
                                myReport1.SetParameterValue("CASHIER", cashier);
                                myReport1.SetParameterValue("BTITLE", btitle);
                                myReport1.SetParameterValue("PAMT", "");
                                myReport1.SetParameterValue("SAMT", "");
                                myReport1.SetParameterValue("BAMT", "");
                                myReport1.SetParameterValue("CSName", csname);
                                myReport1.SetParameterValue("SNO", sno);
                                // Assigning ReportSource makes the viewer render the bound report.
                                crystalReportViewer1.ReportSource = myReport1;

                            }
                        }
                    }
                    else
                    {
                        // Regular branch: the same order lookup, but the line query returns
                        // per-mode payment columns such as Cash, Cheque, Credit_Card, Paytm, GPAY,
                        // PHONEPE, UPI and Cust_Credit in place of the package columns.
                        string vwbill = "";
                        if (orderssn.Equals("True"))
                        {
                            // Here BillPrint drives the joins instead of Billing; with all joins
                            // inner, the rows kept are the same bill lines matched on bill number,
                            // POS code, session and firm.
                            vwbill = "select APOS_Billing.Item_Description,APOS_Billing.Item_Rate,APOS_Billing.BookingDate,APOS_Billing.Staff,APOS_Billing.FromTime,APOS_Billing.ToTime,APOS_Billing.SubTotal,APOS_Billing.Taxable_Amt,APOS_Billing.NonTax_Amt,APOS_Billing.Discount,APOS_Billing.VAT_Percentage,APOS_Billing.VAT,APOS_Billing.Tax_Code,APOS_Billing.ST,APOS_Billing.ST_Value,APOS_Billing.VT,APOS_Billing.VT_Value,APOS_Billing.ServiceType,APOS_Billing.ODPER,APOS_Billing.ODDISC,APOS_Billing.PNTPER,APOS_Billing.PNTDISC,APOS_BillPrint.Bill_No,APOS_BillPrint.Cust_Code,APOS_BillPrint.MobileNo,APOS_BillPrint.Special_DiscAmt,APOS_BillPrint.Amount as BPAMT,APOS_BillPrint.Paid_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Bill_Status,APOS_BillPrint.Sett_Mode,APOS_BillPrint.DiscCoupon,APOS_BillPrint.DiscCouponCode,APOS_BillPrint.Date,APOS_BillPrint.Round_Value,APOS_BillPrint.OD,APOS_BillPrint.EndDate,APOS_BillPrint.SPLPCKG,APOS_BillPrint.Cash,APOS_BillPrint.Cheque,APOS_BillPrint.Credit_Card,APOS_BillPrint.Transfer_Amt,APOS_BillPrint.Paytm,APOS_BillPrint.GPAY,APOS_BillPrint.PHONEPE,APOS_BillPrint.UPI,APOS_BillPrint.Cust_Credit,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City,APOS_SaleInfo.PrintImage,APOS_SaleInfo.Background_Image from APOS_BillPrint INNER JOIN APOS_SaleInfo ON APOS_BillPrint.POS_Code=APOS_SaleInfo.POS_Code INNER JOIN APOS_Billing ON APOS_BillPrint.Bill_No=APOS_Billing.Bill_No and APOS_BillPrint.POS_Code=APOS_Billing.POS_Code and APOS_BillPrint.Session=APOS_Billing.Session and APOS_BillPrint.Firm=APOS_Billing.Firm  INNER JOIN APOS_Customer on APOS_BillPrint.Cust_Code=APOS_Customer.Cust_Code where APOS_BillPrint.Bill_No=@Bill_No and APOS_BillPrint.Sett_Type=@Sett_Type and APOS_BillPrint.POS_Code=@POS_Code and APOS_BillPrint.Session=@Session and APOS_BillPrint.Firm=@Firm";
                        }
                        else
                        {
                            vwbill = "select APOS_Billing.Item_Description,APOS_Billing.Item_Rate,APOS_Billing.BookingDate,APOS_Billing.Staff,APOS_Billing.FromTime,APOS_Billing.ToTime,APOS_Billing.SubTotal,APOS_Billing.Taxable_Amt,APOS_Billing.NonTax_Amt,APOS_Billing.Discount,APOS_Billing.VAT_Percentage,APOS_Billing.VAT,APOS_Billing.Tax_Code,APOS_Billing.ST,APOS_Billing.ST_Value,APOS_Billing.VT,APOS_Billing.VT_Value,APOS_Billing.ServiceType,APOS_Billing.ODPER,APOS_Billing.ODDISC,APOS_Billing.PNTPER,APOS_Billing.PNTDISC,APOS_BillPrint.Bill_No,APOS_BillPrint.Cust_Code,APOS_BillPrint.MobileNo,APOS_BillPrint.Special_DiscAmt,APOS_BillPrint.Amount as BPAMT,APOS_BillPrint.Paid_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Bill_Status,APOS_BillPrint.Sett_Mode,APOS_BillPrint.DiscCoupon,APOS_BillPrint.DiscCouponCode,APOS_BillPrint.Date,APOS_BillPrint.Round_Value,APOS_BillPrint.OD,APOS_BillPrint.EndDate,APOS_BillPrint.SPLPCKG,APOS_BillPrint.Cash,APOS_BillPrint.Cheque,APOS_BillPrint.Credit_Card,APOS_BillPrint.Transfer_Amt,APOS_BillPrint.Paytm,APOS_BillPrint.GPAY,APOS_BillPrint.PHONEPE,APOS_BillPrint.UPI,APOS_BillPrint.Cust_Credit,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City,APOS_SaleInfo.PrintImage,APOS_SaleInfo.Background_Image from APOS_BillPrint INNER JOIN APOS_SaleInfo ON APOS_BillPrint.POS_Code=APOS_SaleInfo.POS_Code INNER JOIN APOS_Billing ON APOS_BillPrint.Bill_No=APOS_Billing.Bill_No and APOS_BillPrint.POS_Code=APOS_Billing.POS_Code and APOS_BillPrint.Session=APOS_Billing.Session and APOS_BillPrint.Firm=APOS_Billing.Firm  INNER JOIN APOS_Customer on APOS_BillPrint.Cust_Code=APOS_Customer.Cust_Code where APOS_BillPrint.Bill_No=@Bill_No and APOS_BillPrint.Sett_Type=@Sett_Type and APOS_BillPrint.POS_Code=@POS_Code and APOS_BillPrint.Firm=@Firm";
                        }
                        // Parameters mirror the package branch, including the fixed "ORDER"
                        // settlement type.
                        da = new SqlDataAdapter(vwbill, con);
                        da.SelectCommand.Parameters.AddWithValue("@Bill_No", orderno);
                        da.SelectCommand.Parameters.AddWithValue("@Sett_Type", "ORDER");
                        da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        da.Fill(dt);

                        string paydet = "";
                        if (orderssn.Equals("True"))
                        {
                            // Unlike the package branch, this payment query also filters on
                            // Sett_Type "ORDER".
                            paydet = "select APOS_DayBook_Management.Date as VDate,APOS_DayBook_Management.Amount,APOS_DayBook_Management.Reference_No,APOS_DayBook_Management.Settlement_Mode from APOS_BillPrint INNER JOIN APOS_DayBook_Management ON APOS_BillPrint.POS_Code=APOS_DayBook_Management.POS_Code and APOS_BillPrint.Bill_No=APOS_DayBook_Management.Narration and APOS_BillPrint.Firm=APOS_DayBook_Management.Firm and APOS_BillPrint.Session=APOS_DayBook_Management.Session where APOS_BillPrint.Bill_No=@Bill_No and APOS_BillPrint.Sett_Type=@Sett_Type and APOS_BillPrint.POS_Code=@POS_Code and APOS_BillPrint.Session=@Session and APOS_BillPrint.Firm=@Firm";

                        }
                        else
                        {
                            paydet = "select APOS_DayBook_Management.Date as VDate,APOS_DayBook_Management.Amount,APOS_DayBook_Management.Reference_No,APOS_DayBook_Management.Settlement_Mode from APOS_BillPrint INNER JOIN APOS_DayBook_Management ON APOS_BillPrint.POS_Code=APOS_DayBook_Management.POS_Code and APOS_BillPrint.Bill_No=APOS_DayBook_Management.Narration and APOS_BillPrint.Firm=APOS_DayBook_Management.Firm and APOS_BillPrint.Session=APOS_DayBook_Management.Session where APOS_BillPrint.Bill_No=@Bill_No and APOS_BillPrint.Sett_Type=@Sett_Type and APOS_BillPrint.POS_Code=@POS_Code and APOS_BillPrint.Firm=@Firm";
                        }
                        // @Sett_Type is bound here because both payment query forms in this branch
                        // reference it.
                        da = new SqlDataAdapter(paydet, con);
                        da.SelectCommand.Parameters.AddWithValue("@Bill_No", orderno);
                        da.SelectCommand.Parameters.AddWithValue("@Sett_Type", "ORDER");
                        da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        DataSet dss = new DataSet();
                        da.Fill(dss);

                        // Unlike the package branch, this report is bound without checking dt for
                        // rows, so an order with no matching lines still loads the layout with an
                        // empty main table.
                        ReportDocument myReport1 = new ReportDocument();
                        {
                            // The regular layout file is named by ordertype rather than
                            // orderpcktype.
                            myReport1.Load(@"C:\SLNREPORTS\" + ordertype + ".rpt");
                            // dss.Tables[0] exists even when no payment rows match, because Fill
                            // creates the table from the query's columns, so the subreport then
                            // shows no rows.
                            myReport1.Subreports[0].SetDataSource(dss.Tables[0]);

                            myReport1.SetDataSource(dt);
                            myReport1.SetParameterValue("BILLTEXT", billtext);
                            myReport1.SetParameterValue("BILLSUBTEXT", billsubtext);
                            myReport1.SetParameterValue("HEADER", billheader);
                            myReport1.SetParameterValue("FOOTER", billfooter);
                            myReport1.SetParameterValue("CST", cstno);
                            myReport1.SetParameterValue("CASHIER", cashier);
                            myReport1.SetParameterValue("BTITLE", btitle);
                            myReport1.SetParameterValue("CSName", csname);
                            myReport1.SetParameterValue("SNO", sno);
                            // PAMT, SAMT and BAMT are not set in this branch, so the regular
                            // layout either does not declare them or keeps its own handling for
                            // them.
                            crystalReportViewer1.ReportSource = myReport1;
                        }
                    }
                }
                     
            }
            catch (SqlException se) { MessageBox.Show(se.Message); }
            catch (Exception er) { MessageBox.Show(er.Message); }
            finally
            {
                // Runs after success or a caught error so the shared connection never stays open
                // past Load.
                con.Close();
            }
        }

        /// <summary>
        /// The designer sets KeyPreview, so Escape reaches this handler even while the report
        /// viewer has focus.
        /// </summary>
        private void ORDERREPRINTFORM_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {

                // OK closes the form; Cancel or closing the message box leaves the report open.
                if (MessageBox.Show("Do You want to Close ?", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
                {
                    Close();
                }
            }
        }

      
    }
}
