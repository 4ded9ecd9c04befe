/*
 * Exports GST return data for one point-of-sale code and date range as CSV files. Each section
 * (B2B, B2CL, B2CS, HSN, CDNR) runs a SQL query into a DataTable, binds it to a Crystal Reports
 * template, and exports it to disk as character-separated values; the file is then reread so a
 * fixed row of column titles can be put at the top. The report-type combo picks one section or all
 * of them, and the collection-type combo picks the bill or non-bill query and also prefixes the
 * output file names. The def flag decides whether the selected code is compared with the POS_Code
 * column or the DPOS column; apart from that the two halves are parallel. The method relies on
 * form members it does not declare (connection, firm, session, report and output folders, HSN
 * layout selector) and reuses the shared adapter and table fields in every step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.IO;
using System.Timers;

namespace POS
{
    public partial class GSTOUTPUTREPORT : Form
    {

        #region EVENT

        /// <summary>
        /// Click handler that runs the whole export on the UI thread, so the form does not respond
        /// until every selected section has been queried, exported and rewritten. A single-section
        /// run ends with its own message box. An ALL run shows one combined message, and only after
        /// MCSVICSV has run. Any exception stops the remaining steps and shows its message text.
        /// Files written by earlier steps stay on disk.
        /// </summary>
        private void btnGNEXCEL_Click(object sender, EventArgs e)
        {

            // One try block wraps every step. A failure in the firm lookup, any query, any report
            // load or any file operation skips all later steps and goes to the matching catch. The
            // finally block still closes the connection.
            try
            {

                // The firm's registration number is looked up first because the B2CS and HSN
                // reports receive it as their GSTIN parameter. The B2B, B2CL and CDNR templates
                // never get it.
                string Query = "select TIN_No from AUTO_Firm where Company_Name=@Firm";
                da = new SqlDataAdapter(Query, con);
                // The firm name is sent as a parameter rather than concatenated into the SQL text,
                // so quotes or other characters in the name travel as data.
                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                ds = new DataSet();
                // Fill opens the connection when it is closed and closes it again afterwards. That
                // is why no explicit Open appears before this call or any later Fill in the
                // method.
                da.Fill(ds, "AUTO_Firm");

                // If no firm row matches, TIN is left untouched and keeps whatever value it held
                // before this click. If several rows match, only the first one returned is used.
                if (ds.Tables["AUTO_Firm"].Rows.Count > 0)
                {
                    TIN = ds.Tables["AUTO_Firm"].Rows[0]["TIN_No"].ToString();
                }
                // The code, type and dates are copied into members once here, so every query in
                // this click uses the same selection. The collection-type combo, by contrast, is
                // read again at every step.
                poscode = cmbPOS.Text.Trim();
                type = cmbRPTTYPE.Text.Trim();
                // Dates stay as the pickers' display text. They are concatenated verbatim into the
                // report titles and parsed back with Convert.ToDateTime for the query parameters.
                // That parse uses the current culture, so the picker text must be readable in that
                // culture; otherwise a FormatException ends the export before any file is written.
                frmdt = dateFROM.Text;
                todt = dateTO.Text;
                // def chooses which column is compared with the selected code. With "Y", the
                // queries compare it with POS_Code. Any other value, including null or empty,
                // takes the else block further down, which compares the same value with DPOS.
                if (def == "Y")
                {


                    // With type ALL, the five sections run in a fixed order (B2B, B2CL, B2CS, HSN,
                    // CDNR) and each writes its own file. The type checks below are separate if
                    // statements, but type holds a single value, so at most one of them matches.
                    // An unrecognised type exports nothing and shows no message.
                    if (type == "ALL")
                    {
                        // header is a shared member that is reassigned before each section. Each
                        // report receives the value current when its HEADER parameter is set, so
                        // the assignment has to come before that report is parameterised.
                        header = "SUMMARY FOR B2B FROM " + frmdt + " TO " + todt + "";
                        string Query1 = "";
                        // The trimmed collection type must equal exactly "Bill" (the comparison is
                        // case-sensitive) to take the bill query. Any other text, including empty,
                        // takes the second query. That same text also becomes the file-name prefix
                        // further down.
                        if (cmbCOLLTYPE.Text.Trim().Equals("Bill"))
                        {
                            // Bill variant of B2B: line items joined to their bill header (on bill
                            // number, code, session and firm) and to the customer. It keeps lines
                            // whose ITYPE is not 'N', headers that are not Cancelled, Refund or
                            // Finished, settlement type 'Bill', and customers with a non-empty
                            // TIN. A NULL TIN makes the <> '' test unknown, so those customers are
                            // left out too.
                            Query1 = "SELECT APOS_Billing.Bill_No,APOS_Billing.POS_Code,APOS_Billing.Date,APOS_Billing.Item_Code,APOS_Billing.Item_Rate,APOS_Billing.MRP,APOS_BillPrint.VAT,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.Rate, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_Billing.Discount_Percentage, APOS_Billing.Discount AS Expr1,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_BillPrint.SubTotal As Expr4,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt,APOS_BillPrint.Round_Value, APOS_BillPrint.Taxable_Amt,APOS_BillPrint.Discount,APOS_BillPrint.Sale_Person,APOS_BillPrint.Tender_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Amount,APOS_BillPrint.Date As Expr3,APOS_BillPrint.Billing_Time,APOS_BillPrint.Sett_Mode,APOS_BillPrint.Sett_BillAmt,APOS_Customer.Title,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City,APOS_Customer.Cust_State,APOS_Customer.Cust_StateCode,APOS_Customer.Cust_Country,APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_TINNO,APOS_Customer.Cust_GRT,APOS_BillPrint.RCM,APOS_BillPrint.Special_DiscAmt,APOS_BillPrint.PointAmt_Discount FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code where APOS_Billing.ITYPE<>'N' and APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.POS_Code=@POS_Code and APOS_BillPrint.Date between @FromDate and @ToDate and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Refund' and APOS_BillPrint.Bill_Status<>'Finished' and APOS_BillPrint.Sett_Type='Bill' and APOS_Customer.Cust_TINNO<>''";
                        }
                        else
                        {
                            // Non-bill variant of B2B: same columns and joins, but with no ITYPE
                            // filter. It excludes the statuses 'Cancelled' and 'Canceled' instead
                            // of Cancelled, Refund and Finished. It keeps headers whose settlement
                            // type is anything except 'Bill'. The non-empty TIN test is unchanged,
                            // so only customers with a TIN appear.
                            Query1 = "SELECT APOS_Billing.Bill_No,APOS_Billing.POS_Code,APOS_Billing.Date,APOS_Billing.Item_Code,APOS_Billing.Item_Rate,APOS_Billing.MRP,APOS_BillPrint.VAT,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.Rate, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_Billing.Discount_Percentage, APOS_Billing.Discount AS Expr1,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_BillPrint.SubTotal As Expr4,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt,APOS_BillPrint.Round_Value, APOS_BillPrint.Taxable_Amt,APOS_BillPrint.Discount,APOS_BillPrint.Sale_Person,APOS_BillPrint.Tender_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Amount,APOS_BillPrint.Date As Expr3,APOS_BillPrint.Billing_Time,APOS_BillPrint.Sett_Mode,APOS_BillPrint.Sett_BillAmt,APOS_Customer.Title,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City,APOS_Customer.Cust_State,APOS_Customer.Cust_StateCode,APOS_Customer.Cust_Country,APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_TINNO,APOS_Customer.Cust_GRT,APOS_BillPrint.RCM,APOS_BillPrint.Special_DiscAmt,APOS_BillPrint.PointAmt_Discount FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code where APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.POS_Code=@POS_Code and APOS_BillPrint.Date between @FromDate and @ToDate and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Canceled' and APOS_BillPrint.Sett_Type<>'Bill' and APOS_Customer.Cust_TINNO<>''";
                        }
                        // The adapter field is replaced for each section. Parameters are added by
                        // name, so the order of these calls does not have to follow the order of
                        // the placeholders in the SQL text.
                        da = new SqlDataAdapter(Query1, con);
                        da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                        // BETWEEN includes both ends, so bills whose header date equals the from
                        // value or the to value are included.
                        da.SelectCommand.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(frmdt));
                        da.SelectCommand.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(todt));
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);

                        // Each section gets a fresh DataTable, so rows and columns from the
                        // previous query cannot carry over into the next report's data source.
                        dt = new DataTable();
                        da.Fill(dt);

                        // The template path is reportpath concatenated directly with the file
                        // name, so reportpath needs a trailing directory separator. The FIRM and
                        // HEADER parameters set next must exist in the template, or
                        // SetParameterValue throws and the export stops.
                        CrystalDecisions.CrystalReports.Engine.ReportDocument GSTEXCEL = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                        GSTEXCEL.Load(reportpath + "GSTB2BCSV.rpt");
                        GSTEXCEL.SetDataSource(dt);
                        GSTEXCEL.SetParameterValue("FIRM", firm);
                        GSTEXCEL.SetParameterValue("HEADER", header);
                        // CreateDirectory does nothing when the folder already exists, so
                        // repeating it before each section has no effect after the first. getpath
                        // simply copies path and is used to build the file names.
                        Directory.CreateDirectory(path);
                        getpath = path;
                        // The disk destination options carry only the target file name. Format and
                        // destination type are set on the report's ExportOptions below.
                        CrystalDecisions.Shared.DiskFileDestinationOptions DiskOpts = ExportOptions.CreateDiskFileDestinationOptions();

                        CrystalDecisions.Shared.ExportOptions CrystalDecisionsOptions = new CrystalDecisions.Shared.ExportOptions();

                        CrystalDecisions.Shared.CharacterSeparatedValuesFormatOptions CrTextFormatOpts = new CharacterSeparatedValuesFormatOptions();
                        // Working through the report's own ExportOptions object means the format,
                        // destination and file name assigned in the following block are the ones
                        // Export uses.
                        CrystalDecisionsOptions = GSTEXCEL.ExportOptions;
                       
                        {
                            CrystalDecisionsOptions.ExportFormatType = CrystalDecisions.Shared.ExportFormatType.CharacterSeparatedValues;
                            CrystalDecisionsOptions.ExportFormatOptions = CrTextFormatOpts;
                            CrystalDecisionsOptions.ExportDestinationType = CrystalDecisions.Shared.ExportDestinationType.DiskFile;
                            // The file name is path + collection type + section suffix, with no
                            // separator inserted. For example, path "Exports\" and collection type
                            // "Bill" give "Exports\BillB2B.csv". Running the same selection again
                            // overwrites that file.
                            DiskOpts.DiskFileName = getpath + cmbCOLLTYPE.Text.Trim() + "B2B.csv";
                            CrystalDecisionsOptions.ExportDestinationOptions = DiskOpts;
                        }
                        // Export writes the report to disk as character-separated values with
                        // default CSV options. The file has to be complete before the next lines
                        // reread it.
                        GSTEXCEL.Export(CrystalDecisionsOptions);
                        FileInfo fileEx = new FileInfo(getpath + cmbCOLLTYPE.Text.Trim() + "B2B.csv");
                        // Each line is split on commas and rejoined with commas, which gives back
                        // the same line: "a,b" becomes ["a","b"] and then "a,b" again. The only
                        // net change from this read-modify-write is the title row added at index
                        // 0.
                        var fileData = File.ReadAllLines(fileEx.FullName).Select(x => x.Split(',').ToList()).ToList();
                        // The thirteen B2B column titles go in as the first row. The template must
                        // emit its fields in the same order for the titles to line up with the
                        // values.
                        fileData.Insert(0, new List<string> { "GSTIN/UIN of Recipient", "Receiver Name", "Invoice No", "Invoice Date", "Invoice Value", "Place of Supply", "Reverse Charge", "Applicable % of Tax Rate", "Invoice Type", "E-Commerce GSTIN" ,"Rate","Taxable Value","Cess"});
                        // The whole file is held in memory and written back over itself. When the
                        // query returned no rows, the file ends up holding little more than this
                        // title line.
                        File.WriteAllLines(fileEx.FullName, fileData.Select(x => string.Join(",", x)));

                        // B2CL uses the same header columns as B2B but selects customers without a
                        // TIN whose bill amount exceeds the threshold.
                        header = "SUMMARY FOR B2CL FROM " + frmdt + " TO " + todt + "";
                        string Query2 = "";
                        if (cmbCOLLTYPE.Text.Trim().Equals("Bill"))
                        {
                            // Bill variant of B2CL: the bill B2B filters with the customer test
                            // reversed, plus a bill amount above 250000 after a cast to money. In
                            // T-SQL, NOT binds more loosely than <>, so NOT(Cust_TINNO)<>'' means
                            // NOT (Cust_TINNO <> ''). That is true only for an empty TIN; a NULL
                            // TIN gives unknown and is excluded. An Amount value that cannot be
                            // cast makes SQL Server raise an error, which surfaces as a
                            // SqlException below.
                            Query2 = "SELECT APOS_Billing.Bill_No,APOS_Billing.POS_Code,APOS_Billing.Date,APOS_Billing.Item_Code,APOS_Billing.Item_Rate,APOS_Billing.MRP,APOS_BillPrint.VAT,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.Rate, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_Billing.Discount_Percentage, APOS_Billing.Discount AS Expr1,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_BillPrint.SubTotal As Expr4,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt,APOS_BillPrint.Round_Value, APOS_BillPrint.Taxable_Amt,APOS_BillPrint.Discount,APOS_BillPrint.Sale_Person,APOS_BillPrint.Tender_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Amount,APOS_BillPrint.Date As Expr3,APOS_BillPrint.Billing_Time,APOS_BillPrint.Sett_Mode,APOS_BillPrint.Sett_BillAmt,APOS_Customer.Title,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City,APOS_Customer.Cust_State,APOS_Customer.Cust_StateCode,APOS_Customer.Cust_Country,APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_TINNO,APOS_BillPrint.Special_DiscAmt,APOS_BillPrint.PointAmt_Discount FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code where APOS_Billing.ITYPE<>'N' and APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.POS_Code=@POS_Code and APOS_BillPrint.Date between @FromDate and @ToDate and Cast(APOS_BillPrint.Amount as money)>250000 and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Refund' and APOS_BillPrint.Bill_Status<>'Finished' and APOS_BillPrint.Sett_Type='Bill' and NOT(APOS_Customer.Cust_TINNO)<>''";
                        }
                        else
                        {
                            // Non-bill variant of B2CL: non-bill status and settlement filters
                            // with the same amount threshold and empty-TIN test. An invoice of
                            // exactly 250000 is neither above this threshold nor below the B2CS
                            // one, so it appears in neither of those sections.
                            Query2 = "SELECT APOS_Billing.Bill_No,APOS_Billing.POS_Code,APOS_Billing.Date,APOS_Billing.Item_Code,APOS_Billing.Item_Rate,APOS_Billing.MRP,APOS_BillPrint.VAT,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.Rate, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_Billing.Discount_Percentage, APOS_Billing.Discount AS Expr1,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_BillPrint.SubTotal As Expr4,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt,APOS_BillPrint.Round_Value, APOS_BillPrint.Taxable_Amt,APOS_BillPrint.Discount,APOS_BillPrint.Sale_Person,APOS_BillPrint.Tender_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Amount,APOS_BillPrint.Date As Expr3,APOS_BillPrint.Billing_Time,APOS_BillPrint.Sett_Mode,APOS_BillPrint.Sett_BillAmt,APOS_Customer.Title,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City,APOS_Customer.Cust_State,APOS_Customer.Cust_StateCode,APOS_Customer.Cust_Country,APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_TINNO,APOS_BillPrint.Special_DiscAmt,APOS_BillPrint.PointAmt_Discount FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code where APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.POS_Code=@POS_Code and APOS_BillPrint.Date between @FromDate and @ToDate and Cast(APOS_BillPrint.Amount as money)>250000 and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Canceled' and APOS_BillPrint.Sett_Type<>'Bill' and NOT(APOS_Customer.Cust_TINNO)<>''";
                        }
                        // Same five parameters as the B2B query. The adapter and dt are replaced,
                        // so the B2B data already exported is no longer held by the form.
                        da = new SqlDataAdapter(Query2, con);
                        da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                        da.SelectCommand.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(frmdt));
                        da.SelectCommand.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(todt));
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);

                        dt = new DataTable();
                        da.Fill(dt);

                        CrystalDecisions.CrystalReports.Engine.ReportDocument GSTEXCEL1 = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                        // The B2CL template, like B2B, receives FIRM and HEADER but not GSTIN.
                        GSTEXCEL1.Load(reportpath + "GSTB2CLCSV.rpt");
                        GSTEXCEL1.SetDataSource(dt);
                        GSTEXCEL1.SetParameterValue("FIRM", firm);
                        GSTEXCEL1.SetParameterValue("HEADER", header);
                        Directory.CreateDirectory(path);
                        getpath = path;
                        CrystalDecisions.Shared.DiskFileDestinationOptions DiskOpts1 = ExportOptions.CreateDiskFileDestinationOptions();
                        CrystalDecisions.Shared.ExportOptions CrystalDecisionsOptions1 = new CrystalDecisions.Shared.ExportOptions();
                        CrystalDecisions.Shared.CharacterSeparatedValuesFormatOptions CrTextFormatOpts1 = new CharacterSeparatedValuesFormatOptions();
                        CrystalDecisionsOptions1 = GSTEXCEL1.ExportOptions;
                       
                        {
                            CrystalDecisionsOptions1.ExportFormatType = CrystalDecisions.Shared.ExportFormatType.CharacterSeparatedValues;
                            CrystalDecisionsOptions1.ExportFormatOptions = CrTextFormatOpts1;
                            CrystalDecisionsOptions1.ExportDestinationType = CrystalDecisions.Shared.ExportDestinationType.DiskFile;
                            // Built the same way as the B2B name, e.g. "Exports\BillB2CL.csv" for
                            // path "Exports\" and collection type "Bill".
                            DiskOpts1.DiskFileName = getpath + cmbCOLLTYPE.Text.Trim() + "B2CL.csv";
                            CrystalDecisionsOptions1.ExportDestinationOptions = DiskOpts1;
                        }
                        GSTEXCEL1.Export(CrystalDecisionsOptions1);
                        FileInfo fileEx1 = new FileInfo(getpath + cmbCOLLTYPE.Text.Trim() + "B2CL.csv");
                        var fileData1 = File.ReadAllLines(fileEx1.FullName).Select(x => x.Split(',').ToList()).ToList();
                        // Nine B2CL titles, fewer than B2B because there are no recipient GSTIN,
                        // receiver name, reverse charge or invoice type columns.
                        fileData1.Insert(0, new List<string> { "Invoice No", "Invoice Date", "Invoice Value", "Place of Supply", "Applicable % of Tax Rate", "Rate", "Taxable Value", "Cess", "E- Commerce GSTIN" });
                        File.WriteAllLines(fileEx1.FullName, fileData1.Select(x => string.Join(",", x)));

                        // B2CS is the small-invoice counterpart of B2CL. Its query returns only
                        // the per-line rate, taxable, non-taxable and cess fields, not invoice or
                        // customer details.
                        header = "SUMMARY FOR B2CS FROM " + frmdt + " TO " + todt + "";
                        string Query4 = "";
                        if (cmbCOLLTYPE.Text.Trim().Equals("Bill"))
                        {
                            // Bill variant of B2CS: per-line tax fields for customers with an
                            // empty TIN whose bill amount, cast to money, is strictly below
                            // 250000, under the same ITYPE, status and settlement filters as the
                            // other bill queries. A bill of 249999.99 lands here; one of 250000.01
                            // goes to B2CL instead.
                            Query4 = "SELECT APOS_Billing.VAT_Percentage,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code  where APOS_Billing.ITYPE<>'N' and APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.POS_Code=@POS_Code and APOS_BillPrint.Date between @FromDate and @ToDate and Cast(APOS_BillPrint.Amount as money)<250000 and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Refund' and APOS_BillPrint.Bill_Status<>'Finished' and APOS_BillPrint.Sett_Type='Bill' and NOT(APOS_Customer.Cust_TINNO)<>''";
                        }
                        else
                        {
                            // Non-bill variant of B2CS, with the non-bill status and settlement
                            // filters and the same below-250000 and empty-TIN conditions.
                            Query4 = "SELECT APOS_Billing.VAT_Percentage,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code  where APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.POS_Code=@POS_Code and APOS_BillPrint.Date between @FromDate and @ToDate and Cast(APOS_BillPrint.Amount as money)<250000 and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Canceled' and APOS_BillPrint.Sett_Type<>'Bill' and NOT(APOS_Customer.Cust_TINNO)<>''";
                        }
                        da = new SqlDataAdapter(Query4, con);
                        da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                        da.SelectCommand.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(frmdt));
                        da.SelectCommand.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(todt));
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);

                        dt = new DataTable();
                        da.Fill(dt);

                        CrystalDecisions.CrystalReports.Engine.ReportDocument GSTEXCEL3 = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                        // B2CS template; besides FIRM and HEADER it takes a GSTIN parameter, so
                        // that parameter must exist in this template.
                        GSTEXCEL3.Load(reportpath + "GSTB2CSCSV.rpt");
                        GSTEXCEL3.SetDataSource(dt);
                        GSTEXCEL3.SetParameterValue("FIRM", firm);
                        GSTEXCEL3.SetParameterValue("HEADER", header);
                        // Passes the firm's own number from the lookup at the top of the method.
                        // If that lookup found nothing, this is whatever TIN held before the
                        // click.
                        GSTEXCEL3.SetParameterValue("GSTIN", TIN);
                        Directory.CreateDirectory(path);
                        getpath = path;
                        CrystalDecisions.Shared.DiskFileDestinationOptions DiskOpts3 = ExportOptions.CreateDiskFileDestinationOptions();
                        CrystalDecisions.Shared.ExportOptions CrystalDecisionsOptions3 = new CrystalDecisions.Shared.ExportOptions();
                        CrystalDecisions.Shared.CharacterSeparatedValuesFormatOptions CrTextFormatOpts3 = new CharacterSeparatedValuesFormatOptions();
                        CrystalDecisionsOptions3 = GSTEXCEL3.ExportOptions;
                       
                        {
                            CrystalDecisionsOptions3.ExportFormatType = CrystalDecisions.Shared.ExportFormatType.CharacterSeparatedValues;
                            CrystalDecisionsOptions3.ExportFormatOptions = CrTextFormatOpts3;
                            CrystalDecisionsOptions3.ExportDestinationType = CrystalDecisions.Shared.ExportDestinationType.DiskFile;
                            // Written next to the other files, e.g. "Exports\BillB2CS.csv".
                            DiskOpts3.DiskFileName = getpath + cmbCOLLTYPE.Text.Trim() + "B2CS.csv";
                            CrystalDecisionsOptions3.ExportDestinationOptions = DiskOpts3;
                        }
                        GSTEXCEL3.Export(CrystalDecisionsOptions3);
                        FileInfo fileEx3 = new FileInfo(getpath + cmbCOLLTYPE.Text.Trim() + "B2CS.csv");
                        var fileData3 = File.ReadAllLines(fileEx3.FullName).Select(x => x.Split(',').ToList()).ToList();
                        // Seven B2CS titles go in as the first row.
                        fileData3.Insert(0, new List<string> { "Type", "Place of Supply", "Applicable % of Tax Rate", "Rate", "Taxable Value", "Cess", "E- Commerce GSTIN" });
                        File.WriteAllLines(fileEx3.FullName, fileData3.Select(x => string.Join(",", x)));

                        // HSN reads line items straight from APOS_Billing without joining the bill
                        // header. Its date, status and code filters therefore apply to the line
                        // table's own columns.
                        header = "SUMMARY FOR HSN FROM " + frmdt + " TO " + todt + "";
                        string Query5 = "";
                        if (cmbCOLLTYPE.Text.Trim().Equals("Bill"))
                        {
                            // Bill variant of HSN: lines joined to the purchase master on item
                            // code, location and firm to get HSN and UOM. It keeps ITYPE other
                            // than 'N', statuses other than Cancelled, Refund or Finished, and
                            // line Type 'Billed'. There is no TIN filter, so every customer
                            // counts. A line with no purchase-master match drops out of the inner
                            // join, and each extra match yields an extra row.
                            Query5 = "SELECT APOS_Billing.Item_Code,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_PurchaseMaster.HSN, APOS_PurchaseMaster.UOM,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt FROM APOS_Billing INNER JOIN APOS_PurchaseMaster ON APOS_Billing.Item_Code = APOS_PurchaseMaster.Item_Code  and APOS_Billing.Location=APOS_PurchaseMaster.Location and APOS_Billing.Firm=APOS_PurchaseMaster.Firm where APOS_Billing.ITYPE<>'N' and APOS_Billing.Date between @FromDate and @ToDate and APOS_Billing.Bill_Status<>'Cancelled' and APOS_Billing.Bill_Status<>'Refund' and APOS_Billing.Bill_Status<>'Finished' and APOS_Billing.Type='Billed' and APOS_Billing.POS_Code=@POS_Code and APOS_Billing.Firm=@Firm and APOS_Billing.Session=@Session";
                        }
                        else
                        {
                            // Non-bill variant of HSN: HSN and UOM come from AUTO_Service, matched
                            // by the line's description text against the service name. A
                            // description that does not equal any service entry drops out. Lines
                            // whose Type is anything but 'Billed' are kept, with the non-bill
                            // status filter.
                            Query5 = "SELECT APOS_Billing.Item_Code,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,AUTO_Service.HSN,AUTO_Service.UOM,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt FROM APOS_Billing INNER JOIN AUTO_Service ON APOS_Billing.Item_Description = AUTO_Service.Service where APOS_Billing.Date between @FromDate and @ToDate and APOS_Billing.Bill_Status<>'Cancelled' and APOS_Billing.Bill_Status<>'Canceled' and APOS_Billing.Type<>'Billed' and APOS_Billing.POS_Code=@POS_Code and APOS_Billing.Firm=@Firm and APOS_Billing.Session=@Session";
                        }
                        da = new SqlDataAdapter(Query5, con);
                        // These parameters are added in a different order from the other sections.
                        // That has no effect, because SqlClient binds them by name.
                        da.SelectCommand.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(frmdt));
                        da.SelectCommand.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(todt));
                        da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);

                        dt = new DataTable();
                        da.Fill(dt);

                        CrystalDecisions.CrystalReports.Engine.ReportDocument GSTEXCEL5 = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                        // The template name includes hsnfrmt, so hsnfrmt "1" loads GSTHSNCSV1.rpt.
                        // A value with no matching template file makes Load throw and ends the
                        // export at this step.
                        GSTEXCEL5.Load(reportpath + "GSTHSNCSV" + hsnfrmt + ".rpt");
                        GSTEXCEL5.SetDataSource(dt);
                        GSTEXCEL5.SetParameterValue("FIRM", firm);
                        GSTEXCEL5.SetParameterValue("HEADER", header);
                        GSTEXCEL5.SetParameterValue("GSTIN", TIN);
                        Directory.CreateDirectory(path);
                        getpath = path;
                        CrystalDecisions.Shared.DiskFileDestinationOptions DiskOpts5 = ExportOptions.CreateDiskFileDestinationOptions();
                        CrystalDecisions.Shared.ExportOptions CrystalDecisionsOptions5 = new CrystalDecisions.Shared.ExportOptions();
                        CrystalDecisions.Shared.CharacterSeparatedValuesFormatOptions CrTextFormatOpts5 = new CharacterSeparatedValuesFormatOptions();
                        CrystalDecisionsOptions5 = GSTEXCEL5.ExportOptions;
                        
                        {
                            CrystalDecisionsOptions5.ExportFormatType = CrystalDecisions.Shared.ExportFormatType.CharacterSeparatedValues;
                            CrystalDecisionsOptions5.ExportFormatOptions = CrTextFormatOpts5;
                            CrystalDecisionsOptions5.ExportDestinationType = CrystalDecisions.Shared.ExportDestinationType.DiskFile;
                            // HSN output, e.g. "Exports\BillHSN.csv".
                            DiskOpts5.DiskFileName = getpath + cmbCOLLTYPE.Text.Trim() + "HSN.csv";
                            CrystalDecisionsOptions5.ExportDestinationOptions = DiskOpts5;
                        }
                        GSTEXCEL5.Export(CrystalDecisionsOptions5);
                        FileInfo fileEx5 = new FileInfo(getpath +cmbCOLLTYPE.Text.Trim()+ "HSN.csv");
                        var fileData5 = File.ReadAllLines(fileEx5.FullName).Select(x => x.Split(',').ToList()).ToList();
                        // The title row has to match the template chosen above. "1" gets the
                        // eleven-column layout with Description and UQC; any other value gets the
                        // nine-column layout without them. The comparison is exact, so " 1" or
                        // null takes the short layout.
                        if (hsnfrmt == "1")
                        {
                            fileData5.Insert(0, new List<string> { "HSN Code", "Description", "UQC", "Total Qty", "Total Value", "Rate", "Taxable Value", "IGST", "CGST", "SGST/UT", "Cess" });
                        }
                        else
                        {
                            fileData5.Insert(0, new List<string> { "HSN Code", "Total Qty", "Total Value", "Rate", "Taxable Value", "IGST", "CGST", "SGST/UT", "Cess" });
                        }
                        File.WriteAllLines(fileEx5.FullName, fileData5.Select(x => string.Join(",", x)));

                        // CDNR runs only for the Bill collection type. For any other value this
                        // step is skipped and the ALL run goes straight to the Log folder and
                        // MCSVICSV.
                        header = "SUMMARY FOR CDNR FROM " + frmdt + " TO " + todt + "";
                        string Query6 = "";
                        if (cmbCOLLTYPE.Text.Trim().Equals("Bill"))
                        {
                            // Bill variant of CDNR: credit-note lines joined to the purchase
                            // master, their print header, the sale info and item master for the
                            // same code, and the customer. It filters on ITYPE, header status, and
                            // the header's firm, session, code and date. There is no TIN
                            // condition. Each matching row in any joined table produces its own
                            // output row.
                            Query6 = "SELECT  APOS_PurchaseMaster.UOM, APOS_PurchaseMaster.HSN, APOS_CreditPrint.Bill_No, APOS_CreditPrint.Amount, APOS_CreditPrint.SubTotal, APOS_CreditPrint.OInvoice, APOS_Credit.Item_Code, APOS_Credit.Item_Description, APOS_Credit.Quantity, APOS_Credit.SubTotal AS Expr1, APOS_Credit.Discount_Percentage, APOS_Credit.Rate, APOS_Credit.VAT_Percentage, APOS_Credit.Discount, APOS_Credit.Item_Rate, APOS_Credit.VAT, APOS_Credit.Taxable_Amt, APOS_Credit.NonTax_Amt, APOS_Credit.NetAmount, APOS_Credit.Tax_Code, APOS_Credit.VT, APOS_Credit.CessAmt,APOS_Credit.VT_Value, APOS_Credit.ST, APOS_Credit.ST_Value, APOS_Credit.MRP, APOS_CreditPrint.Bill_Status, APOS_CreditPrint.Date, APOS_CreditPrint.OInvDate,APOS_CreditPrint.OInvAmt,APOS_CreditPrint.RID,APOS_CreditPrint.Sett_Mode, APOS_CreditPrint.Round_Value, APOS_CreditPrint.Cust_Code, APOS_Customer.Title, APOS_Customer.Cust_Name, APOS_Customer.Cust_Address, APOS_Customer.Cust_City, APOS_Customer.Cust_Locality, APOS_Customer.Cust_State, APOS_Customer.Cust_StateCode, APOS_Customer.Cust_GRT,APOS_Customer.Cust_CT,APOS_Customer.Cust_StateType,APOS_Customer.Cust_Country, APOS_Customer.Cust_MobileNo, APOS_Customer.Cust_EmailId, APOS_Customer.Cust_Identifier, APOS_Customer.Cust_TINNO FROM APOS_Credit INNER JOIN APOS_PurchaseMaster ON APOS_Credit.Item_Code = APOS_PurchaseMaster.Item_Code  and APOS_Credit.Location=APOS_PurchaseMaster.Location and APOS_Credit.Firm=APOS_PurchaseMaster.Firm INNER JOIN APOS_CreditPrint ON APOS_Credit.Bill_No = APOS_CreditPrint.Bill_No and APOS_Credit.POS_Code=APOS_CreditPrint.POS_Code and APOS_Credit.Session=APOS_CreditPrint.Session and APOS_Credit.Firm=APOS_CreditPrint.Firm INNER JOIN APOS_SaleInfo ON APOS_Credit.POS_Code=APOS_SaleInfo.POS_Code and APOS_Credit.Firm=APOS_SaleInfo.Firm Inner Join APOS_Item_Master on APOS_Credit.Item_Code=APOS_Item_Master.Item_Code and APOS_Credit.POS_Code=APOS_Item_Master.POS_Code Inner Join APOS_Customer on APOS_Credit.Cust_Code=APOS_Customer.Cust_Code where APOS_Credit.ITYPE<>'N' and APOS_CreditPrint.Firm=@Firm and APOS_CreditPrint.Session=@Session and APOS_CreditPrint.POS_Code=@POS_Code and APOS_CreditPrint.Date between @FromDate and @ToDate and APOS_CreditPrint.Bill_Status<>'Cancelled' and APOS_CreditPrint.Bill_Status<>'Refund' and APOS_CreditPrint.Bill_Status<>'Finished'";
                            // The adapter is created inside this branch because the non-bill
                            // collection type has no CDNR query.
                            da = new SqlDataAdapter(Query6, con);
                            da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                            da.SelectCommand.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(frmdt));
                            da.SelectCommand.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(todt));
                            da.SelectCommand.Parameters.AddWithValue("@Session", session);
                            da.SelectCommand.Parameters.AddWithValue("@Firm", firm);

                            dt = new DataTable();
                            da.Fill(dt);

                            CrystalDecisions.CrystalReports.Engine.ReportDocument GSTEXCEL6 = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                            // The CDNR template receives FIRM and HEADER only.
                            GSTEXCEL6.Load(reportpath + "GSTR1CDNRCSV.rpt");
                            GSTEXCEL6.SetDataSource(dt);
                            GSTEXCEL6.SetParameterValue("FIRM", firm);
                            GSTEXCEL6.SetParameterValue("HEADER", header);
                            Directory.CreateDirectory(path);
                            getpath = path;

                            CrystalDecisions.Shared.DiskFileDestinationOptions DiskOpts6 = ExportOptions.CreateDiskFileDestinationOptions();
                            CrystalDecisions.Shared.ExportOptions CrystalDecisionsOptions6 = new CrystalDecisions.Shared.ExportOptions();
                            CrystalDecisions.Shared.CharacterSeparatedValuesFormatOptions CrTextFormatOpts6 = new CharacterSeparatedValuesFormatOptions();
                            CrystalDecisionsOptions6 = GSTEXCEL6.ExportOptions;
                            
                            {
                                CrystalDecisionsOptions6.ExportFormatType = CrystalDecisions.Shared.ExportFormatType.CharacterSeparatedValues;
                                CrystalDecisionsOptions6.ExportFormatOptions = CrTextFormatOpts6;
                                CrystalDecisionsOptions6.ExportDestinationType = CrystalDecisions.Shared.ExportDestinationType.DiskFile;
                                // Prefixed like the other sections, e.g. "Exports\BillCDNR.csv".
                                DiskOpts6.DiskFileName = getpath + cmbCOLLTYPE.Text.Trim() + "CDNR.csv";
                                CrystalDecisionsOptions6.ExportDestinationOptions = DiskOpts6;
                            }
                            GSTEXCEL6.Export(CrystalDecisionsOptions6);
                            FileInfo fileEx6 = new FileInfo(getpath + cmbCOLLTYPE.Text.Trim() + "CDNR.csv");
                            var fileData6 = File.ReadAllLines(fileEx6.FullName).Select(x => x.Split(',').ToList()).ToList();
                            // Thirteen CDNR titles go in as the first row.
                            fileData6.Insert(0, new List<string> { "GSTIN/UIN of Recipient", "Invoice/Advance Receipt No", "Invoice/Advance Receipt Date", "Note/Refund Voucher No", "Note/Refund Voucher Date", "Document Type", "Reason for Issuing Document", "Place of Supply", "Note/Refund Vocuher Value","Rate","Taxable Value","Cess","Pre GST" });
                            File.WriteAllLines(fileEx6.FullName, fileData6.Select(x => string.Join(",", x)));
                        }

                        // Creates a Log subfolder under the export folder before MCSVICSV runs.
                        // The literal backslash again relies on path ending with a separator:
                        // "Exports\" becomes "Exports\Log\".
                        Directory.CreateDirectory(path + @"Log\");
                        // MCSVICSV runs only on the ALL path, after every section file has been
                        // written and the Log folder exists. Single-section exports never call it.
                        MCSVICSV();

                        // Reached only when every step above completed. Otherwise the user sees
                        // the exception message from a catch block instead.
                        System.Windows.Forms.MessageBox.Show("GSTR1 EXPORTED SUCCESSFULLY");
                    }
                    
                    
                    // Single-section B2B export: the same query pair, template and title row as
                    // the first ALL step. It ends with its own message and does not call MCSVICSV.
                    if (type == "B2B")
                    {
                        header = "SUMMARY FOR B2B FROM " + frmdt + " TO " + todt + "";

                        string Query8 = "";
                        if (cmbCOLLTYPE.Text.Trim().Equals("Bill"))
                        {
                            // Same bill B2B filter as the ALL path: only customers with a TIN,
                            // excluding Cancelled, Refund and Finished bills.
                            Query8 = "SELECT APOS_Billing.Bill_No,APOS_Billing.POS_Code,APOS_Billing.Date,APOS_Billing.Item_Code,APOS_Billing.Item_Rate,APOS_Billing.MRP,APOS_BillPrint.VAT,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.Rate, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_Billing.Discount_Percentage, APOS_Billing.Discount AS Expr1,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_BillPrint.SubTotal As Expr4,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt,APOS_BillPrint.Round_Value, APOS_BillPrint.Taxable_Amt,APOS_BillPrint.Discount,APOS_BillPrint.Sale_Person,APOS_BillPrint.Tender_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Amount,APOS_BillPrint.Date As Expr3,APOS_BillPrint.Billing_Time,APOS_BillPrint.Sett_Mode,APOS_BillPrint.Sett_BillAmt,APOS_Customer.Title,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City,APOS_Customer.Cust_State,APOS_Customer.Cust_StateCode,APOS_Customer.Cust_Country,APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_TINNO,APOS_Customer.Cust_GRT,APOS_BillPrint.RCM,APOS_BillPrint.Special_DiscAmt,APOS_BillPrint.PointAmt_Discount FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code where APOS_Billing.ITYPE<>'N' and APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.POS_Code=@POS_Code and APOS_BillPrint.Date between @FromDate and @ToDate and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Refund' and APOS_BillPrint.Bill_Status<>'Finished' and APOS_BillPrint.Sett_Type='Bill' and APOS_Customer.Cust_TINNO<>''";
                        }
                        else
                        {
                            // Same non-bill B2B filter as the ALL path: settlement type other than
                            // 'Bill', statuses other than 'Cancelled' and 'Canceled'.
                            Query8 = "SELECT APOS_Billing.Bill_No,APOS_Billing.POS_Code,APOS_Billing.Date,APOS_Billing.Item_Code,APOS_Billing.Item_Rate,APOS_Billing.MRP,APOS_BillPrint.VAT,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.Rate, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_Billing.Discount_Percentage, APOS_Billing.Discount AS Expr1,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_BillPrint.SubTotal As Expr4,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt,APOS_BillPrint.Round_Value, APOS_BillPrint.Taxable_Amt,APOS_BillPrint.Discount,APOS_BillPrint.Sale_Person,APOS_BillPrint.Tender_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Amount,APOS_BillPrint.Date As Expr3,APOS_BillPrint.Billing_Time,APOS_BillPrint.Sett_Mode,APOS_BillPrint.Sett_BillAmt,APOS_Customer.Title,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City,APOS_Customer.Cust_State,APOS_Customer.Cust_StateCode,APOS_Customer.Cust_Country,APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_TINNO,APOS_Customer.Cust_GRT,APOS_BillPrint.RCM,APOS_BillPrint.Special_DiscAmt,APOS_BillPrint.PointAmt_Discount FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code where APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.POS_Code=@POS_Code and APOS_BillPrint.Date between @FromDate and @ToDate and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Canceled' and APOS_BillPrint.Sett_Type<>'Bill' and APOS_Customer.Cust_TINNO<>''";
                        }
                        da = new SqlDataAdapter(Query8, con);
                        da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                        da.SelectCommand.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(frmdt));
                        da.SelectCommand.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(todt));
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);

                        dt = new DataTable();
                        da.Fill(dt);

                        CrystalDecisions.CrystalReports.Engine.ReportDocument GSTEXCEL7 = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                        // Output goes to the same prefixed B2B file name as the ALL path, so a
                        // single-section run overwrites the file from an earlier ALL run with the
                        // same collection type.
                        GSTEXCEL7.Load(reportpath + "GSTB2BCSV.rpt");
                        GSTEXCEL7.SetDataSource(dt);
                        GSTEXCEL7.SetParameterValue("FIRM", firm);
                        GSTEXCEL7.SetParameterValue("HEADER", header);
                        Directory.CreateDirectory(path);
                        getpath = path;
                        CrystalDecisions.Shared.DiskFileDestinationOptions DiskOpts7 = ExportOptions.CreateDiskFileDestinationOptions();
                        CrystalDecisions.Shared.ExportOptions CrystalDecisionsOptions7 = new CrystalDecisions.Shared.ExportOptions();
                        CrystalDecisions.Shared.CharacterSeparatedValuesFormatOptions CrTextFormatOpts7 = new CharacterSeparatedValuesFormatOptions();
                        CrystalDecisionsOptions7 = GSTEXCEL7.ExportOptions;
                        
                        {
                            CrystalDecisionsOptions7.ExportFormatType = CrystalDecisions.Shared.ExportFormatType.CharacterSeparatedValues;
                            CrystalDecisionsOptions7.ExportFormatOptions = CrTextFormatOpts7;
                            CrystalDecisionsOptions7.ExportDestinationType = CrystalDecisions.Shared.ExportDestinationType.DiskFile;
                            DiskOpts7.DiskFileName = getpath + cmbCOLLTYPE.Text.Trim() + "B2B.csv"; 
                            CrystalDecisionsOptions7.ExportDestinationOptions = DiskOpts7;
                        }
                        GSTEXCEL7.Export(CrystalDecisionsOptions7);
                        FileInfo fileEx7 = new FileInfo(getpath + cmbCOLLTYPE.Text.Trim() + "B2B.csv");
                        var fileData7 = File.ReadAllLines(fileEx7.FullName).Select(x => x.Split(',').ToList()).ToList();
                        // Same thirteen B2B titles as the ALL path. Both lists, and those in the
                        // DPOS half, have to change together if the template's columns change.
                        fileData7.Insert(0, new List<string> { "GSTIN/UIN of Recipient", "Receiver Name", "Invoice No", "Invoice Date", "Invoice Value", "Place of Supply", "Reverse Charge", "Applicable % of Tax Rate", "Invoice Type", "E-Commerce GSTIN", "Rate", "Taxable Value", "Cess" });
                        File.WriteAllLines(fileEx7.FullName, fileData7.Select(x => string.Join(",", x)));
                        
                        // Shown only after the file has been rewritten with its title row.
                        System.Windows.Forms.MessageBox.Show("B2B REPORT FOR GSTR1 EXPORT SUCCESSFULLY");
                    }

                    // Single-section B2CL export, the same as the second ALL step but ending with
                    // its own message.
                    if (type == "B2CL")
                    {
                        header = "SUMMARY FOR B2CL FROM " + frmdt + " TO " + todt + "";

                        string Query9 = "";
                        if (cmbCOLLTYPE.Text.Trim().Equals("Bill"))
                        {
                            // Bill B2CL query: customers with an empty TIN and bill amounts above
                            // 250000.
                            Query9 = "SELECT APOS_Billing.Bill_No,APOS_Billing.POS_Code,APOS_Billing.Date,APOS_Billing.Item_Code,APOS_Billing.Item_Rate,APOS_Billing.MRP,APOS_BillPrint.VAT,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.Rate, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_Billing.Discount_Percentage, APOS_Billing.Discount AS Expr1,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_BillPrint.SubTotal As Expr4,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt,APOS_BillPrint.Round_Value, APOS_BillPrint.Taxable_Amt,APOS_BillPrint.Discount,APOS_BillPrint.Sale_Person,APOS_BillPrint.Tender_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Amount,APOS_BillPrint.Date As Expr3,APOS_BillPrint.Billing_Time,APOS_BillPrint.Sett_Mode,APOS_BillPrint.Sett_BillAmt,APOS_Customer.Title,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City,APOS_Customer.Cust_State,APOS_Customer.Cust_StateCode,APOS_Customer.Cust_Country,APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_TINNO,APOS_BillPrint.Special_DiscAmt,APOS_BillPrint.PointAmt_Discount FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code  where APOS_Billing.ITYPE<>'N' and APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.POS_Code=@POS_Code and APOS_BillPrint.Date between @FromDate and @ToDate and Cast(APOS_BillPrint.Amount as money)>250000 and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Refund' and APOS_BillPrint.Bill_Status<>'Finished' and APOS_BillPrint.Sett_Type='Bill' and NOT(APOS_Customer.Cust_TINNO)<>''";
                        }
                        else
                        {
                            // Non-bill B2CL query with the same threshold and empty-TIN test.
                            Query9 = "SELECT APOS_Billing.Bill_No,APOS_Billing.POS_Code,APOS_Billing.Date,APOS_Billing.Item_Code,APOS_Billing.Item_Rate,APOS_Billing.MRP,APOS_BillPrint.VAT,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.Rate, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_Billing.Discount_Percentage, APOS_Billing.Discount AS Expr1,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_BillPrint.SubTotal As Expr4,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt,APOS_BillPrint.Round_Value, APOS_BillPrint.Taxable_Amt,APOS_BillPrint.Discount,APOS_BillPrint.Sale_Person,APOS_BillPrint.Tender_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Amount,APOS_BillPrint.Date As Expr3,APOS_BillPrint.Billing_Time,APOS_BillPrint.Sett_Mode,APOS_BillPrint.Sett_BillAmt,APOS_Customer.Title,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City,APOS_Customer.Cust_State,APOS_Customer.Cust_StateCode,APOS_Customer.Cust_Country,APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_TINNO,APOS_BillPrint.Special_DiscAmt,APOS_BillPrint.PointAmt_Discount FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code  where APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.POS_Code=@POS_Code and APOS_BillPrint.Date between @FromDate and @ToDate and Cast(APOS_BillPrint.Amount as money)>250000 and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Canceled' and APOS_BillPrint.Sett_Type<>'Bill' and NOT(APOS_Customer.Cust_TINNO)<>''";
                        }
                        da = new SqlDataAdapter(Query9, con);
                        da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                        da.SelectCommand.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(frmdt));
                        da.SelectCommand.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(todt));
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);

                        dt = new DataTable();
                        da.Fill(dt);

                        CrystalDecisions.CrystalReports.Engine.ReportDocument GSTEXCEL11 = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                        // Same B2CL template as the ALL path, with no GSTIN parameter.
                        GSTEXCEL11.Load(reportpath + "GSTB2CLCSV.rpt");
                        GSTEXCEL11.SetDataSource(dt);
                        GSTEXCEL11.SetParameterValue("FIRM", firm);
                        GSTEXCEL11.SetParameterValue("HEADER", header);
                        Directory.CreateDirectory(path);
                        getpath = path;
                        CrystalDecisions.Shared.DiskFileDestinationOptions DiskOpts11 = ExportOptions.CreateDiskFileDestinationOptions();
                        CrystalDecisions.Shared.ExportOptions CrystalDecisionsOptions11 = new CrystalDecisions.Shared.ExportOptions();
                        CrystalDecisions.Shared.CharacterSeparatedValuesFormatOptions CrTextFormatOpts11 = new CharacterSeparatedValuesFormatOptions();
                        CrystalDecisionsOptions11 = GSTEXCEL11.ExportOptions;
                       
                        {
                            CrystalDecisionsOptions11.ExportFormatType = CrystalDecisions.Shared.ExportFormatType.CharacterSeparatedValues;
                            CrystalDecisionsOptions11.ExportFormatOptions = CrTextFormatOpts11;
                            CrystalDecisionsOptions11.ExportDestinationType = CrystalDecisions.Shared.ExportDestinationType.DiskFile;
                            DiskOpts11.DiskFileName = getpath + cmbCOLLTYPE.Text.Trim() + "B2CL.csv";
                            CrystalDecisionsOptions11.ExportDestinationOptions = DiskOpts11;
                        }
                        GSTEXCEL11.Export(CrystalDecisionsOptions11);
                        FileInfo fileEx11 = new FileInfo(getpath + cmbCOLLTYPE.Text.Trim() + "B2CL.csv");
                        var fileData11 = File.ReadAllLines(fileEx11.FullName).Select(x => x.Split(',').ToList()).ToList();
                        // Same nine B2CL titles as the ALL path.
                        fileData11.Insert(0, new List<string> { "Invoice No", "Invoice Date", "Invoice Value", "Place of Supply", "Applicable % of Tax Rate", "Rate", "Taxable Value", "Cess", "E- Commerce GSTIN" });
                        File.WriteAllLines(fileEx11.FullName, fileData11.Select(x => string.Join(",", x)));
                        
                        System.Windows.Forms.MessageBox.Show("B2CL REPORT FOR GSTR1 EXPORT SUCCESSFULLY");
                    }

                    // Single-section B2CS export, the same as the third ALL step, including the
                    // GSTIN parameter.
                    if (type == "B2CS")
                    {
                        header = "SUMMARY FOR B2CS FROM " + frmdt + " TO " + todt + "";

                        string Query13 = "";
                        if (cmbCOLLTYPE.Text.Trim().Equals("Bill"))
                        {
                            // Bill B2CS query: customers with an empty TIN and bill amounts
                            // strictly below 250000, under the bill status, ITYPE and settlement
                            // filters.
                            Query13 = "SELECT APOS_Billing.VAT_Percentage,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code  where APOS_Billing.ITYPE<>'N' and APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.POS_Code=@POs_Code and APOS_BillPrint.Date between @FromDate and @ToDate and Cast(APOS_BillPrint.Amount as money)<250000 and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Refund' and APOS_BillPrint.Bill_Status<>'Finished' and APOS_BillPrint.Sett_Type='Bill' and NOT(APOS_Customer.Cust_TINNO)<>''";
                        }
                        else
                        {
                            // Non-bill B2CS query with the same amount and TIN conditions and the
                            // non-bill status filters.
                            Query13 = "SELECT APOS_Billing.VAT_Percentage,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code  where APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.POS_Code=@POs_Code and APOS_BillPrint.Date between @FromDate and @ToDate and Cast(APOS_BillPrint.Amount as money)<250000 and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Canceled' and APOS_BillPrint.Sett_Type<>'Bill' and NOT(APOS_Customer.Cust_TINNO)<>''";
                        }
                        da = new SqlDataAdapter(Query13, con);
                        da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                        da.SelectCommand.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(frmdt));
                        da.SelectCommand.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(todt));
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);


                        dt = new DataTable();
                        da.Fill(dt);

                        CrystalDecisions.CrystalReports.Engine.ReportDocument GSTEXCEL14 = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                        GSTEXCEL14.Load(reportpath + "GSTB2CSCSV.rpt");
                        GSTEXCEL14.SetDataSource(dt);
                        GSTEXCEL14.SetParameterValue("FIRM", firm);
                        GSTEXCEL14.SetParameterValue("HEADER", header);
                        // GSTIN is set here as on the ALL path, from the firm lookup at the start
                        // of the click.
                        GSTEXCEL14.SetParameterValue("GSTIN", TIN);
                        Directory.CreateDirectory(path);
                        getpath = path;
                        CrystalDecisions.Shared.DiskFileDestinationOptions DiskOpts14 = ExportOptions.CreateDiskFileDestinationOptions();
                        CrystalDecisions.Shared.ExportOptions CrystalDecisionsOptions14 = new CrystalDecisions.Shared.ExportOptions();
                        CrystalDecisions.Shared.CharacterSeparatedValuesFormatOptions CrTextFormatOpts14 = new CharacterSeparatedValuesFormatOptions();
                        CrystalDecisionsOptions14 = GSTEXCEL14.ExportOptions;
                       
                        {
                            CrystalDecisionsOptions14.ExportFormatType = CrystalDecisions.Shared.ExportFormatType.CharacterSeparatedValues;
                            CrystalDecisionsOptions14.ExportFormatOptions = CrTextFormatOpts14;
                            CrystalDecisionsOptions14.ExportDestinationType = CrystalDecisions.Shared.ExportDestinationType.DiskFile;
                            DiskOpts14.DiskFileName = getpath + cmbCOLLTYPE.Text.Trim() + "B2CS.csv";
                            CrystalDecisionsOptions14.ExportDestinationOptions = DiskOpts14;
                        }
                        GSTEXCEL14.Export(CrystalDecisionsOptions14);
                        FileInfo fileEx14 = new FileInfo(getpath + cmbCOLLTYPE.Text.Trim() + "B2CS.csv");
                        var fileData14 = File.ReadAllLines(fileEx14.FullName).Select(x => x.Split(',').ToList()).ToList();
                        // Same seven B2CS titles as the ALL path.
                        fileData14.Insert(0, new List<string> { "Type", "Place of Supply", "Applicable % of Tax Rate", "Rate", "Taxable Value", "Cess", "E- Commerce GSTIN" });
                        File.WriteAllLines(fileEx14.FullName, fileData14.Select(x => string.Join(",", x)));

                        System.Windows.Forms.MessageBox.Show("B2CS REPORT FOR GSTR1 EXPORT SUCCESSFULLY");
                    }

                    // Single-section HSN export, the same as the fourth ALL step, with the
                    // template and title layout both chosen by hsnfrmt.
                    if (type == "HSN")
                    {
                        header = "SUMMARY FOR HSN FROM " + frmdt + " TO " + todt + "";

                        string Query15 = "";
                        if (cmbCOLLTYPE.Text.Trim().Equals("Bill"))
                        {
                            // Bill HSN query: lines joined to the purchase master for HSN and UOM,
                            // filtered on the line's own date, status, Type 'Billed' and code.
                            Query15 = "SELECT APOS_Billing.Item_Code,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_PurchaseMaster.HSN, APOS_PurchaseMaster.UOM,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt FROM APOS_Billing INNER JOIN APOS_PurchaseMaster ON APOS_Billing.Item_Code = APOS_PurchaseMaster.Item_Code  and APOS_Billing.Location=APOS_PurchaseMaster.Location and APOS_Billing.Firm=APOS_PurchaseMaster.Firm where APOS_Billing.ITYPE<>'N' and APOS_Billing.Date between @FromDate and @ToDate and APOS_Billing.Bill_Status<>'Cancelled' and APOS_Billing.Bill_Status<>'Refund' and APOS_Billing.Bill_Status<>'Finished' and APOS_Billing.Type='Billed' and APOS_Billing.POS_Code=@POS_Code and APOS_Billing.Firm=@Firm and APOS_Billing.Session=@Session";
                        }
                        else
                        {
                            // Non-bill HSN query: HSN and UOM matched from AUTO_Service by
                            // description, keeping lines whose Type is not 'Billed'.
                            Query15 = "SELECT APOS_Billing.Item_Code,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,AUTO_Service.HSN,AUTO_Service.UOM,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt FROM APOS_Billing INNER JOIN AUTO_Service ON APOS_Billing.Item_Description = AUTO_Service.Service where APOS_Billing.Date between @FromDate and @ToDate and APOS_Billing.Bill_Status<>'Cancelled' and APOS_Billing.Bill_Status<>'Canceled' and APOS_Billing.Type<>'Billed' and APOS_Billing.POS_Code=@POS_Code and APOS_Billing.Firm=@Firm and APOS_Billing.Session=@Session";
                        }
                        da = new SqlDataAdapter(Query15, con);
                        da.SelectCommand.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(frmdt));
                        da.SelectCommand.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(todt));
                        da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);


                        dt = new DataTable();
                        da.Fill(dt);

                        CrystalDecisions.CrystalReports.Engine.ReportDocument GSTEXCEL16 = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                        // Same template naming as the ALL path, e.g. hsnfrmt "1" loads
                        // GSTHSNCSV1.rpt.
                        GSTEXCEL16.Load(reportpath + "GSTHSNCSV" + hsnfrmt + ".rpt");
                        GSTEXCEL16.SetDataSource(dt);
                        GSTEXCEL16.SetParameterValue("FIRM", firm);
                        GSTEXCEL16.SetParameterValue("HEADER", header);
                        GSTEXCEL16.SetParameterValue("GSTIN", TIN);
                        Directory.CreateDirectory(path);
                        getpath = path;
                        CrystalDecisions.Shared.DiskFileDestinationOptions DiskOpts16 = ExportOptions.CreateDiskFileDestinationOptions();
                        CrystalDecisions.Shared.ExportOptions CrystalDecisionsOptions16 = new CrystalDecisions.Shared.ExportOptions();
                        CrystalDecisions.Shared.CharacterSeparatedValuesFormatOptions CrTextFormatOpts16 = new CharacterSeparatedValuesFormatOptions();
                        CrystalDecisionsOptions16 = GSTEXCEL16.ExportOptions;
                        
                        {
                            CrystalDecisionsOptions16.ExportFormatType = CrystalDecisions.Shared.ExportFormatType.CharacterSeparatedValues;
                            CrystalDecisionsOptions16.ExportFormatOptions = CrTextFormatOpts16;
                            CrystalDecisionsOptions16.ExportDestinationType = CrystalDecisions.Shared.ExportDestinationType.DiskFile;
                            DiskOpts16.DiskFileName = getpath + cmbCOLLTYPE.Text.Trim() + "HSN.csv";
                            CrystalDecisionsOptions16.ExportDestinationOptions = DiskOpts16;
                        }
                        GSTEXCEL16.Export(CrystalDecisionsOptions16);
                        FileInfo fileEx16 = new FileInfo(getpath +cmbCOLLTYPE.Text.Trim()+ "HSN.csv");
                        var fileData16 = File.ReadAllLines(fileEx16.FullName).Select(x => x.Split(',').ToList()).ToList();
                        // Same eleven- or nine-column choice as the ALL path; it must agree with
                        // the template loaded above.
                        if (hsnfrmt == "1")
                        {
                            fileData16.Insert(0, new List<string> { "HSN Code", "Description", "UQC", "Total Qty", "Total Value", "Rate", "Taxable Value", "IGST", "CGST", "SGST/UT", "Cess" });
                        }
                        else
                        {
                            fileData16.Insert(0, new List<string> { "HSN Code", "Total Qty", "Total Value", "Rate", "Taxable Value", "IGST", "CGST", "SGST/UT", "Cess" });
                        }
                        File.WriteAllLines(fileEx16.FullName, fileData16.Select(x => string.Join(",", x)));

                        System.Windows.Forms.MessageBox.Show("HSN REPORT FOR GSTR1 EXPORT SUCCESSFULLY");
                    }
                    // Single-section CDNR. Only the Bill collection type produces anything; with
                    // any other value the click ends with no file and no message.
                    if (type == "CDNR")
                    {
                        header = "SUMMARY FOR CDNR FROM " + frmdt + " TO " + todt + "";

                        string Query17 = "";
                        if (cmbCOLLTYPE.Text.Trim().Equals("Bill"))
                        {
                            // Same bill CDNR query as the ALL path, filtered on the credit print
                            // header's POS_Code.
                            Query17 = "SELECT  APOS_PurchaseMaster.UOM, APOS_PurchaseMaster.HSN, APOS_CreditPrint.Bill_No, APOS_CreditPrint.Amount, APOS_CreditPrint.SubTotal, APOS_CreditPrint.OInvoice, APOS_Credit.Item_Code, APOS_Credit.Item_Description, APOS_Credit.Quantity, APOS_Credit.SubTotal AS Expr1, APOS_Credit.Discount_Percentage, APOS_Credit.Rate, APOS_Credit.VAT_Percentage, APOS_Credit.Discount, APOS_Credit.Item_Rate, APOS_Credit.VAT, APOS_Credit.Taxable_Amt, APOS_Credit.NonTax_Amt, APOS_Credit.NetAmount, APOS_Credit.Tax_Code, APOS_Credit.VT, APOS_Credit.CessAmt,APOS_Credit.VT_Value, APOS_Credit.ST, APOS_Credit.ST_Value, APOS_Credit.MRP, APOS_CreditPrint.Bill_Status, APOS_CreditPrint.Date, APOS_CreditPrint.OInvDate,APOS_CreditPrint.OInvAmt,APOS_CreditPrint.RID,APOS_CreditPrint.Sett_Mode, APOS_CreditPrint.Round_Value, APOS_CreditPrint.Cust_Code, APOS_Customer.Title, APOS_Customer.Cust_Name, APOS_Customer.Cust_Address, APOS_Customer.Cust_City, APOS_Customer.Cust_Locality, APOS_Customer.Cust_State, APOS_Customer.Cust_StateCode, APOS_Customer.Cust_GRT,APOS_Customer.Cust_CT,APOS_Customer.Cust_StateType,APOS_Customer.Cust_Country, APOS_Customer.Cust_MobileNo, APOS_Customer.Cust_EmailId, APOS_Customer.Cust_Identifier, APOS_Customer.Cust_TINNO FROM APOS_Credit INNER JOIN APOS_PurchaseMaster ON APOS_Credit.Item_Code = APOS_PurchaseMaster.Item_Code  and APOS_Credit.Location=APOS_PurchaseMaster.Location and APOS_Credit.Firm=APOS_PurchaseMaster.Firm INNER JOIN APOS_CreditPrint ON APOS_Credit.Bill_No = APOS_CreditPrint.Bill_No and APOS_Credit.POS_Code=APOS_CreditPrint.POS_Code and APOS_Credit.Session=APOS_CreditPrint.Session and APOS_Credit.Firm=APOS_CreditPrint.Firm INNER JOIN APOS_SaleInfo ON APOS_Credit.POS_Code=APOS_SaleInfo.POS_Code and APOS_Credit.Firm=APOS_SaleInfo.Firm Inner Join APOS_Item_Master on APOS_Credit.Item_Code=APOS_Item_Master.Item_Code and APOS_Credit.POS_Code=APOS_Item_Master.POS_Code Inner Join APOS_Customer on APOS_Credit.Cust_Code=APOS_Customer.Cust_Code where APOS_Credit.ITYPE<>'N' and APOS_CreditPrint.Firm=@Firm and APOS_CreditPrint.Session=@Session and APOS_CreditPrint.POS_Code=@POS_Code and APOS_CreditPrint.Date between @FromDate and @ToDate and APOS_CreditPrint.Bill_Status<>'Cancelled' and APOS_CreditPrint.Bill_Status<>'Refund' and APOS_CreditPrint.Bill_Status<>'Finished'";
                            da = new SqlDataAdapter(Query17, con);
                            da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                            da.SelectCommand.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(frmdt));
                            da.SelectCommand.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(todt));
                            da.SelectCommand.Parameters.AddWithValue("@Session", session);
                            da.SelectCommand.Parameters.AddWithValue("@Firm", firm);


                            dt = new DataTable();
                            da.Fill(dt);

                            CrystalDecisions.CrystalReports.Engine.ReportDocument GSTEXCEL17 = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                            // Same CDNR template as the ALL path, with FIRM and HEADER only.
                            GSTEXCEL17.Load(reportpath + "GSTR1CDNRCSV.rpt");
                            GSTEXCEL17.SetDataSource(dt);
                            GSTEXCEL17.SetParameterValue("FIRM", firm);
                            GSTEXCEL17.SetParameterValue("HEADER", header);
                            Directory.CreateDirectory(path);
                            getpath = path;

                            CrystalDecisions.Shared.DiskFileDestinationOptions DiskOpts17 = ExportOptions.CreateDiskFileDestinationOptions();
                            CrystalDecisions.Shared.ExportOptions CrystalDecisionsOptions17 = new CrystalDecisions.Shared.ExportOptions();
                            CrystalDecisions.Shared.CharacterSeparatedValuesFormatOptions CrTextFormatOpts17 = new CharacterSeparatedValuesFormatOptions();
                            CrystalDecisionsOptions17 = GSTEXCEL17.ExportOptions;
                            
                            {
                                CrystalDecisionsOptions17.ExportFormatType = CrystalDecisions.Shared.ExportFormatType.CharacterSeparatedValues;
                                CrystalDecisionsOptions17.ExportFormatOptions = CrTextFormatOpts17;
                                CrystalDecisionsOptions17.ExportDestinationType = CrystalDecisions.Shared.ExportDestinationType.DiskFile;
                                // This file name has no collection-type prefix, so it is path +
                                // "CDNR.csv", e.g. "Exports\CDNR.csv". That is a different file
                                // from "Exports\BillCDNR.csv", which the ALL path writes.
                                DiskOpts17.DiskFileName = getpath + "CDNR.csv";
                                CrystalDecisionsOptions17.ExportDestinationOptions = DiskOpts17;
                            }
                            GSTEXCEL17.Export(CrystalDecisionsOptions17);
                            // The reread uses the same unprefixed name, so it opens the file just
                            // exported.
                            FileInfo fileEx17 = new FileInfo(getpath + "CDNR.csv");
                            var fileData17 = File.ReadAllLines(fileEx17.FullName).Select(x => x.Split(',').ToList()).ToList();
                            fileData17.Insert(0, new List<string> { "GSTIN/UIN of Recipient", "Invoice/Advance Receipt No", "Invoice/Advance Receipt Date", "Note/Refund Voucher No", "Note/Refund Voucher Date", "Document Type", "Reason for Issuing Document", "Place of Supply", "Note/Refund Vocuher Value", "Rate", "Taxable Value", "Cess", "Pre GST" });
                            File.WriteAllLines(fileEx17.FullName, fileData17.Select(x => string.Join(",", x)));


                            // Appears only for the Bill collection type, after the title row has
                            // been written.
                            System.Windows.Forms.MessageBox.Show("CDNR REPORT FOR GSTR1 EXPORT SUCCESSFULLY");
                        }
                    }
                }
                else
                {
                    
                    
                    // Counterpart of the ALL path above, with every query filtered on a DPOS
                    // column instead of POS_Code. Joins, thresholds, templates, file names and
                    // titles are the same, so a change to one half usually needs the same change
                    // in the other.
                    if (type == "ALL")
                    {
                        header = "SUMMARY FOR B2B FROM " + frmdt + " TO " + todt + "";
                        string Query1 = "";
                        if (cmbCOLLTYPE.Text.Trim().Equals("Bill"))
                        {
                            // Bill B2B query matched on APOS_BillPrint.DPOS. The joins still pair
                            // lines and headers on POS_Code, so only the header's DPOS value
                            // decides which bills are included.
                            Query1 = "SELECT APOS_Billing.Bill_No,APOS_Billing.POS_Code,APOS_Billing.Date,APOS_Billing.Item_Code,APOS_Billing.Item_Rate,APOS_Billing.MRP,APOS_BillPrint.VAT,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.Rate, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_Billing.Discount_Percentage, APOS_Billing.Discount AS Expr1,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_BillPrint.SubTotal As Expr4,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt,APOS_BillPrint.Round_Value, APOS_BillPrint.Taxable_Amt,APOS_BillPrint.Discount,APOS_BillPrint.Sale_Person,APOS_BillPrint.Tender_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Amount,APOS_BillPrint.Date As Expr3,APOS_BillPrint.Billing_Time,APOS_BillPrint.Sett_Mode,APOS_BillPrint.Sett_BillAmt,APOS_Customer.Title,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City,APOS_Customer.Cust_State,APOS_Customer.Cust_StateCode,APOS_Customer.Cust_Country,APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_TINNO,APOS_Customer.Cust_GRT,APOS_BillPrint.RCM,APOS_BillPrint.Special_DiscAmt,APOS_BillPrint.PointAmt_Discount FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code where APOS_Billing.ITYPE<>'N' and APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.DPOS=@DPOS and APOS_BillPrint.Date between @FromDate and @ToDate and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Refund' and APOS_BillPrint.Bill_Status<>'Finished' and APOS_BillPrint.Sett_Type='Bill' and APOS_Customer.Cust_TINNO<>''";
                        }
                        else
                        {
                            // Non-bill B2B query on DPOS, with the non-bill status and settlement
                            // filters and the non-empty TIN test.
                            Query1 = "SELECT APOS_Billing.Bill_No,APOS_Billing.POS_Code,APOS_Billing.Date,APOS_Billing.Item_Code,APOS_Billing.Item_Rate,APOS_Billing.MRP,APOS_BillPrint.VAT,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.Rate, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_Billing.Discount_Percentage, APOS_Billing.Discount AS Expr1,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_BillPrint.SubTotal As Expr4,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt,APOS_BillPrint.Round_Value, APOS_BillPrint.Taxable_Amt,APOS_BillPrint.Discount,APOS_BillPrint.Sale_Person,APOS_BillPrint.Tender_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Amount,APOS_BillPrint.Date As Expr3,APOS_BillPrint.Billing_Time,APOS_BillPrint.Sett_Mode,APOS_BillPrint.Sett_BillAmt,APOS_Customer.Title,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City,APOS_Customer.Cust_State,APOS_Customer.Cust_StateCode,APOS_Customer.Cust_Country,APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_TINNO,APOS_Customer.Cust_GRT,APOS_BillPrint.RCM,APOS_BillPrint.Special_DiscAmt,APOS_BillPrint.PointAmt_Discount FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code where APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.DPOS=@DPOS and APOS_BillPrint.Date between @FromDate and @ToDate and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Canceled' and APOS_BillPrint.Sett_Type<>'Bill' and APOS_Customer.Cust_TINNO<>''";
                        }
                        da = new SqlDataAdapter(Query1, con);
                        // The selected code is bound to @DPOS. No @POS_Code parameter is added
                        // because these queries do not reference one.
                        da.SelectCommand.Parameters.AddWithValue("@DPOS", poscode);
                        da.SelectCommand.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(frmdt));
                        da.SelectCommand.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(todt));
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);

                        dt = new DataTable();
                        da.Fill(dt);

                        CrystalDecisions.CrystalReports.Engine.ReportDocument GSTEXCEL = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                        // Same B2B template as the POS_Code half.
                        GSTEXCEL.Load(reportpath + "GSTB2BCSV.rpt");
                        GSTEXCEL.SetDataSource(dt);
                        GSTEXCEL.SetParameterValue("FIRM", firm);
                        GSTEXCEL.SetParameterValue("HEADER", header);
                        Directory.CreateDirectory(path);
                        getpath = path;
                        CrystalDecisions.Shared.DiskFileDestinationOptions DiskOpts = ExportOptions.CreateDiskFileDestinationOptions();

                        CrystalDecisions.Shared.ExportOptions CrystalDecisionsOptions = new CrystalDecisions.Shared.ExportOptions();

                        CrystalDecisions.Shared.CharacterSeparatedValuesFormatOptions CrTextFormatOpts = new CharacterSeparatedValuesFormatOptions();
                        CrystalDecisionsOptions = GSTEXCEL.ExportOptions;
                        
                        {
                            CrystalDecisionsOptions.ExportFormatType = CrystalDecisions.Shared.ExportFormatType.CharacterSeparatedValues;
                            CrystalDecisionsOptions.ExportFormatOptions = CrTextFormatOpts;
                            CrystalDecisionsOptions.ExportDestinationType = CrystalDecisions.Shared.ExportDestinationType.DiskFile;
                            // Same file name as the POS_Code half, so output from either def mode
                            // overwrites the same file, e.g. "Exports\BillB2B.csv".
                            DiskOpts.DiskFileName = getpath + cmbCOLLTYPE.Text.Trim() + "B2B.csv";
                            CrystalDecisionsOptions.ExportDestinationOptions = DiskOpts;
                        }
                        GSTEXCEL.Export(CrystalDecisionsOptions);
                        FileInfo fileEx = new FileInfo(getpath + cmbCOLLTYPE.Text.Trim() + "B2B.csv");
                        var fileData = File.ReadAllLines(fileEx.FullName).Select(x => x.Split(',').ToList()).ToList();
                        // Same thirteen B2B titles as the POS_Code half.
                        fileData.Insert(0, new List<string> { "GSTIN/UIN of Recipient", "Receiver Name", "Invoice No", "Invoice Date", "Invoice Value", "Place of Supply", "Reverse Charge", "Applicable % of Tax Rate", "Invoice Type", "E-Commerce GSTIN" ,"Rate","Taxable Value","Cess"});
                        File.WriteAllLines(fileEx.FullName, fileData.Select(x => string.Join(",", x)));

                        // B2CL step of the DPOS ALL path.
                        header = "SUMMARY FOR B2CL FROM " + frmdt + " TO " + todt + "";
                        string Query2 = "";
                        if (cmbCOLLTYPE.Text.Trim().Equals("Bill"))
                        {
                            // Bill B2CL query on DPOS: customers with an empty TIN and bill
                            // amounts above 250000.
                            Query2 = "SELECT APOS_Billing.Bill_No,APOS_Billing.POS_Code,APOS_Billing.Date,APOS_Billing.Item_Code,APOS_Billing.Item_Rate,APOS_Billing.MRP,APOS_BillPrint.VAT,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.Rate, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_Billing.Discount_Percentage, APOS_Billing.Discount AS Expr1,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_BillPrint.SubTotal As Expr4,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt,APOS_BillPrint.Round_Value, APOS_BillPrint.Taxable_Amt,APOS_BillPrint.Discount,APOS_BillPrint.Sale_Person,APOS_BillPrint.Tender_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Amount,APOS_BillPrint.Date As Expr3,APOS_BillPrint.Billing_Time,APOS_BillPrint.Sett_Mode,APOS_BillPrint.Sett_BillAmt,APOS_Customer.Title,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City,APOS_Customer.Cust_State,APOS_Customer.Cust_StateCode,APOS_Customer.Cust_Country,APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_TINNO,APOS_BillPrint.Special_DiscAmt,APOS_BillPrint.PointAmt_Discount FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code where APOS_Billing.ITYPE<>'N' and APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.DPOS=@DPOS and APOS_BillPrint.Date between @FromDate and @ToDate and Cast(APOS_BillPrint.Amount as money)>250000 and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Refund' and APOS_BillPrint.Bill_Status<>'Finished' and APOS_BillPrint.Sett_Type='Bill' and NOT(APOS_Customer.Cust_TINNO)<>''";
                        }
                        else
                        {
                            // Non-bill B2CL query on DPOS with the same threshold and empty-TIN
                            // test.
                            Query2 = "SELECT APOS_Billing.Bill_No,APOS_Billing.POS_Code,APOS_Billing.Date,APOS_Billing.Item_Code,APOS_Billing.Item_Rate,APOS_Billing.MRP,APOS_BillPrint.VAT,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.Rate, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_Billing.Discount_Percentage, APOS_Billing.Discount AS Expr1,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_BillPrint.SubTotal As Expr4,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt,APOS_BillPrint.Round_Value, APOS_BillPrint.Taxable_Amt,APOS_BillPrint.Discount,APOS_BillPrint.Sale_Person,APOS_BillPrint.Tender_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Amount,APOS_BillPrint.Date As Expr3,APOS_BillPrint.Billing_Time,APOS_BillPrint.Sett_Mode,APOS_BillPrint.Sett_BillAmt,APOS_Customer.Title,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City,APOS_Customer.Cust_State,APOS_Customer.Cust_StateCode,APOS_Customer.Cust_Country,APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_TINNO,APOS_BillPrint.Special_DiscAmt,APOS_BillPrint.PointAmt_Discount FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code where APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.DPOS=@DPOS and APOS_BillPrint.Date between @FromDate and @ToDate and Cast(APOS_BillPrint.Amount as money)>250000 and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Canceled' and APOS_BillPrint.Sett_Type<>'Bill' and NOT(APOS_Customer.Cust_TINNO)<>''";
                        }
                        da = new SqlDataAdapter(Query2, con);
                        // Code bound to @DPOS, dates parsed again from the stored picker text.
                        da.SelectCommand.Parameters.AddWithValue("@DPOS", poscode);
                        da.SelectCommand.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(frmdt));
                        da.SelectCommand.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(todt));
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);

                        dt = new DataTable();
                        da.Fill(dt);

                        CrystalDecisions.CrystalReports.Engine.ReportDocument GSTEXCEL1 = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                        // Same B2CL template, without GSTIN.
                        GSTEXCEL1.Load(reportpath + "GSTB2CLCSV.rpt");
                        GSTEXCEL1.SetDataSource(dt);
                        GSTEXCEL1.SetParameterValue("FIRM", firm);
                        GSTEXCEL1.SetParameterValue("HEADER", header);
                        Directory.CreateDirectory(path);
                        getpath = path;
                        CrystalDecisions.Shared.DiskFileDestinationOptions DiskOpts1 = ExportOptions.CreateDiskFileDestinationOptions();
                        CrystalDecisions.Shared.ExportOptions CrystalDecisionsOptions1 = new CrystalDecisions.Shared.ExportOptions();
                        CrystalDecisions.Shared.CharacterSeparatedValuesFormatOptions CrTextFormatOpts1 = new CharacterSeparatedValuesFormatOptions();
                        CrystalDecisionsOptions1 = GSTEXCEL1.ExportOptions;
                        
                        {
                            CrystalDecisionsOptions1.ExportFormatType = CrystalDecisions.Shared.ExportFormatType.CharacterSeparatedValues;
                            CrystalDecisionsOptions1.ExportFormatOptions = CrTextFormatOpts1;
                            CrystalDecisionsOptions1.ExportDestinationType = CrystalDecisions.Shared.ExportDestinationType.DiskFile;
                            DiskOpts1.DiskFileName = getpath + cmbCOLLTYPE.Text.Trim() + "B2CL.csv";
                            CrystalDecisionsOptions1.ExportDestinationOptions = DiskOpts1;
                        }
                        GSTEXCEL1.Export(CrystalDecisionsOptions1);
                        FileInfo fileEx1 = new FileInfo(getpath + cmbCOLLTYPE.Text.Trim() + "B2CL.csv");
                        var fileData1 = File.ReadAllLines(fileEx1.FullName).Select(x => x.Split(',').ToList()).ToList();
                        // Same nine B2CL titles.
                        fileData1.Insert(0, new List<string> { "Invoice No", "Invoice Date", "Invoice Value", "Place of Supply", "Applicable % of Tax Rate", "Rate", "Taxable Value", "Cess", "E- Commerce GSTIN" });
                        File.WriteAllLines(fileEx1.FullName, fileData1.Select(x => string.Join(",", x)));

                        // B2CS step of the DPOS ALL path.
                        header = "SUMMARY FOR B2CS FROM " + frmdt + " TO " + todt + "";
                        string Query4 = "";
                        if (cmbCOLLTYPE.Text.Trim().Equals("Bill"))
                        {
                            // Bill B2CS query on DPOS: customers with an empty TIN and bill
                            // amounts strictly below 250000.
                            Query4 = "SELECT APOS_Billing.VAT_Percentage,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code  where APOS_Billing.ITYPE<>'N' and APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.DPOS=@DPOS and APOS_BillPrint.Date between @FromDate and @ToDate and Cast(APOS_BillPrint.Amount as money)<250000 and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Refund' and APOS_BillPrint.Bill_Status<>'Finished' and APOS_BillPrint.Sett_Type='Bill' and NOT(APOS_Customer.Cust_TINNO)<>''";
                        }
                        else
                        {
                            // Non-bill B2CS query on DPOS, with the same amount and TIN
                            // conditions.
                            Query4 = "SELECT APOS_Billing.VAT_Percentage,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code  where APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.DPOS=@DPOS and APOS_BillPrint.Date between @FromDate and @ToDate and Cast(APOS_BillPrint.Amount as money)<250000 and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Canceled' and APOS_BillPrint.Sett_Type<>'Bill' and NOT(APOS_Customer.Cust_TINNO)<>''";
                        }

                        da = new SqlDataAdapter(Query4, con);
                        // Same parameter set as the other DPOS queries.
                        da.SelectCommand.Parameters.AddWithValue("@DPOS", poscode);
                        da.SelectCommand.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(frmdt));
                        da.SelectCommand.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(todt));
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);

                        dt = new DataTable();
                        da.Fill(dt);

                        CrystalDecisions.CrystalReports.Engine.ReportDocument GSTEXCEL3 = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                        GSTEXCEL3.Load(reportpath + "GSTB2CSCSV.rpt");
                        GSTEXCEL3.SetDataSource(dt);
                        GSTEXCEL3.SetParameterValue("FIRM", firm);
                        GSTEXCEL3.SetParameterValue("HEADER", header);
                        // GSTIN comes from the firm lookup, as on the POS_Code path.
                        GSTEXCEL3.SetParameterValue("GSTIN", TIN);
                        Directory.CreateDirectory(path);
                        getpath = path;
                        CrystalDecisions.Shared.DiskFileDestinationOptions DiskOpts3 = ExportOptions.CreateDiskFileDestinationOptions();
                        CrystalDecisions.Shared.ExportOptions CrystalDecisionsOptions3 = new CrystalDecisions.Shared.ExportOptions();
                        CrystalDecisions.Shared.CharacterSeparatedValuesFormatOptions CrTextFormatOpts3 = new CharacterSeparatedValuesFormatOptions();
                        CrystalDecisionsOptions3 = GSTEXCEL3.ExportOptions;
                        
                        {
                            CrystalDecisionsOptions3.ExportFormatType = CrystalDecisions.Shared.ExportFormatType.CharacterSeparatedValues;
                            CrystalDecisionsOptions3.ExportFormatOptions = CrTextFormatOpts3;
                            CrystalDecisionsOptions3.ExportDestinationType = CrystalDecisions.Shared.ExportDestinationType.DiskFile;
                            DiskOpts3.DiskFileName = getpath + cmbCOLLTYPE.Text.Trim() + "B2CS.csv";
                            CrystalDecisionsOptions3.ExportDestinationOptions = DiskOpts3;
                        }
                        GSTEXCEL3.Export(CrystalDecisionsOptions3);
                        FileInfo fileEx3 = new FileInfo(getpath + cmbCOLLTYPE.Text.Trim() + "B2CS.csv");
                        var fileData3 = File.ReadAllLines(fileEx3.FullName).Select(x => x.Split(',').ToList()).ToList();
                        // Same seven B2CS titles.
                        fileData3.Insert(0, new List<string> { "Type", "Place of Supply", "Applicable % of Tax Rate", "Rate", "Taxable Value", "Cess", "E- Commerce GSTIN" });
                        File.WriteAllLines(fileEx3.FullName, fileData3.Select(x => string.Join(",", x)));

                        // HSN step of the DPOS ALL path.
                        header = "SUMMARY FOR HSN FROM " + frmdt + " TO " + todt + "";
                        string Query5 = "";
                        if (cmbCOLLTYPE.Text.Trim().Equals("Bill"))
                        {
                            // Bill HSN query filtered on the line table's own DPOS column, because
                            // HSN does not join the bill header.
                            Query5 = "SELECT APOS_Billing.Item_Code,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_PurchaseMaster.HSN, APOS_PurchaseMaster.UOM,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt FROM APOS_Billing INNER JOIN APOS_PurchaseMaster ON APOS_Billing.Item_Code = APOS_PurchaseMaster.Item_Code  and APOS_Billing.Location=APOS_PurchaseMaster.Location and APOS_Billing.Firm=APOS_PurchaseMaster.Firm where APOS_Billing.ITYPE<>'N' and APOS_Billing.Date between @FromDate and @ToDate and APOS_Billing.Bill_Status<>'Cancelled' and APOS_Billing.Bill_Status<>'Refund' and APOS_Billing.Bill_Status<>'Finished' and APOS_Billing.Type='Billed' and APOS_Billing.DPOS=@DPOS and APOS_Billing.Firm=@Firm and APOS_Billing.Session=@Session";
                        }
                        else
                        {
                            // Non-bill HSN query on the line's DPOS column, with HSN and UOM
                            // matched from AUTO_Service by description.
                            Query5 = "SELECT APOS_Billing.Item_Code,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,AUTO_Service.HSN,AUTO_Service.UOM,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt FROM APOS_Billing INNER JOIN AUTO_Service ON APOS_Billing.Item_Description = AUTO_Service.Service where APOS_Billing.Date between @FromDate and @ToDate and APOS_Billing.Bill_Status<>'Cancelled' and APOS_Billing.Bill_Status<>'Canceled' and APOS_Billing.Type<>'Billed' and APOS_Billing.DPOS=@DPOS and APOS_Billing.Firm=@Firm and APOS_Billing.Session=@Session";
                        }
                        da = new SqlDataAdapter(Query5, con);
                        da.SelectCommand.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(frmdt));
                        da.SelectCommand.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(todt));
                        // Bound by name, so the different order from the other sections does not
                        // matter.
                        da.SelectCommand.Parameters.AddWithValue("@DPOS", poscode);
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);

                        dt = new DataTable();
                        da.Fill(dt);

                        CrystalDecisions.CrystalReports.Engine.ReportDocument GSTEXCEL5 = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                        // Template chosen by hsnfrmt, as in the POS_Code half.
                        GSTEXCEL5.Load(reportpath + "GSTHSNCSV" + hsnfrmt + ".rpt");
                        GSTEXCEL5.SetDataSource(dt);
                        GSTEXCEL5.SetParameterValue("FIRM", firm);
                        GSTEXCEL5.SetParameterValue("HEADER", header);
                        GSTEXCEL5.SetParameterValue("GSTIN", TIN);
                        Directory.CreateDirectory(path);
                        getpath = path;
                        CrystalDecisions.Shared.DiskFileDestinationOptions DiskOpts5 = ExportOptions.CreateDiskFileDestinationOptions();
                        CrystalDecisions.Shared.ExportOptions CrystalDecisionsOptions5 = new CrystalDecisions.Shared.ExportOptions();
                        CrystalDecisions.Shared.CharacterSeparatedValuesFormatOptions CrTextFormatOpts5 = new CharacterSeparatedValuesFormatOptions();
                        CrystalDecisionsOptions5 = GSTEXCEL5.ExportOptions;
                        
                        {
                            CrystalDecisionsOptions5.ExportFormatType = CrystalDecisions.Shared.ExportFormatType.CharacterSeparatedValues;
                            CrystalDecisionsOptions5.ExportFormatOptions = CrTextFormatOpts5;
                            CrystalDecisionsOptions5.ExportDestinationType = CrystalDecisions.Shared.ExportDestinationType.DiskFile;
                            DiskOpts5.DiskFileName = getpath + cmbCOLLTYPE.Text.Trim() + "HSN.csv";
                            CrystalDecisionsOptions5.ExportDestinationOptions = DiskOpts5;
                        }
                        GSTEXCEL5.Export(CrystalDecisionsOptions5);
                        FileInfo fileEx5 = new FileInfo(getpath +cmbCOLLTYPE.Text.Trim()+ "HSN.csv");
                        var fileData5 = File.ReadAllLines(fileEx5.FullName).Select(x => x.Split(',').ToList()).ToList();
                        // Title layout chosen by hsnfrmt to match the template loaded above.
                        if (hsnfrmt == "1")
                        {
                            fileData5.Insert(0, new List<string> { "HSN Code", "Description", "UQC", "Total Qty", "Total Value", "Rate", "Taxable Value", "IGST", "CGST", "SGST/UT", "Cess" });
                        }
                        else
                        {
                            fileData5.Insert(0, new List<string> { "HSN Code", "Total Qty", "Total Value", "Rate", "Taxable Value", "IGST", "CGST", "SGST/UT", "Cess" });
                        }
                        File.WriteAllLines(fileEx5.FullName, fileData5.Select(x => string.Join(",", x)));

                        // CDNR step of the DPOS ALL path; like the POS_Code half, it runs only for
                        // the Bill collection type.
                        header = "SUMMARY FOR CDNR FROM " + frmdt + " TO " + todt + "";
                        string Query6 = "";
                        if (cmbCOLLTYPE.Text.Trim().Equals("Bill"))
                        {
                            // Bill CDNR query filtered on the credit print header's DPOS column.
                            // The joins to lines, sale info and item master still use POS_Code.
                            Query6 = "SELECT  APOS_PurchaseMaster.UOM, APOS_PurchaseMaster.HSN, APOS_CreditPrint.Bill_No, APOS_CreditPrint.Amount, APOS_CreditPrint.SubTotal, APOS_CreditPrint.OInvoice, APOS_Credit.Item_Code, APOS_Credit.Item_Description, APOS_Credit.Quantity, APOS_Credit.SubTotal AS Expr1, APOS_Credit.Discount_Percentage, APOS_Credit.Rate, APOS_Credit.VAT_Percentage, APOS_Credit.Discount, APOS_Credit.Item_Rate, APOS_Credit.VAT, APOS_Credit.Taxable_Amt, APOS_Credit.NonTax_Amt, APOS_Credit.NetAmount, APOS_Credit.Tax_Code, APOS_Credit.VT, APOS_Credit.CessAmt,APOS_Credit.VT_Value, APOS_Credit.ST, APOS_Credit.ST_Value, APOS_Credit.MRP, APOS_CreditPrint.Bill_Status, APOS_CreditPrint.Date, APOS_CreditPrint.OInvDate,APOS_CreditPrint.OInvAmt,APOS_CreditPrint.RID,APOS_CreditPrint.Sett_Mode, APOS_CreditPrint.Round_Value, APOS_CreditPrint.Cust_Code, APOS_Customer.Title, APOS_Customer.Cust_Name, APOS_Customer.Cust_Address, APOS_Customer.Cust_City, APOS_Customer.Cust_Locality, APOS_Customer.Cust_State, APOS_Customer.Cust_StateCode, APOS_Customer.Cust_GRT,APOS_Customer.Cust_CT,APOS_Customer.Cust_StateType,APOS_Customer.Cust_Country, APOS_Customer.Cust_MobileNo, APOS_Customer.Cust_EmailId, APOS_Customer.Cust_Identifier, APOS_Customer.Cust_TINNO FROM APOS_Credit INNER JOIN APOS_PurchaseMaster ON APOS_Credit.Item_Code = APOS_PurchaseMaster.Item_Code  and APOS_Credit.Location=APOS_PurchaseMaster.Location and APOS_Credit.Firm=APOS_PurchaseMaster.Firm INNER JOIN APOS_CreditPrint ON APOS_Credit.Bill_No = APOS_CreditPrint.Bill_No and APOS_Credit.POS_Code=APOS_CreditPrint.POS_Code and APOS_Credit.Session=APOS_CreditPrint.Session and APOS_Credit.Firm=APOS_CreditPrint.Firm INNER JOIN APOS_SaleInfo ON APOS_Credit.POS_Code=APOS_SaleInfo.POS_Code and APOS_Credit.Firm=APOS_SaleInfo.Firm Inner Join APOS_Item_Master on APOS_Credit.Item_Code=APOS_Item_Master.Item_Code and APOS_Credit.POS_Code=APOS_Item_Master.POS_Code Inner Join APOS_Customer on APOS_Credit.Cust_Code=APOS_Customer.Cust_Code where APOS_Credit.ITYPE<>'N' and APOS_CreditPrint.Firm=@Firm and APOS_CreditPrint.Session=@Session and APOS_CreditPrint.DPOS=@DPOS and APOS_CreditPrint.Date between @FromDate and @ToDate and APOS_CreditPrint.Bill_Status<>'Cancelled' and APOS_CreditPrint.Bill_Status<>'Refund' and APOS_CreditPrint.Bill_Status<>'Finished'";
                            da = new SqlDataAdapter(Query6, con);
                            // Code bound to @DPOS for the credit-note query.
                            da.SelectCommand.Parameters.AddWithValue("@DPOS", poscode);
                            da.SelectCommand.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(frmdt));
                            da.SelectCommand.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(todt));
                            da.SelectCommand.Parameters.AddWithValue("@Session", session);
                            da.SelectCommand.Parameters.AddWithValue("@Firm", firm);


                            dt = new DataTable();
                            da.Fill(dt);

                            CrystalDecisions.CrystalReports.Engine.ReportDocument GSTEXCEL6 = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                            // Same CDNR template, with FIRM and HEADER only.
                            GSTEXCEL6.Load(reportpath + "GSTR1CDNRCSV.rpt");
                            GSTEXCEL6.SetDataSource(dt);
                            GSTEXCEL6.SetParameterValue("FIRM", firm);
                            GSTEXCEL6.SetParameterValue("HEADER", header);
                            Directory.CreateDirectory(path);
                            getpath = path;

                            CrystalDecisions.Shared.DiskFileDestinationOptions DiskOpts6 = ExportOptions.CreateDiskFileDestinationOptions();
                            CrystalDecisions.Shared.ExportOptions CrystalDecisionsOptions6 = new CrystalDecisions.Shared.ExportOptions();
                            CrystalDecisions.Shared.CharacterSeparatedValuesFormatOptions CrTextFormatOpts6 = new CharacterSeparatedValuesFormatOptions();
                            CrystalDecisionsOptions6 = GSTEXCEL6.ExportOptions;
                            
                            {
                                CrystalDecisionsOptions6.ExportFormatType = CrystalDecisions.Shared.ExportFormatType.CharacterSeparatedValues;
                                CrystalDecisionsOptions6.ExportFormatOptions = CrTextFormatOpts6;
                                CrystalDecisionsOptions6.ExportDestinationType = CrystalDecisions.Shared.ExportDestinationType.DiskFile;
                                // Prefixed CDNR name, e.g. "Exports\BillCDNR.csv", the same as the
                                // POS_Code ALL path.
                                DiskOpts6.DiskFileName = getpath + cmbCOLLTYPE.Text.Trim() + "CDNR.csv";
                                CrystalDecisionsOptions6.ExportDestinationOptions = DiskOpts6;
                            }
                            GSTEXCEL6.Export(CrystalDecisionsOptions6);
                            FileInfo fileEx6 = new FileInfo(getpath + cmbCOLLTYPE.Text.Trim() + "CDNR.csv");
                            var fileData6 = File.ReadAllLines(fileEx6.FullName).Select(x => x.Split(',').ToList()).ToList();
                            // Same thirteen CDNR titles.
                            fileData6.Insert(0, new List<string> { "GSTIN/UIN of Recipient", "Invoice/Advance Receipt No", "Invoice/Advance Receipt Date", "Note/Refund Voucher No", "Note/Refund Voucher Date", "Document Type", "Reason for Issuing Document", "Place of Supply", "Note/Refund Vocuher Value","Rate","Taxable Value","Cess","Pre GST" });
                            File.WriteAllLines(fileEx6.FullName, fileData6.Select(x => string.Join(",", x)));
                        }

                        // Log subfolder under the export folder, created before MCSVICSV, as in
                        // the POS_Code half.
                        Directory.CreateDirectory(path + @"Log\");
                        // Called only after all DPOS-filtered section files are written, just as
                        // in the POS_Code half.
                        MCSVICSV();

                        // Reached only when every DPOS step completed.
                        System.Windows.Forms.MessageBox.Show("GSTR1 EXPORTED SUCCESSFULLY");
                    }
                    
                    
                    // Single-section B2B export on DPOS, the same as the first step of the DPOS
                    // ALL path.
                    if (type == "B2B")
                    {
                        header = "SUMMARY FOR B2B FROM " + frmdt + " TO " + todt + "";

                        string Query8 = "";
                        if (cmbCOLLTYPE.Text.Trim().Equals("Bill"))
                        {
                            // Bill B2B query on DPOS, only customers with a TIN.
                            Query8 = "SELECT APOS_Billing.Bill_No,APOS_Billing.POS_Code,APOS_Billing.Date,APOS_Billing.Item_Code,APOS_Billing.Item_Rate,APOS_Billing.MRP,APOS_BillPrint.VAT,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.Rate, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_Billing.Discount_Percentage, APOS_Billing.Discount AS Expr1,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_BillPrint.SubTotal As Expr4,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt,APOS_BillPrint.Round_Value, APOS_BillPrint.Taxable_Amt,APOS_BillPrint.Discount,APOS_BillPrint.Sale_Person,APOS_BillPrint.Tender_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Amount,APOS_BillPrint.Date As Expr3,APOS_BillPrint.Billing_Time,APOS_BillPrint.Sett_Mode,APOS_BillPrint.Sett_BillAmt,APOS_Customer.Title,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City,APOS_Customer.Cust_State,APOS_Customer.Cust_StateCode,APOS_Customer.Cust_Country,APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_TINNO,APOS_Customer.Cust_GRT,APOS_BillPrint.RCM,APOS_BillPrint.Special_DiscAmt,APOS_BillPrint.PointAmt_Discount FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code where APOS_Billing.ITYPE<>'N' and APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.DPOS=@DPOS and APOS_BillPrint.Date between @FromDate and @ToDate and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Refund' and APOS_BillPrint.Bill_Status<>'Finished' and APOS_BillPrint.Sett_Type='Bill' and APOS_Customer.Cust_TINNO<>''";
                        }
                        else
                        {
                            // Non-bill B2B query on DPOS.
                            Query8 = "SELECT APOS_Billing.Bill_No,APOS_Billing.POS_Code,APOS_Billing.Date,APOS_Billing.Item_Code,APOS_Billing.Item_Rate,APOS_Billing.MRP,APOS_BillPrint.VAT,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.Rate, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_Billing.Discount_Percentage, APOS_Billing.Discount AS Expr1,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_BillPrint.SubTotal As Expr4,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt,APOS_BillPrint.Round_Value, APOS_BillPrint.Taxable_Amt,APOS_BillPrint.Discount,APOS_BillPrint.Sale_Person,APOS_BillPrint.Tender_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Amount,APOS_BillPrint.Date As Expr3,APOS_BillPrint.Billing_Time,APOS_BillPrint.Sett_Mode,APOS_BillPrint.Sett_BillAmt,APOS_Customer.Title,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City,APOS_Customer.Cust_State,APOS_Customer.Cust_StateCode,APOS_Customer.Cust_Country,APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_TINNO,APOS_Customer.Cust_GRT,APOS_BillPrint.RCM,APOS_BillPrint.Special_DiscAmt,APOS_BillPrint.PointAmt_Discount FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code where APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.DPOS=@DPOS and APOS_BillPrint.Date between @FromDate and @ToDate and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Canceled' and APOS_BillPrint.Sett_Type<>'Bill' and APOS_Customer.Cust_TINNO<>''";
                        }
                        da = new SqlDataAdapter(Query8, con);
                        // Code bound to @DPOS.
                        da.SelectCommand.Parameters.AddWithValue("@DPOS", poscode);
                        da.SelectCommand.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(frmdt));
                        da.SelectCommand.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(todt));
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);

                        dt = new DataTable();
                        da.Fill(dt);

                        CrystalDecisions.CrystalReports.Engine.ReportDocument GSTEXCEL7 = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                        // Same B2B template as everywhere else.
                        GSTEXCEL7.Load(reportpath + "GSTB2BCSV.rpt");
                        GSTEXCEL7.SetDataSource(dt);
                        GSTEXCEL7.SetParameterValue("FIRM", firm);
                        GSTEXCEL7.SetParameterValue("HEADER", header);
                        Directory.CreateDirectory(path);
                        getpath = path;
                        CrystalDecisions.Shared.DiskFileDestinationOptions DiskOpts7 = ExportOptions.CreateDiskFileDestinationOptions();
                        CrystalDecisions.Shared.ExportOptions CrystalDecisionsOptions7 = new CrystalDecisions.Shared.ExportOptions();
                        CrystalDecisions.Shared.CharacterSeparatedValuesFormatOptions CrTextFormatOpts7 = new CharacterSeparatedValuesFormatOptions();
                        CrystalDecisionsOptions7 = GSTEXCEL7.ExportOptions;
                        
                        {
                            CrystalDecisionsOptions7.ExportFormatType = CrystalDecisions.Shared.ExportFormatType.CharacterSeparatedValues;
                            CrystalDecisionsOptions7.ExportFormatOptions = CrTextFormatOpts7;
                            CrystalDecisionsOptions7.ExportDestinationType = CrystalDecisions.Shared.ExportDestinationType.DiskFile;
                            // Same prefixed B2B file name, so it overwrites output from any
                            // earlier B2B run with the same collection type.
                            DiskOpts7.DiskFileName = getpath + cmbCOLLTYPE.Text.Trim() + "B2B.csv"; 
                            CrystalDecisionsOptions7.ExportDestinationOptions = DiskOpts7;
                        }
                        GSTEXCEL7.Export(CrystalDecisionsOptions7);
                        FileInfo fileEx7 = new FileInfo(getpath + cmbCOLLTYPE.Text.Trim() + "B2B.csv");
                        var fileData7 = File.ReadAllLines(fileEx7.FullName).Select(x => x.Split(',').ToList()).ToList();
                        // Same thirteen B2B titles.
                        fileData7.Insert(0, new List<string> { "GSTIN/UIN of Recipient", "Receiver Name", "Invoice No", "Invoice Date", "Invoice Value", "Place of Supply", "Reverse Charge", "Applicable % of Tax Rate", "Invoice Type", "E-Commerce GSTIN" ,"Rate","Taxable Value","Cess"});
                        File.WriteAllLines(fileEx7.FullName, fileData7.Select(x => string.Join(",", x)));
                        
                        // Shown after the B2B file has been rewritten.
                        System.Windows.Forms.MessageBox.Show("B2B REPORT FOR GSTR1 EXPORT SUCCESSFULLY");
                    }

                    // Single-section B2CL export on DPOS.
                    if (type == "B2CL")
                    {
                        header = "SUMMARY FOR B2CL FROM " + frmdt + " TO " + todt + "";

                        string Query9 = "";
                        if (cmbCOLLTYPE.Text.Trim().Equals("Bill"))
                        {
                            // Bill B2CL query on DPOS, above 250000 with an empty TIN.
                            Query9 = "SELECT APOS_Billing.Bill_No,APOS_Billing.POS_Code,APOS_Billing.Date,APOS_Billing.Item_Code,APOS_Billing.Item_Rate,APOS_Billing.MRP,APOS_BillPrint.VAT,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.Rate, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_Billing.Discount_Percentage, APOS_Billing.Discount AS Expr1,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_BillPrint.SubTotal As Expr4,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt,APOS_BillPrint.Round_Value, APOS_BillPrint.Taxable_Amt,APOS_BillPrint.Discount,APOS_BillPrint.Sale_Person,APOS_BillPrint.Tender_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Amount,APOS_BillPrint.Date As Expr3,APOS_BillPrint.Billing_Time,APOS_BillPrint.Sett_Mode,APOS_BillPrint.Sett_BillAmt,APOS_Customer.Title,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City,APOS_Customer.Cust_State,APOS_Customer.Cust_StateCode,APOS_Customer.Cust_Country,APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_TINNO,APOS_BillPrint.Special_DiscAmt,APOS_BillPrint.PointAmt_Discount FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code  where APOS_Billing.ITYPE<>'N' and APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.DPOS=@DPOS and APOS_BillPrint.Date between @FromDate and @ToDate and Cast(APOS_BillPrint.Amount as money)>250000 and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Refund' and APOS_BillPrint.Bill_Status<>'Finished' and APOS_BillPrint.Sett_Type='Bill' and NOT(APOS_Customer.Cust_TINNO)<>''";
                        }
                        else
                        {
                            // Non-bill B2CL query on DPOS, same threshold.
                            Query9 = "SELECT APOS_Billing.Bill_No,APOS_Billing.POS_Code,APOS_Billing.Date,APOS_Billing.Item_Code,APOS_Billing.Item_Rate,APOS_Billing.MRP,APOS_BillPrint.VAT,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.Rate, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_Billing.Discount_Percentage, APOS_Billing.Discount AS Expr1,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_BillPrint.SubTotal As Expr4,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt,APOS_BillPrint.Round_Value, APOS_BillPrint.Taxable_Amt,APOS_BillPrint.Discount,APOS_BillPrint.Sale_Person,APOS_BillPrint.Tender_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Amount,APOS_BillPrint.Date As Expr3,APOS_BillPrint.Billing_Time,APOS_BillPrint.Sett_Mode,APOS_BillPrint.Sett_BillAmt,APOS_Customer.Title,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City,APOS_Customer.Cust_State,APOS_Customer.Cust_StateCode,APOS_Customer.Cust_Country,APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_TINNO,APOS_BillPrint.Special_DiscAmt,APOS_BillPrint.PointAmt_Discount FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code  where APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.DPOS=@DPOS and APOS_BillPrint.Date between @FromDate and @ToDate and Cast(APOS_BillPrint.Amount as money)>250000 and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Canceled' and APOS_BillPrint.Sett_Type<>'Bill' and NOT(APOS_Customer.Cust_TINNO)<>''";
                        }
                        da = new SqlDataAdapter(Query9, con);
                        da.SelectCommand.Parameters.AddWithValue("@DPOS", poscode);
                        da.SelectCommand.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(frmdt));
                        da.SelectCommand.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(todt));
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);

                        dt = new DataTable();
                        da.Fill(dt);

                        CrystalDecisions.CrystalReports.Engine.ReportDocument GSTEXCEL11 = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                        // Same B2CL template, without GSTIN.
                        GSTEXCEL11.Load(reportpath + "GSTB2CLCSV.rpt");
                        GSTEXCEL11.SetDataSource(dt);
                        GSTEXCEL11.SetParameterValue("FIRM", firm);
                        GSTEXCEL11.SetParameterValue("HEADER", header);
                        Directory.CreateDirectory(path);
                        getpath = path;
                        CrystalDecisions.Shared.DiskFileDestinationOptions DiskOpts11 = ExportOptions.CreateDiskFileDestinationOptions();
                        CrystalDecisions.Shared.ExportOptions CrystalDecisionsOptions11 = new CrystalDecisions.Shared.ExportOptions();
                        CrystalDecisions.Shared.CharacterSeparatedValuesFormatOptions CrTextFormatOpts11 = new CharacterSeparatedValuesFormatOptions();
                        CrystalDecisionsOptions11 = GSTEXCEL11.ExportOptions;
                        
                        {
                            CrystalDecisionsOptions11.ExportFormatType = CrystalDecisions.Shared.ExportFormatType.CharacterSeparatedValues;
                            CrystalDecisionsOptions11.ExportFormatOptions = CrTextFormatOpts11;
                            CrystalDecisionsOptions11.ExportDestinationType = CrystalDecisions.Shared.ExportDestinationType.DiskFile;
                            // Same prefixed B2CL file name.
                            DiskOpts11.DiskFileName = getpath + cmbCOLLTYPE.Text.Trim() + "B2CL.csv";
                            CrystalDecisionsOptions11.ExportDestinationOptions = DiskOpts11;
                        }
                        GSTEXCEL11.Export(CrystalDecisionsOptions11);
                        FileInfo fileEx11 = new FileInfo(getpath + cmbCOLLTYPE.Text.Trim() + "B2CL.csv");
                        var fileData11 = File.ReadAllLines(fileEx11.FullName).Select(x => x.Split(',').ToList()).ToList();
                        // Same nine B2CL titles.
                        fileData11.Insert(0, new List<string> { "Invoice No", "Invoice Date", "Invoice Value", "Place of Supply", "Applicable % of Tax Rate", "Rate", "Taxable Value", "Cess", "E- Commerce GSTIN" });
                        File.WriteAllLines(fileEx11.FullName, fileData11.Select(x => string.Join(",", x)));
                        
                        System.Windows.Forms.MessageBox.Show("B2CL REPORT FOR GSTR1 EXPORT SUCCESSFULLY");
                    }

                    // Single-section B2CS export on DPOS, including the GSTIN parameter.
                    if (type == "B2CS")
                    {
                        header = "SUMMARY FOR B2CS FROM " + frmdt + " TO " + todt + "";

                        string Query13 = "";
                        if (cmbCOLLTYPE.Text.Trim().Equals("Bill"))
                        {
                            // Bill B2CS query on DPOS, below 250000 with an empty TIN.
                            Query13 = "SELECT APOS_Billing.VAT_Percentage,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code  where APOS_Billing.ITYPE<>'N' and APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.DPOS=@DPOS and APOS_BillPrint.Date between @FromDate and @ToDate and Cast(APOS_BillPrint.Amount as money)<250000 and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Refund' and APOS_BillPrint.Bill_Status<>'Finished' and APOS_BillPrint.Sett_Type='Bill' and NOT(APOS_Customer.Cust_TINNO)<>''";
                        }
                        else
                        {
                            // Non-bill B2CS query on DPOS, same amount and TIN conditions.
                            Query13 = "SELECT APOS_Billing.VAT_Percentage,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code  where APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.DPOS=@DPOS and APOS_BillPrint.Date between @FromDate and @ToDate and Cast(APOS_BillPrint.Amount as money)<250000 and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Canceled' and APOS_BillPrint.Sett_Type<>'Bill' and NOT(APOS_Customer.Cust_TINNO)<>''";
                        }
                        da = new SqlDataAdapter(Query13, con);
                        da.SelectCommand.Parameters.AddWithValue("@DPOS", poscode);
                        da.SelectCommand.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(frmdt));
                        da.SelectCommand.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(todt));
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);


                        dt = new DataTable();
                        da.Fill(dt);

                        CrystalDecisions.CrystalReports.Engine.ReportDocument GSTEXCEL14 = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                        GSTEXCEL14.Load(reportpath + "GSTB2CSCSV.rpt");
                        GSTEXCEL14.SetDataSource(dt);
                        GSTEXCEL14.SetParameterValue("FIRM", firm);
                        GSTEXCEL14.SetParameterValue("HEADER", header);
                        // GSTIN from the firm lookup at the start of the click.
                        GSTEXCEL14.SetParameterValue("GSTIN", TIN);
                        Directory.CreateDirectory(path);
                        getpath = path;
                        CrystalDecisions.Shared.DiskFileDestinationOptions DiskOpts14 = ExportOptions.CreateDiskFileDestinationOptions();
                        CrystalDecisions.Shared.ExportOptions CrystalDecisionsOptions14 = new CrystalDecisions.Shared.ExportOptions();
                        CrystalDecisions.Shared.CharacterSeparatedValuesFormatOptions CrTextFormatOpts14 = new CharacterSeparatedValuesFormatOptions();
                        CrystalDecisionsOptions14 = GSTEXCEL14.ExportOptions;
                        
                        {
                            CrystalDecisionsOptions14.ExportFormatType = CrystalDecisions.Shared.ExportFormatType.CharacterSeparatedValues;
                            CrystalDecisionsOptions14.ExportFormatOptions = CrTextFormatOpts14;
                            CrystalDecisionsOptions14.ExportDestinationType = CrystalDecisions.Shared.ExportDestinationType.DiskFile;
                            DiskOpts14.DiskFileName = getpath + cmbCOLLTYPE.Text.Trim() + "B2CS.csv";
                            CrystalDecisionsOptions14.ExportDestinationOptions = DiskOpts14;
                        }
                        GSTEXCEL14.Export(CrystalDecisionsOptions14);
                        FileInfo fileEx14 = new FileInfo(getpath + cmbCOLLTYPE.Text.Trim() + "B2CS.csv");
                        var fileData14 = File.ReadAllLines(fileEx14.FullName).Select(x => x.Split(',').ToList()).ToList();
                        // Same seven B2CS titles.
                        fileData14.Insert(0, new List<string> { "Type", "Place of Supply", "Applicable % of Tax Rate", "Rate", "Taxable Value", "Cess", "E- Commerce GSTIN" });
                        File.WriteAllLines(fileEx14.FullName, fileData14.Select(x => string.Join(",", x)));

                        System.Windows.Forms.MessageBox.Show("B2CS REPORT FOR GSTR1 EXPORT SUCCESSFULLY");
                    }

                    // Single-section HSN export on DPOS.
                    if (type == "HSN")
                    {
                        header = "SUMMARY FOR HSN FROM " + frmdt + " TO " + todt + "";

                        string Query15 = "";
                        if (cmbCOLLTYPE.Text.Trim().Equals("Bill"))
                        {
                            // Bill HSN query on the line table's DPOS column, joined to the
                            // purchase master.
                            Query15 = "SELECT APOS_Billing.Item_Code,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_PurchaseMaster.HSN, APOS_PurchaseMaster.UOM,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt FROM APOS_Billing INNER JOIN APOS_PurchaseMaster ON APOS_Billing.Item_Code = APOS_PurchaseMaster.Item_Code  and APOS_Billing.Location=APOS_PurchaseMaster.Location and APOS_Billing.Firm=APOS_PurchaseMaster.Firm where APOS_Billing.ITYPE<>'N' and APOS_Billing.Date between @FromDate and @ToDate and APOS_Billing.Bill_Status<>'Cancelled' and APOS_Billing.Bill_Status<>'Refund' and APOS_Billing.Bill_Status<>'Finished' and APOS_Billing.Type='Billed' and APOS_Billing.DPOS=@DPOS and APOS_Billing.Firm=@Firm and APOS_Billing.Session=@Session";
                        }
                        else
                        {
                            // Non-bill HSN query on the line table's DPOS column, joined to
                            // AUTO_Service by description.
                            Query15 = "SELECT APOS_Billing.Item_Code,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,AUTO_Service.HSN,AUTO_Service.UOM,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt FROM APOS_Billing INNER JOIN AUTO_Service ON APOS_Billing.Item_Description = AUTO_Service.Service where APOS_Billing.Date between @FromDate and @ToDate and APOS_Billing.Bill_Status<>'Cancelled' and APOS_Billing.Bill_Status<>'Canceled' and APOS_Billing.Type<>'Billed' and APOS_Billing.DPOS=@DPOS and APOS_Billing.Firm=@Firm and APOS_Billing.Session=@Session";
                        }
                        da = new SqlDataAdapter(Query15, con);
                        da.SelectCommand.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(frmdt));
                        da.SelectCommand.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(todt));
                        da.SelectCommand.Parameters.AddWithValue("@DPOS", poscode);
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);


                        dt = new DataTable();
                        da.Fill(dt);

                        CrystalDecisions.CrystalReports.Engine.ReportDocument GSTEXCEL16 = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                        // Template chosen by hsnfrmt.
                        GSTEXCEL16.Load(reportpath + "GSTHSNCSV" + hsnfrmt + ".rpt");
                        GSTEXCEL16.SetDataSource(dt);
                        GSTEXCEL16.SetParameterValue("FIRM", firm);
                        GSTEXCEL16.SetParameterValue("HEADER", header);
                        GSTEXCEL16.SetParameterValue("GSTIN", TIN);
                        Directory.CreateDirectory(path);
                        getpath = path;
                        CrystalDecisions.Shared.DiskFileDestinationOptions DiskOpts16 = ExportOptions.CreateDiskFileDestinationOptions();
                        CrystalDecisions.Shared.ExportOptions CrystalDecisionsOptions16 = new CrystalDecisions.Shared.ExportOptions();
                        CrystalDecisions.Shared.CharacterSeparatedValuesFormatOptions CrTextFormatOpts16 = new CharacterSeparatedValuesFormatOptions();
                        CrystalDecisionsOptions16 = GSTEXCEL16.ExportOptions;
                        
                        {
                            CrystalDecisionsOptions16.ExportFormatType = CrystalDecisions.Shared.ExportFormatType.CharacterSeparatedValues;
                            CrystalDecisionsOptions16.ExportFormatOptions = CrTextFormatOpts16;
                            CrystalDecisionsOptions16.ExportDestinationType = CrystalDecisions.Shared.ExportDestinationType.DiskFile;
                            DiskOpts16.DiskFileName = getpath + cmbCOLLTYPE.Text.Trim() + "HSN.csv";
                            CrystalDecisionsOptions16.ExportDestinationOptions = DiskOpts16;
                        }
                        GSTEXCEL16.Export(CrystalDecisionsOptions16);
                        FileInfo fileEx16 = new FileInfo(getpath +cmbCOLLTYPE.Text.Trim()+ "HSN.csv");
                        var fileData16 = File.ReadAllLines(fileEx16.FullName).Select(x => x.Split(',').ToList()).ToList();
                        // Title layout chosen by hsnfrmt; it must agree with the template above.
                        if (hsnfrmt == "1")
                        {
                            fileData16.Insert(0, new List<string> { "HSN Code", "Description", "UQC", "Total Qty", "Total Value", "Rate", "Taxable Value", "IGST", "CGST", "SGST/UT", "Cess" });
                        }
                        else
                        {
                            fileData16.Insert(0, new List<string> { "HSN Code", "Total Qty", "Total Value", "Rate", "Taxable Value", "IGST", "CGST", "SGST/UT", "Cess" });
                        }
                        File.WriteAllLines(fileEx16.FullName, fileData16.Select(x => string.Join(",", x)));

                        System.Windows.Forms.MessageBox.Show("HSN REPORT FOR GSTR1 EXPORT SUCCESSFULLY");
                    }
                    // Single-section CDNR on DPOS. Only the Bill collection type produces a file
                    // and a message.
                    if (type == "CDNR")
                    {
                        header = "SUMMARY FOR CDNR FROM " + frmdt + " TO " + todt + "";

                        string Query17 = "";
                        if (cmbCOLLTYPE.Text.Trim().Equals("Bill"))
                        {
                            // Bill CDNR query on the credit print header's DPOS column.
                            Query17 = "SELECT  APOS_PurchaseMaster.UOM, APOS_PurchaseMaster.HSN, APOS_CreditPrint.Bill_No, APOS_CreditPrint.Amount, APOS_CreditPrint.SubTotal, APOS_CreditPrint.OInvoice, APOS_Credit.Item_Code, APOS_Credit.Item_Description, APOS_Credit.Quantity, APOS_Credit.SubTotal AS Expr1, APOS_Credit.Discount_Percentage, APOS_Credit.Rate, APOS_Credit.VAT_Percentage, APOS_Credit.Discount, APOS_Credit.Item_Rate, APOS_Credit.VAT, APOS_Credit.Taxable_Amt, APOS_Credit.NonTax_Amt, APOS_Credit.NetAmount, APOS_Credit.Tax_Code, APOS_Credit.VT, APOS_Credit.CessAmt,APOS_Credit.VT_Value, APOS_Credit.ST, APOS_Credit.ST_Value, APOS_Credit.MRP, APOS_CreditPrint.Bill_Status, APOS_CreditPrint.Date, APOS_CreditPrint.OInvDate,APOS_CreditPrint.OInvAmt,APOS_CreditPrint.RID,APOS_CreditPrint.Sett_Mode, APOS_CreditPrint.Round_Value, APOS_CreditPrint.Cust_Code, APOS_Customer.Title, APOS_Customer.Cust_Name, APOS_Customer.Cust_Address, APOS_Customer.Cust_City, APOS_Customer.Cust_Locality, APOS_Customer.Cust_State, APOS_Customer.Cust_StateCode, APOS_Customer.Cust_GRT,APOS_Customer.Cust_CT,APOS_Customer.Cust_StateType,APOS_Customer.Cust_Country, APOS_Customer.Cust_MobileNo, APOS_Customer.Cust_EmailId, APOS_Customer.Cust_Identifier, APOS_Customer.Cust_TINNO FROM APOS_Credit INNER JOIN APOS_PurchaseMaster ON APOS_Credit.Item_Code = APOS_PurchaseMaster.Item_Code  and APOS_Credit.Location=APOS_PurchaseMaster.Location and APOS_Credit.Firm=APOS_PurchaseMaster.Firm INNER JOIN APOS_CreditPrint ON APOS_Credit.Bill_No = APOS_CreditPrint.Bill_No and APOS_Credit.POS_Code=APOS_CreditPrint.POS_Code and APOS_Credit.Session=APOS_CreditPrint.Session and APOS_Credit.Firm=APOS_CreditPrint.Firm INNER JOIN APOS_SaleInfo ON APOS_Credit.POS_Code=APOS_SaleInfo.POS_Code and APOS_Credit.Firm=APOS_SaleInfo.Firm Inner Join APOS_Item_Master on APOS_Credit.Item_Code=APOS_Item_Master.Item_Code and APOS_Credit.POS_Code=APOS_Item_Master.POS_Code Inner Join APOS_Customer on APOS_Credit.Cust_Code=APOS_Customer.Cust_Code where APOS_Credit.ITYPE<>'N' and APOS_CreditPrint.Firm=@Firm and APOS_CreditPrint.Session=@Session and APOS_CreditPrint.DPOS=@DPOS and APOS_CreditPrint.Date between @FromDate and @ToDate and APOS_CreditPrint.Bill_Status<>'Cancelled' and APOS_CreditPrint.Bill_Status<>'Refund' and APOS_CreditPrint.Bill_Status<>'Finished'";
                            da = new SqlDataAdapter(Query17, con);
                            da.SelectCommand.Parameters.AddWithValue("@DPOS", poscode);
                            da.SelectCommand.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(frmdt));
                            da.SelectCommand.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(todt));
                            da.SelectCommand.Parameters.AddWithValue("@Session", session);
                            da.SelectCommand.Parameters.AddWithValue("@Firm", firm);

                            dt = new DataTable();
                            da.Fill(dt);

                            CrystalDecisions.CrystalReports.Engine.ReportDocument GSTEXCEL17 = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                            // Same CDNR template as the other paths.
                            GSTEXCEL17.Load(reportpath + "GSTR1CDNRCSV.rpt");
                            GSTEXCEL17.SetDataSource(dt);
                            GSTEXCEL17.SetParameterValue("FIRM", firm);
                            GSTEXCEL17.SetParameterValue("HEADER", header);
                            Directory.CreateDirectory(path);
                            getpath = path;

                            CrystalDecisions.Shared.DiskFileDestinationOptions DiskOpts17 = ExportOptions.CreateDiskFileDestinationOptions();
                            CrystalDecisions.Shared.ExportOptions CrystalDecisionsOptions17 = new CrystalDecisions.Shared.ExportOptions();
                            CrystalDecisions.Shared.CharacterSeparatedValuesFormatOptions CrTextFormatOpts17 = new CharacterSeparatedValuesFormatOptions();
                            CrystalDecisionsOptions17 = GSTEXCEL17.ExportOptions;
                            
                            {
                                CrystalDecisionsOptions17.ExportFormatType = CrystalDecisions.Shared.ExportFormatType.CharacterSeparatedValues;
                                CrystalDecisionsOptions17.ExportFormatOptions = CrTextFormatOpts17;
                                CrystalDecisionsOptions17.ExportDestinationType = CrystalDecisions.Shared.ExportDestinationType.DiskFile;
                                // In this half the single-section CDNR file carries the
                                // collection-type prefix, so it has the same name as the file from
                                // the DPOS ALL path.
                                DiskOpts17.DiskFileName = getpath + cmbCOLLTYPE.Text.Trim() + "CDNR.csv";
                                CrystalDecisionsOptions17.ExportDestinationOptions = DiskOpts17;
                            }
                            GSTEXCEL17.Export(CrystalDecisionsOptions17);
                            FileInfo fileEx17 = new FileInfo(getpath + cmbCOLLTYPE.Text.Trim() + "CDNR.csv");
                            var fileData17 = File.ReadAllLines(fileEx17.FullName).Select(x => x.Split(',').ToList()).ToList();
                            // Same thirteen CDNR titles.
                            fileData17.Insert(0, new List<string> { "GSTIN/UIN of Recipient", "Invoice/Advance Receipt No", "Invoice/Advance Receipt Date", "Note/Refund Voucher No", "Note/Refund Voucher Date", "Document Type", "Reason for Issuing Document", "Place of Supply", "Note/Refund Vocuher Value", "Rate", "Taxable Value", "Cess", "Pre GST" });
                            File.WriteAllLines(fileEx17.FullName, fileData17.Select(x => string.Join(",", x)));


                            // Appears only for the Bill collection type.
                            System.Windows.Forms.MessageBox.Show("CDNR REPORT FOR GSTR1 EXPORT SUCCESSFULLY");
                        }
                    }
                }

            }
            
            catch (SqlException ex)
            {
                // SQL errors land here: an Amount that cannot be cast to money, an unknown column
                // name, or a lost connection. Only the message text is shown; nothing is logged or
                // rethrown.
                MessageBox.Show(ex.Message.ToString());
            }
            catch (Exception ex)
            {
                // All other errors land here, including date-parsing failures, Crystal Reports
                // load or parameter errors, and file read or write errors. The export stops at the
                // failing step, and files already written remain.
                MessageBox.Show(ex.Message.ToString());
            }
            finally
            {
                // Closes the shared connection whether the export finished or not. Closing a
                // connection that is already closed has no effect, so this also runs cleanly after
                // Fill has closed it.
                con.Close();
            }
        }

        #endregion
    }
}
