/*
 * Shows one employee's monthly salary slip in a Crystal Reports viewer. The caller must call DATA
 * before the form is shown, because the Load handler reads only the fields that DATA fills. On
 * load, the form reads the firm's details from AUTO_Firm and a print-text line from PCS_INFO. It
 * then reads the salary row from AUTO_EMPSS for the chosen employee, month and year. Only when
 * that row exists does it load the report file, bind the row and pass all header values as report
 * parameters; any error is shown in a message box.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing.Printing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Microsoft.SqlServer.Server;

namespace POS.Report
{
    public partial class SALARYVOUCHERREPORT : Form
    {
        private SqlConnection mcon;
        /// <summary>
        /// Replaced in the constructor by a connection built from dlac's connection string.
        /// </summary>
        private SqlConnection con = new SqlConnection();
        private SqlDataAdapter da;
        private DataTable dt;
        private DataSet ds;
        private DataLAccess dlac = new DataLAccess();
        private bool printimage=false;
        private string frmdt = "", empname = "", empdesg = "", getmonthnum = "", month = "", year = "", session = "", subfirm = "";
        private string firm = "", sno = "", saltype = "", empcode = "", empsalary = "";
        private string header = "", bheader = "", bfooter = "", otherinfo = "", imagepath = "", csname = "", cstno = "";
        private string cmpname = "", addr = "", addr1 = "", TIN = "", OPHNO = "", admno = "",city="",state="",country="",pincode="",email="";
        public SALARYVOUCHERREPORT()
        {
            // The connection string has to exist before the Load handler runs its queries, so it
            // is copied here rather than in Load.
            dlac.CreateConnection();
            con = new System.Data.SqlClient.SqlConnection(dlac.SqlCon.ConnectionString);
            InitializeComponent();
        }
       
        /// <summary>
        /// Copies values out of the caller's controls at call time, so later edits to those
        /// controls do not change a report that has already been prepared.
        /// </summary>
        public void DATA(string fdt,TextBox partyname,TextBox pcode, string desg, string monnum, ComboBox cmbmonth, ComboBox cmbssn, TextBox txtSalAmount, string type, string ssn, string fm)
        {
            this.frmdt = fdt;
            this.empname = partyname.Text.Trim();
            this.empcode = pcode.Text.Trim();
            this.empdesg = desg;
            // The month is padded to two digits: "3" becomes "03", while "11" stays as it is.
            if (monnum.Length == 1)
            {
                this.getmonthnum ="0"+monnum;
            }
            else
            {
                this.getmonthnum = monnum;
            }
            this.month = cmbmonth.Text.Trim();
            this.year = cmbssn.Text.Trim();
            // A blank or whitespace-only amount becomes "0.00", so EMPSALARY never receives an
            // empty string.
            this.empsalary = !string.IsNullOrEmpty(txtSalAmount.Text.Trim()) ? txtSalAmount.Text.Trim() : "0.00";
            this.saltype = type;
            this.session = ssn;
            this.firm = fm;
        }
        private void SALARYVOUCHERREPORT_Load(object sender, EventArgs e)
        {
            try
            {
                string sqry1 = "select Company_Name,Address,Address1,TIN_No,CST_No,Office_PhoneNo,City,State,Country ,PinCode,Email,CS_Name from AUTO_Firm where Company_Name=@Company_Name";
                da = new SqlDataAdapter(sqry1, con);
                // The firm name from DATA is sent as a parameter, not concatenated into the SQL.
                da.SelectCommand.Parameters.AddWithValue("@Company_Name", firm);
                ds = new DataSet();
                da.Fill(ds, "AUTO_Firm");
                // If no firm matches, the address and contact fields keep their empty initial
                // values and are still passed to the report.
                if (ds.Tables["AUTO_Firm"].Rows.Count > 0)
                {
                    cmpname = ds.Tables["AUTO_Firm"].Rows[0]["Company_Name"].ToString();
                    addr = ds.Tables["AUTO_Firm"].Rows[0]["Address"].ToString();
                    addr1 = ds.Tables["AUTO_Firm"].Rows[0]["Address1"].ToString();
                    TIN = ds.Tables["AUTO_Firm"].Rows[0]["TIN_No"].ToString();
                    // Adds the "ST NO. " prefix only when CST_No has a value, so an empty value
                    // does not print a bare label.
                    this.cstno = string.IsNullOrEmpty(ds.Tables["AUTO_Firm"].Rows[0]["CST_No"].ToString()) ? "" :"ST NO. "+ ds.Tables["AUTO_Firm"].Rows[0]["CST_No"].ToString();
                    OPHNO = ds.Tables["AUTO_Firm"].Rows[0]["Office_PhoneNo"].ToString();
                    city = ds.Tables["AUTO_Firm"].Rows[0]["City"].ToString();
                    state = ds.Tables["AUTO_Firm"].Rows[0]["State"].ToString();
                    country = ds.Tables["AUTO_Firm"].Rows[0]["Country"].ToString();
                    pincode = ds.Tables["AUTO_Firm"].Rows[0]["PinCode"].ToString();
                    email = ds.Tables["AUTO_Firm"].Rows[0]["Email"].ToString();
                    this.csname= ds.Tables["AUTO_Firm"].Rows[0]["CS_Name"].ToString();
                }
                // Only the first Admin row is used, even if several exist.
                string sqry9 = "select Office_PhoneNo,CPrintText from PCS_INFO where User_Level='Admin'";
                da = new SqlDataAdapter(sqry9, con);
                ds = new DataSet();
                da.Fill(ds, "PCS_INFO");
                if (ds.Tables["PCS_INFO"].Rows.Count > 0)
                {
                   // If the Admin row exists but CPrintText is empty, SNO is empty. The fixed text
                   // below is used only when there is no Admin row at all.
                   sno= string.IsNullOrEmpty(ds.Tables["PCS_INFO"].Rows[0]["CPrintText"].ToString()) ? "" : ds.Tables["PCS_INFO"].Rows[0]["CPrintText"].ToString();
               }
                else
                {
                    sno = "Developed by Northwind Softworks-0000000000";
                }
                // Produces text such as "LEDGER OF <name>(<code>)" from the trimmed name and code.
                header = "LEDGER OF " + empname + "(" + empcode + ")";
                // This table becomes the report's data source, so these column names are the
                // fields the report reads.
                string sqry = "select AUTO_EMPSS.SalEmp_Desg,AUTO_EMPSS.SalEmp_BS,AUTO_EMPSS.SalEmp_DA "
                            + ",AUTO_EMPSS.SalEmp_HRA ,AUTO_EMPSS.SalEmp_CA ,AUTO_EMPSS.SalEmp_MA "
                            + ",AUTO_EMPSS.SalEmp_SA ,AUTO_EMPSS.SalEmp_ProTax ,AUTO_EMPSS.SalEmp_TDS "
                            + ",AUTO_EMPSS.SalEmp_EPF,AUTO_EMPSS.SalEmp_ESI,AUTO_EMPSS.SalEmp_Loan"
                            + ",AUTO_EMPSS.SalEmp_GEarning,AUTO_EMPSS.SalEmp_GDeduction,AUTO_EMPSS.SalEmp_NetInHand"
                            + ",AUTO_EMPSS.SalEmp_ChequeNo,AUTO_EMPSS.SalEmp_BankName,AUTO_EMPSS.Sal_Date "
                            + " from AUTO_EMPSS where AUTO_EMPSS.SalEmp_Id=@SalEmp_Id and AUTO_EMPSS.Sal_MonthDigit=@Sal_MonthDigit and AUTO_EMPSS.Sal_Year=@Sal_Year";
                da = new SqlDataAdapter(sqry, con);
                da.SelectCommand.Parameters.AddWithValue("@SalEmp_Id", empcode);
                // Sends the zero-padded month from DATA, so March is matched as "03".
                da.SelectCommand.Parameters.AddWithValue("@Sal_MonthDigit",getmonthnum);
                da.SelectCommand.Parameters.AddWithValue("@Sal_Year", year);
                dt = new DataTable();
                // Fill opens the closed connection itself and closes it again afterwards.
                da.Fill(dt);
                // With no salary row for that month, no report source is set and the viewer stays
                // empty, with no message shown.
                if (dt.Rows.Count > 0)
                {
                    ReportDocument salvoucrpt = new ReportDocument();
                    // The report is loaded from a fixed absolute path, so a missing file throws
                    // and is reported by the general catch.
                    salvoucrpt.Load(@"C:\SLNREPORTS\SALARYSLIPREPORT.rpt");
                    salvoucrpt.SetDataSource((DataTable)dt);
                    // Each name must match a parameter defined in the .rpt file. An unknown name
                    // makes the call throw before the viewer gets a source.
                    salvoucrpt.SetParameterValue("FIRM", firm);
                    salvoucrpt.SetParameterValue("HEADER", header);
                    salvoucrpt.SetParameterValue("ADDRESSL1", addr);
                    salvoucrpt.SetParameterValue("ADDRESSL2", addr1);
                    salvoucrpt.SetParameterValue("CITY", city);
                    salvoucrpt.SetParameterValue("STATE", state);
                    salvoucrpt.SetParameterValue("COUNTRY", country);
                    salvoucrpt.SetParameterValue("PINCODE",pincode);
                    salvoucrpt.SetParameterValue("GSTIN", TIN);
                    salvoucrpt.SetParameterValue("CSTNO",cstno);
                    salvoucrpt.SetParameterValue("OFFICENO", OPHNO);
                    salvoucrpt.SetParameterValue("EMAILID", email);
                    salvoucrpt.SetParameterValue("SNO", sno);
                    salvoucrpt.SetParameterValue("EMPCODE", empcode);
                    salvoucrpt.SetParameterValue("EMPNAME", empname);
                    salvoucrpt.SetParameterValue("EMPDESIG", empdesg);
                    salvoucrpt.SetParameterValue("EMPSALARY", empsalary);
                    salvoucrpt.SetParameterValue("DATE", frmdt);
                    salvoucrpt.SetParameterValue("MONTH", month);
                    salvoucrpt.SetParameterValue("YEAR", year);
                    salvoucrpt.SetParameterValue("SESSION", session);
                    salvoucrpt.SetParameterValue("REPORTHEADER", bheader);
                    crystalReportViewer1.ReportSource = salvoucrpt;
                }
            }
            catch (System.Data.SqlClient.SqlException se)
            {
                // SqlException is caught before the general handler so that database errors are
                // caught on their own; both handlers show only the message text.
                MessageBox.Show(se.Message);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Closing a connection that is already closed does nothing, so this is harmless
                // after Fill has closed it.
                con.Close();
            }
        }
    }
}
