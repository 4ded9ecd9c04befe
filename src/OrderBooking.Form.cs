using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace POS
{
    /// <summary>
    /// The order booking screen as far as its source survives: the item entry of an order line
    /// (Order_Booking_KeyDown). Its line grid, customer and save are not in the source.
    /// </summary>
    public partial class OrderBooking
    {
        DataLAccess dlac = new DataLAccess();
        SqlConnection con;
        SqlCommand cmd;
        SqlDataAdapter da;
        DataSet ds;
        public string getposcode, firm, defloc, session, ratetext, crate, OpenCount, str;
        /// <summary>The booking's customer code, handed back by the "Order Booking" lookup.</summary>
        public string custcode;

        public OrderBooking()
        {
            dlac.CreateConnection();
            con = new SqlConnection(dlac.SqlCon.ConnectionString);
            InitializeComponent();
        }

        /// <summary>Firm and session from Login; the default location and its POS codes.</summary>
        private void OrderBooking_Load(object sender, EventArgs e)
        {
            Login login = (Login)MdiParent;
            firm = login.firm;
            session = login.session;
            da = new SqlDataAdapter("select Location from APOS_DefaultLocation where Default_Set='True' and Firm=@Firm", con);
            da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
            ds = new DataSet();
            da.Fill(ds);
            if (ds.Tables[0].Rows.Count > 0) defloc = ds.Tables[0].Rows[0]["Location"].ToString();
            da = new SqlDataAdapter("select POS_Code from APOS_LocationAssign where Location=@Location and Firm=@Firm", con);
            da.SelectCommand.Parameters.AddWithValue("@Location", defloc ?? "");
            da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
            ds = new DataSet();
            da.Fill(ds);
            cmbPOS.DataSource = ds.Tables[0];
            cmbPOS.DisplayMember = "POS_Code";
            ActiveControl = txtCode;
        }

        /// <summary>Customer code picked in the "Order Booking" lookup.</summary>
        public void PassValue(string code)
        {
            custcode = code;
        }

        /// <summary>Item code picked in the "Item Code" lookup.</summary>
        public void PassValue1(string code, string name)
        {
            txtCode.Text = code;
        }

        internal ComboBox cmbPOS;
        internal TextBox txtCode, txtMRP, txtRate, txtDisc;
        internal NumericUpDown numericUpDown3;
        internal Button button5, btnSave;
        ToolTip tooltip = new ToolTip();

        private void InitializeComponent()
        {
            cmbPOS = new ComboBox();
            txtCode = new TextBox();
            txtMRP = new TextBox();
            txtRate = new TextBox();
            numericUpDown3 = new NumericUpDown();
            txtDisc = new TextBox();
            button5 = new Button();
            btnSave = new Button();
            int x = 12;
            foreach (Control c in new Control[] { cmbPOS, txtCode, txtMRP, txtRate, numericUpDown3, txtDisc, button5, btnSave })
            {
                c.Location = new System.Drawing.Point(x, 30);
                c.Width = c is Button ? 70 : 100;
                c.TabIndex = Controls.Count;
                Controls.Add(c);
                x += c.Width + 6;
            }
            numericUpDown3.Maximum = 100000;
            numericUpDown3.Value = 1;
            button5.Text = "&Add";
            btnSave.Text = "&Save";
            ClientSize = new System.Drawing.Size(x + 6, 70);
            Text = "Order Booking";
            KeyPreview = true;
            Load += OrderBooking_Load;
            KeyDown += Order_Booking_KeyDown;
        }
    }
}
