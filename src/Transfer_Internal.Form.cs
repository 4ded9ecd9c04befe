/*
 * Builds the internal-transfer screen in code and turns each entered item into a line of the dgvTI
 * grid. The constructor sets up the connection before InitializeComponent creates every control
 * through Add and wires the events. PassValue and PassValue1 bring picks back from the help lists,
 * and TAXBIND fills the tax-code list. btnGETotal_Click writes a 23-value line, either as a new
 * row or over the row held in modrowIndex, then calls GETTOTAL.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace POS
{
    /// <summary>
    /// The transfer screen's fields, constructor, controls, the tax list, the item pick from the
    /// lookup, and the line entry (btnGETotal) that puts the entered line into the grid.
    /// </summary>
    public partial class Transfer_Internal : Form
    {
        public delegate void delPassData(string str, ComboBox cmb, string fm, string ssn);
        public delegate void delPassData1(string refno, ComboBox cmb, string ssn, string fm);

        DataLAccess dlac = new DataLAccess();
        SqlConnection con;
        SqlCommand cmd;
        SqlDataAdapter da;
        DataSet ds;
        DataTable dt;
        SqlDataReader reader;
        string session, firm, date, mname, userlevel, operationaluid, sname, cashier, poscode, str, refno, taxtype, valuetype,
            samemrp, taxenbl, ntiqoh, opnrate, uom, expire, timeexpiry, rate, gettax, dmplace, ibarcode, qoh1, fqoh;
        // Licence figures for SP_CHECKDBCONFIG; this screen receives no licence, so the limit is 0.
        string tn = "0", plantype = "", df = "";
        double tamt, totaltax, subtotal, totdiscount, totnontaxamt, tottaxamt, tottax, totcess, tiq, roundtax, roundvalue,
            fqohsref, qohsref, sqohsref, sfqohsref, itpqoh, sitpqoh, qoh, fqoh1, trqoh, tfqoh, cessper;
        /// <summary>
        /// modrowIndex is the grid row the next line is written over; -1 means a new row is added
        /// first.
        /// </summary>
        int ti, modrowIndex = -1;

        public Transfer_Internal()
        {
            // con copies dlac's connection string after CreateConnection and is left closed;
            // SqlDataAdapter.Fill in TAXBIND opens and closes a closed connection itself.
            dlac.CreateConnection();
            con = new SqlConnection(dlac.SqlCon.ConnectionString);
            InitializeComponent();
        }

        /// <summary>Item picked in "Help for Transfer Internal".</summary>
        public void PassValue(string id, string nm)
        {
            // Only the code is taken and nm is ignored; setting Text raises the TextChanged
            // handler wired to txtICode.
            txtICode.Text = id;
        }

        /// <summary>Employee picked in "Received Help for Transfer Internal".</summary>
        public void PassValue1(string id, string nm)
        {
            txtReceived.Text = id;
            txtRecByName.Text = nm;
        }

        /// <summary>The tax codes a line can carry.</summary>
        private void TAXBIND()
        {
            // Only active tax codes are listed, in code order; items are appended without clearing
            // the list, so a second call would list each code twice.
            da = new SqlDataAdapter("select Tax_Structure_Code from APOS_Tax_Structure where Status='A-Active' order by Tax_Structure_Code", con);
            DataTable tax = new DataTable();
            da.Fill(tax);
            foreach (DataRow r in tax.Rows) cmbTSCode.Items.Add(r[0].ToString());
        }

        /// <summary>
        /// Puts the entered line into the grid (a new row, or the row F3 chose for change) in the
        /// columns PassValue2 loads, works the totals out again and lets the transfer be saved.
        /// </summary>
        private void btnGETotal_Click(object sender, EventArgs e)
        {
            // With no code or no description, no line is added, but the totals and the Save button
            // are still refreshed below.
            if (!string.IsNullOrEmpty(txtICode.Text.Trim()) && !string.IsNullOrEmpty(txtIDescription.Text.Trim()))
            {
                double amount = Convert.ToDouble(txtRate.Text.Trim()) * Convert.ToDouble(numericUpDown1.Value);
                object[] line = { txtICode.Text.Trim(), txtIDescription.Text.Trim(), txtUOM.Text.Trim(), txtRate.Text.Trim(), numericUpDown1.Value.ToString(),
                    amount.ToString("0.00"), cmbTSCode.Text.Trim(), txtIRemark.Text.Trim(), "0.00", amount.ToString("0.00"), txtRate.Text.Trim(), "0.00",
                    amount.ToString("0.00"), "0", "0.00", "NT", "0.00", "NT", "0.00", txtMRP.Text.Trim(), cessper.ToString(),
                    (amount * cessper / 100).ToString("0.00"), ibarcode ?? "" };
                if (modrowIndex < 0)
                {
                    // A transfer opened by PassValue2 is bound to its table; a new one has plain rows.
                    if (dgvTI.DataSource is DataTable) ((DataTable)dgvTI.DataSource).Rows.Add(); else dgvTI.Rows.Add();
                    // AllowUserToAddRows is false, so no blank entry row follows and the new row
                    // is the last one.
                    modrowIndex = dgvTI.Rows.Count - 1;
                }
                // Cells are set by column position, so the order of line must match the 23 columns
                // created in InitializeComponent.
                for (int c = 0; c < line.Length; c++) dgvTI[c, modrowIndex].Value = line[c];
                txtICode.Text = "";
                txtIRemark.Text = "";
                cmbTSCode.Text = "";
            }
            GETTOTAL();
            // Save stays disabled until the grid holds at least one line.
            btnOk.Enabled = dgvTI.Rows.Count > 0;
            txtICode.Focus();
        }

        /// <summary>MODIFY opens a saved transfer through the reference help; NEW takes the next number.</summary>
        private void rbtnMODIFY_CheckedChanged(object sender, EventArgs e)
        {
            pbTIHELP.Enabled = rbtnMODIFY.Checked;
            // CheckedChanged fires on both check and uncheck, so switching between New and Modify
            // in either direction resets the screen.
            btnReset_Click(sender, e);
        }

        ComboBox cmbFLocation, cmbTLocation, cmbSTType, cmbExtra, cmbTSCode, cmbRefNo;
        internal TextBox txtRefNo, txtICode;
        TextBox txtIDescription, txtUOM, txtMRP, txtRate, txtAmount, txtIRemark, txtSTotal, txtDiscount, txtNONTAX, txtTAXAMT,
            txtGST, txtCESS, txtGTotal, txtTOTITEM, txtTIQTY, txtSTax, txtExcise, txtOthers, txtReceived, txtRecByName;
        // Only its Text is used (set from Login's title and from a saved transfer's date, read by
        // Convert.ToDateTime); Mono's DateTimePicker takes Text only in its own display format.
        TextBox dateTransferInternal;
        NumericUpDown numericUpDown1;
        RadioButton rbtnNEW, rbtnMODIFY;
        Button btnOk, btnReset, btnClose, btnGETotal;
        PictureBox pbTIHELP, pictureBox3, pictureBox4;
        DataGridView dgvTI, dgvQOH;
        Panel panel5;
        ToolStrip toolStrip1;
        ToolStripButton toolStripNew, toolStripPrint, toolStripClose;
        ToolTip tooltip = new ToolTip();

        T Add<T>(T c, string text, int x, int y, int w) where T : Control
        {
            c.Text = text;
            c.Location = new System.Drawing.Point(x, y);
            c.Width = w;
            // TabIndex is taken from the control count before the control is added, so the tab
            // order follows the order of creation.
            c.TabIndex = Controls.Count;
            Controls.Add(c);
            return c;
        }

        private void InitializeComponent()
        {
            toolStrip1 = new ToolStrip();
            toolStripNew = new ToolStripButton("&New");
            toolStripPrint = new ToolStripButton("&Print");
            toolStripClose = new ToolStripButton("&Close");
            toolStrip1.Items.AddRange(new ToolStripItem[] { toolStripNew, toolStripPrint, toolStripClose });
            Controls.Add(toolStrip1);
            cmbFLocation = Add(new ComboBox(), "", 12, 35, 150);
            cmbTLocation = Add(new ComboBox(), "", 168, 35, 150);
            pictureBox3 = Add(new PictureBox { BorderStyle = BorderStyle.FixedSingle, Height = 21 }, "", 324, 35, 21);
            txtReceived = Add(new TextBox(), "", 351, 35, 80);
            txtRecByName = Add(new TextBox(), "", 437, 35, 120);
            cmbSTType = Add(new ComboBox(), "", 563, 35, 80);
            cmbSTType.Items.AddRange(new object[] { "INTRA", "INTER" });
            cmbExtra = Add(new ComboBox(), "", 649, 35, 90);
            rbtnNEW = Add(new RadioButton { Checked = true }, "New", 12, 62, 60);
            rbtnMODIFY = Add(new RadioButton(), "Modify", 78, 62, 70);
            txtRefNo = Add(new TextBox(), "", 154, 62, 120);
            cmbRefNo = Add(new ComboBox(), "", 280, 62, 80);
            pbTIHELP = Add(new PictureBox { BorderStyle = BorderStyle.FixedSingle, Height = 21 }, "", 366, 62, 21);
            dateTransferInternal = Add(new TextBox(), "", 393, 62, 110);
            txtICode = Add(new TextBox(), "", 12, 89, 100);
            pictureBox4 = Add(new PictureBox { BorderStyle = BorderStyle.FixedSingle, Height = 21 }, "", 114, 89, 21);
            txtIDescription = Add(new TextBox(), "", 141, 89, 180);
            txtUOM = Add(new TextBox(), "", 327, 89, 50);
            txtMRP = Add(new TextBox(), "", 383, 89, 60);
            txtRate = Add(new TextBox(), "", 449, 89, 60);
            numericUpDown1 = Add(new NumericUpDown { Maximum = 1000000, Value = 1 }, "", 515, 89, 60);
            txtAmount = Add(new TextBox(), "", 581, 89, 70);
            cmbTSCode = Add(new ComboBox(), "", 657, 89, 70);
            txtIRemark = Add(new TextBox(), "", 733, 89, 100);
            btnGETotal = Add(new Button(), "&Add", 839, 88, 60);
            dgvTI = Add(new DataGridView { Height = 220, AllowUserToAddRows = false, AllowUserToDeleteRows = false, ReadOnly = true, SelectionMode = DataGridViewSelectionMode.FullRowSelect }, "", 12, 116, 720);
            foreach (string c in "Item_Code,Item_Description,UOM,Rate,Quantity,Amount,Tax_Code,Item_Remark,Cal_Vat,Cal_Amt,Pur_Cost,Tax_Amt,NonTax_Amt,DiscPer,DiscAmt,VT,VT_Value,ST,ST_Value,MRP,CessPer,CessAmt,BARCODE".Split(','))
                dgvTI.Columns.Add(c, c);
            dgvQOH = Add(new DataGridView { Height = 220, AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false }, "", 738, 116, 160);
            dgvQOH.Columns.Add("Location", "Location");
            dgvQOH.Columns.Add("QOH", "QOH");
            txtSTotal = Add(new TextBox(), "", 12, 342, 80);
            txtDiscount = Add(new TextBox(), "", 98, 342, 80);
            txtNONTAX = Add(new TextBox(), "", 184, 342, 80);
            txtTAXAMT = Add(new TextBox(), "", 270, 342, 80);
            txtGST = Add(new TextBox(), "", 356, 342, 80);
            txtCESS = Add(new TextBox(), "", 442, 342, 80);
            txtSTax = Add(new TextBox(), "", 528, 342, 60);
            txtExcise = Add(new TextBox(), "", 594, 342, 60);
            txtOthers = Add(new TextBox(), "", 660, 342, 60);
            txtGTotal = Add(new TextBox(), "", 726, 342, 90);
            txtTOTITEM = Add(new TextBox(), "", 12, 369, 60);
            txtTIQTY = Add(new TextBox(), "", 78, 369, 60);
            btnOk = Add(new Button(), "&Save", 600, 369, 70);
            btnReset = Add(new Button(), "&Reset", 676, 369, 70);
            btnClose = Add(new Button(), "&Close", 752, 369, 70);
            panel5 = Add(new Panel { Height = 30 }, "", 144, 369, 200);
            ClientSize = new System.Drawing.Size(910, 405);
            Text = "Transfer Internal";
            KeyPreview = true;
            Load += Transfer_Internal_Load;
            KeyDown += Transfer_Internal_KeyDown;
            btnOk.Click += btnOk_Click;
            btnReset.Click += btnReset_Click;
            btnClose.Click += btnClose_Click;
            btnGETotal.Click += btnGETotal_Click;
            toolStripNew.Click += toolStripNew_Click;
            toolStripPrint.Click += toolStripPrint_Click;
            toolStripClose.Click += toolStripClose_Click;
            pbTIHELP.Click += pbTIHELP_Click;
            pictureBox3.Click += pictureBox3_Click;
            pictureBox4.Click += pictureBox4_Click;
            rbtnMODIFY.CheckedChanged += rbtnMODIFY_CheckedChanged;
            txtICode.TextChanged += txtICode_TextChanged;
            txtICode.Leave += txtICode_Leave;
            txtICode.KeyPress += txtICode_KeyPress;
            cmbFLocation.KeyPress += cmbFLocation_KeyPress;
            cmbFLocation.KeyDown += cmbFLocation_KeyDown;
            cmbTLocation.KeyPress += cmbTLocation_KeyPress;
            cmbTLocation.KeyDown += cmbTLocation_KeyDown;
            cmbRefNo.KeyPress += cmbRefNo_KeyPress;
            txtRefNo.KeyPress += txtRefNo_KeyPress;
            txtRefNo.KeyDown += txtRefNo_KeyDown;
            txtUOM.KeyPress += txtUOM_KeyPress;
            txtUOM.KeyDown += txtUOM_KeyDown;
            txtRate.KeyPress += txtRate_KeyPress;
            txtRate.KeyDown += txtRate_KeyDown;
            txtRate.TextChanged += txtRate_TextChanged;
            txtAmount.KeyPress += txtAmount_KeyPress;
            txtAmount.KeyDown += txtAmount_KeyDown;
            cmbTSCode.KeyPress += cmbTSCode_KeyPress;
            txtIDescription.KeyPress += txtIDescription_KeyPress;
            txtIDescription.KeyDown += txtIDescription_KeyDown;
            numericUpDown1.ValueChanged += numericUpDown1_ValueChanged;
            txtSTotal.KeyPress += txtSTotal_KeyPress;
            txtDiscount.KeyPress += txtDiscount_KeyPress;
            txtSTax.KeyPress += txtSTax_KeyPress;
            txtExcise.KeyPress += txtExcise_KeyPress;
            txtOthers.KeyPress += txtOthers_KeyPress;
            txtGTotal.KeyPress += txtGTotal_KeyPress;
            txtReceived.KeyPress += txtReceived_KeyPress;
            txtReceived.KeyDown += txtReceived_KeyDown;
            txtRecByName.KeyPress += txtRecByName_KeyPress;
            txtRecByName.KeyDown += txtRecByName_KeyDown;
        }
    }
}
