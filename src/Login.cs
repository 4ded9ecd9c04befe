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
            Item("Transactions", "Order Booking", () => Child(new OrderBooking()));
            Item("Transactions", "Transfer Internal", () => { var f = new Transfer_Internal(); f.LevelDATA(userlevel, userid); f.SNMDATA(username); Child(f); });

            // customer
            Item("Masters", "Customer Profile", () => { var f = new CustomerProfile(); f.SNMDATA(userlevel, userid, username); Child(f); });

            // items

            // gst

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
