/*
 * Runs a customer profile window over SQL Server. The constructor takes the connection string from
 * DataLAccess into a connection of its own, and WndProc keeps the window from being moved. Other
 * forms push data in through PassValue, SNMDATA, PassValue1 and PassPhotoIdPath. The Load handler
 * parses the MDI parent's title for session, firm and date and reads settings from an INI file. It
 * then fills the lookup combos and a grid from tables, reads per-machine attribute flags and runs
 * a configuration-check procedure. Every query reuses the shared con, da, ds and cmd fields, so
 * each one overwrites the last, and Load reads sname, so SNMDATA has to run before the form loads
 * to affect the delete button.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;
using System.IO;
using System.Text.RegularExpressions;
using System.Linq;
using System.Management;
namespace POS
{
    public partial class CustomerProfile : Form
    {
        /// <summary>
        /// Shared by every query in the form. SqlDataAdapter.Fill opens and closes it on its own
        /// when it is closed, so only the ExecuteNonQuery call opens it explicitly. Each finally
        /// block closes it again, which does nothing if it is already closed.
        /// </summary>
        SqlConnection con = new SqlConnection();
        /// <summary>
        /// CreateConnection must be called on this object before its SqlCon is read, and the
        /// constructor keeps that order.
        /// </summary>
        DataLAccess dlac = new DataLAccess();
        SqlCommand cmd;
        SqlCommand cmdMEMBERSHIPPAPER;
        SqlDataAdapter da;
        SqlDataAdapter daCUSTDETAIL;
        SqlDataReader reader;
        SqlDataReader readerMemReceipt;
        SqlDataReader readerCredit;
        DataSet ds;
        DataSet dsCUSTINFO;
        DataSet dsCDISC;
        DataSet dsCUSTDETAIL;
        DataSet dsMEMBERSHIPPAPER;
        DataSet dsSTATECODE;
        DataSet dsCUSTOMERTYPE;
        DataSet dslbdr;
        DataSet dsCUSTCR;
        DataSet dsAPOS;
        DataTable dt;
        DataTable dtCUSTLOY;
        DataTable dtBT;
        Regex remail, rgstin, rnumber, pincode;
        MemoryStream ms;
        byte[] photo_aray;
        /// <summary>
        /// session, firm and date are parsed from the MDI parent's title in Load, and mname is the
        /// machine name sent to the attribute procedure.
        /// </summary>
        public string bgImage, check, ccode, str, refno, custcode, disc, date, discount, searchcustid, credittype, credit, type,
                      chkactive, operat, mname, mip, pcpos, session, firm, dobtype, gtaxcode, msettmode, mchequeno, mgetsettmode, memrecprefno,
                      memvoucherfooter;
        double msettamt, mcash, mcbcard, mcredit, mtranamt, mpaytm, mupi, mgpay, mphonepe, mcheque;
        public string helptext = "";
        public int no, memberno, memrecno;
        /// <summary>
        /// Holds the Active column text of the "Other Character" attribute row for this machine and
        /// firm, as text such as "False", not as a bool.
        /// </summary>
        public string ochar = "False";
        public string custactdisc = "N";
        public string custacttax = "N";
        public string cardpoint = "0";
        public string cardvalue = "0";
        /// <summary>
        /// Same as ochar, but for the "PH Mandatory" attribute. It stays "False" when the procedure
        /// returns no row.
        /// </summary>
        public string phnoman = "False";
        public string sname = "";
        public string suid = "";
        public string cashier = "";
        public string oldpoint = "";
        public string memtype = "";
        public string memberrefno = "";
        public string custval = "0";
        public string custpoint = "0";
        public string billheader = "";
        public string membershiptype = "";
        public string membershipprinternm = "";
        public string tinno = "", cstno = "", ophno = "", csname = "", sno = "";

        public string tn = "0";
        public int memvouchercop = 1;
        public string defloc = "Store";
        public string userlevel = "";
        public string formtext = "";
        public int membershipcopies = 1;
        bool checkpos;
        ToolTip tooltip = new ToolTip();

        /// <summary>
        /// Overwritten by PATHCAMCAPTURE from the INI file. PassPhotoIdPath joins it directly to
        /// the file name, so the configured path needs its own trailing separator.
        /// </summary>
        public string pathcamcapture = "D:\\";
        /// <summary>
        /// Overwritten by MOBNOLEN from the INI file and then used as the mobile number box's
        /// MaxLength.
        /// </summary>
        public int mobnolength = 10;
        /// <summary>
        /// Read from UCPNT in the INI file and kept as raw text.
        /// </summary>
        public string ucpnt = "N";

        /// <summary>
        /// Load uses the control fields declared from here on, so they must exist before the form
        /// loads.
        /// </summary>
        private IContainer components;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStripDropDownButton toolStripDropDownButton1;
        private ToolStripMenuItem detailToolStripMenuItem;
        private ToolStripMenuItem summaryToolStripMenuItem;
        private Button btnClose;
        private Button btnDelete;
        private Button btnNew;
        private Button btnSave;
        private TabControl tabControl1;
        private TabPage tbCommunication;
        private DataGridView datagrid;
        private TabPage tbLikeDislike;
        private TabPage tbCustDisc;
        private Label label29;
        private DataGridView dataGridView2;
        private DateTimePicker dateTimePicker6;
        private Label label28;
        private TabPage tbCards;
        private DataGridView dataGridView3;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column6;
        private TabPage tbOther;
        private PictureBox pictureBox7;
        private NumericUpDown NDTFMembers;
        private TextBox txtRemarks;
        private TextBox txtPersonality;
        private TextBox txtLifeStyle;
        private TextBox txtEducation;
        private TextBox txtProfession;
        private TextBox txtDesignation;
        private TextBox txtCompany;
        private TextBox txtVNo;
        private ComboBox cmbVType;
        private Label label40;
        private Label label38;
        private Label label37;
        private Label label36;
        private Label label35;
        private Label label34;
        private Label label33;
        private Label label32;
        private Label label31;
        private Label label30;
        private TabPage tbVisitDetail;
        private DataGridView dgvVISITDETAIL;
        private TabPage tbBillHistory;
        private TabPage tbComment;
        private RichTextBox rtxtComment;
        private Panel panel2;
        private PictureBox pictureBox5;
        private PictureBox pictureBox4;
        private PictureBox pictureBox3;
        private TextBox txtCCredit;
        private DateTimePicker dateMemShipExp;
        private DateTimePicker dateCustInfo;
        private ComboBox cmbCategory;
        private Label label25;
        private Label label24;
        private Label label23;
        private Label label22;
        private Label label21;
        private Label label2;
        private Label label1;
        private GroupBox groupBox1;
        private RadioButton rbtnFemale;
        private RadioButton rbtnMale;
        private TextBox txtSpouseName;
        private DateTimePicker dateDOB;
        private DateTimePicker dateMARRIAGE;
        private Label label20;
        private Label label19;
        private Label label18;
        private DateTimePicker dateSDOB;
        private Label label17;
        private Label label16;
        private TextBox txtPhoneNo;
        private TextBox txtMobileNo;
        private Label label15;
        private Label label14;
        private ComboBox cmbCountry;
        private Label label13;
        private PictureBox pictureBox2;
        private ComboBox cmbLocality;
        private Label label12;
        private PictureBox pictureBox1;
        private ComboBox cmbState;
        private Label label11;
        private ComboBox cmbCity;
        private Label label10;
        private TextBox txtAddress;
        private Label label9;
        private ComboBox cmbTitle;
        private Label label4;
        private Label label3;
        private TextBox txtCName;
        private RichTextBox rtxtCustDislike;
        private RichTextBox rtxtCustLike;
        private Label label27;
        private Label label26;
        private TextBox txtIdentifier;
        private Label label42;
        private TextBox txtEmailId;
        private Label label41;
        private ComboBox cmbRCard;
        private Label label43;
        private ToolStripButton toolStripButton3;
        /// <summary>
        /// Public, so other forms can set the customer code, as PassValue does through its Text
        /// property.
        /// </summary>
        public ComboBox cmbCustCode;
        private ToolStripDropDownButton toolStripDropDownButton2;
        private ToolStripMenuItem englishToolStripMenuItem;
        private ToolStripMenuItem hindiToolStripMenuItem;
        private PictureBox picCUSTIMAGE;
        private Label label48;
        private DataGridView dataGridView1;
        private ListBox listBill;
        private Label label47;
        private Label label46;
        private Label label45;
        private Label label44;
        private Label label8;
        private Label label6;
        private Label label5;
        private TabPage tbGrpCatCredit;
        private DataGridView dataGridView5;
        private GroupBox groupBox3;
        private RadioButton rbtnCat;
        private RadioButton rbtnGrp;
        private CheckedListBox checkedListBox1;
        private CheckBox checkBox1;
        private ComboBox cmbPOS;
        private Label label49;
        private DateTimePicker dateTimePicker7;
        private Label label50;
        private ComboBox cmbMemType;
        private Label label51;
        private TextBox txtPoint;
        private TextBox txtValue;
        private Label label53;
        private Label label52;
        private Label label55;
        private TextBox txtSMob;
        private TextBox txtTIN;
        private Label label57;
        private ComboBox cmbMS;
        private Label label58;
        private TextBox txtSCode;
        private Label label7;
        private TextBox txtROUTE;
        private Label label59;
        private ComboBox cmbCT;
        private Label label61;
        private ComboBox cmbGRT;
        private Label label60;
        private Label label62;
        private CheckBox checkNO;
        private CheckBox checkYES;
        private TextBox txtPANNO;
        private Label label64;
        private TextBox txtAADHARNO;
        private Label label63;
        private CheckBox chkACTIVEDISC;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private CheckBox chkTAXACTIVE;
        private ComboBox cmbStateType;
        private Label label39;
        private RadioButton rbtnCUSTM;
        private RadioButton rbtnCUSTN;
        private ListBox listCUSTOMER;
        private TabPage tbSellMembership;
        private DataGridView dgvMEMBERDETAIL;
        private Button btnMEMSAVE;
        private Button btnSPRINT;
        private ComboBox cmbSTATUS;
        private ComboBox cmbMEMSETT;
        private DateTimePicker dateMEM;
        private TextBox txtMEMAMOUNT;
        private TextBox txtMEMRECEIPTNO;
        private Label label69;
        private Label label68;
        private Label label67;
        private Label label66;
        private Label label65;
        private RadioButton rbtnMEMEDIT;
        private RadioButton rbtnMEMNEW;
        private DataGridViewTextBoxColumn Column18;
        private DataGridViewTextBoxColumn Column19;
        private DataGridViewTextBoxColumn Column20;
        private DataGridViewTextBoxColumn Column21;
        private DataGridViewTextBoxColumn Column22;
        private ComboBox cmbMEMSTATUS;
        private Label label70;
        private Button btnBP;
        private LinkLabel lnklblCP;
        public ComboBox cmbCCRating;
        private LinkLabel lnklblCLRP;
        private ComboBox cmbCustStatus;
        private Label label71;
        private Label label72;
        private TextBox txtPinCode;
        private DataGridViewTextBoxColumn Column8;
        private DataGridViewTextBoxColumn Column12;
        private DataGridViewTextBoxColumn Column13;
        private DataGridViewTextBoxColumn Column14;
        private DataGridViewTextBoxColumn Column15;
        private DataGridViewTextBoxColumn Column16;
        private DataGridViewTextBoxColumn Column17;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewTextBoxColumn Column9;
        private DataGridViewTextBoxColumn Column10;
        private DataGridViewTextBoxColumn Column11;
        private DataGridViewTextBoxColumn Column23;
        private DataGridViewTextBoxColumn Column24;
        private DataGridViewTextBoxColumn Column25;
        private Label label73;
        private ComboBox cmbOpnBalType;
        private TextBox txtOpnBal;
        private TextBox txtDueDays;
        private Label label74;
        private Label label75;
        private ListBox listLOYALITYCUSTOMER;
        private Label label76;
        private CheckBox chkPMNO;
        private CheckBox chkSMS;
        private ComboBox cmbDEFCUST;
        private Label label78;
        public ComboBox cmbCustSource;
        
        /// <summary>
        /// Builds the connection before InitializeComponent, then sizes the window to the primary
        /// screen's working area, which overrides any size set earlier.
        /// </summary>
        public CustomerProfile()
        {
            
            dlac.CreateConnection();
            // A second SqlConnection built from the same connection string, so this form opens and
            // closes its own connection without touching dlac's.
            con = new SqlConnection(dlac.SqlCon.ConnectionString);
            
            InitializeComponent();
            this.Size = Screen.PrimaryScreen.WorkingArea.Size;

        }

        /// <summary>
        /// Prevents the form from being moved.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // WM_SYSCOMMAND is the window message for system menu commands, and SC_MOVE is the
            // move command carried in its wParam.
            const int WM_SYSCOMMAND = 0x0112;
            const int SC_MOVE = 0xF010;

            switch (m.Msg)
            {
                case WM_SYSCOMMAND:
                    // Windows uses the low four bits of wParam internally, so they are masked off
                    // before comparing. For example, 0xF012 (a caption drag) masks to 0xF010 and
                    // is treated as a move.
                    int command = m.WParam.ToInt32() & 0xfff0;

                    {
                        // Returning without calling base means Windows never starts the move. All
                        // other system commands, and every other message, reach base.WndProc.
                        if (command == SC_MOVE)
                            return;

                    }
                    break;

            }
            base.WndProc(ref m);
        }


        /// <summary>
        /// Puts the given code into the customer code combo. Any exception is shown in a message
        /// box instead of reaching the caller, and the finally block closes the shared connection
        /// either way.
        /// </summary>
        public void PassValue(string custid)
        {
            try
            {
                cmbCustCode.Text = custid;
            }
            catch (SqlException se)
            {
                MessageBox.Show(se.Message.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ae)
            {
                MessageBox.Show(ae.Message.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                con.Close();
            }
        }
        /// <summary>
        /// Stores the user level, id and name. An empty name gives cashier "Admin", and an empty id
        /// gives suid "Admin". Load compares sname, not cashier, with "Admin", so SNMDATA("x", "",
        /// "") sets cashier to "Admin" but leaves the delete button as it was.
        /// </summary>
        public void SNMDATA(string ulvl, string uid, string snm)
        {
            userlevel = ulvl;
            sname = snm;
            suid = uid;
            cashier = string.IsNullOrEmpty(sname) ? "Admin" : sname;
            // By this point suid already equals uid, so an empty uid becomes "Admin" and any other
            // value is kept.
            suid = string.IsNullOrEmpty(suid) ? "Admin" : uid;
        }

        /// <summary>
        /// Copies the text into cmbVType. A null argument throws NullReferenceException at
        /// ToString, which is not caught here.
        /// </summary>
        public void PassValue1(string get)
        {
            cmbVType.Text = get.ToString();
        }

        public void PassPhotoIdPath(string filename, string getfrmtext)
        {
            // Loads the image from pathcamcapture followed directly by filename. A missing or
            // unreadable file makes the Bitmap constructor throw to the caller, because nothing
            // catches it here.
            picCUSTIMAGE.Image = new Bitmap(pathcamcapture + filename);
        }

        private void Customer_Profile_Load(object sender, EventArgs e)
        {
            try
            {
                // Throws if the MDI parent is not a Login, and MdiParent.Text throws if there is
                // no parent. Either way the catch below shows the error and the rest of the setup
                // is skipped.
                Login f = (Login)MdiParent;
                string fname = MdiParent.Text;
                // Starts one character after the first "--", at its second dash. With no "--",
                // IndexOf returns -1, so the whole title is used.
                string subfname = fname.Substring(fname.IndexOf("--") + 1);
                // session is the first digits-dash-digits run. For a title with "--0102-0304",
                // subfname is "-0102-0304" and session becomes "0102-0304". With no match, session
                // is an empty string.
                Regex rgx = new Regex(@"(\d+)[-](\d+)");
                Match cmatch = rgx.Match(subfname);
                session = cmatch.Value;
                // The lazy group takes the text between "->" and the next "-@-", so "->Firm A -@-"
                // gives "Firm A" after Trim. With no match, Groups[1].Value is empty and firm is
                // "".
                string pattern = "->(.*?)-@-";
                Match match = Regex.Match(fname, pattern);
                firm = match.Groups[1].Value.Trim();
                // Takes the first digits/digits/digits run in the full title. The picker parses it
                // in the current culture, and empty or unparsable text throws into the catch.
                Regex rgxdate = new Regex(@"(\d+)[/](\d+)[/](\d+)");
                Match dmatch = rgxdate.Match(fname);
                date = dmatch.Value;
                dateTimePicker6.Text = date;
                // The spouse name, spouse birth date and marriage date start disabled.
                txtSpouseName.Enabled = false;
                dateSDOB.Enabled = false;
                dateMARRIAGE.Enabled = false;
                mname = Environment.MachineName;

                // The cards tab is taken out of the tab control at load, so it never shows.
                tabControl1.TabPages.Remove(tbCards);

                // Only an exact, case-sensitive "Admin" name enables Delete. Any other name leaves
                // it as InitializeComponent set it.
                if (sname == "Admin")
                {
                    btnDelete.Enabled = true;
                }

                // Every setting comes from the AJB section of this fixed INI path.
                POS.Class.IniFile ini = new POS.Class.IniFile(@"C:\SLNREPORTS\AJB.ini");

                memvoucherfooter = ini.IniReadValue("AJB", "MEMSHIPTEXT");
                // Convert.ToInt32 throws FormatException on empty or non-numeric text. That skips
                // the lookups below, so the combos stay unfilled and mobnolength keeps its
                // default.
                memvouchercop = Convert.ToInt32(ini.IniReadValue("AJB", "MEMVOUCOP"));
                pathcamcapture = ini.IniReadValue("AJB", "PATHCAMCAPTURE");
                mobnolength = Convert.ToInt32(ini.IniReadValue("AJB", "MOBNOLEN"));
                ucpnt = ini.IniReadValue("AJB", "UCPNT");
                txtMobileNo.MaxLength = mobnolength;
                


                CUSTOMERTYPE();

                // Lists only the POS codes for the parsed firm and selects the first one. If there
                // are no rows, the combo keeps whatever it had before. Each lookup below follows
                // the same pattern on the shared da and ds.
                string spos = "select POS_Code from APOS_SaleInfo where Firm=@Firm";
                da = new SqlDataAdapter(spos, con);
                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                ds = new DataSet();
                da.Fill(ds, "APOS_SaleInfo");
                if (ds.Tables["APOS_SaleInfo"].Rows.Count > 0)
                {
                    cmbPOS.DataSource = ds.Tables["APOS_SaleInfo"];
                    cmbPOS.DisplayMember = "POS_Code";
                    cmbPOS.SelectedIndex = 0;
                }

                string scity = "select distinct City from AUTO_City";
                da = new SqlDataAdapter(scity, con);
                ds = new DataSet();
                da.Fill(ds, "AUTO_City");
                if (ds.Tables["AUTO_City"].Rows.Count > 0)
                {
                    cmbCity.DataSource = ds.Tables["AUTO_City"];
                    cmbCity.DisplayMember = "City";
                    // SelectedIndex -1 binds the list without choosing a city, so the box starts
                    // blank. The title, member type, state, country, locality and category combos
                    // work the same way.
                    cmbCity.SelectedIndex = -1;
                }


                string stitle = "select Title from APOS_Title";
                da = new SqlDataAdapter(stitle, con);
                ds = new DataSet();
                da.Fill(ds, "APOS_Title");
                if (ds.Tables["APOS_Title"].Rows.Count > 0)
                {
                    cmbTitle.DataSource = ds.Tables["APOS_Title"];
                    cmbTitle.DisplayMember = "Title";
                    cmbTitle.SelectedIndex = -1;
                }

                string sdtitle = "select Default_Title from APOS_DefaultTitle";
                da = new SqlDataAdapter(sdtitle, con);
                ds = new DataSet();
                da.Fill(ds, "APOS_DefaultTitle");
                if (ds.Tables["APOS_DefaultTitle"].Rows.Count > 0)
                {
                    // Overrides the blank title with the first default-title row, which works only
                    // if that text matches an item or the combo accepts free text.
                    cmbTitle.Text = ds.Tables["APOS_DefaultTitle"].Rows[0]["Default_Title"].ToString();
                }


                string MEMBERTYPE = "select Member_Type from APOS_CustomerLevel";
                da = new SqlDataAdapter(MEMBERTYPE, con);
                ds = new DataSet();
                da.Fill(ds, "APOS_CustomerLevel");
                if (ds.Tables["APOS_CustomerLevel"].Rows.Count > 0)
                {
                    cmbMemType.DataSource = ds.Tables["APOS_CustomerLevel"];
                    cmbMemType.DisplayMember = "Member_Type";
                    cmbMemType.SelectedIndex = -1;
                }
                string stateman = "select distinct State from AUTO_State";
                da = new SqlDataAdapter(stateman, con);
                ds = new DataSet();
                da.Fill(ds, "AUTO_State");
                if (ds.Tables["AUTO_State"].Rows.Count > 0)
                {
                    cmbState.DataSource = ds.Tables["AUTO_State"];
                    cmbState.DisplayMember = "State";
                    cmbState.SelectedIndex = -1;
                }

                string st = "select distinct Country from AUTO_Country";
                da = new SqlDataAdapter(st, con);
                ds = new DataSet();
                da.Fill(ds, "AUTO_Country");
                if (ds.Tables["AUTO_Country"].Rows.Count > 0)
                {
                    cmbCountry.DataSource = ds.Tables["AUTO_Country"];
                    cmbCountry.DisplayMember = "Country";
                    cmbCountry.SelectedIndex = -1;
                }

                string setmode = "select Description from APOS_Settlement_Master";
                da = new SqlDataAdapter(setmode, con);
                ds = new DataSet();
                da.Fill(ds, "APOS_Settlement_Master");
                if (ds.Tables["APOS_Settlement_Master"].Rows.Count > 0)
                {
                    cmbMEMSETT.DataSource = ds.Tables["APOS_Settlement_Master"];
                    cmbMEMSETT.DisplayMember = "Description";
                    // The first settlement mode is preselected, unlike the blank combos above.
                    cmbMEMSETT.SelectedIndex = 0;
                }
                // Loads the firm's details by company name equal to the parsed firm. If no row
                // matches, the numbers are reset to empty strings.
                string nm = "select TIN_No,CST_No,Office_PhoneNo,CS_Name from AUTO_Firm where Company_Name=@Company_Name";
                da = new SqlDataAdapter(nm, con);
                da.SelectCommand.Parameters.AddWithValue("@Company_Name", firm);
                ds = new DataSet();
                da.Fill(ds, "AUTO_Firm");
                if (ds.Tables["AUTO_Firm"].Rows.Count > 0)
                {
                    tinno = ds.Tables["AUTO_Firm"].Rows[0]["TIN_No"].ToString();
                    cstno = string.IsNullOrEmpty(ds.Tables["AUTO_Firm"].Rows[0]["CST_No"].ToString()) ? "" : ds.Tables["AUTO_Firm"].Rows[0]["CST_No"].ToString();
                    ophno = ds.Tables["AUTO_Firm"].Rows[0]["Office_PhoneNo"].ToString();
                    csname = ds.Tables["AUTO_Firm"].Rows[0]["CS_Name"].ToString();
                }
                else
                {
                    tinno = "";
                    cstno = "";
                    ophno = "";
                }

                // sno gets the CPrintText of the first Admin row, which is "" when that column is
                // empty. Only when no Admin row exists does it fall back to the fixed text.
                string spten = "select Office_PhoneNo,CPrintText from IXRORIO_INFO where User_Level='Admin'";
                da = new SqlDataAdapter(spten, con);
                ds = new DataSet();
                da.Fill(ds, "IXRORIO_INFO");
                if (ds.Tables["IXRORIO_INFO"].Rows.Count > 0)
                {
                    sno = string.IsNullOrEmpty(ds.Tables["IXRORIO_INFO"].Rows[0]["CPrintText"].ToString()) ? "" : ds.Tables["IXRORIO_INFO"].Rows[0]["CPrintText"].ToString();
                }
                else
                {
                    sno = "Developed by Vendorsoft-5550100200";
                }

    
                // ATTRIBUTESRECORD is called once per attribute name, each time with this
                // machine's name and the firm. The first row's Active value becomes the flag, and
                // no rows gives "False".
                cmd = new SqlCommand("ATTRIBUTESRECORD", con);
                cmd.CommandType = CommandType.StoredProcedure;
                da = new SqlDataAdapter(cmd);
                da.SelectCommand.Parameters.AddWithValue("@Attributes", "Other Character");
                da.SelectCommand.Parameters.AddWithValue("@Machine_Name", mname);
                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                ds = new DataSet();
                da.Fill(ds, "APOS_Attributes");

                if (ds.Tables["APOS_Attributes"].Rows.Count > 0)
                {
                    ochar = ds.Tables["APOS_Attributes"].Rows[0]["Active"].ToString();
                }
                else
                {
                    ochar = "False";
                }
             

                // Same call as above, but for the "PH Mandatory" attribute, whose result goes into
                // phnoman.
                cmd = new SqlCommand("ATTRIBUTESRECORD", con);
                cmd.CommandType = CommandType.StoredProcedure;
                da = new SqlDataAdapter(cmd);
                da.SelectCommand.Parameters.AddWithValue("@Attributes", "PH Mandatory");
                da.SelectCommand.Parameters.AddWithValue("@Machine_Name", mname);
                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                ds = new DataSet();
                da.Fill(ds, "APOS_Attributes");

                if (ds.Tables["APOS_Attributes"].Rows.Count > 0)
                {
                    phnoman = ds.Tables["APOS_Attributes"].Rows[0]["Active"].ToString();
                }
                else
                {
                    phnoman = "False";
                }

                string smanloc = "select Locality_Name from AUTO_Location";
                da = new SqlDataAdapter(smanloc, con);
                ds = new DataSet();
                da.Fill(ds, "AUTO_Location");
                if (ds.Tables["AUTO_Location"].Rows.Count > 0)
                {
                    cmbLocality.DataSource = ds.Tables["AUTO_Location"];
                    cmbLocality.DisplayMember = "Locality_Name";
                    cmbLocality.SelectedIndex = -1;
                }

                string scat = "select Loyality_Code from APOS_Loyality";
                da = new SqlDataAdapter(scat, con);
                ds = new DataSet();
                da.Fill(ds, "APOS_Loyality");
                if (ds.Tables["APOS_Loyality"].Rows.Count > 0)
                {
                    cmbCategory.DataSource = ds.Tables["APOS_Loyality"];
                    cmbCategory.DisplayMember = "Loyality_Code";
                    cmbCategory.SelectedIndex = -1;
                }

                // The designer column at index 1 gets the GroupCode name and property before the
                // table is bound, so the codes fill that existing column.
                string jkl = "select distinct GroupCode from APOS_Group_Master";
                da = new SqlDataAdapter(jkl, con);
                dt = new DataTable();
                da.Fill(dt);
                dataGridView2.Columns[1].Name = "GroupCode";
                dataGridView2.Columns[1].DataPropertyName = "GroupCode";
                dataGridView2.DataSource = dt;

                // Three VarChar(120) output parameters are declared. Because ExecuteNonQuery does
                // not open the connection the way Fill does, it is opened here and closed straight
                // after.
                cmd = new SqlCommand("SP_DBCONFIGCHECK", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Action", "Customer");
                cmd.Parameters.AddWithValue("@Session", session);
                cmd.Parameters.AddWithValue("@Firm", firm);
                cmd.Parameters.Add("@TN", SqlDbType.VarChar, 120);
                cmd.Parameters.Add("@PLANTYPE", SqlDbType.VarChar, 120);
                cmd.Parameters.Add("@DF", SqlDbType.VarChar, 120);
                cmd.Parameters["@TN"].Direction = ParameterDirection.Output;
                cmd.Parameters["@PLANTYPE"].Direction = ParameterDirection.Output;
                cmd.Parameters["@DF"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();

                // If the procedure leaves @TN as DB null, Value is DBNull, whose ToString is "",
                // so Decrypt receives an empty string.
                tn = POS.Class.EDLicense.Decrypt(cmd.Parameters["@TN"].Value.ToString());
                // The new-customer radio button is checked before GETCUSTSERIES runs.
                rbtnCUSTN.Checked = true;
                GETCUSTSERIES();
                DataGridViewComboBoxColumn c2 = new DataGridViewComboBoxColumn();

                // The tax code combo column is inserted at index 1, between the discount and the
                // bound GroupCode column (0 discount, 1 tax code, 2 group, as the binding and the
                // save read them). Its list is filled only when there are active tax structures,
                // so with none the column stays empty.
                dataGridView2.Columns.Insert(1, c2);
                c2.HeaderText = "Tax Code";
                c2.FlatStyle = FlatStyle.Popup;
                // Only active tax structures are listed, sorted by code. ValueMember and
                // DisplayMember are the same column, so each cell's value is the tax structure
                // code itself.
                string ti = "select Tax_Structure_Code from APOS_Tax_Structure where Status='A-Active' order by Tax_Structure_Code";
                da = new SqlDataAdapter(ti, con);
                ds = new DataSet();
                da.Fill(ds, "APOS_Tax_Structure");
                if (ds.Tables["APOS_Tax_Structure"].Rows.Count > 0)
                {
                    c2.DataSource = ds.Tables["APOS_Tax_Structure"];
                    c2.DisplayMember = "Tax_Structure_Code";
                    c2.ValueMember = "Tax_Structure_Code";
                }
            }
            catch (SqlException SS)
            {
                // Both handlers show the message under the same caption. Whatever step failed, the
                // steps after it never run, so their combos and fields keep their earlier
                // contents.
                MessageBox.Show( SS.Message.ToString(), "RunTime Error 40041", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception SW)
            {
                MessageBox.Show(SW.Message.ToString(), "RunTime Error 40041", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Closes the connection even when the error came between Open and Close around the
                // configuration call.
                con.Close();
            }
        }
    }
}
