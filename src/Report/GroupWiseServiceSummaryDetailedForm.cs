/*
 * Builds and shows a Crystal Reports view of completed service entries joined to their service
 * group, in a detailed or a summary layout. The caller fills the filter fields through GETDATA,
 * and the Load handler then reads them. It fetches a credit line and an optional per-POS header
 * from the settings tables, picks one of four queries by layout and by whether a group range was
 * given, and binds the rows and four parameters to a report file. Any exception while loading is
 * shown in a message box and leaves the viewer empty. Escape asks before closing the form.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using CrystalDecisions.CrystalReports.Engine;


namespace POS.Report
{
    public partial class GroupWiseServiceSummaryDetailedForm : Form
    {        
        /// <summary>
        /// Built in the constructor from the DataLAccess connection string; every adapter in Load
        /// runs on it, and the finally block closes it.
        /// </summary>
        SqlConnection con;
        /// <summary>
        /// Reused for each query in Load, so each step overwrites the previous adapter, set or
        /// table.
        /// </summary>
        SqlDataAdapter da;
        DataTable dt;
        DataSet ds;        
        /// <summary>
        /// GETDATA fills these before the form loads, except rphead, active and sno, which Load
        /// sets from the settings tables.
        /// </summary>
        public string fgroup, tgroup, fromdate, todate, reporttype, poscode, session, firm, rphead, active, sno,def;
        DataLAccess dlac = new DataLAccess();
      
        public string header = "";
       
        public GroupWiseServiceSummaryDetailedForm()
        {
            // Called before dlac.SqlCon is read on the next line; the form then opens its own
            // SqlConnection from that string.
            dlac.CreateConnection();
            con = new SqlConnection(dlac.SqlCon.ConnectionString);        
            InitializeComponent();
        }

        /// <summary>
        /// Must be called before the form is shown, because the Load handler reads every field set
        /// here; if it is not, reporttype is null, ToUpper throws at the first step of Load and the
        /// error appears in a message box. Combo texts are trimmed, so a blank box gives an empty
        /// string, which Load treats as no group filter.
        /// </summary>
        public void GETDATA(ComboBox cmbPOS,ComboBox cmbfgrp, ComboBox cmbtgrp, string fdt,string tdt,ComboBox cmbreporttype,string ssn,string fm,string pdef)
        {
            poscode = cmbPOS.Text.Trim();
            fgroup = cmbfgrp.Text.Trim();
            tgroup = cmbtgrp.Text.Trim();
            fromdate = fdt;
            todate = tdt;
            reporttype = cmbreporttype.Text.Trim();
            session = ssn;
            firm = fm;
            def = pdef;
        }

        private void GroupWiseServiceSummaryDetailedFormcs_Load(object sender, EventArgs e)
        {
            try
            {
                // Replaces the designer title; for example the type "Summary" gives "GROUP WISE
                // SERVICE SUMMARY REPORT".
                this.Text = "GROUP WISE SERVICE " + reporttype.ToUpper() + " REPORT";

                // Only the first admin row is used; its CPrintText becomes the SNO credit line
                // passed to the report.
                string query = ("select Office_PhoneNo,CPrintText from PCS_INFO where User_Level='Admin'");
                da = new SqlDataAdapter(query, con);
                ds = new DataSet();
                da.Fill(ds, "PCS_INFO");
                if (ds.Tables["PCS_INFO"].Rows.Count > 0)
                {
                    // A null or empty CPrintText gives an empty string, so an admin row with no
                    // text prints no credit line; the fixed fallback below applies only when no
                    // admin row exists.
                    sno = string.IsNullOrEmpty(ds.Tables["PCS_INFO"].Rows[0]["CPrintText"].ToString()) == true ? "" : (ds.Tables["PCS_INFO"].Rows[0]["CPrintText"].ToString());
                }
                else
                {
                    sno = "Developed by ExampleSoft-0000000000";
                }
                // Per-POS switch for the custom header; a missing row counts as off, and poscode
                // ?? "" keeps the parameter value from being null.
                string query1 = ("select Active from APOS_ARAttributes where POS_Code=@POS_Code and Attributes='Service Summary Report'");
                da = new SqlDataAdapter(query1, con);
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
                // Case-sensitive match on the text form of Active; a bit column reads back as
                // "True" or "False", and any other value leaves the header blank.
                if (active == "True")
                {
                    // Only the first header row for the POS is used.
                    string query2 = ("select Report_Header from APOS_AllHeader where POS_Code=@POS_Code");
                    da = new SqlDataAdapter(query2, con);
                    da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode ?? "");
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
                // Dates go into the heading as the caller passed them, before they are parsed; for
                // example "Detailed" with dates d1 and d2 gives "GROUP WISE SERVICE DETAILED FROM
                // d1 TO d2".
                header = "GROUP WISE SERVICE " + reporttype.ToUpper() + " FROM " + fromdate + " TO " + todate;
                // Ordinal, case-sensitive comparison: only the exact text "Detailed" picks the
                // detailed report file, and any other type, such as "Summary" or "detailed", falls
                // to the summary branch.
                if (reporttype.Equals("Detailed"))
                {
                    // If either end of the group range is blank, the group filter is dropped and
                    // all groups are reported, not just the one that was given.
                    if (String.IsNullOrEmpty(fgroup) || String.IsNullOrEmpty(tgroup))
                    { 
                        // Rows come only from entries marked Completed in the given session and
                        // firm; the inner join drops entries whose Service has no match in
                        // AUTO_Service, and BETWEEN includes both end dates.
                        string query3 = "SELECT AUTO_EMPINCENTIVE.Service,  AUTO_EMPINCENTIVE.Sale_Amt,  AUTO_EMPINCENTIVE.Staff,  AUTO_EMPINCENTIVE.BookingDate,  AUTO_EMPINCENTIVE.Date,  AUTO_EMPINCENTIVE.OJNo,  AUTO_EMPINCENTIVE.Session,  AUTO_EMPINCENTIVE.POS_Code,  AUTO_EMPINCENTIVE.Firm,  AUTO_EMPINCENTIVE.Discount_Amt,  AUTO_EMPINCENTIVE.Incentive,  AUTO_EMPINCENTIVE.Employee_Id,  AUTO_EMPINCENTIVE.ServiceType,  AUTO_EMPINCENTIVE.Type,  AUTO_EMPINCENTIVE.NTAMT, AUTO_EMPINCENTIVE.NoService,AUTO_Service.ServiceGroup,AUTO_Service.ServiceCategory FROM AUTO_EMPINCENTIVE INNER JOIN AUTO_Service on AUTO_EMPINCENTIVE.Service=AUTO_Service.Service WHERE AUTO_EMPINCENTIVE.Date between @FRMDATE and @TODATE and AUTO_EMPINCENTIVE.OJStatus=@OJStatus and AUTO_EMPINCENTIVE.Session=@Session and AUTO_EMPINCENTIVE.Firm=@Firm";
                        da = new SqlDataAdapter(query3, con);
                        // Convert.ToDateTime parses with the current culture; text it cannot read
                        // throws a FormatException, which the general catch shows.
                        da.SelectCommand.Parameters.AddWithValue("@FRMDATE", Convert.ToDateTime(fromdate));
                        da.SelectCommand.Parameters.AddWithValue("@TODATE", Convert.ToDateTime(todate));
                        da.SelectCommand.Parameters.AddWithValue("@OJStatus", "Completed");
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt =new DataTable();
                        // Fill opens the connection itself when it is closed and returns it to
                        // that state afterwards.
                        da.Fill(dt);
                        ReportDocument rdoc = new ReportDocument();
                        // The layout comes from a fixed local path; the columns of dt must match
                        // the fields the report file expects, and each parameter name set below
                        // must exist in it, or the call throws and the error is shown.
                        rdoc.Load(@"C:\SLNREPORTS\GroupWiseServiceDetailedReport.rpt");
                        rdoc.SetDataSource(dt);
                        rdoc.SetParameterValue("RPHEAD", rphead);
                        rdoc.SetParameterValue("FIRM", firm);
                        rdoc.SetParameterValue("Header", header);
                        rdoc.SetParameterValue("SNO", sno);
                        // Assigning the source makes the viewer render the report.
                        crystalReportViewer1.ReportSource = rdoc;
                    }
                    else
                    {
                        // Same columns and filters as the blank-range query plus a string range on
                        // ServiceGroup, so groups compare by the database collation and a
                        // from-group that sorts after the to-group returns no rows.
                        string query4 = "SELECT AUTO_EMPINCENTIVE.Service,  AUTO_EMPINCENTIVE.Sale_Amt,  AUTO_EMPINCENTIVE.Staff,  AUTO_EMPINCENTIVE.BookingDate,  AUTO_EMPINCENTIVE.Date,  AUTO_EMPINCENTIVE.OJNo,  AUTO_EMPINCENTIVE.Session,  AUTO_EMPINCENTIVE.POS_Code,  AUTO_EMPINCENTIVE.Firm,  AUTO_EMPINCENTIVE.Discount_Amt,  AUTO_EMPINCENTIVE.Incentive,  AUTO_EMPINCENTIVE.Employee_Id,  AUTO_EMPINCENTIVE.ServiceType,  AUTO_EMPINCENTIVE.Type,  AUTO_EMPINCENTIVE.NTAMT, AUTO_EMPINCENTIVE.NoService,AUTO_Service.ServiceGroup,AUTO_Service.ServiceCategory FROM AUTO_EMPINCENTIVE INNER JOIN AUTO_Service on AUTO_EMPINCENTIVE.Service=AUTO_Service.Service WHERE AUTO_Service.ServiceGroup between @FRMGROUP and @TOGROUP and AUTO_EMPINCENTIVE.Date between @FRMDATE and @TODATE and AUTO_EMPINCENTIVE.OJStatus=@OJStatus and AUTO_EMPINCENTIVE.Session=@Session and AUTO_EMPINCENTIVE.Firm=@Firm";
                        da = new SqlDataAdapter(query4, con);
                        da.SelectCommand.Parameters.AddWithValue("@FRMGROUP", fgroup);
                        da.SelectCommand.Parameters.AddWithValue("@TOGROUP", tgroup);
                        da.SelectCommand.Parameters.AddWithValue("@FRMDATE", Convert.ToDateTime(fromdate));
                        da.SelectCommand.Parameters.AddWithValue("@TODATE", Convert.ToDateTime(todate));
                        da.SelectCommand.Parameters.AddWithValue("@OJStatus", "Completed");
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        da.Fill(dt);
                        ReportDocument rdoc = new ReportDocument();
                        rdoc.Load(@"C:\SLNREPORTS\GroupWiseServiceDetailedReport.rpt");
                        rdoc.SetDataSource(dt);
                        rdoc.SetParameterValue("RPHEAD", rphead);
                        rdoc.SetParameterValue("FIRM", firm);
                        rdoc.SetParameterValue("Header", header);
                        rdoc.SetParameterValue("SNO", sno);
                        crystalReportViewer1.ReportSource = rdoc;
                    }

                }
                else
                {

                    if (String.IsNullOrEmpty(fgroup) || String.IsNullOrEmpty(tgroup))
                    { 
                        // The summary branches run the same two queries as the detailed ones; only
                        // the report file differs, so any totals come from the summary layout.
                        string query5 = "SELECT AUTO_EMPINCENTIVE.Service,  AUTO_EMPINCENTIVE.Sale_Amt,  AUTO_EMPINCENTIVE.Staff,  AUTO_EMPINCENTIVE.BookingDate,  AUTO_EMPINCENTIVE.Date,  AUTO_EMPINCENTIVE.OJNo,  AUTO_EMPINCENTIVE.Session,  AUTO_EMPINCENTIVE.POS_Code,  AUTO_EMPINCENTIVE.Firm,  AUTO_EMPINCENTIVE.Discount_Amt,  AUTO_EMPINCENTIVE.Incentive,  AUTO_EMPINCENTIVE.Employee_Id,  AUTO_EMPINCENTIVE.ServiceType,  AUTO_EMPINCENTIVE.Type,  AUTO_EMPINCENTIVE.NTAMT, AUTO_EMPINCENTIVE.NoService,AUTO_Service.ServiceGroup,AUTO_Service.ServiceCategory FROM AUTO_EMPINCENTIVE INNER JOIN AUTO_Service on AUTO_EMPINCENTIVE.Service=AUTO_Service.Service WHERE AUTO_EMPINCENTIVE.Date between @FRMDATE and @TODATE and AUTO_EMPINCENTIVE.OJStatus=@OJStatus and AUTO_EMPINCENTIVE.Session=@Session and AUTO_EMPINCENTIVE.Firm=@Firm";
                        da = new SqlDataAdapter(query5, con);
                        da.SelectCommand.Parameters.AddWithValue("@FRMDATE", Convert.ToDateTime(fromdate));
                        da.SelectCommand.Parameters.AddWithValue("@TODATE", Convert.ToDateTime(todate));
                        da.SelectCommand.Parameters.AddWithValue("@OJStatus", "Completed");
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        da.Fill(dt);
                        ReportDocument rdoc = new ReportDocument();
                        rdoc.Load(@"C:\SLNREPORTS\GroupWiseServiceSummaryReport.rpt");
                        rdoc.SetDataSource(dt);
                        rdoc.SetParameterValue("RPHEAD", rphead);
                        rdoc.SetParameterValue("FIRM", firm);
                        rdoc.SetParameterValue("Header", header);
                        rdoc.SetParameterValue("SNO", sno);
                        crystalReportViewer1.ReportSource = rdoc;
                    }
                    else
                    {
                        // Group-range query for the summary layout, with the same parameters as
                        // the detailed range query.
                        string query6 = "SELECT AUTO_EMPINCENTIVE.Service,  AUTO_EMPINCENTIVE.Sale_Amt,  AUTO_EMPINCENTIVE.Staff,  AUTO_EMPINCENTIVE.BookingDate,  AUTO_EMPINCENTIVE.Date,  AUTO_EMPINCENTIVE.OJNo,  AUTO_EMPINCENTIVE.Session,  AUTO_EMPINCENTIVE.POS_Code,  AUTO_EMPINCENTIVE.Firm,  AUTO_EMPINCENTIVE.Discount_Amt,  AUTO_EMPINCENTIVE.Incentive,  AUTO_EMPINCENTIVE.Employee_Id,  AUTO_EMPINCENTIVE.ServiceType,  AUTO_EMPINCENTIVE.Type,  AUTO_EMPINCENTIVE.NTAMT, AUTO_EMPINCENTIVE.NoService,AUTO_Service.ServiceGroup,AUTO_Service.ServiceCategory FROM AUTO_EMPINCENTIVE INNER JOIN AUTO_Service on AUTO_EMPINCENTIVE.Service=AUTO_Service.Service WHERE AUTO_Service.ServiceGroup between @FRMGROUP and @TOGROUP and AUTO_EMPINCENTIVE.Date between @FRMDATE and @TODATE and AUTO_EMPINCENTIVE.OJStatus=@OJStatus and AUTO_EMPINCENTIVE.Session=@Session and AUTO_EMPINCENTIVE.Firm=@Firm";
                        da = new SqlDataAdapter(query6, con);
                        da.SelectCommand.Parameters.AddWithValue("@FRMGROUP",fgroup);
                        da.SelectCommand.Parameters.AddWithValue("@TOGROUP", tgroup);
                        da.SelectCommand.Parameters.AddWithValue("@FRMDATE", Convert.ToDateTime(fromdate));
                        da.SelectCommand.Parameters.AddWithValue("@TODATE", Convert.ToDateTime(todate));
                        da.SelectCommand.Parameters.AddWithValue("@OJStatus", "Completed");
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        da.Fill(dt);
                        ReportDocument rdoc = new ReportDocument();
                        rdoc.Load(@"C:\SLNREPORTS\GroupWiseServiceSummaryReport.rpt");
                        rdoc.SetDataSource(dt);
                        rdoc.SetParameterValue("RPHEAD", rphead);
                        rdoc.SetParameterValue("FIRM", firm);
                        rdoc.SetParameterValue("Header", header);
                        rdoc.SetParameterValue("SNO", sno);
                        crystalReportViewer1.ReportSource = rdoc;
                    }
                }
               
            }
            catch (SqlException ex)
            {
                // Database errors and other errors are shown the same way; the form stays open,
                // and the viewer is empty if the failure came before ReportSource was set.
                MessageBox.Show(ex.Message);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
               // Runs on success and on error, so the shared connection is closed when Load ends;
               // closing an already closed connection does nothing.
               con.Close();
            }
        }

        /// <summary>
        /// Works while the viewer has focus because the designer sets KeyPreview, which routes keys
        /// to the form first.
        /// </summary>
        private void GroupWiseServiceSummaryDetailedForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Only OK closes; Cancel or dismissing the box leaves the form open.
                if (MessageBox.Show("Do You want to Close ?", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                {
                    this.Close();
                }
            }
        }

    }
}
