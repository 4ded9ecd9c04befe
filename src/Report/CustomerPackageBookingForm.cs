/*
 * Shows a package booking report in a Crystal Reports viewer. The caller builds the form, calls
 * PACKBOOKDATA to copy the filter values from its own controls into fields, and then shows the
 * form. The Load handler uses those fields to run a parameterized SQL query, fill a DataTable and
 * bind it to one of two .rpt files. Tab text "PB" picks the all-package report, which drops
 * canceled bills. Any other text picks the customer report, which keeps completed bills and
 * narrows to a customer-code range when both codes are given. Esc asks before closing, and Dispose
 * hands the viewer to ShownReport.Release.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;

using CrystalDecisions.CrystalReports.Engine;
namespace POS.Report
{
    public class CustomerPackageBookingForm : Form
    {
        /// <summary>
        /// The constructor replaces this instance with one built from the connection string that
        /// dlac supplies.
        /// </summary>
        SqlConnection con = new SqlConnection();
        SqlDataAdapter da;
        DataSet ds;
        DataTable dt;
        /// <summary>
        /// Used only in the constructor, to get a connection string through CreateConnection and
        /// SqlCon.
        /// </summary>
        DataLAccess dlac = new DataLAccess();
        /// <summary>
        /// PACKBOOKDATA sets these and the Load handler reads them, so PACKBOOKDATA has to run
        /// before the form is shown.
        /// </summary>
        string header = "", formtext, pos, frmcustcode, tocustcode, fromdate, todate, session, firm;
        private IContainer components;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;

        public CustomerPackageBookingForm()
        {
            // Runs before SqlCon.ConnectionString is read on the next line.
            dlac.CreateConnection();
            con = new SqlConnection(dlac.SqlCon.ConnectionString);
            InitializeComponent();
        }
        /// <summary>
        /// Reads the Text of the passed controls at call time, so later edits to those controls do
        /// not change the report. fromdt and todt have to parse with Convert.ToDateTime in the
        /// current culture; otherwise the FormatException is caught in Load and shown as a message.
        /// </summary>
        public void PACKBOOKDATA(string tabtext, ComboBox poscode, TextBox txtfcode,TextBox txttcode, string fromdt, string todt,string ssn,string fm)
        {
            formtext = tabtext;
            pos = poscode.Text;
            frmcustcode = txtfcode.Text;
            tocustcode = txttcode.Text;
            fromdate = fromdt;
            todate = todt;
            session = ssn;
            firm = fm;
        }

        private void CustomerPackageBookingForm_Load(object sender, EventArgs e)
        {
            try
            {
                // An exact, case-sensitive match; any other value, including null, goes to the
                // customer report branch.
                if (formtext == "PB")
                {
                    header = "PACKAGE BOOKING DETAIL BETWEEN " + fromdate + " and " + todate;
                    // The LEFT JOIN keeps packages that have no billing rows, and the "Bill_Status
                    // Is NULL" test stops the WHERE clause from discarding those rows. A package
                    // with several matching billing rows appears once per billing row.
                    string str = "select AUTO_SPECIALPACKAGE.PACKAGENO,AUTO_SPECIALPACKAGE.PACKAGEAMT,AUTO_SPECIALPACKAGE.PAID_AMT,AUTO_SPECIALPACKAGE.BALANCE_AMT,AUTO_SPECIALPACKAGE.SERVICEAMT,AUTO_SPECIALPACKAGE.PCKBOOKINGDATE,AUTO_SPECIALPACKAGE.PCKEXPIRY,APOS_Billing.Item_Rate,APOS_Billing.Quantity,APOS_Billing.Type,APOS_Customer.Cust_Name,APOS_Customer.Cust_MobileNo from AUTO_SPECIALPACKAGE INNER JOIN APOS_Customer " +
                                     "on AUTO_SPECIALPACKAGE.Cust_Code=APOS_Customer.Cust_Code " +
                                     "LEFT JOIN APOS_Billing on AUTO_SPECIALPACKAGE.PACKAGENO=APOS_Billing.BOJPackageNo and AUTO_SPECIALPACKAGE.POS_Code=APOS_Billing.POS_Code and AUTO_SPECIALPACKAGE.SESSION=APOS_Billing.BOJPackageSsn and AUTO_SPECIALPACKAGE.FIRM=APOS_Billing.Firm where AUTO_SPECIALPACKAGE.POS_Code=@POSCode and AUTO_SPECIALPACKAGE.PCKBOOKINGDATE between @FRMPCKBOOKINGDATE and @TOPCKBOOKINGDATE and AUTO_SPECIALPACKAGE.SPACT=@SPACT and (APOS_Billing.Bill_Status<>'Canceled' or APOS_Billing.Bill_Status Is NULL) and AUTO_SPECIALPACKAGE.SESSION=@SESSION and AUTO_SPECIALPACKAGE.FIRM=@FIRM";

                    da = new SqlDataAdapter(str, con);
                    da.SelectCommand.Parameters.AddWithValue("@POSCode", pos);
                    // BETWEEN includes both ends. A date-only string converts to midnight, so if
                    // PCKBOOKINGDATE stores times, bookings later on the last day fall outside the
                    // range.
                    da.SelectCommand.Parameters.AddWithValue("@FRMPCKBOOKINGDATE", Convert.ToDateTime(fromdate));
                    da.SelectCommand.Parameters.AddWithValue("@TOPCKBOOKINGDATE", Convert.ToDateTime(todate));
                    // Only packages whose SPACT flag is "Y" are reported.
                    da.SelectCommand.Parameters.AddWithValue("@SPACT", "Y");
                    da.SelectCommand.Parameters.AddWithValue("@SESSION", session);
                    da.SelectCommand.Parameters.AddWithValue("@FIRM", firm);
                    dt = new DataTable();
                    // Fill opens the closed connection itself and closes it again when done.
                    da.Fill(dt);
                    // With no rows, no report is assigned and the viewer stays blank without any
                    // message.
                    if (dt.Rows.Count > 0)
                    {
                        ReportDocument repodoc = new ReportDocument();
                        // Fixed absolute path; if the file is missing, Load throws and the generic
                        // catch shows the error.
                        repodoc.Load(@"C:\SLNREPORTS\PackageBookingReport.rpt");
                        repodoc.SetDataSource(dt);
                        // HEADER and FIRM must exist as parameters in the .rpt, or
                        // SetParameterValue throws.
                        repodoc.SetParameterValue("HEADER", header);
                        repodoc.SetParameterValue("FIRM", firm);
                        crystalReportViewer1.ReportSource = repodoc;
                    }
                }
                else
                {
                    header = "PACKAGE BOOKING DETAIL BETWEEN " + fromdate + " and " + todate;
                    // If either bound is empty, the customer filter is dropped entirely rather
                    // than applied on one side only.
                    if (string.IsNullOrEmpty(frmcustcode) || string.IsNullOrEmpty(tocustcode))
                    {
                        // Unlike the PB query, this one also selects Cust_Code and keeps only
                        // 'Completed' bills instead of excluding 'Canceled'. Bills with any other
                        // status are filtered out too.
                        string str1 = "select AUTO_SPECIALPACKAGE.Cust_Code,AUTO_SPECIALPACKAGE.PACKAGENO,AUTO_SPECIALPACKAGE.PACKAGEAMT,AUTO_SPECIALPACKAGE.PAID_AMT,AUTO_SPECIALPACKAGE.BALANCE_AMT,AUTO_SPECIALPACKAGE.SERVICEAMT,AUTO_SPECIALPACKAGE.PCKBOOKINGDATE,AUTO_SPECIALPACKAGE.PCKEXPIRY,APOS_Billing.Item_Rate,APOS_Billing.Quantity,APOS_Billing.Type,APOS_Customer.Cust_Name,APOS_Customer.Cust_MobileNo from AUTO_SPECIALPACKAGE INNER JOIN APOS_Customer " +
                                      "on AUTO_SPECIALPACKAGE.Cust_Code=APOS_Customer.Cust_Code " +
                                      "LEFT JOIN APOS_Billing on AUTO_SPECIALPACKAGE.PACKAGENO=APOS_Billing.BOJPackageNo and AUTO_SPECIALPACKAGE.POS_Code=APOS_Billing.POS_Code and AUTO_SPECIALPACKAGE.SESSION=APOS_Billing.BOJPackageSsn and AUTO_SPECIALPACKAGE.FIRM=APOS_Billing.Firm where AUTO_SPECIALPACKAGE.POS_Code=@POSCode and AUTO_SPECIALPACKAGE.PCKBOOKINGDATE between @FRMPCKBOOKINGDATE and @TOPCKBOOKINGDATE and AUTO_SPECIALPACKAGE.SPACT=@SPACT and (APOS_Billing.Bill_Status='Completed' or APOS_Billing.Bill_Status Is NULL) and AUTO_SPECIALPACKAGE.SESSION=@SESSION and AUTO_SPECIALPACKAGE.FIRM=@FIRM";

                        da = new SqlDataAdapter(str1, con);
                        da.SelectCommand.Parameters.AddWithValue("@POSCode", pos);
                        da.SelectCommand.Parameters.AddWithValue("@FRMPCKBOOKINGDATE", Convert.ToDateTime(fromdate));
                        da.SelectCommand.Parameters.AddWithValue("@TOPCKBOOKINGDATE", Convert.ToDateTime(todate));
                        da.SelectCommand.Parameters.AddWithValue("@SPACT", "Y");
                        da.SelectCommand.Parameters.AddWithValue("@SESSION", session);
                        da.SelectCommand.Parameters.AddWithValue("@FIRM", firm);
                        dt = new DataTable();
                        da.Fill(dt);
                        if (dt.Rows.Count > 0)
                        {
                            ReportDocument repodoc = new ReportDocument();
                            repodoc.Load(@"C:\SLNREPORTS\CustomerPackageBookingReport.rpt");
                            repodoc.SetDataSource(dt);
                            repodoc.SetParameterValue("HEADER", header);
                            repodoc.SetParameterValue("FIRM", firm);
                            crystalReportViewer1.ReportSource = repodoc;
                        }
                    }
                    else
                    {
                        // The same query as the branch above, plus an inclusive Cust_Code range;
                        // if the from code sorts after the to code, no rows match.
                        string str1 = "select AUTO_SPECIALPACKAGE.Cust_Code,AUTO_SPECIALPACKAGE.PACKAGENO,AUTO_SPECIALPACKAGE.PACKAGEAMT,AUTO_SPECIALPACKAGE.PAID_AMT,AUTO_SPECIALPACKAGE.BALANCE_AMT,AUTO_SPECIALPACKAGE.SERVICEAMT,AUTO_SPECIALPACKAGE.PCKBOOKINGDATE,AUTO_SPECIALPACKAGE.PCKEXPIRY,APOS_Billing.Item_Rate,APOS_Billing.Quantity,APOS_Billing.Type,APOS_Customer.Cust_Name,APOS_Customer.Cust_MobileNo from AUTO_SPECIALPACKAGE INNER JOIN APOS_Customer " +
                                      "on AUTO_SPECIALPACKAGE.Cust_Code=APOS_Customer.Cust_Code " +
                                      "LEFT JOIN APOS_Billing on AUTO_SPECIALPACKAGE.PACKAGENO=APOS_Billing.BOJPackageNo and AUTO_SPECIALPACKAGE.POS_Code=APOS_Billing.POS_Code and AUTO_SPECIALPACKAGE.SESSION=APOS_Billing.BOJPackageSsn and AUTO_SPECIALPACKAGE.FIRM=APOS_Billing.Firm where AUTO_SPECIALPACKAGE.POS_Code=@POSCode and AUTO_SPECIALPACKAGE.Cust_Code between @FRMCUSTCODE and @TOCUSTCODE and AUTO_SPECIALPACKAGE.PCKBOOKINGDATE between @FRMPCKBOOKINGDATE and @TOPCKBOOKINGDATE and AUTO_SPECIALPACKAGE.SPACT=@SPACT and (APOS_Billing.Bill_Status='Completed' or APOS_Billing.Bill_Status Is NULL) and AUTO_SPECIALPACKAGE.SESSION=@SESSION and AUTO_SPECIALPACKAGE.FIRM=@FIRM";

                        da = new SqlDataAdapter(str1, con);
                        da.SelectCommand.Parameters.AddWithValue("@POSCode", pos);
                        da.SelectCommand.Parameters.AddWithValue("@FRMCUSTCODE", frmcustcode);
                        da.SelectCommand.Parameters.AddWithValue("@TOCUSTCODE", tocustcode);
                        da.SelectCommand.Parameters.AddWithValue("@FRMPCKBOOKINGDATE", Convert.ToDateTime(fromdate));
                        da.SelectCommand.Parameters.AddWithValue("@TOPCKBOOKINGDATE", Convert.ToDateTime(todate));
                        da.SelectCommand.Parameters.AddWithValue("@SPACT", "Y");
                        da.SelectCommand.Parameters.AddWithValue("@SESSION", session);
                        da.SelectCommand.Parameters.AddWithValue("@FIRM", firm);
                        dt = new DataTable();
                        da.Fill(dt);
                        if (dt.Rows.Count > 0)
                        {
                            ReportDocument repodoc = new ReportDocument();
                            repodoc.Load(@"C:\SLNREPORTS\CustomerPackageBookingReport.rpt");
                            repodoc.SetDataSource(dt);
                            repodoc.SetParameterValue("HEADER", header);
                            repodoc.SetParameterValue("FIRM", firm);
                            crystalReportViewer1.ReportSource = repodoc;
                        }
                    }
                }

            }
            catch (SqlException SEx)
            {
                // Both catches only show the message; the form stays open with an empty viewer.
                MessageBox.Show(SEx.Message);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Runs on every path; closing a connection that Fill already closed has no effect.
                con.Close();
            }
        }  

        /// <summary>
        /// Because KeyPreview is set in InitializeComponent, the form sees Esc even when the viewer
        /// has focus.
        /// </summary>
        private void CustomerPackageBookingForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                if (MessageBox.Show("Do You want to Close ?", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
                {
                    this.Close();
                }
            }
        }

        /// <summary>
        /// The ReportDocument is held only through the viewer's ReportSource, so the viewer passed
        /// to ShownReport.Release here is the form's only handle on it. Release runs before
        /// base.Dispose, only when disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing)
                ShownReport.Release(crystalReportViewer1);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides laying out the docked viewer, this subscribes the Load and KeyDown handlers;
        /// without these subscriptions, neither the report code nor the Esc handling would run.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CustomerPackageBookingForm));
            this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.SuspendLayout();
            // 
            // crystalReportViewer1
            // 
            this.crystalReportViewer1.ActiveViewIndex = -1;
            this.crystalReportViewer1.BorderStyle = BorderStyle.FixedSingle;
            this.crystalReportViewer1.Cursor = Cursors.Default;
            this.crystalReportViewer1.Dock = DockStyle.Fill;
            this.crystalReportViewer1.Location = new Point(0, 0);
            this.crystalReportViewer1.Name = "crystalReportViewer1";
            this.crystalReportViewer1.ShowLogo = false;
            this.crystalReportViewer1.ShowRefreshButton = false;
            this.crystalReportViewer1.Size = new Size(444, 373);
            this.crystalReportViewer1.TabIndex = 0;
            this.crystalReportViewer1.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            // 
            // CustomerPackageBookingForm
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(444, 373);
            this.Controls.Add(this.crystalReportViewer1);
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Name = "CustomerPackageBookingForm";
            this.Text = "Customer Package Booking Report";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.CustomerPackageBookingForm_Load);
            this.KeyDown += new KeyEventHandler(this.CustomerPackageBookingForm_KeyDown);
            this.ResumeLayout(false);
        }
    }
}
