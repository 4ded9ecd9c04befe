/*
 * Shows one internal transfer's lines in a Crystal Reports viewer. On Load the form queries
 * APOS_Transfer_Internal, filtering on reference, from-location, session and firm through SQL
 * parameters. It binds the rows to TransferInternalReport.rpt under reportpath and passes firm as
 * the report's FIRM parameter. Errors appear in a message box, and the connection is closed on
 * every path. Dispose hands the viewer to ShownReport.Release before the base dispose runs.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace POS.Report
{
    /// <summary>
    /// Print screen of one internal transfer: its lines at the From location, shown through the
    /// report viewer. Transfer_Internal's print passes the criteria through RDATA before Load.
    /// </summary>
    public class TransferInternalForm : Form
    {
        SqlConnection con;
        DataLAccess dlac = new DataLAccess();
        public string refno, loc, session, firm;
        public string reportpath = @"C:\SLNREPORTS\";
        CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer { Dock = DockStyle.Fill };

        public TransferInternalForm()
        {
            // CreateConnection must run before dlac.SqlCon is read for the connection string.
            dlac.CreateConnection();
            con = new SqlConnection(dlac.SqlCon.ConnectionString);
            Controls.Add(crystalReportViewer1);
            ClientSize = new System.Drawing.Size(933, 485);
            Text = "Transfer Internal Report";
            WindowState = FormWindowState.Maximized;
            // KeyPreview lets the form's KeyDown see Escape even while the viewer has focus, so
            // Escape always closes the window.
            KeyPreview = true;
            Load += TransferInternalForm_Load;
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                ShownReport.Release(crystalReportViewer1);
            base.Dispose(disposing);
        }

        public void RDATA(string rno, ComboBox cmb, string ssn, string fm)
        {
            refno = rno;
            // The combo box's trimmed display text becomes the From_Location filter, so it must
            // match the stored location text exactly.
            loc = cmb.Text.Trim();
            session = ssn;
            firm = fm;
        }

        private void TransferInternalForm_Load(object sender, EventArgs e)
        {
            try
            {
                string q = "select From_Location,To_Location,Reference_No,Date,Item_Code,Item_Description,UOM,Rate,Quantity,Amount,Tax_Code,Item_Remark,MRP,CessAmt "
                    + "from APOS_Transfer_Internal where Reference_No=@Reference_No and From_Location=@From_Location and Session=@Session and Firm=@Firm";
                SqlDataAdapter da = new SqlDataAdapter(q, con);
                da.SelectCommand.Parameters.AddWithValue("@Reference_No", refno);
                da.SelectCommand.Parameters.AddWithValue("@From_Location", loc);
                da.SelectCommand.Parameters.AddWithValue("@Session", session);
                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                DataTable dt = new DataTable();
                da.Fill(dt);
                // When no rows match, no report is loaded and the viewer stays blank, with no
                // message shown.
                if (dt.Rows.Count > 0)
                {
                    ReportDocument rptTReport = new ReportDocument();
                    // The report file must exist under reportpath, or Load throws and the catch
                    // block shows the error.
                    rptTReport.Load(reportpath + "TransferInternalReport.rpt");
                    rptTReport.SetDataSource(dt);
                    rptTReport.SetParameterValue("FIRM", firm);
                    crystalReportViewer1.ReportSource = rptTReport;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // This runs whether or not the fill succeeded, so the connection is never left
                // open.
                con.Close();
            }
        }
    }
}
