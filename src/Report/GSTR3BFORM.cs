/*
 * Builds one of three GSTR3B summary reports and shows it in a Crystal Reports viewer that fills
 * the form. The caller passes dates, collection type, report type, session, firm, POS code and a
 * flag through DATA, and the Load handler reads them. Load first looks up the firm's TIN and the
 * location assigned to the POS code. Only when the flag is "Y" does it branch on the type: "OS"
 * nets billed sales against credit notes and adds purchase tax, "IE" splits non-taxed
 * composite-supplier purchases by state type, and "OSIS" binds inter-state bill lines as the
 * report's data. Errors are shown in a message box and the connection is closed afterwards.
 */
namespace POS.Report
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Windows.Forms;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Each report is built once, in the Load handler, from values stored by DATA; the many double
    /// fields are running totals that Load fills before passing them to the report.
    /// </summary>
    public class GSTR3BFORM : Form
    {
        private IContainer components;
        /// <summary>
        /// Holds the trimmed combo-box text. Exactly "Bill" selects the bill-settled query variants
        /// and enables the credit-note and purchase sections. Any other value selects the non-Bill
        /// settlement queries.
        /// </summary>
        private string collectionType;
        /// <summary>
        /// Used only in the constructor, to create a connection and copy its connection string.
        /// </summary>
        private DataLAccess dlac = new DataLAccess();
        private DataTable dt;
        /// <summary>
        /// Totals prefixed b come from APOS_Billing, c from APOS_Credit, p from the purchase totals
        /// and t from billing minus credit. All are summed as doubles and formatted only when
        /// passed to the report.
        /// </summary>
        private double btaxamt;
        private double bcessamt;
        private double bcgst;
        /// <summary>
        /// The date range is kept as text. OS and IE parse it with Convert.ToDateTime; OSIS sends
        /// the raw text to SQL Server to convert with style 103.
        /// </summary>
        private string todt;
        private string type;
        private string frmdt;
        private double bigst;
        private double bnontax;
        private double bsgst;
        private double ctaxamt;
        private double ccessamt;
        private double csgst;
        private double ccgst;
        private double cnontax;
        private double cigst;
        private string firm;
        private string session;
        private string pcode;
        private string header;
        private double tsgst;
        private double tcgst;
        private double tigst;
        private double tcessamt;
        private double psgst;
        private double pcgst;
        private double pigst;
        private double ptaxamt;
        private double pcess;
        private double interamt;
        private double intraamt;
        /// <summary>
        /// Set from AUTO_Firm.TIN_No in Load; it stays empty when the firm has no row.
        /// </summary>
        private string TIN = "";
        /// <summary>
        /// Only the value "Y" lets Load build a report; any other value leaves the viewer without a
        /// report source.
        /// </summary>
        private string def;
        /// <summary>
        /// Location used to filter the purchase queries. It falls back to "Store" when no
        /// APOS_LocationAssign row matches the POS code and firm.
        /// </summary>
        private string defloc;
        private double ttaxamt;
        private double tnontaxamt;
        /// <summary>
        /// All adapters share this connection. SqlDataAdapter.Fill opens a closed connection and
        /// closes it again, so no explicit Open is needed.
        /// </summary>
        private SqlConnection con;
        private CrystalReportViewer crystalReportViewer1;
        private DataSet dsRPTPATH;
        private SqlDataAdapter da;
        private DataSet ds;
        /// <summary>
        /// File names are appended directly to this folder path, so the trailing backslash is
        /// needed to form a valid file path.
        /// </summary>
        private string reportpath = @"C:\SLNREPORTS\";

        /// <summary>
        /// CreateConnection must run before SqlCon is read for its connection string.
        /// InitializeComponent wires the Load and KeyDown handlers.
        /// </summary>
        public GSTR3BFORM()
        {
            dlac.CreateConnection();
            con = new SqlConnection(dlac.SqlCon.ConnectionString);
            InitializeComponent();
        }

        /// <summary>
        /// Must be called before the form is shown, because Load reads every field set here. Only
        /// the combo box's Text is captured, so later changes to the combo box do not affect the
        /// report.
        /// </summary>
        public void DATA(string frm, string to, ComboBox cmbCollType, string tp, string ssn ,string fm, string pos, string pdef)
        {
            frmdt = frm;
            todt = to;
            // Trimming lets a value with surrounding spaces still equal "Bill" in the exact,
            // case-sensitive comparisons.
            collectionType = cmbCollType.Text.Trim();
            type = tp;
            firm = fm;
            session = ssn;
            pcode = pos;
            def = pdef;
        }

        private void GSTR3BFORM_Load(object sender, EventArgs e)
        {
            try
            {
                // The firm's TIN is taken from the first matching row. The same adapter and
                // dataset fields are then reused for every later query.
                string FIRMDET = "select TIN_No from AUTO_Firm where Company_Name=@Firm";
                da = new SqlDataAdapter(FIRMDET, con);
                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                ds = new DataSet();
                da.Fill(ds, "AUTO_Firm");
                if (ds.Tables["AUTO_Firm"].Rows.Count > 0)
                {
                    TIN = ds.Tables["AUTO_Firm"].Rows[0]["TIN_No"].ToString();
                }

                // When several locations are assigned to the POS code, the first returned row
                // wins.
                string Exl1 = "select Location from APOS_LocationAssign where POS_Code=@POS_Code and Firm=@Firm";
                da = new SqlDataAdapter(Exl1, con);
                da.SelectCommand.Parameters.AddWithValue("@POS_Code", pcode);
                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                ds = new DataSet();
                da.Fill(ds, "APOS_LocationAssign");
                if (ds.Tables["APOS_LocationAssign"].Rows.Count > 0)
                {
                    defloc = ds.Tables["APOS_LocationAssign"].Rows[0]["Location"].ToString();
                }
                else
                {
                    defloc = "Store";
                }

                // With any flag other than "Y", none of the three report branches runs and only
                // the two lookups above are done.
                if (def == "Y")
                {
                    // The types are tested with separate if statements, but one string can match
                    // only one of "OS", "IE" or "OSIS".
                    if (type == "OS")
                    {
                        header = "SUMMARY FOR GSTR3B OUTWARD SUPPLIES FROM " + frmdt + " TO " + todt;
                        // Reset here so that loading the form again does not add to a previous
                        // total.
                        btaxamt = 0;

                        string query = "";

                        // The Bill variant drops ITYPE 'N' rows and keeps only Sett_Type 'Bill'.
                        // The other variant keeps every ITYPE and drops Sett_Type 'Bill'. Both
                        // exclude the two spellings of the cancelled status.
                        if (collectionType.Equals("Bill"))
                        {
                            query = "select Taxable_Amt from APOS_Billing where ITYPE<>'N' and POS_Code=@POS_Code and Bill_Status<>'Cancelled' and Bill_Status<>'Canceled' and Sett_Type='Bill' and Date between @FRMDATE and @TODATE and Session=@Session and Firm=@Firm";
                        }
                        else
                        {
                            query = "select Taxable_Amt from APOS_Billing where POS_Code=@POS_Code and Bill_Status<>'Cancelled' and Bill_Status<>'Canceled' and Sett_Type<>'Bill' and Date between @FRMDATE and @TODATE and Session=@Session and Firm=@Firm";
                        }

                        da = new SqlDataAdapter(query, con);
                        da.SelectCommand.Parameters.AddWithValue("@POS_Code", pcode);
                        // Convert.ToDateTime parses with the current culture. Unparseable text
                        // throws a FormatException, which reaches the general catch and is shown
                        // in a message box.
                        da.SelectCommand.Parameters.AddWithValue("@FRMDATE", Convert.ToDateTime(frmdt));
                        da.SelectCommand.Parameters.AddWithValue("@TODATE", Convert.ToDateTime(todt));
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        da.Fill(dt);
                        // Each row's taxable amount is summed. For example, bills of 400.00 and
                        // 600.00 give btaxamt 1000.00.
                        foreach (DataRow row in dt.AsEnumerable())
                        {
                            btaxamt += Convert.ToDouble(row["Taxable_Amt"].ToString());
                        }
                        // Tax totals are reset before the second pass over the same billing
                        // filter, which reads per-row tax columns.
                        bsgst = 0;
                        bcgst = 0;
                        bigst = 0;
                        bnontax = 0;

                        string query1 = "";

                        if (collectionType.Equals("Bill"))
                        {
                            query1 = "select VT_Value,ST_Value,Tax_Code,Taxable_Amt,ISNULL(CessAmt, 0) as CessAmt,NonTax_Amt from APOS_Billing where ITYPE<>'N' and POS_Code=@POS_Code and Bill_Status<>'Cancelled' and Bill_Status<>'Canceled' and Sett_Type='Bill' and Date between @FRMDATE and @TODATE and Session=@Session and Firm=@Firm";
                        }
                        else
                        {
                            query1 = "select VT_Value,ST_Value,Tax_Code,Taxable_Amt,ISNULL(CessAmt, 0) as CessAmt,NonTax_Amt from APOS_Billing where POS_Code=@POS_Code and Bill_Status<>'Cancelled' and Bill_Status<>'Canceled' and Sett_Type<>'Bill' and Date between @FRMDATE and @TODATE and Session=@Session and Firm=@Firm";
                        }

                        da = new SqlDataAdapter(query1, con);
                        da.SelectCommand.Parameters.AddWithValue("@POS_Code", pcode);
                        da.SelectCommand.Parameters.AddWithValue("@FRMDATE", Convert.ToDateTime(frmdt));
                        da.SelectCommand.Parameters.AddWithValue("@TODATE", Convert.ToDateTime(todt));
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        da.Fill(dt);
                        foreach (DataRow row in dt.AsEnumerable())
                        {
                            // Tax codes are matched exactly and case-sensitively. A row whose code
                            // is in neither list, and is not "NT", adds only its cess. VT_Value is
                            // added to the SGST total and ST_Value to the CGST total; an IGST line
                            // adds both to the IGST total.
                            if (row["Tax_Code"].ToString().Equals("GST5") || row["Tax_Code"].ToString().Equals("GST12") || row["Tax_Code"].ToString().Equals("GST18") || row["Tax_Code"].ToString().Equals("GST28"))
                            {
                                bsgst += Convert.ToDouble(row["VT_Value"].ToString());
                                bcgst += Convert.ToDouble(row["ST_Value"].ToString());
                            }
                            if (row["Tax_Code"].ToString().Equals("IGST5") || row["Tax_Code"].ToString().Equals("IGST12") || row["Tax_Code"].ToString().Equals("IGST18") || row["Tax_Code"].ToString().Equals("IGST28"))
                            {
                                // For an IGST code both columns go to IGST. For example, VT_Value
                                // 9 and ST_Value 9 on an IGST18 row add 18 to bigst.
                                bigst += Convert.ToDouble(row["VT_Value"].ToString()) + Convert.ToDouble(row["ST_Value"].ToString());
                            }
                            // Cess is added for every returned row whatever its tax code. The
                            // query's ISNULL makes a missing cess count as 0.
                            bcessamt += Convert.ToDouble(row["CessAmt"].ToString());
                            if (row["Tax_Code"].ToString().Equals("NT"))
                            {
                                bnontax += Convert.ToDouble(row["NonTax_Amt"].ToString());
                            }
                        }
                        // The credit-note queries run only for the "Bill" collection type.
                        // Otherwise ctaxamt, csgst, ccgst and cigst stay zero, and the net figures
                        // equal the billing figures.
                        ctaxamt = 0;
                        string query2 = "";

                        if (collectionType.Equals("Bill"))
                        {
                            // Credit notes are filtered like bills, except that APOS_Credit has no
                            // settlement-type condition.
                            query2 = "select Taxable_Amt from APOS_Credit where ITYPE<>'N' and POS_Code=@POS_Code and Bill_Status<>'Cancelled' and Bill_Status<>'Canceled' and Date between @FRMDATE and @TODATE and Session=@Session and Firm=@Firm";
                            da = new SqlDataAdapter(query2, con);
                            da.SelectCommand.Parameters.AddWithValue("@POS_Code", pcode);
                            da.SelectCommand.Parameters.AddWithValue("@FRMDATE", Convert.ToDateTime(frmdt));
                            da.SelectCommand.Parameters.AddWithValue("@TODATE", Convert.ToDateTime(todt));
                            da.SelectCommand.Parameters.AddWithValue("@Session", session);
                            da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                            dt = new DataTable();
                            da.Fill(dt);
                            foreach (DataRow row in dt.AsEnumerable())
                            {
                                ctaxamt += Convert.ToDouble(row["Taxable_Amt"].ToString());
                            }
                        }

                        csgst = 0;
                        ccgst = 0;
                        cigst = 0;

                        string query3 = "";

                        if (collectionType.Equals("Bill"))
                        {
                            // Rows are classified with the same tax-code rules as the billing
                            // pass, so credit tax subtracts cleanly from billing tax per head.
                            query3 = "select VT_Value,ST_Value,Tax_Code,Taxable_Amt,ISNULL(CessAmt, 0) as CessAmt,NonTax_Amt from APOS_Credit where ITYPE<>'N' and POS_Code=@POS_Code and Bill_Status<>'Cancelled' and Date between @FRMDATE and @TODATE and Session=@Session and Firm=@Firm";
                            da = new SqlDataAdapter(query3, con);
                            da.SelectCommand.Parameters.AddWithValue("@POS_Code", pcode);
                            da.SelectCommand.Parameters.AddWithValue("@FRMDATE", Convert.ToDateTime(frmdt));
                            da.SelectCommand.Parameters.AddWithValue("@TODATE", Convert.ToDateTime(todt));
                            da.SelectCommand.Parameters.AddWithValue("@Session", session);
                            da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                            dt = new DataTable();
                            da.Fill(dt);
                            foreach (DataRow row in dt.AsEnumerable())
                            {
                                if (row["Tax_Code"].ToString().Equals("GST5") || row["Tax_Code"].ToString().Equals("GST12") || row["Tax_Code"].ToString().Equals("GST18") || row["Tax_Code"].ToString().Equals("GST28"))
                                {
                                    csgst += Convert.ToDouble(row["VT_Value"].ToString());
                                    ccgst += Convert.ToDouble(row["ST_Value"].ToString());
                                }
                                if (row["Tax_Code"].ToString().Equals("IGST5") || row["Tax_Code"].ToString().Equals("IGST12") || row["Tax_Code"].ToString().Equals("IGST18") || row["Tax_Code"].ToString().Equals("IGST28"))
                                {
                                    cigst += Convert.ToDouble(row["VT_Value"].ToString()) + Convert.ToDouble(row["ST_Value"].ToString());
                                }
                                ccessamt += Convert.ToDouble(row["CessAmt"].ToString());
                                if (row["Tax_Code"].ToString().Equals("NT"))
                                {
                                    cnontax += Convert.ToDouble(row["NonTax_Amt"].ToString());
                                }
                            }
                        }


                        // The purchase totals are reset before the optional purchase section, so
                        // they report 0 for non-Bill collection types.
                        psgst = 0;
                        pcgst = 0;
                        pigst = 0;
                        ptaxamt = 0;
                        pcess = 0;

                        if (collectionType.Equals("Bill"))
                        {
                            // Purchase totals are joined to purchase entries to filter by entry
                            // date. DISTINCT collapses the repeated PETotal rows the join returns
                            // when one reference number has several entry rows. Only totals marked
                            // TaxPayable 'Y' at the resolved location count.
                            string query4 = "select distinct APOS_PETotal.VT1,APOS_PETotal.VT4,APOS_PETotal.ST1,APOS_PETotal.VT12,APOS_PETotal.ST2,APOS_PETotal.VT5,APOS_PETotal.VT14,APOS_PETotal.ST14,APOS_PETotal.IGST5,APOS_PETotal.IGST12,APOS_PETotal.IGST18,APOS_PETotal.IGST28,APOS_PETotal.TaxableAmt,APOS_PETotal.CESS from APOS_PETotal INNER JOIN APOS_PurchaseEntry on APOS_PETotal.Location=APOS_PurchaseEntry.Location and APOS_PETotal.Reference_No=APOS_PurchaseEntry.Reference_No where APOS_PurchaseEntry.Date between @FRMDATE and @TODATE and APOS_PETotal.TaxPayable='Y' and  APOS_PETotal.Location=@Location and APOS_PETotal.Session=@Session and APOS_PETotal.Firm=@Firm";
                            da = new SqlDataAdapter(query4, con);
                            da.SelectCommand.Parameters.AddWithValue("@Location", defloc);
                            da.SelectCommand.Parameters.AddWithValue("@FRMDATE", Convert.ToDateTime(frmdt));
                            da.SelectCommand.Parameters.AddWithValue("@TODATE", Convert.ToDateTime(todt));
                            da.SelectCommand.Parameters.AddWithValue("@Session", session);
                            da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                            dt = new DataTable();
                            da.Fill(dt);
                            foreach (DataRow row in dt.AsEnumerable())
                            {
                                // A row's TaxableAmt counts toward ptaxamt only when at least one
                                // of VT1, ST1, ST2, VT14 or the four IGST columns is non-zero. Its
                                // tax and cess columns are summed regardless.
                                if (Convert.ToDouble(row["VT1"].ToString()) == 0 && Convert.ToDouble(row["ST1"].ToString()) == 0 && Convert.ToDouble(row["ST2"].ToString()) == 0 && Convert.ToDouble(row["VT14"].ToString()) == 0 && Convert.ToDouble(row["IGST5"].ToString()) == 0 && Convert.ToDouble(row["IGST12"].ToString()) == 0 && Convert.ToDouble(row["IGST18"].ToString()) == 0 && Convert.ToDouble(row["IGST28"].ToString()) == 0)
                                {
                                    ptaxamt = ptaxamt + 0;
                                }
                                else
                                {
                                    ptaxamt = ptaxamt + Convert.ToDouble(row["TaxableAmt"].ToString());
                                }
                                // Four columns feed each purchase tax head. For example, VT1 2.50
                                // and ST1 2.50 with the rest 0 add 5.00 to psgst, while VT4, VT12,
                                // VT5 and ST14 feed pcgst.
                                psgst += Convert.ToDouble(row["VT1"].ToString()) + Convert.ToDouble(row["ST1"].ToString()) + Convert.ToDouble(row["ST2"].ToString()) + Convert.ToDouble(row["VT14"].ToString());
                                pcgst += Convert.ToDouble(row["VT4"].ToString()) + Convert.ToDouble(row["VT12"].ToString()) + Convert.ToDouble(row["VT5"].ToString()) + Convert.ToDouble(row["ST14"].ToString());
                                // IGST is the sum of the four rate columns, and CESS is added as
                                // is.
                                pigst += Convert.ToDouble(row["IGST5"].ToString()) + Convert.ToDouble(row["IGST12"].ToString()) + Convert.ToDouble(row["IGST18"].ToString()) + Convert.ToDouble(row["IGST28"].ToString());
                                pcess += Convert.ToDouble(row["CESS"].ToString());
                            }
                        }

                        // Net outward figures are billing minus credit. For example, 1000.00
                        // billed and 150.00 credited gives ttaxamt 850.00. A period with more
                        // credit than billing gives negative values.
                        ttaxamt = btaxamt - ctaxamt;
                        tnontaxamt = bnontax - cnontax;
                        tsgst = bsgst - csgst;
                        tcgst = bcgst - ccgst;
                        tigst = bigst - cigst;
                        tcessamt = bcessamt - ccessamt;

                        // Every SetParameterValue name must exist in GSTR3BOS.rpt, or the Crystal
                        // engine throws and the general catch reports it.
                        ReportDocument cryRpt = new ReportDocument();
                        cryRpt.Load(reportpath + "GSTR3BOS.rpt");
                        // Amounts are sent as text with two decimals. For example, 849.5 becomes
                        // "849.50".
                        cryRpt.SetParameterValue("TTAXAMT", ttaxamt.ToString("0.00"));
                        cryRpt.SetParameterValue("TNONTAXAMT", tnontaxamt.ToString("0.00"));
                        cryRpt.SetParameterValue("TSGST", tsgst.ToString("0.00"));
                        cryRpt.SetParameterValue("TCGST", tcgst.ToString("0.00"));
                        cryRpt.SetParameterValue("TIGST", tigst.ToString("0.00"));
                        cryRpt.SetParameterValue("TCESS", tcessamt.ToString("0.00"));
                        cryRpt.SetParameterValue("PTAXAMT", ptaxamt.ToString("0.00"));
                        cryRpt.SetParameterValue("PSGST", psgst.ToString("0.00"));
                        cryRpt.SetParameterValue("PCGST", pcgst.ToString("0.00"));
                        cryRpt.SetParameterValue("PIGST", pigst.ToString("0.00"));
                        cryRpt.SetParameterValue("PCESS", pcess.ToString("0.00"));
                        cryRpt.SetParameterValue("FIRM", firm);
                        cryRpt.SetParameterValue("HEADER", header);
                        // Setting ReportSource renders the report in the docked viewer.
                        crystalReportViewer1.ReportSource = cryRpt;
                    }

                    if (type == "IE")
                    {
                        // Both totals are reset so that a second load starts from zero.
                        interamt = 0;
                        intraamt = 0;

                        header = "SUMMARY FOR GSTR3B INWARD EXEMPT FROM " + frmdt + " TO " + todt;

                        // Each purchase entry is joined to its supplier to read StateType and
                        // RegType. Entries whose supplier code has no master row drop out of the
                        // inner join.
                        string query5 = "select APOS_PurchaseEntry.Amount,APOS_PurchaseEntry.Tax,APOS_Supplier_Master.StateType,APOS_Supplier_Master.RegType from APOS_PurchaseEntry Inner Join APOS_Supplier_Master on APOS_PurchaseEntry.Supplier_Code=APOS_Supplier_Master.Supplier_Code where APOS_PurchaseEntry.Date between @FRMDATE and @TODATE and APOS_PurchaseEntry.Location=@Location and APOS_PurchaseEntry.Session=@Session and APOS_PurchaseEntry.Firm=@Firm";
                        da = new SqlDataAdapter(query5, con);
                        da.SelectCommand.Parameters.AddWithValue("@Location", defloc);
                        da.SelectCommand.Parameters.AddWithValue("@FRMDATE", Convert.ToDateTime(frmdt));
                        da.SelectCommand.Parameters.AddWithValue("@TODATE", Convert.ToDateTime(todt));
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        da.Fill(dt);
                        foreach (DataRow row in dt.AsEnumerable())
                        {
                            // Only rows with Tax "NT" from a "COMPOSITE" supplier count, split by
                            // StateType "INTER" or "INTRA". Any other combination is ignored, and
                            // the comparisons are exact and case-sensitive.
                            if (row["Tax"].ToString().Equals("NT") && row["StateType"].ToString().Equals("INTER") && row["RegType"].ToString().Equals("COMPOSITE"))
                            {
                                interamt += Convert.ToDouble(row["Amount"].ToString());
                            }
                            if (row["Tax"].ToString().Equals("NT") && row["StateType"].ToString().Equals("INTRA") && row["RegType"].ToString().Equals("COMPOSITE"))
                            {
                                intraamt += Convert.ToDouble(row["Amount"].ToString());
                            }
                        }

                        ReportDocument cryRpt = new ReportDocument();
                        cryRpt.Load(reportpath + "GSTR3BIE.rpt");
                        // Unlike the OS report, these totals are passed as doubles rather than as
                        // formatted strings.
                        cryRpt.SetParameterValue("INTER", interamt);
                        cryRpt.SetParameterValue("INTRA", intraamt);
                        cryRpt.SetParameterValue("FIRM", firm);
                        cryRpt.SetParameterValue("HEADER", header);
                        crystalReportViewer1.ReportSource = cryRpt;
                    }

                    if (type == "OSIS")
                    {
                        header = "SUMMARY FOR GSTR3B OUTWARD SUPPLY INTER STATE FROM " + frmdt + " TO " + todt;

                        string query1 = "";

                        // The Bill variant keeps Sett_Type 'Bill' and excludes the Cancelled,
                        // Refund and Finished statuses. The other variant excludes both cancelled
                        // spellings and Sett_Type 'Bill'. Both keep only INTER customers with a
                        // non-empty Cust_TINNO and ITYPE other than 'N'.
                        if (collectionType.Equals("Bill"))
                        {
                            query1 = "SELECT APOS_Billing.Bill_No,APOS_Billing.POS_Code,APOS_Billing.Date,APOS_Billing.Item_Code,APOS_Billing.Item_Rate,APOS_Billing.MRP,APOS_BillPrint.VAT,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.Rate, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_Billing.Discount_Percentage, APOS_Billing.Discount AS Expr1,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_BillPrint.SubTotal As Expr4,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt,APOS_BillPrint.Round_Value, APOS_BillPrint.Taxable_Amt,APOS_BillPrint.Discount,APOS_BillPrint.Sale_Person,APOS_BillPrint.Tender_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Amount,APOS_BillPrint.Date As Expr3,APOS_BillPrint.Billing_Time,APOS_BillPrint.Sett_Mode,APOS_BillPrint.Sett_BillAmt,APOS_Customer.Title,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City,APOS_Customer.Cust_State,APOS_Customer.Cust_StateCode,APOS_Customer.Cust_Country,APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_GRT,APOS_Customer.Cust_TINNO,APOS_BillPrint.Special_DiscAmt,APOS_BillPrint.PointAmt_Discount FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code  where APOS_Billing.ITYPE<>'N' and APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.POS_Code=@POS_Code and APOS_BillPrint.Date between Convert(DateTime,@FRMDATE,103) and Convert(DateTime,@TODATE,103) and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Refund' and APOS_BillPrint.Bill_Status<>'Finished' and APOS_BillPrint.Sett_Type='Bill' and APOS_Customer.Cust_StateType='INTER' and APOS_Customer.Cust_TINNO<>''";
                        }
                        else
                        {
                            query1 = "SELECT APOS_Billing.Bill_No,APOS_Billing.POS_Code,APOS_Billing.Date,APOS_Billing.Item_Code,APOS_Billing.Item_Rate,APOS_Billing.MRP,APOS_BillPrint.VAT,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.Rate, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_Billing.Discount_Percentage, APOS_Billing.Discount AS Expr1,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_BillPrint.SubTotal As Expr4,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt,APOS_BillPrint.Round_Value, APOS_BillPrint.Taxable_Amt,APOS_BillPrint.Discount,APOS_BillPrint.Sale_Person,APOS_BillPrint.Tender_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Amount,APOS_BillPrint.Date As Expr3,APOS_BillPrint.Billing_Time,APOS_BillPrint.Sett_Mode,APOS_BillPrint.Sett_BillAmt,APOS_Customer.Title,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City,APOS_Customer.Cust_State,APOS_Customer.Cust_StateCode,APOS_Customer.Cust_Country,APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_GRT,APOS_Customer.Cust_TINNO,APOS_BillPrint.Special_DiscAmt,APOS_BillPrint.PointAmt_Discount FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code  where APOS_Billing.ITYPE<>'N' and APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.POS_Code=@POS_Code and APOS_BillPrint.Date between Convert(DateTime,@FRMDATE,103) and Convert(DateTime,@TODATE,103) and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Canceled' and APOS_BillPrint.Sett_Type<>'Bill' and APOS_Customer.Cust_StateType='INTER' and APOS_Customer.Cust_TINNO<>''";
                        }

                        da = new SqlDataAdapter(query1, con);
                        da.SelectCommand.Parameters.AddWithValue("@POS_Code", pcode);
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        // The dates are sent as strings and converted in SQL with style 103, which
                        // reads day/month/year text. This differs from the client-side parsing in
                        // the other branches.
                        da.SelectCommand.Parameters.AddWithValue("@FRMDATE", frmdt);
                        da.SelectCommand.Parameters.AddWithValue("@TODATE", todt);
                        dt = new DataTable();
                        da.Fill(dt);

                        ReportDocument cryRpt = new ReportDocument();
                        cryRpt.Load(reportpath + "GSTR3BOSIS.rpt");
                        // Unlike the other two reports, this one is fed row data. Its fields must
                        // match the selected column names, including the Expr aliases.
                        cryRpt.SetDataSource(dt);
                        cryRpt.SetParameterValue("FIRM", firm);
                        cryRpt.SetParameterValue("HEADER", header);
                        crystalReportViewer1.ReportSource = cryRpt;
                    }
                }
            }
            catch (SqlException SQLExc)
            {
                MessageBox.Show(SQLExc.Message.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
            finally
            {
                // Fill has already closed the connection after each query. Closing again here is
                // harmless and covers paths that stop mid-query.
                con.Close();
            }
        }

        /// <summary>
        /// KeyPreview, set in InitializeComponent, routes Escape to the form even while the viewer
        /// has focus. Cancel leaves the form open.
        /// </summary>
        private void GSTR3BFORM_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                if (MessageBox.Show("Do You want to Close ?", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
                {
                    this.Close();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The viewer is passed to ShownReport.Release only when disposing managed resources,
            // before the base Form disposal.
            if (disposing)
                ShownReport.Release(crystalReportViewer1);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the Load and KeyDown handlers, so the constructor must call it for any report to
        /// be built. The viewer is docked to fill the maximized dialog, with its refresh and close
        /// buttons hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.crystalReportViewer1 = new CrystalReportViewer();
            base.SuspendLayout();
            this.crystalReportViewer1.ActiveViewIndex = -1;
            this.crystalReportViewer1.BorderStyle = BorderStyle.FixedSingle;
            this.crystalReportViewer1.Cursor = Cursors.Default;
            this.crystalReportViewer1.Dock = DockStyle.Fill;
            this.crystalReportViewer1.Location = new Point(0, 0);
            this.crystalReportViewer1.Name = "crystalReportViewer1";
            this.crystalReportViewer1.ShowCloseButton = false;
            this.crystalReportViewer1.ShowLogo = false;
            this.crystalReportViewer1.ShowRefreshButton = false;
            this.crystalReportViewer1.Size = new System.Drawing.Size(0x1c9, 0x177);
            this.crystalReportViewer1.TabIndex = 0;
            this.crystalReportViewer1.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;

            base.AutoScaleDimensions = new SizeF(7f, 14f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.BackColor = System.Drawing.Color.White;
            base.ClientSize = new System.Drawing.Size(0x1c9, 0x177);
            base.Controls.Add(this.crystalReportViewer1);
            this.Font = new System.Drawing.Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.KeyPreview = true;
            base.Name = "GSTR3BFORM";
            this.Text = "GSTR3B REPORT";
            base.WindowState = FormWindowState.Maximized;
            base.Load += new EventHandler(this.GSTR3BFORM_Load);
            base.KeyDown += new KeyEventHandler(this.GSTR3BFORM_KeyDown);
            base.ResumeLayout(false);
        }
    }
}
