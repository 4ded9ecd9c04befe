/*
 * A Windows Forms dialog that shows one customer's JOB bills for a single point of sale, session
 * and firm. The caller fills in the customer, POS code, session and firm through JOBBILL before
 * the form loads. The Load handler then reads the customer's details, a visit count with a revenue
 * total, and the list of bill numbers. Picking a bill runs three more queries that fill that
 * bill's payment labels, day-book tender and return amounts, and line-item grid. The two buttons
 * pass the date range, the type combo and the stored context to separate report forms through
 * delegates, and every query runs on the one connection field con.
 */
using POS.Class;
using POS.Report;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace POS
{
    public class JOBARR : Form
    {
        /// <summary>
        /// Each constructor replaces this instance with a new SqlConnection built from the
        /// DataLAccess connection string.
        /// </summary>
        SqlConnection con = new SqlConnection();
        SqlCommand cmd = new SqlCommand();
        /// <summary>
        /// da and ds are reused by every query, and each new query overwrites them. The visit
        /// totals use their own dsVisitInfo set.
        /// </summary>
        SqlDataAdapter da;
        DataSet ds;
        DataSet dsVisitInfo;
        DataTable dt;
        DataLAccess dlac = new DataLAccess();
        JOBWORK ownerForm;
        JOBWORKTOUCH jOBWORKTOUCH;
        /// <summary>
        /// The argument order here has to match CUSTJOBFORM.DATA: customer code, from date, to
        /// date, type combo, session and firm.
        /// </summary>
        public delegate void delPASSDATA(string ccode, string fdate, string tdate, ComboBox jbstatus, string ssn, string fm);
        /// <summary>
        /// The Load handler overwrites this default with the REGIONINFO value read from the ini
        /// file.
        /// </summary>
        public string regioninfo = "en-IN";
        System.Globalization.RegionInfo objRegInfo;
        public string cmbPOS;
        public string poscode;
        /// <summary>
        /// JOBBILL sets custcode, poscode, session and firm. Every query in this form filters on
        /// some of them.
        /// </summary>
        public string custcode;
        public string fromdate;
        public string todate;
        public string jobstatus;
        public string session;
        public string firm;

        private System.ComponentModel.IContainer components = null;
        private Label label14;
        private Label label13;
        private Label label10;
        private Label label9;
        private Label label8;
        private DataGridView dgvJOB;
        private ListBox listJOB;
        private Label label7;
        private Label label6;
        private Label label4;
        private Label label2;
        private Label label1;
        private Label label3;
        private Label label5;
        private Label label11;
        private Label label12;
        private Label label15;
        private Label label16;
        private Label label17;
        private Label label18;
        private Label label19;
        private Label label20;
        private Button btnJOBHISTORY;
        private Button btnJOBLEDGER;
        private DateTimePicker dateTO;
        private DateTimePicker dateFROM;
        private Label label21;
        private Label label22;
        private Label label23;
        private ComboBox cmbOTYPE;
        private Label label24;
        private Label label25;
        private Label label26;
        private Label label27;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewTextBoxColumn Column8;

        #region Default
        /// <summary>
        /// Each constructor has dlac create its connection and copies only that connection's string
        /// into a SqlConnection owned by this form. InitializeComponent runs last.
        /// </summary>
        public JOBARR()
        {
            dlac.CreateConnection();
            con = new SqlConnection(dlac.SqlCon.ConnectionString);
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Same setup as the default constructor, and also keeps the JOBWORK form passed in.
        /// </summary>
        public JOBARR(JOBWORK ownerForm)
        {
            dlac.CreateConnection();
            con = new SqlConnection(dlac.SqlCon.ConnectionString);
            this.ownerForm = ownerForm;
            InitializeComponent();
        }

        /// <summary>
        /// Same setup again, keeping the JOBWORKTOUCH form passed in.
        /// </summary>
        public JOBARR(JOBWORKTOUCH jOBWORKTOUCH)
        {
            dlac.CreateConnection();
            con = new SqlConnection(dlac.SqlCon.ConnectionString);
            this.jOBWORKTOUCH = jOBWORKTOUCH;
            InitializeComponent();
        }

        #region JOBBILL

        /// <summary>
        /// Copies the combo and textbox text at call time, so later edits in the caller do not
        /// reach this form. Load reads these fields, so this call needs to happen before the form
        /// is shown.
        /// </summary>
        public void JOBBILL(ComboBox cpcode, string pcode, TextBox gcode, string ssn, string fm)
        {
            cmbPOS = cpcode.Text;
            poscode = pcode;
            custcode = gcode.Text;
            session = ssn;
            firm = fm;
        }

        #endregion

        #region Onload

        private void JOBARR_Load(object sender, EventArgs e)
        {
            try
            {
                #region Over_All_Label_Text&Data_Clear

                // If the ini value is not a region name RegionInfo accepts, the constructor
                // throws. The general catch then shows the message, and every query below is
                // skipped.
                IniFile a = new IniFile("C:\\SLNREPORTS\\SELVARA.ini");
                regioninfo = a.IniReadValue("SELVARA", "REGIONINFO");
                objRegInfo = new System.Globalization.RegionInfo(regioninfo);
                label2.Text = "";
                label10.Text = "";
                label15.Text = "";
                label6.Text = "";
                label8.Text = "";
                label3.Text = "";
                label11.Text = "";
                label14.Text = "";
                label17.Text = "";
                label19.Text = "";
                // The visit count and revenue start at "0", so they still show zero if the totals
                // query never completes.
                label24.Text = "0";
                label26.Text = "0";
                dgvJOB.DataSource = null;

                #endregion

                #region Customer_Information
                // The customer is looked up by code, and only the first matching row is used.
                // label15 sits beside the "Member Card No." caption.
                string query = "select Cust_Name,Cust_MobileNo,Cust_Identifier from APOS_Customer where Cust_Code=@Cust_Code";
                da = new SqlDataAdapter(query, con);
                da.SelectCommand.Parameters.AddWithValue("@Cust_Code", custcode);

                ds = new DataSet();
                da.Fill(ds, "APOS_Customer");

                if (ds.Tables["APOS_Customer"].Rows.Count > 0)
                {
                    label2.Text = ds.Tables["APOS_Customer"].Rows[0]["Cust_Name"].ToString();
                    label10.Text = ds.Tables["APOS_Customer"].Rows[0]["Cust_MobileNo"].ToString();
                    label15.Text = ds.Tables["APOS_Customer"].Rows[0]["Cust_Identifier"].ToString();
                }
                else
                {
                    label2.Text = "";
                    label10.Text = "";
                    label15.Text = "";
                }
                #endregion

                #region Customer_Visit_Count&Amount

                // Counts the customer's JOB bills and sums their Amount, skipping both spellings
                // of the cancelled status. This query has no Session filter, unlike the bill list
                // below. Example: bills of 100 and 250.5 plus one Cancelled bill give occurrences
                // 2 and Amount 350.5.
                string jobinfo = "select COUNT(*) occurrences, ISNULL(SUM(ISNULL(Cast(Amount as money), 0)), 0) as Amount from APOS_BillPrint where Cust_Code=@Cust_Code and Sett_Type=@Sett_Type and Bill_Status<>'Canceled' and Bill_Status<>'Cancelled' and POS_Code=@POS_Code and Firm=@Firm";
                da = new SqlDataAdapter(jobinfo, con);
                da.SelectCommand.Parameters.AddWithValue("@Cust_Code", custcode);
                da.SelectCommand.Parameters.AddWithValue("@Sett_Type", "JOB");
                da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);

                dsVisitInfo = new DataSet();
                da.Fill(dsVisitInfo, "APOS_BillPrint");
                // An aggregate with no GROUP BY returns one row even when nothing matches. ISNULL
                // then turns the sum into 0, giving a count of 0 and an amount of 0.00.
                if (dsVisitInfo.Tables["APOS_BillPrint"].Rows.Count > 0)
                {
                    label24.Text = dsVisitInfo.Tables["APOS_BillPrint"].Rows[0]["occurrences"].ToString();
                    // Shows the region's currency symbol, a space and the sum to two decimals, so
                    // 350.5 becomes the symbol followed by " 350.50".
                    label26.Text = objRegInfo.CurrencySymbol + " " + Convert.ToDecimal(dsVisitInfo.Tables["APOS_BillPrint"].Rows[0]["Amount"]).ToString("0.00");
                }
                #endregion

                #region Bill_No

                // Sorts by the text before the first digit and then by the digits as an integer,
                // so JB2 comes before JB10. For 'JB10', PATINDEX gives 3, LEFT(...,2) is 'JB' and
                // SUBSTRING from 3 converts to 10.
                string query2 = "select Bill_No from APOS_BillPrint where Cust_Code=@Cust_Code and POS_Code=@POS_Code and Sett_Type=@Sett_Type and Session=@Session and Firm=@Firm order by LEFT(Bill_No,PATINDEX('%[0-9]%',Bill_No)-1), CONVERT(INT,SUBSTRING(Bill_No,PATINDEX('%[0-9]%',Bill_No),LEN(Bill_No)))";
                da = new SqlDataAdapter(query2, con);
                da.SelectCommand.Parameters.AddWithValue("@Cust_Code", custcode);
                da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                da.SelectCommand.Parameters.AddWithValue("@Sett_Type", "JOB");
                da.SelectCommand.Parameters.AddWithValue("@Session", session);
                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                ds = new DataSet();
                da.Fill(ds, "APOS_BillPrint");
                if (ds.Tables["APOS_BillPrint"].Rows.Count > 0)
                {
                    // The selection handler below uses listJOB.Text, the selected entry's text, as
                    // the bill number in all three of its queries.
                    listJOB.DataSource = ds.Tables["APOS_BillPrint"];
                    listJOB.ValueMember = "Bill_No";
                }
                #endregion
            }
            catch (SqlException sq)
            {
                MessageBox.Show(sq.Message);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Fill opens and closes a closed connection on its own, so this Close only ensures
                // the connection ends up closed.
                con.Close();
            }

        }

        #endregion

        #region ListSelectedIndexChanged

        /// <summary>
        /// Loads the detail for the selected bill in three independent queries. Each one blanks its
        /// own labels, or clears the grid, when it finds no row.
        /// </summary>
        private void listJOB_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string query = "select Paid_Amt,Bal_Amt,Bill_Status,Date,PS,Special_Discount,Special_DiscAmt from APOS_BillPrint where Bill_No=@Bill_No and Sett_Type=@Sett_Type and POS_Code=@POS_Code and Session=@Session and Firm=@Firm";
                da = new SqlDataAdapter(query, con);
                da.SelectCommand.Parameters.AddWithValue("@Bill_No", this.listJOB.Text.Trim());
                da.SelectCommand.Parameters.AddWithValue("@Sett_Type", "JOB");
                da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                da.SelectCommand.Parameters.AddWithValue("@Session", session);
                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);

                ds = new DataSet();
                da.Fill(ds, "APOS_BillPrint");
                if (ds.Tables["APOS_BillPrint"].Rows.Count > 0)
                {
                    label6.Text = Convert.ToDouble(ds.Tables["APOS_BillPrint"].Rows[0]["Paid_Amt"]).ToString("0.00");
                    label8.Text = Convert.ToDouble(ds.Tables["APOS_BillPrint"].Rows[0]["Bal_Amt"]).ToString("0.00");
                    label14.Text = Convert.ToDateTime(ds.Tables["APOS_BillPrint"].Rows[0]["Date"]).ToString("dd/MM/yyyy");
                    label17.Text = ds.Tables["APOS_BillPrint"].Rows[0]["Bill_Status"].ToString();
                    // A NULL PS value becomes an empty string through ToString. In that case "0"
                    // is shown beside the "Point" caption.
                    if (string.IsNullOrEmpty(ds.Tables["APOS_BillPrint"].Rows[0]["PS"].ToString()))
                    {
                        label19.Text = "0";
                    }
                    else
                    {
                        label19.Text = ds.Tables["APOS_BillPrint"].Rows[0]["PS"].ToString();
                    }
                }
                else
                {
                    label6.Text = "";
                    label8.Text = "";
                    label14.Text = "";
                    label17.Text = "";
                    label19.Text = "";
                }

                // Day-book rows are matched by a Narration equal to the bill number. Tender_Amt
                // fills the "Tender Amount" label and Balance_Amt fills "Return Amount".
                string query1 = "select Tender_Amt,Balance_Amt from APOS_DayBook_Management where Narration=@Narration and POS_Code=@POS_Code and Session=@Session and Firm=@Firm";
                da = new SqlDataAdapter(query1, con);
                da.SelectCommand.Parameters.AddWithValue("@Narration", this.listJOB.Text.Trim());
                da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                da.SelectCommand.Parameters.AddWithValue("@Session", session);
                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                ds = new DataSet();
                da.Fill(ds, "APOS_DayBook_Management");

                if (ds.Tables["APOS_DayBook_Management"].Rows.Count > 0)
                {
                    label3.Text = Convert.ToDouble(ds.Tables["APOS_DayBook_Management"].Rows[0]["Tender_Amt"]).ToString("0.00");
                    label11.Text = Convert.ToDouble(ds.Tables["APOS_DayBook_Management"].Rows[0]["Balance_Amt"]).ToString("0.00");
                }
                else
                {
                    label3.Text = "";
                    label11.Text = "";
                }

                // The query also returns the discount amounts Discount, ODDISC and PNTDISC, but
                // the grid binds only the percentage columns and the net amount.
                string query3 = "select Item_Description,Item_Rate,Quantity,SubTotal,Discount_Percentage,Discount,ODPER,ODDISC,PNTPER,PNTDISC,NetAmount from APOS_Billing where Bill_No=@Bill_No and Type=@Type and POS_Code=@POS_Code and Session=@Session and Firm=@Firm";
                da = new SqlDataAdapter(query3, con);
                da.SelectCommand.Parameters.AddWithValue("@Bill_No", this.listJOB.Text.Trim());
                da.SelectCommand.Parameters.AddWithValue("@Type", "JOB");
                da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                da.SelectCommand.Parameters.AddWithValue("@Session", session);
                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                dt = new DataTable();
                da.Fill(dt);
                if (dt.Rows.Count > 0)
                {

                    // With auto-generation off, only the eight designer columns appear. They are
                    // mapped by index, so the order here must follow the designer's header order,
                    // Service through Amount. Setting Name renames the columns but leaves their
                    // header text unchanged.
                    dgvJOB.AutoGenerateColumns = false;
                    dgvJOB.Columns[0].Name = "Service";
                    dgvJOB.Columns[0].DataPropertyName = "Item_Description";

                    dgvJOB.Columns[1].Name = "Price";
                    dgvJOB.Columns[1].DataPropertyName = "Item_Rate";

                    dgvJOB.Columns[2].Name = "NoService";
                    dgvJOB.Columns[2].DataPropertyName = "Quantity";

                    dgvJOB.Columns[3].Name = "SubTotal";
                    dgvJOB.Columns[3].DataPropertyName = "SubTotal";

                    dgvJOB.Columns[4].Name = "Discount_Percentage";
                    dgvJOB.Columns[4].DataPropertyName = "Discount_Percentage";

                    dgvJOB.Columns[5].Name = "ODPER";
                    dgvJOB.Columns[5].DataPropertyName = "ODPER";

                    dgvJOB.Columns[6].Name = "PNTPER";
                    dgvJOB.Columns[6].DataPropertyName = "PNTPER";

                    dgvJOB.Columns[7].Name = "NetAmount";
                    dgvJOB.Columns[7].DataPropertyName = "NetAmount";

                    dgvJOB.DataSource = dt;
                    dgvJOB.ClearSelection();
                }
                else
                {
                    dgvJOB.DataSource = null;
                }
            }
            catch (SqlException sq)
            {
                // Unlike Load, errors in this handler show no message box.
                sq.ToString();
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
            finally
            {
                con.Close();
            }
        }
        #endregion

        #region JOB_Button's

        /// <summary>
        /// The dates are passed as picker text in the custom day, full month name and year format,
        /// not as DateTime values. The combo itself is passed, so the report reads whatever
        /// selection it has.
        /// </summary>
        private void btnJOBHISTORY_Click(object sender, EventArgs e)
        {
            try
            {
                fromdate = dateFROM.Text;
                todate = dateTO.Text;
                CUSTJOBFORM DS = new CUSTJOBFORM();
                // The delegate wraps DS.DATA and is invoked before Show, so the report form has
                // its data before it appears.
                delPASSDATA PASSDEL = new delPASSDATA(DS.DATA);
                PASSDEL(custcode, fromdate, todate, cmbOTYPE, session, firm);
                DS.Show();
            }
            catch (SqlException sq)
            {
                sq.ToString();
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Passes the same context as the history button, plus the POS code and the literal
        /// "JOBARR" as the jobrtype argument. This handler has no try/catch.
        /// </summary>
        private void btnJOBLEDGER_Click(object sender, EventArgs e)
        {
            fromdate = dateFROM.Text;
            todate = dateTO.Text;
            JOBSTATUS DS = new JOBSTATUS();
            delPASSJSDATA PASSJSDEL = new delPASSJSDATA(DS.PASSJSDATA);
            PASSJSDEL(custcode, fromdate, todate, cmbOTYPE, poscode, "JOBARR", session, firm);
            DS.Show();
        }
        public delegate void delPASSJSDATA(string ccode, string fdt, string tdt, ComboBox tp, string pcode, string jobrtype, string ssn, string fm);
        #endregion

        #region ComboBox

        /// <summary>
        /// Swallowing every key press blocks typing, so the type can only be chosen from ALL,
        /// CONFIRMED, COMPLETED or CANCELED.
        /// </summary>
        private void cmbOTYPE_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Delete is handled separately because it arrives as KeyDown, not KeyPress.
        /// </summary>
        private void cmbOTYPE_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                e.Handled = true;
            }
        }

        #endregion

        private void JOBARR_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Disposes the designer components container when it exists, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Value labels at x=143 sit beside captions at x≈6. label2 shows the name, label10 the
        /// mobile, label15 the member card, label6 paid, label8 balance, label17 status, label14
        /// date, label3 tender, label11 return and label19 point. label24 and label26 sit beside
        /// "Total Visit" and "Total Revenue".
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.label14 = new Label();
            this.label13 = new Label();
            this.label10 = new Label();
            this.label9 = new Label();
            this.label8 = new Label();
            this.dgvJOB = new DataGridView();
            this.listJOB = new ListBox();
            this.label7 = new Label();
            this.label6 = new Label();
            this.label4 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.label3 = new Label();
            this.label5 = new Label();
            this.label11 = new Label();
            this.label12 = new Label();
            this.label15 = new Label();
            this.label16 = new Label();
            this.label17 = new Label();
            this.label18 = new Label();
            this.label19 = new Label();
            this.label20 = new Label();
            this.btnJOBHISTORY = new Button();
            this.btnJOBLEDGER = new Button();
            this.dateTO = new DateTimePicker();
            this.dateFROM = new DateTimePicker();
            this.label21 = new Label();
            this.label22 = new Label();
            this.label23 = new Label();
            this.cmbOTYPE = new ComboBox();
            this.label24 = new Label();
            this.label25 = new Label();
            this.label26 = new Label();
            this.label27 = new Label();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            this.Column5 = new DataGridViewTextBoxColumn();
            this.Column6 = new DataGridViewTextBoxColumn();
            this.Column7 = new DataGridViewTextBoxColumn();
            this.Column8 = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvJOB)).BeginInit();
            this.SuspendLayout();
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new Font("Candara", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = Color.Navy;
            this.label14.Location = new Point(143, 142);
            this.label14.Name = "label14";
            this.label14.Size = new Size(57, 19);
            this.label14.TabIndex = 31;
            this.label14.Text = "label14";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new Font("Calibri", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label13.ForeColor = SystemColors.ActiveCaptionText;
            this.label13.Location = new Point(6, 143);
            this.label13.Name = "label13";
            this.label13.Size = new Size(63, 18);
            this.label13.TabIndex = 30;
            this.label13.Text = "JOB Date";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = Color.Transparent;
            this.label10.Font = new Font("Candara", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.label10.Location = new Point(143, 24);
            this.label10.Name = "label10";
            this.label10.Size = new Size(57, 19);
            this.label10.TabIndex = 27;
            this.label10.Text = "label10";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new Font("Calibri", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = SystemColors.ActiveCaptionText;
            this.label9.Location = new Point(6, 25);
            this.label9.Name = "label9";
            this.label9.Size = new Size(78, 18);
            this.label9.TabIndex = 26;
            this.label9.Text = "Mobile No.";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = Color.Transparent;
            this.label8.Font = new Font("Candara", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.label8.Location = new Point(143, 88);
            this.label8.Name = "label8";
            this.label8.Size = new Size(51, 19);
            this.label8.TabIndex = 25;
            this.label8.Text = "label8";
            // 
            // dgvJOB
            // 
            this.dgvJOB.AllowUserToAddRows = false;
            this.dgvJOB.BackgroundColor = SystemColors.ControlLightLight;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.AntiqueWhite;
            dataGridViewCellStyle1.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dgvJOB.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvJOB.ColumnHeadersHeight = 35;
            this.dgvJOB.Columns.AddRange(new DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column7,
            this.Column8});
            this.dgvJOB.EnableHeadersVisualStyles = false;
            this.dgvJOB.Location = new Point(117, 231);
            this.dgvJOB.Name = "dgvJOB";
            this.dgvJOB.RowHeadersWidth = 20;
            this.dgvJOB.Size = new Size(668, 276);
            this.dgvJOB.TabIndex = 24;
            // 
            // listJOB
            // 
            this.listJOB.Font = new Font("Cambria", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.listJOB.FormattingEnabled = true;
            this.listJOB.ItemHeight = 17;
            this.listJOB.Location = new Point(2, 231);
            this.listJOB.Name = "listJOB";
            this.listJOB.Size = new Size(112, 276);
            this.listJOB.TabIndex = 23;
            this.listJOB.SelectedIndexChanged += new EventHandler(this.listJOB_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Calibri", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = SystemColors.ActiveCaptionText;
            this.label7.Location = new Point(6, 89);
            this.label7.Name = "label7";
            this.label7.Size = new Size(109, 18);
            this.label7.TabIndex = 22;
            this.label7.Text = "Balance Amount";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = Color.Transparent;
            this.label6.Font = new Font("Candara", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.label6.Location = new Point(143, 66);
            this.label6.Name = "label6";
            this.label6.Size = new Size(51, 19);
            this.label6.TabIndex = 21;
            this.label6.Text = "label6";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Calibri", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = SystemColors.ActiveCaptionText;
            this.label4.Location = new Point(6, 67);
            this.label4.Name = "label4";
            this.label4.Size = new Size(88, 18);
            this.label4.TabIndex = 19;
            this.label4.Text = "Paid Amount";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Font = new Font("Candara", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.label2.Location = new Point(143, 2);
            this.label2.Name = "label2";
            this.label2.Size = new Size(49, 19);
            this.label2.TabIndex = 17;
            this.label2.Text = "label2";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Calibri", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = SystemColors.ActiveCaptionText;
            this.label1.Location = new Point(6, 3);
            this.label1.Name = "label1";
            this.label1.Size = new Size(108, 18);
            this.label1.TabIndex = 16;
            this.label1.Text = "Customer Name";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Candara", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = Color.Navy;
            this.label3.Location = new Point(143, 164);
            this.label3.Name = "label3";
            this.label3.Size = new Size(50, 19);
            this.label3.TabIndex = 33;
            this.label3.Text = "label3";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Calibri", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = SystemColors.ActiveCaptionText;
            this.label5.Location = new Point(5, 165);
            this.label5.Name = "label5";
            this.label5.Size = new Size(104, 18);
            this.label5.TabIndex = 32;
            this.label5.Text = "Tender Amount";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new Font("Candara", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = Color.Navy;
            this.label11.Location = new Point(143, 185);
            this.label11.Name = "label11";
            this.label11.Size = new Size(54, 19);
            this.label11.TabIndex = 35;
            this.label11.Text = "label11";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new Font("Calibri", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = SystemColors.ActiveCaptionText;
            this.label12.Location = new Point(6, 186);
            this.label12.Name = "label12";
            this.label12.Size = new Size(103, 18);
            this.label12.TabIndex = 34;
            this.label12.Text = "Return Amount";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = Color.Transparent;
            this.label15.Font = new Font("Candara", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label15.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.label15.Location = new Point(143, 45);
            this.label15.Name = "label15";
            this.label15.Size = new Size(56, 19);
            this.label15.TabIndex = 39;
            this.label15.Text = "label15";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new Font("Calibri", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = SystemColors.ActiveCaptionText;
            this.label16.Location = new Point(6, 46);
            this.label16.Name = "label16";
            this.label16.Size = new Size(118, 18);
            this.label16.TabIndex = 38;
            this.label16.Text = "Member Card No.";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new Font("Candara", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = Color.Navy;
            this.label17.Location = new Point(143, 121);
            this.label17.Name = "label17";
            this.label17.Size = new Size(56, 19);
            this.label17.TabIndex = 41;
            this.label17.Text = "label17";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new Font("Calibri", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label18.ForeColor = SystemColors.ActiveCaptionText;
            this.label18.Location = new Point(6, 122);
            this.label18.Name = "label18";
            this.label18.Size = new Size(72, 18);
            this.label18.TabIndex = 40;
            this.label18.Text = "JOB Status";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new Font("Candara", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label19.ForeColor = Color.Navy;
            this.label19.Location = new Point(143, 207);
            this.label19.Name = "label19";
            this.label19.Size = new Size(57, 19);
            this.label19.TabIndex = 43;
            this.label19.Text = "label19";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new Font("Calibri", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label20.ForeColor = SystemColors.ActiveCaptionText;
            this.label20.Location = new Point(6, 208);
            this.label20.Name = "label20";
            this.label20.Size = new Size(41, 18);
            this.label20.TabIndex = 42;
            this.label20.Text = "Point";
            // 
            // btnJOBHISTORY
            // 
            this.btnJOBHISTORY.BackColor = Color.Gold;
            this.btnJOBHISTORY.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnJOBHISTORY.Location = new Point(537, 187);
            this.btnJOBHISTORY.Name = "btnJOBHISTORY";
            this.btnJOBHISTORY.Size = new Size(110, 43);
            this.btnJOBHISTORY.TabIndex = 4;
            this.btnJOBHISTORY.Text = "JOB HISTORY";
            this.btnJOBHISTORY.UseVisualStyleBackColor = false;
            this.btnJOBHISTORY.Click += new EventHandler(this.btnJOBHISTORY_Click);
            // 
            // btnJOBLEDGER
            // 
            this.btnJOBLEDGER.BackColor = Color.Gold;
            this.btnJOBLEDGER.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnJOBLEDGER.Location = new Point(647, 186);
            this.btnJOBLEDGER.Name = "btnJOBLEDGER";
            this.btnJOBLEDGER.Size = new Size(138, 43);
            this.btnJOBLEDGER.TabIndex = 5;
            this.btnJOBLEDGER.Text = "JOB COLLECTION/STATUS";
            this.btnJOBLEDGER.UseVisualStyleBackColor = false;
            this.btnJOBLEDGER.Click += new EventHandler(this.btnJOBLEDGER_Click);
            // 
            // dateTO
            // 
            this.dateTO.CustomFormat = "dd MMMM yyyy";
            this.dateTO.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.dateTO.Format = DateTimePickerFormat.Custom;
            this.dateTO.Location = new Point(637, 134);
            this.dateTO.Name = "dateTO";
            this.dateTO.Size = new Size(148, 22);
            this.dateTO.TabIndex = 2;
            // 
            // dateFROM
            // 
            this.dateFROM.CustomFormat = "dd MMMM yyyy";
            this.dateFROM.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.dateFROM.Format = DateTimePickerFormat.Custom;
            this.dateFROM.Location = new Point(637, 110);
            this.dateFROM.Name = "dateFROM";
            this.dateFROM.Size = new Size(148, 22);
            this.dateFROM.TabIndex = 1;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new Point(570, 138);
            this.label21.Name = "label21";
            this.label21.Size = new Size(59, 14);
            this.label21.TabIndex = 121;
            this.label21.Text = "TO DATE";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new Point(551, 114);
            this.label22.Name = "label22";
            this.label22.Size = new Size(78, 14);
            this.label22.TabIndex = 120;
            this.label22.Text = "FROM DATE";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label23.Location = new Point(593, 161);
            this.label23.Name = "label23";
            this.label23.Size = new Size(36, 14);
            this.label23.TabIndex = 123;
            this.label23.Text = "TYPE";
            // 
            // cmbOTYPE
            // 
            this.cmbOTYPE.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmbOTYPE.FormattingEnabled = true;
            this.cmbOTYPE.Items.AddRange(new object[] {
            "ALL",
            "CONFIRMED",
            "COMPLETED",
            "CANCELED"});
            this.cmbOTYPE.Location = new Point(637, 158);
            this.cmbOTYPE.Name = "cmbOTYPE";
            this.cmbOTYPE.Size = new Size(148, 22);
            this.cmbOTYPE.TabIndex = 3;
            this.cmbOTYPE.Text = "ALL";
            this.cmbOTYPE.KeyDown += new KeyEventHandler(this.cmbOTYPE_KeyDown);
            this.cmbOTYPE.KeyPress += new KeyPressEventHandler(this.cmbOTYPE_KeyPress);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.BackColor = Color.Transparent;
            this.label24.Font = new Font("Calibri", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label24.ForeColor = Color.Purple;
            this.label24.Location = new Point(647, 4);
            this.label24.Name = "label24";
            this.label24.Size = new Size(53, 18);
            this.label24.TabIndex = 125;
            this.label24.Text = "label24";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new Font("Calibri", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label25.ForeColor = Color.Navy;
            this.label25.Location = new Point(551, 4);
            this.label25.Name = "label25";
            this.label25.Size = new Size(69, 18);
            this.label25.TabIndex = 124;
            this.label25.Text = "Total Visit";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.BackColor = Color.Transparent;
            this.label26.Font = new Font("Calibri", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label26.ForeColor = Color.Purple;
            this.label26.Location = new Point(647, 26);
            this.label26.Name = "label26";
            this.label26.Size = new Size(53, 18);
            this.label26.TabIndex = 127;
            this.label26.Text = "label26";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new Font("Calibri", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label27.ForeColor = Color.Navy;
            this.label27.Location = new Point(551, 26);
            this.label27.Name = "label27";
            this.label27.Size = new Size(96, 18);
            this.label27.TabIndex = 126;
            this.label27.Text = "Total Revenue";
            // 
            // Column1
            // 
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle2;
            this.Column1.Frozen = true;
            this.Column1.HeaderText = "Service";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 140;
            // 
            // Column2
            // 
            this.Column2.Frozen = true;
            this.Column2.HeaderText = "Price";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 70;
            // 
            // Column3
            // 
            this.Column3.Frozen = true;
            this.Column3.HeaderText = "NoService";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Width = 70;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "SubTotal";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Width = 80;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "Disc.(%)";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Width = 60;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "OD Disc.(%)";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.Width = 60;
            // 
            // Column7
            // 
            this.Column7.HeaderText = "P. Disc.(%)";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.Width = 60;
            // 
            // Column8
            // 
            this.Column8.HeaderText = "Amount";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            this.Column8.Width = 80;
            // 
            // JOBARR
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.LightGoldenrodYellow;
            this.ClientSize = new Size(788, 512);
            this.Controls.Add(this.label26);
            this.Controls.Add(this.label27);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.cmbOTYPE);
            this.Controls.Add(this.dateTO);
            this.Controls.Add(this.dateFROM);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.btnJOBLEDGER);
            this.Controls.Add(this.btnJOBHISTORY);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.dgvJOB);
            this.Controls.Add(this.listJOB);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "JOBARR";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "JOBARR";
            this.Load += new EventHandler(this.JOBARR_Load);
            this.KeyDown += new KeyEventHandler(this.JOBARR_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvJOB)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
