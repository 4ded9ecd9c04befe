using System;
using System.Configuration;
using System.Windows.Forms;

namespace POS
{
    /// <summary>
    /// The program's MDI main window. Its title carries the session, firm and working date that the
    /// screens parse ("POS -- 2026-27 ->Main Branch-@- 14/12/2026"); its menu opens each screen.
    /// </summary>
    public class Login : Form
    {
        public string session = ConfigurationManager.AppSettings["Session"];
        public string firm = ConfigurationManager.AppSettings["Firm"];
        public string userid = ConfigurationManager.AppSettings["UserId"];
        public string username = ConfigurationManager.AppSettings["UserName"];
        public string userlevel = ConfigurationManager.AppSettings["UserLevel"];
        public string date = DateTime.Today.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
        public MenuStrip menu = new MenuStrip();

        public Login()
        {
            IsMdiContainer = true;
            WindowState = FormWindowState.Maximized;
            Text = "POS -- " + session + " ->" + firm + "-@- " + date;
            MainMenuStrip = menu;
            Controls.Add(menu);

            // reports

            // lookup

            // customer

            // items

            // gst
            Func<string, string> gstfirst = sql => { var dl = new DataLAccess(); dl.CreateConnection(); var t = new System.Data.DataTable(); var a = new System.Data.SqlClient.SqlDataAdapter(sql, dl.SqlCon); a.SelectCommand.Parameters.AddWithValue("@Firm", firm); a.Fill(t); return t.Rows.Count > 0 ? t.Rows[0][0].ToString() : ""; };
            string gstpos = "select POS_Code from APOS_SaleInfo where Firm=@Firm", gstfrom = "01/04/" + session.Substring(0, 4);
            Item("GST", "GSTR1 Export", () => Child(new GSTOUTPUTREPORT()));
            Item("GST", "GSTR1 Report", () => { var f = new POS.Report.GSTB2B(); f.DATA(gstfrom, date, new ComboBox { Text = "Bill" }, "B2B", session, firm, gstfirst(gstpos), "Y", "1"); Child(f); });
            Item("GST", "GSTR3B Report", () => { var f = new POS.Report.GSTR3BFORM(); f.DATA(gstfrom, date, new ComboBox { Text = "Bill" }, "OS", session, firm, gstfirst(gstpos), "Y"); Child(f); });
            Item("JOB", "Customer JOB Bills", () => { var f = new JOBARR(); string pos = gstfirst(gstpos); f.JOBBILL(new ComboBox { Text = pos }, pos, new TextBox { Text = gstfirst("select top 1 Cust_Code from APOS_Customer order by Cust_Code") }, session, firm); Child(f); });

            // messages
        }

        /// <summary>Adds a menu item that opens a screen.</summary>
        void Item(string group, string text, Action open)
        {
            ToolStripMenuItem top = null;
            foreach (ToolStripMenuItem m in menu.Items)
                if (m.Text == group) top = m;
            if (top == null) menu.Items.Add(top = new ToolStripMenuItem(group));
            top.DropDownItems.Add(text, null, (s, e) => open());
        }

        /// <summary>Shows a screen as an MDI child of this window.</summary>
        public Form Child(Form f)
        {
            f.MdiParent = this;
            f.Show();
            return f;
        }
    }
}
