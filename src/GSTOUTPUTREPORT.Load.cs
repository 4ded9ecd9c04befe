using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;

namespace POS
{
    public partial class GSTOUTPUTREPORT : Form
    {
        SqlConnection con;
        SqlDataAdapter da;
        DataSet ds;
        DataTable dt;
        DataLAccess dlac = new DataLAccess();
        string firm, session, TIN = "", poscode, type, frmdt, todt, header, getpath;
        string def = "Y";
        string hsnfrmt = "1";
        string reportpath = @"C:\SLNREPORTS\";
        string path = "C:/GST/";

        public GSTOUTPUTREPORT()
        {
            dlac.CreateConnection();
            con = new SqlConnection(dlac.SqlCon.ConnectionString);
            InitializeComponent();
        }

        /// <summary>
        /// Takes the firm and session from Login, lists the firm's tills and starts the dates at the
        /// session's first day.
        /// </summary>
        private void GSTOUTPUTREPORT_Load(object sender, EventArgs e)
        {
            try
            {
                Login f = (Login)MdiParent;
                firm = f.firm;
                session = f.session;
                da = new SqlDataAdapter("select POS_Code from APOS_SaleInfo where Firm=@Firm", con);
                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                ds = new DataSet();
                da.Fill(ds, "APOS_SaleInfo");
                cmbPOS.DataSource = ds.Tables["APOS_SaleInfo"];
                cmbPOS.DisplayMember = "POS_Code";
                cmbRPTTYPE.SelectedIndex = 0;
                cmbCOLLTYPE.SelectedIndex = 0;
                dateFROM.Value = new DateTime(Convert.ToInt32(session.Substring(0, 4)), 4, 1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Keeps a copy of each exported CSV in the Log folder, named with the export time before
        /// the file name.
        /// </summary>
        private void MCSVICSV()
        {
            string log = Directory.CreateDirectory(Path.Combine(path, "Log")).FullName;
            foreach (string file in Directory.GetFiles(path, "*.csv"))
                File.Copy(file, Path.Combine(log, DateTime.Now.ToString("yyyyMMddHHmmss") + Path.GetFileName(file)), true);
        }
    }
}
