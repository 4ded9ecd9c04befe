/*
 * Reads its inputs from the form's fields at click time: def and type choose whether anything
 * runs, firm, session, poscode, frmdt and todt filter every query, and reportpath, path and TIN
 * place the reports and files. Each section writes its query result into the shared da and dt
 * fields, loads a Crystal report over that table, and sets the shared header and getpath fields
 * before exporting. A section has to finish with dt before the next one replaces it, so the
 * sections only work in the order written. After the fifth file, a Log folder is created under
 * path and MCSVICSV is called. Only then does the success message appear.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using System.IO;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;
using System.Data.OleDb;

namespace POS
{
    public partial class GSTOUTPUTREPORT : Form
    {
        /// <summary>
        /// Exports five sections to CSV under the folder in path, in this order: B2B, B2CL, B2CS,
        /// HSN and CDNR. Each section queries the bills, fills a Crystal report, exports it as CSV,
        /// then rewrites the file with a header row. If any step throws, the remaining sections are
        /// skipped and any files already written stay on disk.
        /// </summary>
        private void btnGENEXCEL_Click(object sender, EventArgs e)
        {
            // Every section shares the one connection, and the finally block closes it whatever
            // happens. SqlDataAdapter.Fill opens a closed connection and closes it again, so
            // nothing here needs to open it first.
            try
            {

                // Both branches run the same five sections with the same queries, reports and
                // headers. A change to one section has to be made in both branches, or the output
                // will depend on def.
                if (def == "Y")
                {
                    // Nothing is exported and no message is shown unless type is exactly "ALL".
                    if (type == "ALL")
                    {
                        // The report receives this as its HEADER parameter. frmdt and todt appear
                        // here exactly as they are passed to the query.
                        header = "SUMMARY FOR B2B FROM "+frmdt + " TO " + todt;
                        // Selects B2B bills: customers whose Cust_TINNO is a non-empty string. A
                        // NULL Cust_TINNO fails the <> '' test and is left out. The inner join on
                        // APOS_Customer drops any bill whose Cust_Code has no customer row.
                        // Cancelled, Refund and Finished bills are excluded, and only Sett_Type
                        // 'Bill' is kept.
                        string squery = "SELECT APOS_Billing.Bill_No,APOS_Billing.POS_Code,APOS_Billing.Date,APOS_Billing.Item_Code,APOS_Billing.Item_Rate,APOS_Billing.MRP,APOS_BillPrint.VAT,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.Rate, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_Billing.Discount_Percentage, APOS_Billing.Discount AS Expr1,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_BillPrint.SubTotal As Expr4,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt,APOS_BillPrint.Round_Value, APOS_BillPrint.Taxable_Amt,APOS_BillPrint.Discount,APOS_BillPrint.Sale_Person,APOS_BillPrint.Tender_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Amount,APOS_BillPrint.Date As Expr3,APOS_BillPrint.Billing_Time,APOS_BillPrint.Sett_Mode,APOS_BillPrint.Sett_BillAmt,APOS_Customer.Title,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City,APOS_Customer.Cust_State,APOS_Customer.Cust_StateCode,APOS_Customer.Cust_Country,APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_TINNO,APOS_Customer.Cust_GRT,APOS_BillPrint.RCM,APOS_BillPrint.Special_DiscAmt,APOS_BillPrint.PointAmt_Discount FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code  where APOS_Billing.ITYPE<>'N' and APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.POS_Code=@POSCode and APOS_BillPrint.Date between Convert(DateTime,@FrmDt,103) and Convert(DateTime,@ToDt,103) and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Refund' and APOS_BillPrint.Bill_Status<>'Finished' and APOS_BillPrint.Sett_Type='Bill' and APOS_Customer.Cust_TINNO<>''";
                        // da and dt are fields that each section replaces. The report for a
                        // section must be filled before the next section overwrites them.
                        da = new SqlDataAdapter(squery, con);
                        // Every section builds a new adapter with these same five parameters.
                        // AddWithValue infers the SQL type from each value's runtime type. firm
                        // goes in as whatever type the field holds, and the other four pass
                        // through Convert.ToString first, so they reach the server as nvarchar
                        // text.
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        // session is sent as text. If APOS_BillPrint.Session is numeric, the
                        // server converts the text when it compares the two, so a session value
                        // that is not a number would make the query fail rather than match
                        // nothing.
                        da.SelectCommand.Parameters.AddWithValue("@Session", Convert.ToString(session));
                        // poscode is also sent as text and compared with APOS_BillPrint.POS_Code.
                        // The same value is used in every section, so all five files cover one POS
                        // code.
                        da.SelectCommand.Parameters.AddWithValue("@POSCode", Convert.ToString(poscode));
                        // Style 103 in the query parses these strings as dd/mm/yyyy, so frmdt and
                        // todt must be in that form or Convert fails with a SqlException. BETWEEN
                        // includes both ends. A Date that carries a time on the last day is
                        // therefore missed unless todt already covers it.
                        da.SelectCommand.Parameters.AddWithValue("@FrmDt", Convert.ToString(frmdt));
                        // The same todt string that ends the date range is also pasted into
                        // header, so the period printed by the report is exactly the text used for
                        // filtering.
                        da.SelectCommand.Parameters.AddWithValue("@ToDt", Convert.ToString(todt));
                        // Each section gets a new DataTable, so columns from the previous
                        // section's query never carry over into this one.
                        dt = new DataTable();
                        // Fill runs the query on con and loads every matching row. If no bill
                        // matches, dt is left with the selected columns and no rows, and the
                        // section still goes on to export and rewrite its file.
                        da.Fill(dt);
                        // A separate ReportDocument is used for each section. It holds the loaded
                        // .rpt, its data and its parameter values until Export.
                        ReportDocument sr = new ReportDocument();
                        // reportpath is joined directly to the file name, so it must end with a
                        // path separator. The .rpt must define FIRM and HEADER parameters, or
                        // SetParameterValue throws.
                        sr.Load(reportpath + "GSTB2BCSV.rpt");
                        // SetDataSource comes after Load because it binds dt to the report that
                        // Load opened. The report sees the columns under the names the query gives
                        // them, including the Expr aliases.
                        sr.SetDataSource(dt);
                        // firm is passed as it stands, without conversion, so its type has to be
                        // one that the FIRM parameter declared in the .rpt accepts.
                        sr.SetParameterValue("FIRM", firm);
                        // The HEADER value is taken now. Reassigning the header field for the next
                        // section does not change what this report already holds.
                        sr.SetParameterValue("HEADER", header);
                        // Does nothing if the folder already exists. The same call is repeated
                        // before each section, so any one section can be moved without losing it.
                        Directory.CreateDirectory(path);
                        // path is joined directly to the CSV name, so it must end with a
                        // separator. For example, a path of "C:\GST\" gives "C:\GST\B2B.csv".
                        getpath = path;
                        // A static factory on ExportOptions. The object it returns carries nothing
                        // but the target file name set below.
                        DiskFileDestinationOptions diskOpt = ExportOptions.CreateDiskFileDestinationOptions();
                        ExportOptions CrExportOptions =  new ExportOptions();
                        // A fresh CSV options object with none of its properties changed.
                        // Separator, quoting and similar choices are whatever the report engine
                        // uses by default.
                        CharacterSeparatedValuesFormatOptions csvFormatOpt =  new CharacterSeparatedValuesFormatOptions();
                        // This replaces the new ExportOptions with the report's own options
                        // object, so the settings below apply to sr itself when it exports.
                        CrExportOptions = sr.ExportOptions;
                        {
                            // CSV format and the CSV options object on the next line go together;
                            // the export reads both from the report's options.
                            CrExportOptions.ExportFormatType = ExportFormatType.CharacterSeparatedValues;
                            CrExportOptions.ExportFormatOptions = csvFormatOpt;
                            // DiskFile sends the result to a file. The name of that file comes
                            // only from diskOpt.
                            CrExportOptions.ExportDestinationType = ExportDestinationType.DiskFile;
                            // Export overwrites any B2B.csv left from an earlier run.
                            diskOpt.DiskFileName = getpath + "B2B.csv";
                            // Without these destination options the DiskFile export would have no
                            // file name to write to.
                            CrExportOptions.ExportDestinationOptions = diskOpt;
                        }
                        // Export blocks until B2B.csv is written, so the file is complete when it
                        // is read back just below.
                        sr.Export(CrExportOptions);

                        // FileInfo resolves the full path of the file just exported. Its FullName
                        // is used for both the read and the rewrite that follow.
                        FileInfo file = new FileInfo(getpath+ "B2B.csv");
                        // Each line is split on every comma, including commas inside quoted
                        // fields. Line 68 joins the pieces again with the same comma, so every
                        // exported line comes back unchanged, and the only new content is the
                        // header row.
                        var Newdata = File.ReadAllLines(file.FullName).Select(x => x.Split(',').ToList()).ToList();

                        // Skip(0) keeps every exported line, so all rows the report emitted remain
                        // below the inserted header.
                        var csvWithoutHeader = Newdata.Skip(0).ToList();
                        // These 11 names become the first line, above whatever the report wrote.
                        // If the report's columns change, this list has to change with them. An
                        // empty export yields a file holding just this row.
                        csvWithoutHeader.Insert(0, new List<string>(){"GSTIN/UIN of Recipient" ,"Invoice No" ,"Invoice Date" ,"Invoice Value" ,"Place of Supply" ,"Reverse Charge" ,"Invoice Type" ,"E-Commerce GSTIN" ,"Rate" ,"Taxable Value" ,"Cess"});

                        // WriteAllLines replaces the whole file with the header followed by the
                        // original lines.
                        File.WriteAllLines(file.FullName, csvWithoutHeader.Select(x => string.Join(",", x)));

                        // The B2CL section repeats the B2B steps with its own query, report and
                        // header row. header now changes, but the B2B report has already exported
                        // with its own text.
                        header = "SUMMARY FOR B2CL FROM " +frmdt + " TO " + todt;
                        // Same columns and joins as the B2B query, but without RCM and Cust_GRT,
                        // plus a condition on Amount and a negated TIN condition. The B2CL report
                        // and its 7-column header rely on this column set.
                        string squery1 = "SELECT APOS_Billing.Bill_No,APOS_Billing.POS_Code,APOS_Billing.Date,APOS_Billing.Item_Code,APOS_Billing.Item_Rate,APOS_Billing.MRP,APOS_BillPrint.VAT,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.Rate, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_Billing.Discount_Percentage, APOS_Billing.Discount AS Expr1,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_BillPrint.SubTotal As Expr4,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt,APOS_BillPrint.Round_Value, APOS_BillPrint.Taxable_Amt,APOS_BillPrint.Discount,APOS_BillPrint.Sale_Person,APOS_BillPrint.Tender_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Amount,APOS_BillPrint.Date As Expr3,APOS_BillPrint.Billing_Time,APOS_BillPrint.Sett_Mode,APOS_BillPrint.Sett_BillAmt,APOS_Customer.Title,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City,APOS_Customer.Cust_State,APOS_Customer.Cust_StateCode,APOS_Customer.Cust_Country,APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_TINNO,APOS_BillPrint.Special_DiscAmt,APOS_BillPrint.PointAmt_Discount FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code  where APOS_Billing.ITYPE<>'N' and APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.POS_Code=@POSCode and APOS_BillPrint.Date between Convert(DateTime,@FrmDt,103) and Convert(DateTime,@ToDt,103) and Cast(APOS_BillPrint.Amount as money)>250000 and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Refund' and APOS_BillPrint.Bill_Status<>'Finished' and APOS_BillPrint.Sett_Type='Bill' and NOT(APOS_Customer.Cust_TINNO)<>''";
                        // Because NOT binds more loosely than <> in T-SQL, the query's
                        // NOT(Cust_TINNO)<>'' reads as NOT (Cust_TINNO <> ''). Only customers
                        // whose TIN is exactly '' pass, and a NULL TIN leaves the test unknown,
                        // which drops the row. The amount test keeps bills whose Amount, read as
                        // money, is above 250000. For example, 300000 is kept and 250000 is not.
                        da = new SqlDataAdapter(squery1, con);
                        // The adapter is new, so the old adapter's parameters are dropped and the
                        // same five names can be added again without a clash.
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        da.SelectCommand.Parameters.AddWithValue("@Session", Convert.ToString(session));
                        da.SelectCommand.Parameters.AddWithValue("@POSCode", Convert.ToString(poscode));
                        // The same dd/mm/yyyy strings as in B2B, so every section filters on one
                        // range.
                        da.SelectCommand.Parameters.AddWithValue("@FrmDt", Convert.ToString(frmdt));
                        da.SelectCommand.Parameters.AddWithValue("@ToDt", Convert.ToString(todt));
                        dt = new DataTable();
                        // If the date strings do not match style 103, the SqlException surfaces at
                        // the first Fill, in B2B, before any file is written. Once B2B has passed,
                        // a failure here leaves B2B.csv already rewritten with its header.
                        da.Fill(dt);
                        // A new ReportDocument for this section. The B2B report object is not
                        // reused.
                        ReportDocument ss = new ReportDocument();
                        // GSTB2CLCSV.rpt takes only FIRM and HEADER. The GSTIN parameter is set
                        // only for the B2CS and HSN reports.
                        ss.Load(reportpath + "GSTB2CLCSV.rpt");
                        // dt now refers to the table filled just above, and this report is bound
                        // to it.
                        ss.SetDataSource(dt);
                        ss.SetParameterValue("FIRM", firm);
                        ss.SetParameterValue("HEADER", header); 
                        Directory.CreateDirectory(path);
                        // getpath is set from path again before every file name is built. path
                        // does not change inside this method, so all five files end up in the same
                        // folder.
                        getpath = path;
                        DiskFileDestinationOptions diskOptss = ExportOptions.CreateDiskFileDestinationOptions();
                        ExportOptions CrExportOptionss =  new ExportOptions();
                        CharacterSeparatedValuesFormatOptions csvFormatOptss =  new CharacterSeparatedValuesFormatOptions();
                        // As in B2B, the settings below are written onto the B2CL report's own
                        // options object.
                        CrExportOptionss = ss.ExportOptions;
                        {
                            CrExportOptionss.ExportFormatType = ExportFormatType.CharacterSeparatedValues;
                            CrExportOptionss.ExportFormatOptions = csvFormatOptss;
                            CrExportOptionss.ExportDestinationType = ExportDestinationType.DiskFile;
                            // Written to the same folder as B2B.csv. The name must stay
                            // "B2CL.csv", because line 100 reads the file back by that name.
                            diskOptss.DiskFileName = getpath + "B2CL.csv";
                            CrExportOptionss.ExportDestinationOptions = diskOptss;
                        }
                        // Export overwrites any B2CL.csv left from an earlier run.
                        ss.Export(CrExportOptionss);

                        FileInfo filess = new FileInfo(getpath + "B2CL.csv");
                        // Splitting and rejoining on the same comma gives back each line as it
                        // was. For example, a line a,"b,c",d splits into four pieces and joins
                        // back to exactly that text.
                        var Newdataa = File.ReadAllLines(filess.FullName).Select(x => x.Split(',').ToList()).ToList();

                        // Skip(0).ToList() makes a new list holding every exported line in order,
                        // so the Insert below works on that copy.
                        var csvWithoutHeadre = Newdataa.Skip(0).ToList();
                        // Seven headings, matching the columns the B2CL report emits.
                        csvWithoutHeadre.Insert(0, new List<string>(){"Invoice No" ,"Invoice Date" ,"Invoice Value" ,"Place of Supply" ,"Rate" ,"Taxable Value" ,"Cess"});

                        // The file is rewritten before the B2CS query runs, so a later failure
                        // still leaves B2CL.csv with its header row.
                        File.WriteAllLines(filess.FullName, csvWithoutHeadre.Select(x => string.Join(",", x)));

                        // header is set for B2CS. The B2CL report already holds its own text.
                        header = "SUMMARY FOR B2CS FROM " + frmdt + " TO " +todt;
                        // Same as the B2CL query except that the Amount comparison uses < instead
                        // of >.
                        string squery2 = "SELECT APOS_Billing.Bill_No,APOS_Billing.POS_Code,APOS_Billing.Date,APOS_Billing.Item_Code,APOS_Billing.Item_Rate,APOS_Billing.MRP,APOS_BillPrint.VAT,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.Rate, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_Billing.Discount_Percentage, APOS_Billing.Discount AS Expr1,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_BillPrint.SubTotal As Expr4,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt,APOS_BillPrint.Round_Value, APOS_BillPrint.Taxable_Amt,APOS_BillPrint.Discount,APOS_BillPrint.Sale_Person,APOS_BillPrint.Tender_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Amount,APOS_BillPrint.Date As Expr3,APOS_BillPrint.Billing_Time,APOS_BillPrint.Sett_Mode,APOS_BillPrint.Sett_BillAmt,APOS_Customer.Title,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City,APOS_Customer.Cust_State,APOS_Customer.Cust_StateCode,APOS_Customer.Cust_Country,APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_TINNO,APOS_BillPrint.Special_DiscAmt,APOS_BillPrint.PointAmt_Discount FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code  where APOS_Billing.ITYPE<>'N' and APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.POS_Code=@POSCode and APOS_BillPrint.Date between Convert(DateTime,@FrmDt,103) and Convert(DateTime,@ToDt,103) and Cast(APOS_BillPrint.Amount as money)<250000 and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Refund' and APOS_BillPrint.Bill_Status<>'Finished' and APOS_BillPrint.Sett_Type='Bill' and NOT(APOS_Customer.Cust_TINNO)<>''";
                        // The TIN test is the same as for B2CL, but Amount must be below 250000. A
                        // bill of 120000 lands here, one of 300000 lands in B2CL, and a bill of
                        // exactly 250000 matches neither.
                        da = new SqlDataAdapter(squery2, con);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        da.SelectCommand.Parameters.AddWithValue("@Session", Convert.ToString(session));
                        da.SelectCommand.Parameters.AddWithValue("@POSCode", Convert.ToString(poscode));
                        da.SelectCommand.Parameters.AddWithValue("@FrmDt", Convert.ToString(frmdt));
                        da.SelectCommand.Parameters.AddWithValue("@ToDt", Convert.ToString(todt));
                        dt = new DataTable();
                        // The B2CS rows are loaded into a new table, and dt now points at it.
                        da.Fill(dt);
                        ReportDocument srr = new ReportDocument();
                        // The report is loaded from the same reportpath folder as the other four
                        // reports, with the same rule that reportpath ends in a separator.
                        srr.Load(reportpath + "GSTB2CSCSV.rpt");
                        srr.SetDataSource(dt);
                        srr.SetParameterValue("FIRM", firm);
                        srr.SetParameterValue("HEADER", header);
                        // Only the B2CS and HSN reports receive the GSTIN parameter, so their .rpt
                        // files must declare it.
                        srr.SetParameterValue("GSTIN", TIN); 
                        Directory.CreateDirectory(path);
                        // Same folder as the earlier files.
                        getpath = path;
                        DiskFileDestinationOptions diskOptt = ExportOptions.CreateDiskFileDestinationOptions();
                        ExportOptions CrExportOptiont =  new ExportOptions();
                        CharacterSeparatedValuesFormatOptions csvFormatOpts= new CharacterSeparatedValuesFormatOptions();
                        // The settings below go onto the B2CS report's own options object.
                        CrExportOptiont = srr.ExportOptions;
                        {
                            CrExportOptiont.ExportFormatType = ExportFormatType.CharacterSeparatedValues;
                            CrExportOptiont.ExportFormatOptions = csvFormatOpts;
                            CrExportOptiont.ExportDestinationType = ExportDestinationType.DiskFile;
                            // B2CS.csv is overwritten if it already exists.
                            diskOptt.DiskFileName = getpath + "B2CS.csv";
                            CrExportOptiont.ExportDestinationOptions = diskOptt;
                        }
                        // The export finishes before the file is read back on the next lines.
                        srr.Export(CrExportOptiont);

                        FileInfo filet = new FileInfo(getpath + "B2CS.csv");
                        var Newdatat = File.ReadAllLines(filet.FullName).Select(x => x.Split(',').ToList()).ToList();

                        // A copy of every exported line, in order, ready to take the header.
                        var csvWithoutHeadret = Newdatat.Skip(0).ToList();
                        // Five headings for the B2CS summary rows.
                        csvWithoutHeadret.Insert(0, new List<string>(){"Type" ,"Place of Supply" ,"Rate" ,"Taxable Value" ,"Cess"});

                        // The five headings go on top, and the report's own lines follow
                        // unchanged.
                        File.WriteAllLines(filet.FullName, csvWithoutHeadret.Select(x => string.Join(",", x)));

                        // header is set for HSN, the only bill section without a TIN test.
                        header = "SUMMARY FOR HSN FROM " +frmdt + " TO " + todt;
                        // The HSN section has no condition on Cust_TINNO, so it covers bills from
                        // every customer. Its inner joins to APOS_PurchaseMaster on Item_Code,
                        // Location and Firm, to APOS_SaleInfo and to APOS_Item_Master drop any
                        // bill line that has no match in those tables. The same item can repeat
                        // across locations, and the join keeps one row per matching pair.
                        string squery3 = "SELECT APOS_Billing.Bill_No,APOS_Billing.POS_Code,APOS_Billing.Date,APOS_Billing.Item_Code,APOS_Billing.Item_Rate,APOS_Billing.MRP,APOS_BillPrint.VAT,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.Rate, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_PurchaseMaster.HSN, APOS_PurchaseMaster.UOM,APOS_SaleInfo.Background_Image,APOS_SaleInfo.Company_Name,APOS_Billing.Discount_Percentage, APOS_Billing.Discount AS Expr1,APOS_Item_Master.Rate AS Expr5,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_BillPrint.SubTotal As Expr4,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt,APOS_BillPrint.Round_Value, APOS_BillPrint.Taxable_Amt,APOS_BillPrint.Discount,APOS_BillPrint.Sale_Person,APOS_BillPrint.Tender_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Amount,APOS_BillPrint.Date As Expr3,APOS_BillPrint.Billing_Time,APOS_BillPrint.Sett_Mode,APOS_BillPrint.Sett_BillAmt,APOS_SaleInfo.Company_Code,APOS_SaleInfo.Bill_Header,APOS_SaleInfo.Bill_Footer,APOS_SaleInfo.Other_Info,APOS_Customer.Title,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City,APOS_Customer.Cust_State,APOS_Customer.Cust_StateCode,APOS_Customer.Cust_Country,APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_TINNO,APOS_BillPrint.Special_DiscAmt,APOS_BillPrint.PointAmt_Discount,APOS_PurchaseMaster.Pair,APOS_PurchaseMaster.Carton FROM APOS_Billing INNER JOIN APOS_PurchaseMaster ON APOS_Billing.Item_Code = APOS_PurchaseMaster.Item_Code  and APOS_Billing.Location=APOS_PurchaseMaster.Location and APOS_Billing.Firm=APOS_PurchaseMaster.Firm INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm INNER JOIN APOS_SaleInfo ON APOS_Billing.POS_Code=APOS_SaleInfo.POS_Code and APOS_Billing.Firm=APOS_SaleInfo.Firm Inner Join APOS_Item_Master on APOS_Billing.Item_Code=APOS_Item_Master.Item_Code and APOS_Billing.POS_Code=APOS_Item_Master.POS_Code Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code  where APOS_Billing.ITYPE<>'N' and APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.POS_Code=@POSCode and APOS_BillPrint.Date between Convert(DateTime,@FrmDt,103) and Convert(DateTime,@ToDt,103) and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Refund' and APOS_BillPrint.Bill_Status<>'Finished' and APOS_BillPrint.Sett_Type='Bill'";
                        da = new SqlDataAdapter(squery3, con);
                        // The HSN query also keeps the inner join on APOS_Customer, so a bill
                        // whose Cust_Code has no customer row is missing from HSN too.
                        // APOS_SaleInfo is joined on POS_Code and Firm only, so two SaleInfo rows
                        // for the same POS and firm would repeat every bill line in dt.
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        da.SelectCommand.Parameters.AddWithValue("@Session", Convert.ToString(session));
                        da.SelectCommand.Parameters.AddWithValue("@POSCode", Convert.ToString(poscode));
                        da.SelectCommand.Parameters.AddWithValue("@FrmDt", Convert.ToString(frmdt));
                        da.SelectCommand.Parameters.AddWithValue("@ToDt", Convert.ToString(todt));
                        dt = new DataTable();
                        // The HSN rows are loaded, with HSN, UOM and the company columns coming
                        // from the extra joined tables.
                        da.Fill(dt);
                        ReportDocument srn = new ReportDocument();
                        // GSTHSNCSV.rpt needs FIRM, HEADER and GSTIN.
                        srn.Load(reportpath + "GSTHSNCSV.rpt");
                        srn.SetDataSource(dt);
                        srn.SetParameterValue("FIRM", firm);
                        srn.SetParameterValue("HEADER", header);
                        // TIN is read as it stands when the button is clicked, and the same value
                        // goes to the B2CS report.
                        srn.SetParameterValue("GSTIN", TIN);
                        Directory.CreateDirectory(path);
                        // getpath is reset to path, and the folder stays the same as for the
                        // previous files.
                        getpath = path;
                        DiskFileDestinationOptions diskOptn = ExportOptions.CreateDiskFileDestinationOptions();
                        ExportOptions CrExportOptionn =  new ExportOptions();
                        CharacterSeparatedValuesFormatOptions csvFormatOptn=  new CharacterSeparatedValuesFormatOptions();
                        // The settings below go onto the HSN report's own options object.
                        CrExportOptionn = srn.ExportOptions;
                        {
                            CrExportOptionn.ExportFormatType = ExportFormatType.CharacterSeparatedValues;
                            CrExportOptionn.ExportFormatOptions = csvFormatOptn;
                            CrExportOptionn.ExportDestinationType = ExportDestinationType.DiskFile;
                            // HSN.csv is written next to the three files before it and overwritten
                            // if present.
                            diskOptn.DiskFileName = getpath + "HSN.csv";
                            CrExportOptionn.ExportDestinationOptions = diskOptn;
                        }
                        // The export finishes before HSN.csv is read back.
                        srn.Export(CrExportOptionn);

                        FileInfo filen = new FileInfo(getpath + "HSN.csv");
                        var Newdatan = File.ReadAllLines(filen.FullName).Select(x => x.Split(',').ToList()).ToList();

                        // A copy of the exported lines, in the order the report wrote them.
                        var csvWithoutHeadren = Newdatan.Skip(0).ToList();
                        // Ten headings. IGST, CGST and SGST/UT are separate columns, so the report
                        // must emit them in this order.
                        csvWithoutHeadren.Insert(0, new List<string>() { "HSN Code" ,"Description" ,"UQC" ,"Total Qty" ,"Total Value" ,"Taxable Value" ,"IGST" , "CGST" ,"SGST/UT" ,"Cess"});

                        // After this rewrite, four of the five files are complete with their
                        // header rows.
                        File.WriteAllLines(filen.FullName, csvWithoutHeadren.Select(x => string.Join(",", x)));

                        // header is set for CDNR, the one section that reads the credit tables.
                        header = "SUMMARY FOR CDNR FROM " + frmdt + " TO " + todt;
                        // Credit notes come from APOS_Credit and APOS_CreditPrint, not the billing
                        // tables. Unlike the bill sections, there is no Sett_Type filter and no
                        // Cust_TINNO filter. The same status exclusions apply, and the original
                        // invoice fields OInvoice, OInvDate and OInvAmt are included for the
                        // report.
                        string squery4 = "SELECT  APOS_PurchaseMaster.UOM, APOS_PurchaseMaster.HSN, APOS_CreditPrint.Bill_No, APOS_CreditPrint.Amount, APOS_CreditPrint.SubTotal, APOS_CreditPrint.OInvoice, APOS_Credit.Item_Code, APOS_Credit.Item_Description, APOS_Credit.Quantity, APOS_Credit.SubTotal AS Expr1, APOS_Credit.Discount_Percentage, APOS_Credit.Rate, APOS_Credit.VAT_Percentage, APOS_Credit.Discount, APOS_Credit.Item_Rate, APOS_Credit.VAT, APOS_Credit.Taxable_Amt, APOS_Credit.NonTax_Amt, APOS_Credit.NetAmount, APOS_Credit.Tax_Code, APOS_Credit.VT, APOS_Credit.CessAmt,APOS_Credit.VT_Value, APOS_Credit.ST, APOS_Credit.ST_Value, APOS_Credit.MRP, APOS_CreditPrint.Bill_Status, APOS_CreditPrint.Date, APOS_CreditPrint.OInvDate,APOS_CreditPrint.OInvAmt,APOS_CreditPrint.RID,APOS_CreditPrint.Sett_Mode, APOS_CreditPrint.Round_Value, APOS_CreditPrint.Cust_Code, APOS_Customer.Title, APOS_Customer.Cust_Name, APOS_Customer.Cust_Address, APOS_Customer.Cust_City, APOS_Customer.Cust_Locality, APOS_Customer.Cust_State, APOS_Customer.Cust_StateCode, APOS_Customer.Cust_GRT,APOS_Customer.Cust_CT,APOS_Customer.Cust_StateType,APOS_Customer.Cust_Country, APOS_Customer.Cust_MobileNo, APOS_Customer.Cust_EmailId, APOS_Customer.Cust_Identifier, APOS_Customer.Cust_TINNO FROM APOS_Credit INNER JOIN APOS_PurchaseMaster ON APOS_Credit.Item_Code = APOS_PurchaseMaster.Item_Code  and APOS_Credit.Location=APOS_PurchaseMaster.Location and APOS_Credit.Firm=APOS_PurchaseMaster.Firm INNER JOIN APOS_CreditPrint ON APOS_Credit.Bill_No = APOS_CreditPrint.Bill_No and APOS_Credit.POS_Code=APOS_CreditPrint.POS_Code and APOS_Credit.Session=APOS_CreditPrint.Session and APOS_Credit.Firm=APOS_CreditPrint.Firm INNER JOIN APOS_SaleInfo ON APOS_Credit.POS_Code=APOS_SaleInfo.POS_Code and APOS_Credit.Firm=APOS_SaleInfo.Firm Inner Join APOS_Item_Master on APOS_Credit.Item_Code=APOS_Item_Master.Item_Code and APOS_Credit.POS_Code=APOS_Item_Master.POS_Code Inner Join APOS_Customer on APOS_Credit.Cust_Code=APOS_Customer.Cust_Code  where APOS_Credit.ITYPE<>'N' and APOS_CreditPrint.Firm=@Firm and APOS_CreditPrint.Session=@Session and APOS_CreditPrint.POS_Code=@POSCode and APOS_CreditPrint.Date between Convert(DateTime,@FrmDt,103) and Convert(DateTime,@ToDt,103) and APOS_CreditPrint.Bill_Status<>'Cancelled' and APOS_CreditPrint.Bill_Status<>'Refund' and APOS_CreditPrint.Bill_Status<>'Finished'";
                        // APOS_SaleInfo and APOS_Item_Master are joined here although none of
                        // their columns are selected. They only act as filters that drop credit
                        // lines with no match, and they can repeat a line when more than one row
                        // matches. The filters use APOS_CreditPrint's Firm, Session, POS_Code,
                        // Date and Bill_Status together with APOS_Credit.ITYPE.
                        da = new SqlDataAdapter(squery4, con);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        da.SelectCommand.Parameters.AddWithValue("@Session", Convert.ToString(session));
                        da.SelectCommand.Parameters.AddWithValue("@POSCode", Convert.ToString(poscode));
                        da.SelectCommand.Parameters.AddWithValue("@FrmDt", Convert.ToString(frmdt));
                        da.SelectCommand.Parameters.AddWithValue("@ToDt", Convert.ToString(todt));
                        dt = new DataTable();
                        // The credit-note rows are loaded. Their column set differs from the bill
                        // sections, and GSTR1CDNRCSV.rpt is built against it.
                        da.Fill(dt);
                        ReportDocument se = new ReportDocument();
                        // The report file name carries GSTR1 in front, unlike the other four.
                        se.Load(reportpath + "GSTR1CDNRCSV.rpt");
                        // The report is bound to the credit table just filled.
                        se.SetDataSource(dt);
                        se.SetParameterValue("FIRM", firm);
                        // The CDNR report gets FIRM and HEADER but no GSTIN.
                        se.SetParameterValue("HEADER", header);
                        Directory.CreateDirectory(path);
                        // getpath is reset to path, so CDNR.csv joins the other four files.
                        getpath = path;
                        DiskFileDestinationOptions diskOptse = ExportOptions.CreateDiskFileDestinationOptions();
                        ExportOptions CrExportOptionse =  new ExportOptions();
                        CharacterSeparatedValuesFormatOptions csvFormatOptse =  new CharacterSeparatedValuesFormatOptions();
                        // The settings below go onto the CDNR report's own options object.
                        CrExportOptionse = se.ExportOptions;
                        {
                            CrExportOptionse.ExportFormatType = ExportFormatType.CharacterSeparatedValues;
                            CrExportOptionse.ExportFormatOptions = csvFormatOptse;
                            CrExportOptionse.ExportDestinationType = ExportDestinationType.DiskFile;
                            // CDNR.csv is overwritten if it exists.
                            diskOptse.DiskFileName = getpath + "CDNR.csv";
                            CrExportOptionse.ExportDestinationOptions = diskOptse;
                        }
                        // The export finishes before CDNR.csv is read back.
                        se.Export(CrExportOptionse);

                        FileInfo filese = new FileInfo(getpath + "CDNR.csv");
                        var Newdatae = File.ReadAllLines(filese.FullName).Select(x => x.Split(',').ToList()).ToList();

                        // A copy of every exported line, ready for the 13-column header.
                        var csvWithoutHeadres = Newdatae.Skip(0).ToList();
                        // Thirteen headings, kept exactly as the report layout expects, including
                        // the spelling "Vocuher".
                        csvWithoutHeadres.Insert(0, new List<string>(){"GSTIN/UIN of Recipient" ,"Invoice/Advance Receipt No" ,"Invoice/Advance Receipt Date" ,"Note/Refund Voucher No" ,"Note/Refund Voucher Date" ,"Document Type" ,"Reason for Issuing Document" ,"Place of Supply" ,"Note/Refund Vocuher Value" ,"Rate" ,"Taxable Value" ,"Cess" ,"Pre GST"});

                        // After this line all five CSV files exist in path, each with its header
                        // row. The rewritten files are UTF-8 without a byte order mark, which is
                        // File.WriteAllLines' default, whatever encoding the export used.
                        File.WriteAllLines(filese.FullName, csvWithoutHeadres.Select(x => string.Join(",", x)));
                        // The Log subfolder is created before MCSVICSV runs. It is reached only
                        // after all five CSV files have been written.
                        Directory.CreateDirectory(path + "Log\\");
                       // Runs only when every section above has finished without throwing.
                       MCSVICSV();
                        // The success message appears only after MCSVICSV returns. Any exception
                        // instead shows its own message from the catch blocks.
                        MessageBox.Show("GSTR1 EXPORTED SUCCESSFULLY");

                    } 

                }

                else
                {
                    // Same five sections as the def == "Y" branch. The queries, report files,
                    // parameters and header rows must match it.
                    if (type == "ALL")
                    {
                        // This branch starts again from B2B, with the same header text as the
                        // other branch.
                        header = "SUMMARY FOR B2B FROM " + frmdt + " TO " + todt;
                        // B2B selection: non-empty Cust_TINNO, the same status and Sett_Type
                        // filters, and the same date handling with style 103.
                        string squery = "SELECT APOS_Billing.Bill_No,APOS_Billing.POS_Code,APOS_Billing.Date,APOS_Billing.Item_Code,APOS_Billing.Item_Rate,APOS_Billing.MRP,APOS_BillPrint.VAT,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.Rate, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_Billing.Discount_Percentage, APOS_Billing.Discount AS Expr1,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_BillPrint.SubTotal As Expr4,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt,APOS_BillPrint.Round_Value, APOS_BillPrint.Taxable_Amt,APOS_BillPrint.Discount,APOS_BillPrint.Sale_Person,APOS_BillPrint.Tender_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Amount,APOS_BillPrint.Date As Expr3,APOS_BillPrint.Billing_Time,APOS_BillPrint.Sett_Mode,APOS_BillPrint.Sett_BillAmt,APOS_Customer.Title,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City,APOS_Customer.Cust_State,APOS_Customer.Cust_StateCode,APOS_Customer.Cust_Country,APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_TINNO,APOS_Customer.Cust_GRT,APOS_BillPrint.RCM,APOS_BillPrint.Special_DiscAmt,APOS_BillPrint.PointAmt_Discount FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code  where APOS_Billing.ITYPE<>'N' and APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.POS_Code=@POSCode and APOS_BillPrint.Date between Convert(DateTime,@FrmDt,103) and Convert(DateTime,@ToDt,103) and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Refund' and APOS_BillPrint.Bill_Status<>'Finished' and APOS_BillPrint.Sett_Type='Bill' and APOS_Customer.Cust_TINNO<>''";
                        // As in the other branch, every section builds a new adapter on the shared
                        // con with the same five parameters.
                        da = new SqlDataAdapter(squery, con);
                        // firm is passed without conversion, and the other four values go in as
                        // text.
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        da.SelectCommand.Parameters.AddWithValue("@Session", Convert.ToString(session));
                        da.SelectCommand.Parameters.AddWithValue("@POSCode", Convert.ToString(poscode));
                        da.SelectCommand.Parameters.AddWithValue("@FrmDt", Convert.ToString(frmdt));
                        // todt ends the BETWEEN range and is the same string used in header.
                        da.SelectCommand.Parameters.AddWithValue("@ToDt", Convert.ToString(todt));
                        dt = new DataTable();
                        // A bad date string for style 103 fails here first, before any file is
                        // written in this branch.
                        da.Fill(dt);
                        // sr and the other locals in this branch reuse the names from the first
                        // branch. The two branches are separate scopes, so the names do not clash.
                        ReportDocument sr = new ReportDocument();
                        // GSTB2BCSV.rpt must declare FIRM and HEADER.
                        sr.Load(reportpath + "GSTB2BCSV.rpt");
                        // The B2B table is bound after Load, so the report sees the query's column
                        // names and aliases.
                        sr.SetDataSource(dt);
                        sr.SetParameterValue("FIRM", firm);
                        // HEADER carries the B2B text built at the start of this branch.
                        sr.SetParameterValue("HEADER", header);
                        Directory.CreateDirectory(path);
                        // Files go to path, which has to end with a separator, as in the other
                        // branch.
                        getpath = path;
                        DiskFileDestinationOptions diskOpt = ExportOptions.CreateDiskFileDestinationOptions();
                        ExportOptions CrExportOptions = new ExportOptions();
                        CharacterSeparatedValuesFormatOptions csvFormatOpt = new CharacterSeparatedValuesFormatOptions();
                        // The settings below go onto sr's own options object, as in the other
                        // branch. The new ExportOptions from the line above is not used.
                        CrExportOptions = sr.ExportOptions;
                        {
                            CrExportOptions.ExportFormatType = ExportFormatType.CharacterSeparatedValues;
                            // A CSV options object with its defaults, as in the other branch.
                            CrExportOptions.ExportFormatOptions = csvFormatOpt;
                            CrExportOptions.ExportDestinationType = ExportDestinationType.DiskFile;
                            // path must end with a separator, and export overwrites any earlier
                            // B2B.csv.
                            diskOpt.DiskFileName = getpath + "B2B.csv";
                            CrExportOptions.ExportDestinationOptions = diskOpt;
                        }
                        // Blocks until B2B.csv is complete.
                        sr.Export(CrExportOptions);

                        FileInfo file = new FileInfo(getpath + "B2B.csv");
                        // Splitting and rejoining on commas leaves each line as exported. Only the
                        // header row below is new.
                        var Newdata = File.ReadAllLines(file.FullName).Select(x => x.Split(',').ToList()).ToList();

                        // Skip(0).ToList() copies every exported line, so no report output is lost
                        // under the header.
                        var csvWithoutHeader = Newdata.Skip(0).ToList();
                        // Must match the other branch and the column order of the B2B report.
                        csvWithoutHeader.Insert(0, new List<string>() { "GSTIN/UIN of Recipient", "Invoice No", "Invoice Date", "Invoice Value", "Place of Supply", "Reverse Charge", "Invoice Type", "E-Commerce GSTIN", "Rate", "Taxable Value", "Cess" });

                        // The rewrite puts the header first and the report's lines after it.
                        File.WriteAllLines(file.FullName, csvWithoutHeader.Select(x => string.Join(",", x)));

                        // header is set for B2CL in this branch.
                        header = "SUMMARY FOR B2CL FROM " + frmdt + " TO " + todt;
                        // Same as the B2CL query in the other branch.
                        string squery1 = "SELECT APOS_Billing.Bill_No,APOS_Billing.POS_Code,APOS_Billing.Date,APOS_Billing.Item_Code,APOS_Billing.Item_Rate,APOS_Billing.MRP,APOS_BillPrint.VAT,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.Rate, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_Billing.Discount_Percentage, APOS_Billing.Discount AS Expr1,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_BillPrint.SubTotal As Expr4,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt,APOS_BillPrint.Round_Value, APOS_BillPrint.Taxable_Amt,APOS_BillPrint.Discount,APOS_BillPrint.Sale_Person,APOS_BillPrint.Tender_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Amount,APOS_BillPrint.Date As Expr3,APOS_BillPrint.Billing_Time,APOS_BillPrint.Sett_Mode,APOS_BillPrint.Sett_BillAmt,APOS_Customer.Title,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City,APOS_Customer.Cust_State,APOS_Customer.Cust_StateCode,APOS_Customer.Cust_Country,APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_TINNO,APOS_BillPrint.Special_DiscAmt,APOS_BillPrint.PointAmt_Discount FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code  where APOS_Billing.ITYPE<>'N' and APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.POS_Code=@POSCode and APOS_BillPrint.Date between Convert(DateTime,@FrmDt,103) and Convert(DateTime,@ToDt,103) and Cast(APOS_BillPrint.Amount as money)>250000 and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Refund' and APOS_BillPrint.Bill_Status<>'Finished' and APOS_BillPrint.Sett_Type='Bill' and NOT(APOS_Customer.Cust_TINNO)<>''";
                        // The same T-SQL reading applies as in the other branch. Only customers
                        // whose TIN is exactly '' are kept, with Amount as money above 250000, so
                        // a bill of 300000 is included.
                        da = new SqlDataAdapter(squery1, con);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        da.SelectCommand.Parameters.AddWithValue("@Session", Convert.ToString(session));
                        da.SelectCommand.Parameters.AddWithValue("@POSCode", Convert.ToString(poscode));
                        da.SelectCommand.Parameters.AddWithValue("@FrmDt", Convert.ToString(frmdt));
                        da.SelectCommand.Parameters.AddWithValue("@ToDt", Convert.ToString(todt));
                        dt = new DataTable();
                        // dt now points at the B2CL rows.
                        da.Fill(dt);
                        ReportDocument ss = new ReportDocument();
                        // GSTB2CLCSV.rpt is loaded with FIRM and HEADER only.
                        ss.Load(reportpath + "GSTB2CLCSV.rpt");
                        ss.SetDataSource(dt);
                        ss.SetParameterValue("FIRM", firm);
                        ss.SetParameterValue("HEADER", header);
                        Directory.CreateDirectory(path);
                        // The folder stays the same for every section.
                        getpath = path;
                        DiskFileDestinationOptions diskOptss = ExportOptions.CreateDiskFileDestinationOptions();
                        ExportOptions CrExportOptionss = new ExportOptions();
                        CharacterSeparatedValuesFormatOptions csvFormatOptss = new CharacterSeparatedValuesFormatOptions();
                        // The settings below go onto the B2CL report's own options object.
                        CrExportOptionss = ss.ExportOptions;
                        {
                            CrExportOptionss.ExportFormatType = ExportFormatType.CharacterSeparatedValues;
                            CrExportOptionss.ExportFormatOptions = csvFormatOptss;
                            CrExportOptionss.ExportDestinationType = ExportDestinationType.DiskFile;
                            // Read back by this exact name on line 303.
                            diskOptss.DiskFileName = getpath + "B2CL.csv";
                            CrExportOptionss.ExportDestinationOptions = diskOptss;
                        }
                        // B2CL.csv is complete when this returns.
                        ss.Export(CrExportOptionss);

                        FileInfo filess = new FileInfo(getpath + "B2CL.csv");
                        // Split and rejoin on commas leave each exported line as it was, quoted
                        // commas included.
                        var Newdataa = File.ReadAllLines(filess.FullName).Select(x => x.Split(',').ToList()).ToList();

                        var csvWithoutHeadre = Newdataa.Skip(0).ToList();
                        // The same seven headings as the other branch.
                        csvWithoutHeadre.Insert(0, new List<string>() { "Invoice No", "Invoice Date", "Invoice Value", "Place of Supply", "Rate", "Taxable Value", "Cess" });

                        // B2CL.csv is rewritten before the B2CS query runs.
                        File.WriteAllLines(filess.FullName, csvWithoutHeadre.Select(x => string.Join(",", x)));

                        // header is set for B2CS in this branch.
                        header = "SUMMARY FOR B2CS FROM " + frmdt + " TO " + todt;
                        // Same as the B2CS query in the other branch, differing from B2CL only in
                        // the Amount comparison.
                        string squery2 = "SELECT APOS_Billing.Bill_No,APOS_Billing.POS_Code,APOS_Billing.Date,APOS_Billing.Item_Code,APOS_Billing.Item_Rate,APOS_Billing.MRP,APOS_BillPrint.VAT,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.Rate, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_Billing.Discount_Percentage, APOS_Billing.Discount AS Expr1,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_BillPrint.SubTotal As Expr4,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt,APOS_BillPrint.Round_Value, APOS_BillPrint.Taxable_Amt,APOS_BillPrint.Discount,APOS_BillPrint.Sale_Person,APOS_BillPrint.Tender_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Amount,APOS_BillPrint.Date As Expr3,APOS_BillPrint.Billing_Time,APOS_BillPrint.Sett_Mode,APOS_BillPrint.Sett_BillAmt,APOS_Customer.Title,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City,APOS_Customer.Cust_State,APOS_Customer.Cust_StateCode,APOS_Customer.Cust_Country,APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_TINNO,APOS_BillPrint.Special_DiscAmt,APOS_BillPrint.PointAmt_Discount FROM APOS_Billing INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code  where APOS_Billing.ITYPE<>'N' and APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.POS_Code=@POSCode and APOS_BillPrint.Date between Convert(DateTime,@FrmDt,103) and Convert(DateTime,@ToDt,103) and Cast(APOS_BillPrint.Amount as money)<250000 and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Refund' and APOS_BillPrint.Bill_Status<>'Finished' and APOS_BillPrint.Sett_Type='Bill' and NOT(APOS_Customer.Cust_TINNO)<>''";
                        // Amount must be below 250000 here, so 120000 lands in B2CS, and a bill of
                        // exactly 250000 appears in neither B2CS nor B2CL.
                        da = new SqlDataAdapter(squery2, con);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        da.SelectCommand.Parameters.AddWithValue("@Session", Convert.ToString(session));
                        da.SelectCommand.Parameters.AddWithValue("@POSCode", Convert.ToString(poscode));
                        da.SelectCommand.Parameters.AddWithValue("@FrmDt", Convert.ToString(frmdt));
                        da.SelectCommand.Parameters.AddWithValue("@ToDt", Convert.ToString(todt));
                        dt = new DataTable();
                        // The B2CS rows are loaded into a new table.
                        da.Fill(dt);
                        ReportDocument srr = new ReportDocument();
                        // GSTB2CSCSV.rpt must also declare GSTIN, which is set a few lines down.
                        srr.Load(reportpath + "GSTB2CSCSV.rpt");
                        srr.SetDataSource(dt);
                        srr.SetParameterValue("FIRM", firm);
                        srr.SetParameterValue("HEADER", header);
                        // B2CS and HSN are the only reports given GSTIN here too.
                        srr.SetParameterValue("GSTIN", TIN);
                        Directory.CreateDirectory(path);
                        // getpath is reset to path before the name is built.
                        getpath = path;
                        DiskFileDestinationOptions diskOptt = ExportOptions.CreateDiskFileDestinationOptions();
                        ExportOptions CrExportOptiont = new ExportOptions();
                        CharacterSeparatedValuesFormatOptions csvFormatOpts = new CharacterSeparatedValuesFormatOptions();
                        // The settings below go onto the B2CS report's own options object.
                        CrExportOptiont = srr.ExportOptions;
                        {
                            CrExportOptiont.ExportFormatType = ExportFormatType.CharacterSeparatedValues;
                            CrExportOptiont.ExportFormatOptions = csvFormatOpts;
                            CrExportOptiont.ExportDestinationType = ExportDestinationType.DiskFile;
                            // B2CS.csv is overwritten if present.
                            diskOptt.DiskFileName = getpath + "B2CS.csv";
                            CrExportOptiont.ExportDestinationOptions = diskOptt;
                        }
                        // Finishes writing B2CS.csv before it is read back.
                        srr.Export(CrExportOptiont);

                        FileInfo filet = new FileInfo(getpath + "B2CS.csv");
                        var Newdatat = File.ReadAllLines(filet.FullName).Select(x => x.Split(',').ToList()).ToList();

                        // A copy of every exported line.
                        var csvWithoutHeadret = Newdatat.Skip(0).ToList();
                        csvWithoutHeadret.Insert(0, new List<string>() { "Type", "Place of Supply", "Rate", "Taxable Value", "Cess" });

                        // The five headings go on top of the unchanged report lines.
                        File.WriteAllLines(filet.FullName, csvWithoutHeadret.Select(x => string.Join(",", x)));

                        // header is set for HSN, the bill section without a TIN test.
                        header = "SUMMARY FOR HSN FROM " + frmdt + " TO " + todt;
                        // No TIN filter. The inner joins to the purchase, sale info and item
                        // master tables drop bill lines without matches.
                        string squery3 = "SELECT APOS_Billing.Bill_No,APOS_Billing.POS_Code,APOS_Billing.Date,APOS_Billing.Item_Code,APOS_Billing.Item_Rate,APOS_Billing.MRP,APOS_BillPrint.VAT,APOS_Billing.SubTotal, APOS_Billing.Item_Description, APOS_Billing.Quantity, APOS_Billing.Rate, APOS_Billing.NetAmount,APOS_Billing.ST,APOS_Billing.VT,APOS_Billing.ST_Value,APOS_Billing.VT_Value,APOS_PurchaseMaster.HSN, APOS_PurchaseMaster.UOM,APOS_SaleInfo.Background_Image,APOS_SaleInfo.Company_Name,APOS_Billing.Discount_Percentage, APOS_Billing.Discount AS Expr1,APOS_Item_Master.Rate AS Expr5,APOS_Billing.VAT_Percentage, APOS_Billing.VAT AS Expr2,APOS_Billing.Tax_Code,APOS_BillPrint.SubTotal As Expr4,APOS_Billing.Taxable_Amt AS Expr6, APOS_Billing.NonTax_Amt,APOS_Billing.CessPer,APOS_Billing.CessAmt,APOS_BillPrint.Round_Value, APOS_BillPrint.Taxable_Amt,APOS_BillPrint.Discount,APOS_BillPrint.Sale_Person,APOS_BillPrint.Tender_Amt,APOS_BillPrint.Bal_Amt,APOS_BillPrint.Amount,APOS_BillPrint.Date As Expr3,APOS_BillPrint.Billing_Time,APOS_BillPrint.Sett_Mode,APOS_BillPrint.Sett_BillAmt,APOS_SaleInfo.Company_Code,APOS_SaleInfo.Bill_Header,APOS_SaleInfo.Bill_Footer,APOS_SaleInfo.Other_Info,APOS_Customer.Title,APOS_Customer.Cust_Name,APOS_Customer.Cust_Address,APOS_Customer.Cust_City,APOS_Customer.Cust_State,APOS_Customer.Cust_StateCode,APOS_Customer.Cust_Country,APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_TINNO,APOS_BillPrint.Special_DiscAmt,APOS_BillPrint.PointAmt_Discount,APOS_PurchaseMaster.Pair,APOS_PurchaseMaster.Carton FROM APOS_Billing INNER JOIN APOS_PurchaseMaster ON APOS_Billing.Item_Code = APOS_PurchaseMaster.Item_Code  and APOS_Billing.Location=APOS_PurchaseMaster.Location and APOS_Billing.Firm=APOS_PurchaseMaster.Firm INNER JOIN APOS_BillPrint ON APOS_Billing.Bill_No = APOS_BillPrint.Bill_No and APOS_Billing.POS_Code=APOS_BillPrint.POS_Code and APOS_Billing.Session=APOS_BillPrint.Session and APOS_Billing.Firm=APOS_BillPrint.Firm INNER JOIN APOS_SaleInfo ON APOS_Billing.POS_Code=APOS_SaleInfo.POS_Code and APOS_Billing.Firm=APOS_SaleInfo.Firm Inner Join APOS_Item_Master on APOS_Billing.Item_Code=APOS_Item_Master.Item_Code and APOS_Billing.POS_Code=APOS_Item_Master.POS_Code Inner Join APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code  where APOS_Billing.ITYPE<>'N' and APOS_BillPrint.Firm=@Firm and APOS_BillPrint.Session=@Session and APOS_BillPrint.POS_Code=@POSCode and APOS_BillPrint.Date between Convert(DateTime,@FrmDt,103) and Convert(DateTime,@ToDt,103) and APOS_BillPrint.Bill_Status<>'Cancelled' and APOS_BillPrint.Bill_Status<>'Refund' and APOS_BillPrint.Bill_Status<>'Finished' and APOS_BillPrint.Sett_Type='Bill'";
                        // As in the other branch, the extra inner joins, including the one on
                        // APOS_Customer, drop bill lines without matches and can repeat a line
                        // when more than one row matches.
                        da = new SqlDataAdapter(squery3, con);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        da.SelectCommand.Parameters.AddWithValue("@Session", Convert.ToString(session));
                        da.SelectCommand.Parameters.AddWithValue("@POSCode", Convert.ToString(poscode));
                        da.SelectCommand.Parameters.AddWithValue("@FrmDt", Convert.ToString(frmdt));
                        da.SelectCommand.Parameters.AddWithValue("@ToDt", Convert.ToString(todt));
                        dt = new DataTable();
                        // The HSN rows are loaded, with HSN and UOM taken from
                        // APOS_PurchaseMaster.
                        da.Fill(dt);
                        ReportDocument srn = new ReportDocument();
                        // GSTHSNCSV.rpt needs FIRM, HEADER and GSTIN, all set below.
                        srn.Load(reportpath + "GSTHSNCSV.rpt");
                        srn.SetDataSource(dt);
                        srn.SetParameterValue("FIRM", firm);
                        srn.SetParameterValue("HEADER", header);
                        // TIN is taken from the form field at click time.
                        srn.SetParameterValue("GSTIN", TIN);
                        Directory.CreateDirectory(path);
                        // The folder is the same as for the earlier files.
                        getpath = path;
                        DiskFileDestinationOptions diskOptn = ExportOptions.CreateDiskFileDestinationOptions();
                        ExportOptions CrExportOptionn = new ExportOptions();
                        CharacterSeparatedValuesFormatOptions csvFormatOptn = new CharacterSeparatedValuesFormatOptions();
                        // The settings below go onto the HSN report's own options object.
                        CrExportOptionn = srn.ExportOptions;
                        {
                            CrExportOptionn.ExportFormatType = ExportFormatType.CharacterSeparatedValues;
                            CrExportOptionn.ExportFormatOptions = csvFormatOptn;
                            CrExportOptionn.ExportDestinationType = ExportDestinationType.DiskFile;
                            // HSN.csv is overwritten if present.
                            diskOptn.DiskFileName = getpath + "HSN.csv";
                            CrExportOptionn.ExportDestinationOptions = diskOptn;
                        }
                        // Finishes writing HSN.csv before it is read back.
                        srn.Export(CrExportOptionn);

                        FileInfo filen = new FileInfo(getpath + "HSN.csv");
                        var Newdatan = File.ReadAllLines(filen.FullName).Select(x => x.Split(',').ToList()).ToList();

                        // A copy of the exported lines, in order.
                        var csvWithoutHeadren = Newdatan.Skip(0).ToList();
                        // Same ten headings as the other branch.
                        csvWithoutHeadren.Insert(0, new List<string>() { "HSN Code", "Description", "UQC", "Total Qty", "Total Value", "Taxable Value", "IGST", "CGST", "SGST/UT", "Cess" });

                        // Four files are now complete in this branch.
                        File.WriteAllLines(filen.FullName, csvWithoutHeadren.Select(x => string.Join(",", x)));

                        // header is set for CDNR, read from the credit tables.
                        header = "SUMMARY FOR CDNR FROM " + frmdt + " TO " + todt;
                        // Credit notes, with no Sett_Type or Cust_TINNO filter, as in the other
                        // branch.
                        string squery4 = "SELECT  APOS_PurchaseMaster.UOM, APOS_PurchaseMaster.HSN, APOS_CreditPrint.Bill_No, APOS_CreditPrint.Amount, APOS_CreditPrint.SubTotal, APOS_CreditPrint.OInvoice, APOS_Credit.Item_Code, APOS_Credit.Item_Description, APOS_Credit.Quantity, APOS_Credit.SubTotal AS Expr1, APOS_Credit.Discount_Percentage, APOS_Credit.Rate, APOS_Credit.VAT_Percentage, APOS_Credit.Discount, APOS_Credit.Item_Rate, APOS_Credit.VAT, APOS_Credit.Taxable_Amt, APOS_Credit.NonTax_Amt, APOS_Credit.NetAmount, APOS_Credit.Tax_Code, APOS_Credit.VT, APOS_Credit.CessAmt,APOS_Credit.VT_Value, APOS_Credit.ST, APOS_Credit.ST_Value, APOS_Credit.MRP, APOS_CreditPrint.Bill_Status, APOS_CreditPrint.Date, APOS_CreditPrint.OInvDate,APOS_CreditPrint.OInvAmt,APOS_CreditPrint.RID,APOS_CreditPrint.Sett_Mode, APOS_CreditPrint.Round_Value, APOS_CreditPrint.Cust_Code, APOS_Customer.Title, APOS_Customer.Cust_Name, APOS_Customer.Cust_Address, APOS_Customer.Cust_City, APOS_Customer.Cust_Locality, APOS_Customer.Cust_State, APOS_Customer.Cust_StateCode, APOS_Customer.Cust_GRT,APOS_Customer.Cust_CT,APOS_Customer.Cust_StateType,APOS_Customer.Cust_Country, APOS_Customer.Cust_MobileNo, APOS_Customer.Cust_EmailId, APOS_Customer.Cust_Identifier, APOS_Customer.Cust_TINNO FROM APOS_Credit INNER JOIN APOS_PurchaseMaster ON APOS_Credit.Item_Code = APOS_PurchaseMaster.Item_Code  and APOS_Credit.Location=APOS_PurchaseMaster.Location and APOS_Credit.Firm=APOS_PurchaseMaster.Firm INNER JOIN APOS_CreditPrint ON APOS_Credit.Bill_No = APOS_CreditPrint.Bill_No and APOS_Credit.POS_Code=APOS_CreditPrint.POS_Code and APOS_Credit.Session=APOS_CreditPrint.Session and APOS_Credit.Firm=APOS_CreditPrint.Firm INNER JOIN APOS_SaleInfo ON APOS_Credit.POS_Code=APOS_SaleInfo.POS_Code and APOS_Credit.Firm=APOS_SaleInfo.Firm Inner Join APOS_Item_Master on APOS_Credit.Item_Code=APOS_Item_Master.Item_Code and APOS_Credit.POS_Code=APOS_Item_Master.POS_Code Inner Join APOS_Customer on APOS_Credit.Cust_Code=APOS_Customer.Cust_Code  where APOS_Credit.ITYPE<>'N' and APOS_CreditPrint.Firm=@Firm and APOS_CreditPrint.Session=@Session and APOS_CreditPrint.POS_Code=@POSCode and APOS_CreditPrint.Date between Convert(DateTime,@FrmDt,103) and Convert(DateTime,@ToDt,103) and APOS_CreditPrint.Bill_Status<>'Cancelled' and APOS_CreditPrint.Bill_Status<>'Refund' and APOS_CreditPrint.Bill_Status<>'Finished'";
                        // As in the other branch, APOS_SaleInfo and APOS_Item_Master only filter
                        // and may repeat credit lines, since none of their columns are selected.
                        da = new SqlDataAdapter(squery4, con);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        da.SelectCommand.Parameters.AddWithValue("@Session", Convert.ToString(session));
                        da.SelectCommand.Parameters.AddWithValue("@POSCode", Convert.ToString(poscode));
                        da.SelectCommand.Parameters.AddWithValue("@FrmDt", Convert.ToString(frmdt));
                        da.SelectCommand.Parameters.AddWithValue("@ToDt", Convert.ToString(todt));
                        dt = new DataTable();
                        // The credit-note rows are loaded into a new table.
                        da.Fill(dt);
                        ReportDocument se = new ReportDocument();
                        // The CDNR report file carries the GSTR1 prefix and gets FIRM and HEADER
                        // only.
                        se.Load(reportpath + "GSTR1CDNRCSV.rpt");
                        se.SetDataSource(dt);
                        se.SetParameterValue("FIRM", firm);
                        se.SetParameterValue("HEADER", header);
                        Directory.CreateDirectory(path);
                        // CDNR.csv goes to the same folder as the other four files.
                        getpath = path;
                        DiskFileDestinationOptions diskOptse = ExportOptions.CreateDiskFileDestinationOptions();
                        ExportOptions CrExportOptionse = new ExportOptions();
                        CharacterSeparatedValuesFormatOptions csvFormatOptse = new CharacterSeparatedValuesFormatOptions();
                        // The settings below go onto the CDNR report's own options object.
                        CrExportOptionse = se.ExportOptions;
                        {
                            CrExportOptionse.ExportFormatType = ExportFormatType.CharacterSeparatedValues;
                            CrExportOptionse.ExportFormatOptions = csvFormatOptse;
                            CrExportOptionse.ExportDestinationType = ExportDestinationType.DiskFile;
                            // CDNR.csv is overwritten if present.
                            diskOptse.DiskFileName = getpath + "CDNR.csv";
                            CrExportOptionse.ExportDestinationOptions = diskOptse;
                        }
                        // Finishes writing CDNR.csv before it is read back.
                        se.Export(CrExportOptionse);

                        FileInfo filese = new FileInfo(getpath + "CDNR.csv");
                        var Newdatae = File.ReadAllLines(filese.FullName).Select(x => x.Split(',').ToList()).ToList();

                        // A copy of every exported line for the 13-column header.
                        var csvWithoutHeadres = Newdatae.Skip(0).ToList();
                        // Thirteen headings, identical to the other branch, spelling included.
                        csvWithoutHeadres.Insert(0, new List<string>() { "GSTIN/UIN of Recipient", "Invoice/Advance Receipt No", "Invoice/Advance Receipt Date", "Note/Refund Voucher No", "Note/Refund Voucher Date", "Document Type", "Reason for Issuing Document", "Place of Supply", "Note/Refund Vocuher Value", "Rate", "Taxable Value", "Cess", "Pre GST" });

                        // All five files now carry their header rows, written as UTF-8 without a
                        // byte order mark.
                        File.WriteAllLines(filese.FullName, csvWithoutHeadres.Select(x => string.Join(",", x)));
                        // Must exist before MCSVICSV runs.
                        Directory.CreateDirectory(path + "Log\\");
                        // MCSVICSV takes no arguments, so any state it shares with this method
                        // comes through the form's fields, which now hold the CDNR section's
                        // values: dt holds the credit rows, header holds the CDNR text and getpath
                        // holds path.
                        MCSVICSV();
                        // Shown only if all sections and MCSVICSV completed.
                        MessageBox.Show("GSTR1 EXPORTED SUCCESSFULLY");

                    }
                }
            
    
        }
            catch (SqlException ex)
        {
            // SqlException is caught ahead of the general handler. Its typical causes are bad date
            // strings for style 103 or connection failures. Only the message is shown, and files
            // already written stay on disk.
            MessageBox.Show(ex.Message.ToString());
        }
        catch(Exception ex)
            {
                // Catches report load, parameter and export errors and file I/O errors. The
                // remaining sections are not attempted.
                MessageBox.Show(ex.Message.ToString());
            }
        finally
        {
            // Runs after success or failure. Closing an already closed connection does nothing.
            con.Close();
        }
        }
    }
}
