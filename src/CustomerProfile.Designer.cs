using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace POS
{
    public partial class CustomerProfile : Form
    {
        /// <summary>
        /// Creates the controls the screen uses: the code bar on top and the customer's details in
        /// tabs, each input with its caption. Handlers are wired by their names.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            // Places c in parent at (x, y), w wide and h high (0 keeps its own height).
            T At<T>(Control parent, T c, int x, int y, int w, int h = 0) where T : Control
            {
                c.SetBounds(x, y, w, h == 0 ? c.Height : h);
                parent.Controls.Add(c);
                return c;
            }
            // Adds a caption and its input in the parent's next free slot, 12 slots to a column.
            T Put<T>(Control parent, string caption, T c) where T : Control
            {
                int n = parent.Controls.Count / 2;
                At(parent, new Label { Text = caption }, 10 + n / 12 * 300, 13 + n % 12 * 30, 110);
                return At(parent, c, 120 + n / 12 * 300, 10 + n % 12 * 30, 170);
            }
            DataGridView Grid(Control parent, DataGridView g, params DataGridViewColumn[] cols)
            {
                g.AllowUserToAddRows = false;
                g.AutoGenerateColumns = false;
                g.Columns.AddRange(cols);
                return At(parent, g, 10, 45, 760, 330);
            }
            DataGridViewTextBoxColumn Col(string header) { return new DataGridViewTextBoxColumn { HeaderText = header }; }

            toolStrip1 = new ToolStrip();
            toolStripButton3 = new ToolStripButton("New");
            toolStripButton1 = new ToolStripButton("Close");
            toolStrip1.Items.AddRange(new ToolStripItem[] { toolStripButton3, toolStripButton1 });

            panel2 = new Panel { Dock = DockStyle.Top, Height = 110 };
            At(panel2, new Label { Text = "Customer Code" }, 10, 13, 100);
            At(panel2, cmbCustCode = new ComboBox(), 110, 10, 150);
            At(panel2, pictureBox5 = new PictureBox { BackColor = Color.SteelBlue, Cursor = Cursors.Hand }, 265, 10, 22, 22);
            At(panel2, rbtnCUSTN = new RadioButton { Text = "New" }, 300, 10, 60);
            At(panel2, rbtnCUSTM = new RadioButton { Text = "Modify" }, 360, 10, 70);
            At(panel2, new Label { Text = "Mobile/Card No." }, 10, 43, 100);
            At(panel2, txtSMob = new TextBox(), 110, 40, 150);
            At(panel2, new Label { Text = "POS" }, 10, 73, 100);
            At(panel2, cmbPOS = new ComboBox(), 110, 70, 150);
            At(panel2, listCUSTOMER = new ListBox(), 440, 10, 300, 90);
            At(panel2, picCUSTIMAGE = new PictureBox { SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle }, 750, 5, 100, 100);
            At(panel2, btnSave = new Button { Text = "Save" }, 870, 10, 80);
            At(panel2, btnDelete = new Button { Text = "Delete", Enabled = false }, 960, 10, 80);
            At(panel2, btnNew = new Button { Text = "New" }, 870, 45, 80);
            At(panel2, btnClose = new Button { Text = "Close" }, 960, 45, 80);

            tabControl1 = new TabControl { Dock = DockStyle.Fill };
            tabControl1.TabPages.AddRange(new[] {
                tbCommunication = new TabPage("Details"), tbLikeDislike = new TabPage("Like/Dislike"),
                tbCustDisc = new TabPage("Discount"), tbCards = new TabPage("Cards"), tbOther = new TabPage("Other"),
                tbVisitDetail = new TabPage("Visits"), tbBillHistory = new TabPage("Bill History"),
                tbComment = new TabPage("Comment"), tbGrpCatCredit = new TabPage("Group/Category Credit"),
                tbSellMembership = new TabPage("Membership") });

            Put(tbCommunication, "Title", cmbTitle = new ComboBox());
            Put(tbCommunication, "Name", txtCName = new TextBox());
            Put(tbCommunication, "Address", txtAddress = new TextBox());
            Put(tbCommunication, "Locality", cmbLocality = new ComboBox());
            Put(tbCommunication, "City", cmbCity = new ComboBox());
            Put(tbCommunication, "State", cmbState = new ComboBox());
            Put(tbCommunication, "State Code", txtSCode = new TextBox());
            Put(tbCommunication, "State Type", cmbStateType = new ComboBox());
            Put(tbCommunication, "Country", cmbCountry = new ComboBox());
            Put(tbCommunication, "Pin Code", txtPinCode = new TextBox());
            Put(tbCommunication, "Phone No.", txtPhoneNo = new TextBox());
            Put(tbCommunication, "Mobile No.", txtMobileNo = new TextBox());
            Put(tbCommunication, "Route", txtROUTE = new TextBox());
            Put(tbCommunication, "Email Id", txtEmailId = new TextBox());
            Put(tbCommunication, "Member Card No.", txtIdentifier = new TextBox());
            Put(tbCommunication, "GSTIN", txtTIN = new TextBox());
            Put(tbCommunication, "GST Reg. Type", cmbGRT = new ComboBox());
            Put(tbCommunication, "Customer Type", cmbCT = new ComboBox());
            Put(tbCommunication, "AADHAR No.", txtAADHARNO = new TextBox());
            Put(tbCommunication, "PAN No.", txtPANNO = new TextBox());
            Put(tbCommunication, "Date of Birth", dateDOB = new DateTimePicker());
            Put(tbCommunication, "Marital Status", cmbMS = new ComboBox());
            Put(tbCommunication, "Spouse Name", txtSpouseName = new TextBox());
            Put(tbCommunication, "Spouse DOB", dateSDOB = new DateTimePicker());
            Put(tbCommunication, "Marriage Date", dateMARRIAGE = new DateTimePicker());
            Put(tbCommunication, "Member Type", cmbMemType = new ComboBox());
            Put(tbCommunication, "Member Status", cmbMEMSTATUS = new ComboBox());
            Put(tbCommunication, "Value", txtValue = new TextBox());
            Put(tbCommunication, "Point", txtPoint = new TextBox());
            Put(tbCommunication, "Loyalty", cmbCategory = new ComboBox());
            Put(tbCommunication, "Credit Rating", cmbCCRating = new ComboBox());
            Put(tbCommunication, "Credit", txtCCredit = new TextBox());
            Put(tbCommunication, "Rate Card", cmbRCard = new ComboBox());
            Put(tbCommunication, "Info Date", dateCustInfo = new DateTimePicker());
            Put(tbCommunication, "Membership Exp.", dateMemShipExp = new DateTimePicker());
            Put(tbCommunication, "Status", cmbCustStatus = new ComboBox());
            Put(tbCommunication, "Default Cust.", cmbDEFCUST = new ComboBox());
            Put(tbCommunication, "Due Days", txtDueDays = new TextBox());
            Put(tbCommunication, "Opening Bal. Type", cmbOpnBalType = new ComboBox());
            Put(tbCommunication, "Opening Balance", txtOpnBal = new TextBox());
            Put(tbCommunication, "Source", cmbCustSource = new ComboBox());
            At(tbCommunication, checkYES = new CheckBox { Text = "DOB Yes" }, 910, 160, 80);
            At(tbCommunication, checkNO = new CheckBox { Text = "DOB No" }, 1000, 160, 80);
            At(tbCommunication, chkSMS = new CheckBox { Text = "SMS" }, 910, 190, 80);
            At(tbCommunication, chkPMNO = new CheckBox { Text = "Primary Mobile" }, 1000, 190, 120);
            At(tbCommunication, groupBox1 = new GroupBox { Text = "Gender" }, 910, 220, 180, 50);
            At(groupBox1, rbtnMale = new RadioButton { Text = "Male", Checked = true }, 10, 18, 70);
            At(groupBox1, rbtnFemale = new RadioButton { Text = "Female" }, 90, 18, 80);
            At(tbCommunication, listLOYALITYCUSTOMER = new ListBox(), 910, 280, 180, 80);

            At(tbLikeDislike, new Label { Text = "Likes" }, 10, 10, 300);
            At(tbLikeDislike, rtxtCustLike = new RichTextBox(), 10, 30, 350, 200);
            At(tbLikeDislike, new Label { Text = "Dislikes" }, 380, 10, 300);
            At(tbLikeDislike, rtxtCustDislike = new RichTextBox(), 380, 30, 350, 200);

            At(tbCustDisc, new Label { Text = "Valid From" }, 10, 13, 70);
            At(tbCustDisc, dateTimePicker6 = new DateTimePicker(), 80, 10, 110);
            At(tbCustDisc, new Label { Text = "Valid To" }, 200, 13, 60);
            At(tbCustDisc, dateTimePicker7 = new DateTimePicker(), 260, 10, 110);
            At(tbCustDisc, chkACTIVEDISC = new CheckBox { Text = "Active" }, 390, 10, 80);
            At(tbCustDisc, chkTAXACTIVE = new CheckBox { Text = "Tax Active" }, 480, 10, 100);
            Grid(tbCustDisc, dataGridView2 = new DataGridView(), Column2 = Col("Discount"), Column3 = Col("Group"));

            Put(tbOther, "Vehicle Type", cmbVType = new ComboBox());
            Put(tbOther, "Vehicle No.", txtVNo = new TextBox());
            Put(tbOther, "Company", txtCompany = new TextBox());
            Put(tbOther, "Designation", txtDesignation = new TextBox());
            Put(tbOther, "Profession", txtProfession = new TextBox());
            Put(tbOther, "Education", txtEducation = new TextBox());
            Put(tbOther, "Family Members", NDTFMembers = new NumericUpDown());
            Put(tbOther, "Life Style", txtLifeStyle = new TextBox());
            Put(tbOther, "Personality", txtPersonality = new TextBox());
            Put(tbOther, "Remarks", txtRemarks = new TextBox());

            Grid(tbVisitDetail, dgvVISITDETAIL = new DataGridView { ReadOnly = true }, Column8 = Col("Date"), Column12 = Col("Bill No."),
                Column13 = Col("Amount"), Column14 = Col("Status"), Column15 = Col("Sett. Type"), Column16 = Col("POS"), Column17 = Col("Session"));

            Put(tbBillHistory, "Credit", label40 = new Label());
            Put(tbBillHistory, "Paid", label6 = new Label());
            Put(tbBillHistory, "Credit Used", label44 = new Label());
            Put(tbBillHistory, "Returned", label45 = new Label());
            Put(tbBillHistory, "Balance", label48 = new Label());
            At(tbBillHistory, listBill = new ListBox(), 320, 10, 200, 300);

            At(tbComment, rtxtComment = new RichTextBox(), 10, 10, 700, 300);

            At(tbGrpCatCredit, groupBox3 = new GroupBox { Text = "Credit by" }, 10, 0, 240, 42);
            At(groupBox3, rbtnGrp = new RadioButton { Text = "Group", Checked = true }, 10, 16, 80);
            At(groupBox3, rbtnCat = new RadioButton { Text = "Category" }, 100, 16, 100);
            At(tbGrpCatCredit, checkedListBox1 = new CheckedListBox(), 780, 45, 180, 200);
            Grid(tbGrpCatCredit, dataGridView5 = new DataGridView(), Column1 = Col("Group"), Column7 = Col("Credit Limit"));

            At(tbSellMembership, rbtnMEMNEW = new RadioButton { Text = "New", Checked = true }, 10, 10, 60);
            At(tbSellMembership, rbtnMEMEDIT = new RadioButton { Text = "Edit" }, 70, 10, 60);
            At(tbSellMembership, txtMEMRECEIPTNO = new TextBox(), 140, 10, 100);
            At(tbSellMembership, txtMEMAMOUNT = new TextBox(), 250, 10, 80);
            At(tbSellMembership, dateMEM = new DateTimePicker(), 340, 10, 110);
            At(tbSellMembership, cmbMEMSETT = new ComboBox(), 460, 10, 100);
            At(tbSellMembership, cmbSTATUS = new ComboBox(), 570, 10, 90);
            At(tbSellMembership, btnMEMSAVE = new Button { Text = "Save" }, 670, 8, 60);
            At(tbSellMembership, btnSPRINT = new Button { Text = "Save && Print" }, 740, 8, 90);
            Grid(tbSellMembership, dgvMEMBERDETAIL = new DataGridView { ReadOnly = true }, Column18 = Col("Receipt No."),
                Column19 = Col("Amount"), Column20 = Col("Date"), Column21 = Col("Sett. Mode"), Column22 = Col("Status"));

            // A picker takes Text only in its own format: the discount and receipt dates are set as
            // dd/MM/yyyy text, the customer's dates as DateTime.ToString() text.
            foreach (DateTimePicker d in new[] { dateDOB, dateSDOB, dateMARRIAGE, dateCustInfo, dateMemShipExp, dateTimePicker6, dateTimePicker7, dateMEM })
            {
                d.Format = DateTimePickerFormat.Custom;
                d.CustomFormat = d == dateTimePicker6 || d == dateTimePicker7 || d == dateMEM ? "dd/MM/yyyy"
                    : CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
            }
            cmbMS.Items.AddRange(new object[] { "Single", "Married" });
            cmbStateType.Items.AddRange(new object[] { "INTRA", "INTER" });
            cmbGRT.Items.AddRange(new object[] { "REGULAR", "COMPOSITE", "UNREGISTERED" });
            cmbMEMSTATUS.Items.AddRange(new object[] { "N", "Y" });
            cmbCustStatus.Items.AddRange(new object[] { "Active", "InActive" });
            cmbDEFCUST.Items.AddRange(new object[] { "N", "Y" });
            cmbOpnBalType.Items.AddRange(new object[] { "Dr", "Cr" });
            cmbCCRating.Items.AddRange(new object[] { "Good", "Average", "Poor" });
            cmbSTATUS.Items.AddRange(new object[] { "Active", "Canceled" });
            cmbSTATUS.SelectedIndex = 0;
            txtOpnBal.Text = "0.00";
            txtDueDays.Text = "0";

            Load += Customer_Profile_Load;
            toolStripButton1.Click += toolStripButton1_Click;
            toolStripButton3.Click += toolStripButton3_Click;
            btnSave.Click += btnSave_Click;
            btnDelete.Click += btnDelete_Click;
            btnNew.Click += btnNew_Click;
            btnClose.Click += btnClose_Click;
            pictureBox5.Click += pictureBox5_Click;
            cmbCustCode.KeyPress += cmbCustCode_KeyPress;
            cmbCustCode.TextChanged += cmbCustCode_TextChanged;
            txtEmailId.KeyPress += txtEmailId_KeyPress;
            txtPhoneNo.KeyPress += txtPhoneNo_KeyPress;
            txtMobileNo.KeyPress += txtMobileNo_KeyPress;
            txtTIN.KeyPress += txtTIN_KeyPress;
            txtMobileNo.Leave += txtMobileNo_Leave;
            txtSMob.Leave += txtSMob_Leave;
            txtValue.Leave += txtValue_Leave;
            txtPoint.Leave += txtPoint_Leave;
            tabControl1.SelectedIndexChanged += tabControl1_SelectedIndexChanged;
            dataGridView2.EditingControlShowing += dataGridView2_EditingControlShowing;
            cmbMS.TextChanged += cmbMS_TextChanged;
            cmbGRT.KeyPress += cnbGRT_KeyPress;
            cmbGRT.KeyDown += cnbGRT_KeyDown;
            cmbCT.KeyPress += cmbCT_KeyPress;
            cmbCT.KeyDown += cmbCT_KeyDown;
            cmbPOS.KeyPress += cmbPOS_KeyPress;
            cmbPOS.KeyDown += cmbPOS_KeyDown;
            cmbStateType.KeyPress += cmbStateType_KeyPress;
            cmbStateType.KeyDown += cmbStateType_KeyDown;
            checkYES.CheckedChanged += checkYES_CheckedChanged;
            checkNO.CheckedChanged += checkNO_CheckedChanged;
            rbtnMEMNEW.CheckedChanged += rbtnMEMNEW_CheckedChanged;
            rbtnMEMEDIT.CheckedChanged += rbtnMEMEDIT_CheckedChanged;
            btnSPRINT.Click += btnSPRINT_Click;
            btnMEMSAVE.Click += btnMEMSAVE_Click;

            Text = "Customer Profile";
            Controls.Add(tabControl1);
            Controls.Add(panel2);
            Controls.Add(toolStrip1);
        }
    }
}
