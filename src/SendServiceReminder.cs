/*
 * Builds a two-tab form that sends reminders to customers whose completed JOB bills fall on today
 * or on a chosen number of days ahead: SMS on the first tab, WhatsApp on the second. On load it
 * takes the session, firm and date from the owning window's title, asks the database for the
 * default message type and the SMS template, binds the SMS grid and reads gateway settings from an
 * ini file. Each grid is queried again whenever its gender choice, its Today/Next choice or its
 * day count changes. The send button branches on the selected tab and then on range, ticked rows
 * or a single typed number. Each recipient goes to the SMSBULK, WHATSAPPAUTOMATION or SMSWHATSAPP
 * helpers, or, in S2S mode, is written as a log row by a stored procedure.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace POS
{
    /// <summary>
    /// The form must be shown with an Owner. Load reads the owner's title text, and a missing owner
    /// raises an exception there that is reported in a message box, leaving every later step of
    /// Load undone.
    /// </summary>
    public class SendServiceReminder : Form
    {
        /// <summary>
        /// da and cmd are replaced by each query method, so they only hold whatever the most
        /// recently run query or command built.
        /// </summary>
        SqlDataAdapter da;
        SqlCommand cmd;
        DataSet ds;
        DataTable dt, dtCUST, dtWCUST;
        /// <summary>
        /// One connection serves every query in the form. Each method opens it just before
        /// executing and closes it right after, and again in finally, so two queries must never be
        /// run on it at the same time.
        /// </summary>
        SqlConnection con = new SqlConnection();
        /// <summary>
        /// dlac supplies the connection string. CreateConnection runs in the constructor, and only
        /// then is con rebuilt from dlac.SqlCon.
        /// </summary>
        DataLAccess dlac = new DataLAccess();
        ToolTip tooltip = new ToolTip();

        /// <summary>
        /// session and firm come from the owner's title and are passed to the send helpers; firm
        /// also filters every customer query and template lookup. pwd keeps the ini password so the
        /// hidden password box can be refilled after each send. tosms and smsmsg hold the number
        /// and text of the last single send.
        /// </summary>
        string session, firm, date, dob, mon, day, month, smsmsg, tosms = "", id, pwd, smsurl, smsg, sid, smstype, apikey, filetype = "", url = "";
        /// <summary>
        /// smsuni and smsflash start as "false", are replaced by the ini values in Load, and are
        /// then read back from the hidden combos at send time. defmsgtype is the output of
        /// CALLDEFAULTMSGTYPE and decides which WhatsApp route btnSEND takes.
        /// </summary>
        string smsuni = "false", smsflash = "false", defmsgtype = "";
        /// <summary>
        /// Set to "Choose" once at least one log row has been written during an S2S bulk send; the
        /// S2S success box appears only in that case.
        /// </summary>
        string stsrecord = "Not Choose";
        public SendServiceReminder()
        {
            // The connection is prepared before InitializeComponent, so con already has a
            // connection string by the time any handler can run a query.
            dlac.CreateConnection();
            con = new SqlConnection(dlac.SqlCon.ConnectionString);

            InitializeComponent();
        }
        private void SendServiceReminder_Load(object sender, EventArgs e)
        {
            try
            {
                // The password, unicode and flash controls stay hidden. Load fills them from the
                // ini file and btnSEND reads them back, so they hold settings rather than take
                // input.
                label7.Visible = false;
                label8.Visible = false;
                label2.Visible = false;
                txtPASSWORD.Visible = false;
                cmbFLASH.Visible = false;
                cmbUNICODE.Visible = false;
                // Session: the text from just after the first "--" is searched for the first
                // digits-dash-digits run, so "...--12-13 ..." gives "12-13". If "--" is missing,
                // IndexOf returns -1 and Substring(0) searches the whole title. With no match,
                // session is empty.
                string s = this.Owner.Text;
                string t = s.Substring(s.IndexOf("--") + 1);
                System.Text.RegularExpressions.Regex regx = new System.Text.RegularExpressions.Regex(@"(\d+)[-](\d+)");
                System.Text.RegularExpressions.Match mtch = regx.Match(t);
                session = mtch.Value;

                // firm is the trimmed text between "->" and the first "-@-" after it, so "-> Main
                // -@-" gives "Main". With no match the group value is empty, and then every
                // firm-filtered query and template lookup finds nothing.
                string txt = "->(.*?)-@-";
                var result = System.Text.RegularExpressions.Regex.Match(s, txt);
                firm = result.Groups[1].Value.Trim();

                // date is the first digits/digits/digits run in the title. day is its first run of
                // digits, mon is the first slash together with the digits after it, and month is
                // those digits with the slash removed.
                System.Text.RegularExpressions.Regex regd = new System.Text.RegularExpressions.Regex(@"(\d+)[/](\d+)[/](\d+)");
                System.Text.RegularExpressions.Match mtchd = regd.Match(s);
                date = mtchd.Value;
                dob = date;

                System.Text.RegularExpressions.Regex regday = new System.Text.RegularExpressions.Regex(@"(\d+)");
                System.Text.RegularExpressions.Match mtchday = regday.Match(dob);
                day = mtchday.Value;

                System.Text.RegularExpressions.Regex regmon = new System.Text.RegularExpressions.Regex(@"[/](\d+)");
                System.Text.RegularExpressions.Match mtchmon = regmon.Match(dob);
                mon = mtchmon.Value;

                System.Text.RegularExpressions.Regex regmth = new System.Text.RegularExpressions.Regex(@"(\d+)");
                System.Text.RegularExpressions.Match mtchmth = regmth.Match(mon);
                month = mtchmth.Value;



                // CALLDEFAULTMSGTYPE is called with @DefMsg "1" and returns the default type
                // through a 50-character output parameter. The parameter is read only after
                // ExecuteNonQuery, because output values are filled in when the call completes. A
                // DBNull result becomes an empty string through ToString.
                cmd = new SqlCommand("CALLDEFAULTMSGTYPE", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@DefMsg", "1");
                cmd.Parameters.Add("@DEFMSGTYPE", SqlDbType.VarChar, 50);
                cmd.Parameters["@DEFMSGTYPE"].Direction = ParameterDirection.Output;

                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();

                defmsgtype = cmd.Parameters["@DEFMSGTYPE"].Value.ToString();
                // Only the exact text "Whats App Automation" unlocks the file-type combo and
                // selects the automation route in btnSEND. Any other value, including an empty
                // one, sends WhatsApp messages through SMSWHATSAPP.
                if(defmsgtype.Equals("Whats App Automation"))
                {
                    cmbFileType.Enabled = true;
                    // The automation senders drive the browser this opens (saved WhatsApp Web
                    // profile); it is closed with the form.
                    Class.WHATSAPPAUTOMATION.initializewhatsapp("Default");
                    this.FormClosed += (o, a) => Class.WHATSAPPAUTOMATION.disposewhatsapp();
                }

                // Both calls filter on firm, so they must follow the title parsing. The WhatsApp
                // template and grid are loaded later, when that tab is first selected.
                GETCALLSMSTEXT();
                BINDSMSCUST();


                // Gateway id, password, sender id, URL, key and type are read from a fixed ini
                // file into fields. Only the password, unicode and flash values are also pushed
                // into controls, and those controls become the source btnSEND uses.
                POS.Class.IniFile ini = new POS.Class.IniFile(@"C:\SLNREPORTS\SELVARA.ini");
                id = ini.IniReadValue("SELVARA", "SMSID");
                pwd = ini.IniReadValue("SELVARA", "SMSPWD");
                sid = ini.IniReadValue("SELVARA", "SID");
                smsurl = ini.IniReadValue("SELVARA", "SMSURL");
                apikey = ini.IniReadValue("SELVARA", "AKEY");
                smstype = ini.IniReadValue("SELVARA", "SMSTYPE");
                smsuni = ini.IniReadValue("SELVARA", "UNICODE");
                smsflash = ini.IniReadValue("SELVARA", "FLASH");

                cmbUNICODE.Text = smsuni;
                cmbFLASH.Text = smsflash;
                txtPASSWORD.Text = pwd;

                // Loading the button image is the last step, so if the image file is missing the
                // only effects are a missing image and the general catch's message box.
                btnSEND.Image = Image.FromFile("C:\\SLNREPORTS\\textmessageimage.jpg");

            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Close on an already closed SqlConnection does nothing, so this finally only
                // matters when a stored-procedure call threw while the connection was open.
                con.Close();
            }
        }
        /// <summary>
        /// Loads the active "SMS Job Reminder" template for the current firm into txtMESSAGE,
        /// replacing anything typed there. The text comes back through a 520-character output
        /// parameter. A SqlException is swallowed and leaves the box unchanged; any other exception
        /// reaches the caller's handler.
        /// </summary>
        void GETCALLSMSTEXT()
        {
            try
            {
                cmd = new SqlCommand("CALLSMSTEXT", con);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@SMSType", "SMS Job Reminder");
                cmd.Parameters.AddWithValue("@SMSStatus", "Active");
                cmd.Parameters.AddWithValue("@SMSFirm", firm);
                cmd.Parameters.Add("@SMSText", SqlDbType.VarChar, 520);
                cmd.Parameters["@SMSText"].Direction = ParameterDirection.Output;

                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();

                // The output value is read after the connection has closed; the parameter keeps
                // its value independently of the connection.
                txtMESSAGE.Text = cmd.Parameters["@SMSText"].Value.ToString();




            }
            catch (SqlException)
            {

            }
            finally
            {
                con.Close();
            }
        }
        /// <summary>
        /// Runs the same CALLSMSTEXT lookup as GETCALLSMSTEXT, with the same type, status and firm,
        /// but writes the result into the WhatsApp message box.
        /// </summary>
        void GETCALLWAPPTEXT()
        {
            try
            {
                cmd = new SqlCommand("CALLSMSTEXT", con);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@SMSType", "SMS Job Reminder");
                cmd.Parameters.AddWithValue("@SMSStatus", "Active");
                cmd.Parameters.AddWithValue("@SMSFirm", firm);
                cmd.Parameters.Add("@SMSText", SqlDbType.VarChar, 520);
                cmd.Parameters["@SMSText"].Direction = ParameterDirection.Output;

                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();

                txtWMessage.Text = cmd.Parameters["@SMSText"].Value.ToString();
            }
            catch (SqlException)
            {

            }
            finally
            {
                con.Close();
            }
        }
        /// <summary>
        /// Fills dgvCust with customers who have a non-empty mobile number, Active status and a
        /// Completed JOB bill for the firm whose NSDATE equals the target day. Rows are grouped on
        /// mobile, name and item description and ordered by name, so a customer with two different
        /// services appears twice.
        /// </summary>
        void BINDSMSCUST()
        {
            try
            {
                String cmdText = "";
                // Male and Female use the same query text, which includes the gender filter. Any
                // other text, which in practice is "All", uses the query without it.
                if (cmbGENDERTYPE.Text.Trim().Equals("Male"))
                {
                    cmdText = "select APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_Name,APOS_Billing.Item_Description from APOS_Billing INNER JOIN APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code where APOS_Customer.Cust_MobileNo<>'' and APOS_Customer.Cust_Gender=@Cust_Gender and APOS_Customer.Cust_Status=@Cust_Status and APOS_Billing.NSDATE=@NSDATE and APOS_Billing.Type=@Type and APOS_Billing.Bill_Status=@Bill_Status and APOS_Billing.Firm=@Firm group by APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_Name,APOS_Billing.Item_Description order by APOS_Customer.Cust_Name";
                }
                else if (cmbGENDERTYPE.Text.Trim().Equals("Female"))
                {
                    cmdText = "select APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_Name,APOS_Billing.Item_Description from APOS_Billing INNER JOIN APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code where APOS_Customer.Cust_MobileNo<>'' and APOS_Customer.Cust_Gender=@Cust_Gender and APOS_Customer.Cust_Status=@Cust_Status and APOS_Billing.NSDATE=@NSDATE and APOS_Billing.Type=@Type and APOS_Billing.Bill_Status=@Bill_Status and APOS_Billing.Firm=@Firm group by APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_Name,APOS_Billing.Item_Description order by APOS_Customer.Cust_Name";
                }
                else
                {
                    cmdText = "select APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_Name,APOS_Billing.Item_Description from APOS_Billing INNER JOIN APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code where APOS_Customer.Cust_MobileNo<>'' and APOS_Customer.Cust_Status=@Cust_Status and APOS_Billing.NSDATE=@NSDATE and APOS_Billing.Type=@Type and APOS_Billing.Bill_Status=@Bill_Status and APOS_Billing.Firm=@Firm group by APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_Name,APOS_Billing.Item_Description order by APOS_Customer.Cust_Name";
                }

                da = new SqlDataAdapter(cmdText, con);
                // The gender parameter is the first letter of the combo text: "M" or "F". For
                // "All" it is "A", which the unfiltered query never refers to. Empty combo text
                // would make Substring throw, but the combo's key handlers allow the text to
                // change only through the drop-down list.
                da.SelectCommand.Parameters.AddWithValue("@Cust_Gender", cmbGENDERTYPE.Text.Trim().Substring(0, 1));
                da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Active");
                // NSDATE is today, or today plus the typed day count when Next is chosen and the
                // box is not empty. Formatting with "dd MMMM yyyy" and parsing back in the current
                // culture drops the time of day, so the value is midnight and matches date-only
                // rows. With txtSMSDays at "3", the query looks three days ahead.
                if (!rbtnSMSToday.Checked)
                {
                    if (!string.IsNullOrEmpty(txtSMSDays.Text.Trim()))
                    {
                        DateTime date = System.DateTime.Now;
                        date = date.AddDays(Convert.ToInt32(txtSMSDays.Text.Trim()));

                        DateTime NXTDATE = Convert.ToDateTime(date.ToString("dd MMMM yyyy"));
                        da.SelectCommand.Parameters.AddWithValue("@NSDATE", NXTDATE);
                    }
                    else
                    {
                        DateTime date = System.DateTime.Now;
                        DateTime NXTDATE = Convert.ToDateTime(date.ToString("dd MMMM yyyy"));
                        da.SelectCommand.Parameters.AddWithValue("@NSDATE", NXTDATE);
                    }


                }
                else
                {
                    DateTime date = System.DateTime.Now;
                    DateTime NXTDATE = Convert.ToDateTime(date.ToString("dd MMMM yyyy"));
                    da.SelectCommand.Parameters.AddWithValue("@NSDATE", NXTDATE);
                }
                da.SelectCommand.Parameters.AddWithValue("@Type", "JOB");
                da.SelectCommand.Parameters.AddWithValue("@Bill_Status", "Completed");
                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                dtCUST = new DataTable();
                // A new DataTable is built on each bind, so rows from an earlier gender or date
                // choice never carry over.
                da.Fill(dtCUST);
                if (dtCUST.Rows.Count > 0)
                {
                    // AutoGenerateColumns is off, so only the designer columns appear. Columns 1
                    // to 3 are bound by name to the query's fields, and column 0 stays the unbound
                    // Choose checkbox.
                    dgvCust.AutoGenerateColumns = false;

                    dgvCust.Columns[1].Name = "Cust_MobileNo";
                    dgvCust.Columns[1].DataPropertyName = "Cust_MobileNo";

                    dgvCust.Columns[2].Name = "Cust_Name";
                    dgvCust.Columns[2].DataPropertyName = "Cust_Name";

                    dgvCust.Columns[3].Name = "Item_Description";
                    dgvCust.Columns[3].DataPropertyName = "Item_Description";

                    dgvCust.DataSource = dtCUST;
                }
                else
                {
                    // With no rows the grid is unbound rather than shown as an empty table, and
                    // its row count drops to 0.
                    dgvCust.DataSource = null;
                }

                // The count label and the default range follow the grid: 25 rows give FROM 0 and
                // TO 24. An empty grid gives TO -1, and the send-time range check refuses that
                // because FROM 0 is not below a row count of 0.
                label9.Text = dgvCust.Rows.Count.ToString();
                txtFROM.Text = "0";
                txtTO.Text = (dgvCust.Rows.Count - 1).ToString();


            }
            catch (SqlException Ex)
            {
                MessageBox.Show(Ex.Message);
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message);
            }
            finally
            {
                con.Close();
            }
        }
        /// <summary>
        /// Runs the BINDSMSCUST query for dgvWCust, driven by the WhatsApp gender and day controls,
        /// but without the customer-status filter. The grid is unbound first, so an empty result or
        /// an error leaves it empty. The count label and range boxes are not touched here. Column
        /// 4, Status, is unbound and is filled by btnSEND.
        /// </summary>
        void BINDWCUST()
        {
            try
            {
                dgvWCust.DataSource = null;
                string cmdText = "";
                if (cmbWGENDERTYPE.Text.Trim().Equals("Male"))
                {
                    cmdText = "select APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_Name,APOS_Billing.Item_Description from APOS_Billing INNER JOIN APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code where APOS_Customer.Cust_MobileNo<>'' and APOS_Customer.Cust_Gender=@Cust_Gender and APOS_Billing.NSDATE=@NSDATE and APOS_Billing.Type=@Type and APOS_Billing.Bill_Status=@Bill_Status and APOS_Billing.Firm=@Firm group by APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_Name,APOS_Billing.Item_Description order by APOS_Customer.Cust_Name";
                }
                else if (cmbWGENDERTYPE.Text.Trim().Equals("Female"))
                {
                    cmdText = "select APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_Name,APOS_Billing.Item_Description from APOS_Billing INNER JOIN APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code where APOS_Customer.Cust_MobileNo<>'' and APOS_Customer.Cust_Gender=@Cust_Gender and APOS_Billing.NSDATE=@NSDATE and APOS_Billing.Type=@Type and APOS_Billing.Bill_Status=@Bill_Status and APOS_Billing.Firm=@Firm group by APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_Name,APOS_Billing.Item_Description order by APOS_Customer.Cust_Name";
                }
                else
                {
                    cmdText = "select APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_Name,APOS_Billing.Item_Description from APOS_Billing INNER JOIN APOS_Customer on APOS_Billing.Cust_Code=APOS_Customer.Cust_Code where APOS_Customer.Cust_MobileNo<>'' and APOS_Billing.NSDATE=@NSDATE and APOS_Billing.Type=@Type and APOS_Billing.Bill_Status=@Bill_Status and APOS_Billing.Firm=@Firm group by APOS_Customer.Cust_MobileNo,APOS_Customer.Cust_Name,APOS_Billing.Item_Description order by APOS_Customer.Cust_Name";
                }

                da = new SqlDataAdapter(cmdText, con);
                // As in BINDSMSCUST, "All" yields "A", which the unfiltered query text does not
                // use.
                da.SelectCommand.Parameters.AddWithValue("@Cust_Gender", cmbWGENDERTYPE.Text.Trim().Substring(0, 1));
                // The date choice works as in BINDSMSCUST: Next with a typed count looks that many
                // days ahead at midnight; otherwise the query uses today.
                if (!rbtnWAPPToday.Checked)
                {
                    if (!string.IsNullOrEmpty(txtWAPPDays.Text.Trim()))
                    {
                        DateTime date = System.DateTime.Now;
                        date = date.AddDays(Convert.ToInt32(txtWAPPDays.Text.Trim()));

                        DateTime NXTDATE = Convert.ToDateTime(date.ToString("dd MMMM yyyy"));
                        da.SelectCommand.Parameters.AddWithValue("@NSDATE", NXTDATE);
                    }
                    else
                    {
                        DateTime date = System.DateTime.Now;
                        DateTime NXTDATE = Convert.ToDateTime(date.ToString("dd MMMM yyyy"));
                        da.SelectCommand.Parameters.AddWithValue("@NSDATE", NXTDATE);
                    }


                }
                else
                {
                    DateTime date = System.DateTime.Now;
                    DateTime NXTDATE = Convert.ToDateTime(date.ToString("dd MMMM yyyy"));
                    da.SelectCommand.Parameters.AddWithValue("@NSDATE", NXTDATE);
                }
                da.SelectCommand.Parameters.AddWithValue("@Type", "JOB");
                da.SelectCommand.Parameters.AddWithValue("@Bill_Status", "Completed");
                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                dtWCUST = new DataTable();
                da.Fill(dtWCUST);
                if (dtWCUST.Rows.Count > 0)
                {
                    dgvWCust.AutoGenerateColumns = false;

                    dgvWCust.Columns[1].Name = "Cust_MobileNo";
                    dgvWCust.Columns[1].DataPropertyName = "Cust_MobileNo";

                    dgvWCust.Columns[2].Name = "Cust_Name";
                    dgvWCust.Columns[2].DataPropertyName = "Cust_Name";

                    dgvWCust.Columns[3].Name = "Item_Description";
                    dgvWCust.Columns[3].DataPropertyName = "Item_Description";

                    // Columns keep the same index layout as the SMS grid, so btnSEND can read
                    // mobile, name and service from cells 1 to 3.
                    dgvWCust.DataSource = dtWCUST;
                }


            }
            catch (SqlException Ex)
            {
                MessageBox.Show(Ex.Message);
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message);
            }
            finally
            {
                con.Close();
            }
        }
        /// <summary>
        /// Marking every key press as handled blocks typing, Backspace included, and the KeyDown
        /// handler blocks Delete. The gender text can therefore change only by picking All, Male or
        /// Female from the list.
        /// </summary>
        private void cmbGENDERTYPE_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }
        private void cmbGENDERTYPE_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Only digits and control keys get through. The key press also hides any "SHOULDN'T EMPTY"
        /// tooltip that btnSEND showed on this box.
        /// </summary>
        private void txtFROM_KeyPress(object sender, KeyPressEventArgs e)
        {
            tooltip.Hide(txtFROM);
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }
        private void txtTO_KeyPress(object sender, KeyPressEventArgs e)
        {
            tooltip.Hide(txtTO);
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Picking Today empties and disables the day box before rebinding, so the query uses
        /// today's date. The unchecked side of the change does nothing.
        /// </summary>
        private void rbtnSMSToday_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnSMSToday.Checked)
            {
                txtSMSDays.Text = "";
                txtSMSDays.Enabled = false;
                BINDSMSCUST();
            }
        }

        /// <summary>
        /// Next enables the day box and rebinds at once. Until a count is typed, the query still
        /// uses today.
        /// </summary>
        private void rbtnSMSNext_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnSMSNext.Checked)
            {
                txtSMSDays.Enabled = true;
                BINDSMSCUST();
            }
        }

        /// <summary>
        /// Rebinds on every text change while Next is chosen, so typing "12" first queries one day
        /// ahead and then twelve.
        /// </summary>
        private void txtSMSDays_TextChanged(object sender, EventArgs e)
        {
            if (rbtnSMSNext.Checked)
            {
                BINDSMSCUST();
            }
        }

        /// <summary>
        /// Sets the Choose cell of every SMS grid row to match this box. The bulk send reads these
        /// cells only when IN RANGE is off and no single number is typed.
        /// </summary>
        private void chkSELECT_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSELECT.Checked)
            {
                for (int i = 0; i < dgvCust.Rows.Count; i++)
                {
                    dgvCust.Rows[i].Cells[0].Value = true;
                }
            }
            if (!chkSELECT.Checked)
            {
                for (int i = 0; i < dgvCust.Rows.Count; i++)
                {
                    dgvCust.Rows[i].Cells[0].Value = false;
                }
            }
        }

        /// <summary>
        /// Sends for the selected tab. On the SMS tab the checks run in order: stored password,
        /// FROM, TO, then connectivity. FROM and TO must hold text even when only ticked rows or a
        /// single number will be used. A ticked IN RANGE then sends grid rows by index, an empty
        /// mobile box sends every ticked row, and otherwise only the typed number receives the
        /// message.
        /// </summary>
        private void btnSEND_Click(object sender, EventArgs e)
        {
            try
            {
                if (tabSMS.SelectedIndex == 0)
                {
                    if (string.IsNullOrEmpty(txtPASSWORD.Text.Trim()))
                    {
                        MessageBox.Show("Password Shouldn't Empty");
                    }
                    else if (string.IsNullOrEmpty(txtFROM.Text.Trim()))
                    {
                        tooltip.ToolTipTitle = "EMPTY";
                        tooltip.Show("SHOULDN'T EMPTY", txtFROM);
                        txtFROM.Focus();
                    }
                    else if (string.IsNullOrEmpty(txtTO.Text.Trim()))
                    {
                        tooltip.ToolTipTitle = "EMPTY";
                        tooltip.Show("SHOULDN'T EMPTY", txtTO);
                        txtTO.Focus();
                    }
                    else
                    {
                        // The unicode and flash flags are taken from the hidden combos at each
                        // send, so they carry the ini values unless code changes the combos.
                        smsuni = cmbUNICODE.Text.Trim();
                        smsflash = cmbFLASH.Text.Trim();
                        if (CheckInternetConnection())
                        {
                            if (chkINRANGE.Checked)
                            {
                                tosms = "";
                                // The range is by grid row index and inclusive at both ends: FROM
                                // 2 and TO 4 send rows 2, 3 and 4. Only the upper side is compared
                                // with the row count. Choose ticks are ignored in this mode.
                                if (Convert.ToInt32(txtFROM.Text.Trim()) >= dgvCust.Rows.Count || Convert.ToInt32(txtTO.Text.Trim()) >= dgvCust.Rows.Count)
                                {
                                    MessageBox.Show("RANGE SHOULD BE CORRECT");
                                    txtFROM.Focus();
                                }
                                else
                                {
                                    for (int i = Convert.ToInt32(txtFROM.Text.Trim()); i <= Convert.ToInt32(txtTO.Text.Trim()); i++)
                                    {
                                        // Each row's mobile, name and service are passed as
                                        // displayed text, together with the message TextBox itself
                                        // rather than its text, the two flags, the message type,
                                        // session and firm.
                                        Class.SMSBULK.SendServiceReminderSms(dgvCust.Rows[i].Cells[1].FormattedValue.ToString(), dgvCust.Rows[i].Cells[2].FormattedValue.ToString(), dgvCust.Rows[i].Cells[3].FormattedValue.ToString(), txtMESSAGE, smsuni, smsflash, defmsgtype, session, firm);
                                    }

                                    MessageBox.Show("SMS SEND SUCCESSFULLY");
                                    txtMobile.Text = "";
                                    // After a send the hidden password box is refilled from the
                                    // ini value, so the next send passes the password check again.
                                    txtPASSWORD.Text = pwd;

                                }




                            }
                            else if (string.IsNullOrEmpty(txtMobile.Text.Trim()))
                            {
                                tosms = "";
                                for (int i = 0; i < dgvCust.Rows.Count; i++)
                                {
                                    // Convert.ToBoolean turns a never-set Choose cell (null) into
                                    // false, so only rows that were ticked by hand or through
                                    // SELECT/DESELECT are sent.
                                    bool rcrd = Convert.ToBoolean(dgvCust.Rows[i].Cells[0].Value);
                                    if (rcrd)
                                    {
                                        Class.SMSBULK.SendServiceReminderSms(dgvCust.Rows[i].Cells[1].FormattedValue.ToString(), dgvCust.Rows[i].Cells[2].FormattedValue.ToString(), dgvCust.Rows[i].Cells[3].FormattedValue.ToString(), txtMESSAGE, smsuni, smsflash, defmsgtype, session, firm);
                                    }
                                }



                                MessageBox.Show("SMS SEND SUCCESSFULLY");
                                txtMobile.Text = "";
                                txtPASSWORD.Text = pwd;
                            }
                            else
                            {
                                // A typed number receives the message box text unchanged through
                                // SendSms. The grid and the per-customer name and service values
                                // are not used.
                                tosms = txtMobile.Text.Trim();
                                smsmsg = txtMESSAGE.Text.Trim();
                                Class.SMSBULK.SendSms(tosms, smsmsg, smsuni, smsflash);

                                MessageBox.Show("SMS SEND SUCCESSFULLY");
                                txtMobile.Text = "";
                                txtPASSWORD.Text = pwd;
                            }
                        }
                        else
                        {
                            MessageBox.Show("Net Not Available");
                        }

                    }


                }
                else
                {
                    // On the WhatsApp tab an empty message blocks a send only when the file type
                    // is "Text", which is the only item the file-type list offers.
                    if (cmbFileType.Text.Trim().Equals("Text") && string.IsNullOrEmpty(txtWMessage.Text.Trim()))
                    {
                        MessageBox.Show("WHATSAPP MESSAGE SHOULDN'T EMPTY");
                        txtWMessage.Focus();
                    }
                    else
                    {
                        if (CheckInternetConnection())
                        {
                            // Automation mode uses the helper that Load started. Any other default
                            // message type goes to the SMSWHATSAPP branch below.
                            if (defmsgtype.Equals("Whats App Automation"))
                            {
                                filetype = cmbFileType.Text.Trim();
                                if (chkRANGE.Checked)
                                {
                                    // An empty FROM or TO box counts as 0 for the bounds check.
                                    // The loop below parses the box text again.
                                    int fromCNT = txtWAFrom.Text.Trim().Length > 0 ? Convert.ToInt32(txtWAFrom.Text.Trim()) : 0;
                                    int toCNT = txtWATo.Text.Trim().Length > 0 ? Convert.ToInt32(txtWATo.Text.Trim()) : 0;
                                    if (fromCNT >= dgvWCust.Rows.Count || toCNT >= dgvWCust.Rows.Count)
                                    {
                                        MessageBox.Show("RANGE SHOULD BE CORRECT");
                                        txtWAFrom.Focus();
                                    }
                                    else
                                    {
                                        // Without S2S, each row in the range is sent and the
                                        // helper's return string goes into the row's Status
                                        // column; no summary box is shown. With S2S nothing is
                                        // sent from here. Each row becomes an R-WAPP entry in
                                        // SP_SENDWAPPSMSLOG holding the grid's mobile, name and
                                        // service, the gender combo text, file type, message and
                                        // firm, with the other fields left blank.
                                        if (!chkSTS.Checked)
                                        {
                                            for (int i = Convert.ToInt32(txtWAFrom.Text.Trim()); i <= Convert.ToInt32(txtWATo.Text.Trim()); i++)
                                            {
                                                string ret = Class.WHATSAPPAUTOMATION.SendBulkServiceReminderSms(dgvWCust.Rows[i].Cells[1].FormattedValue.ToString(), dgvWCust.Rows[i].Cells[2].FormattedValue.ToString(), dgvWCust.Rows[i].Cells[3].FormattedValue.ToString(), txtWMessage, filetype, defmsgtype, firm);
                                                dgvWCust.Rows[i].Cells[4].Value = ret;
                                            }
                                        }
                                        else
                                        {
                                            stsrecord = "Not Choose";
                                            for (int i = Convert.ToInt32(txtWAFrom.Text.Trim()); i <= Convert.ToInt32(txtWATo.Text.Trim()); i++)
                                            {
                                                // A new command is built for each row, so parameters
                                                // never pile up, and the shared connection is opened
                                                // and closed around each insert.
                                                cmd = new SqlCommand("SP_SENDWAPPSMSLOG", con);
                                                cmd.CommandType = CommandType.StoredProcedure;
                                                cmd.Parameters.AddWithValue("@Action", "R-WAPP");
                                                cmd.Parameters.AddWithValue("@MobileNo", dgvWCust.Rows[i].Cells[1].Value.ToString());
                                                cmd.Parameters.AddWithValue("@ReceiverCode", "");
                                                cmd.Parameters.AddWithValue("@ReceiverName", dgvWCust.Rows[i].Cells[2].Value.ToString());
                                                cmd.Parameters.AddWithValue("@ReceiverAddress", "");
                                                cmd.Parameters.AddWithValue("@ReceiverGender", cmbWGENDERTYPE.Text.Trim());
                                                cmd.Parameters.AddWithValue("@MessageType", cmbFileType.Text.Trim());
                                                cmd.Parameters.AddWithValue("@ServiceName", dgvWCust.Rows[i].Cells[3].Value.ToString());
                                                cmd.Parameters.AddWithValue("@DaysSinceLastVisit", "");
                                                cmd.Parameters.AddWithValue("@MessageText", txtWMessage.Text.Trim());
                                                cmd.Parameters.AddWithValue("@ImagePdfPath", "");
                                                cmd.Parameters.AddWithValue("@Amount", "");
                                                cmd.Parameters.AddWithValue("@Firm", firm);
                                                cmd.Parameters.AddWithValue("@SMSType", "R-WAPP");
                                                con.Open();
                                                cmd.ExecuteNonQuery();
                                                con.Close();
                                                stsrecord = "Choose";
                                            }

                                            // The success box and the S2S reset appear only if the
                                            // loop logged at least one row. An empty range such as
                                            // FROM 3, TO 1 leaves stsrecord at "Not Choose".
                                            if (stsrecord.Equals("Choose"))
                                            {
                                                MessageBox.Show("WHATS-APP MESSAGE SEND TO SERVICE SUCCESSFULLY");
                                                chkSTS.Checked = false;
                                            }
                                        }
                                        // After a range send the file type goes back to "Text" and
                                        // SELECT/DESELECT is unchecked. If it was checked, its
                                        // handler then clears every Choose tick.
                                        cmbFileType.Text = "Text";
                                        chkWSELECT.Checked = false;
                                        cmbFileType.Focus();
                                    }
                                }
                                else if (string.IsNullOrEmpty(txtWMOBILENO.Text.Trim()))
                                {
                                    // Selected-row mode uses the same S2S split as the range
                                    // branch, but walks every row and acts only on ticked ones.
                                    if (!chkSTS.Checked)
                                    {
                                        for (int i = 0; i < dgvWCust.Rows.Count; i++)
                                        {
                                            bool rcrd = Convert.ToBoolean(dgvWCust.Rows[i].Cells[0].Value);
                                            if (rcrd)
                                            {
                                                string ret = Class.WHATSAPPAUTOMATION.SendBulkServiceReminderSms(dgvWCust.Rows[i].Cells[1].FormattedValue.ToString(), dgvWCust.Rows[i].Cells[2].FormattedValue.ToString(), dgvWCust.Rows[i].Cells[3].FormattedValue.ToString(), txtWMessage, filetype, defmsgtype, firm);
                                                // The Status cell shows each ticked row's helper
                                                // result, which serves as this path's only report.
                                                dgvWCust.Rows[i].Cells[4].Value = ret;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        stsrecord = "Not Choose";
                                        for (int i = 0; i < dgvWCust.Rows.Count; i++)
                                        {
                                            bool rcrd = Convert.ToBoolean(dgvWCust.Rows[i].Cells[0].Value);
                                            if (rcrd)
                                            {
                                                cmd = new SqlCommand("SP_SENDWAPPSMSLOG", con);
                                                cmd.CommandType = CommandType.StoredProcedure;
                                                cmd.Parameters.AddWithValue("@Action", "R-WAPP");
                                                cmd.Parameters.AddWithValue("@MobileNo", dgvWCust.Rows[i].Cells[1].Value.ToString());
                                                cmd.Parameters.AddWithValue("@ReceiverCode", "");
                                                cmd.Parameters.AddWithValue("@ReceiverName", dgvWCust.Rows[i].Cells[2].Value.ToString());
                                                cmd.Parameters.AddWithValue("@ReceiverAddress", "");
                                                cmd.Parameters.AddWithValue("@ReceiverGender", cmbWGENDERTYPE.Text.Trim());
                                                cmd.Parameters.AddWithValue("@MessageType", cmbFileType.Text.Trim());
                                                cmd.Parameters.AddWithValue("@ServiceName", dgvWCust.Rows[i].Cells[3].Value.ToString());
                                                cmd.Parameters.AddWithValue("@DaysSinceLastVisit", "");
                                                cmd.Parameters.AddWithValue("@MessageText", txtWMessage.Text.Trim());
                                                cmd.Parameters.AddWithValue("@ImagePdfPath", "");
                                                cmd.Parameters.AddWithValue("@Amount", "");
                                                cmd.Parameters.AddWithValue("@Firm", firm);
                                                cmd.Parameters.AddWithValue("@SMSType", "R-WAPP");
                                                con.Open();
                                                cmd.ExecuteNonQuery();
                                                con.Close();
                                                stsrecord = "Choose";
                                            }
                                        }

                                        if (stsrecord.Equals("Choose"))
                                        {
                                            MessageBox.Show("WHATS-APP MESSAGE SEND TO SERVICE SUCCESSFULLY");
                                            chkSTS.Checked = false;
                                        }
                                    }
                                    cmbFileType.Text = "Text";
                                    chkWSELECT.Checked = false;
                                    cmbFileType.Focus();
                                }
                                else
                                {
                                    // A typed number bypasses the grid. Without S2S the automation
                                    // helper sends to it and a success box follows. With S2S a
                                    // single log row is written in which only mobile, file type,
                                    // message and firm are filled.
                                    tosms = txtWMOBILENO.Text.Trim();
                                    smsmsg = txtWMessage.Text.Trim();
                                    if (!chkSTS.Checked)
                                    {
                                        Class.WHATSAPPAUTOMATION.SendSingleServiceReminderSms(tosms, txtWMessage, filetype, defmsgtype, firm);
                                        MessageBox.Show("WHATSAPP SMS SEND SUCCESSFULLY");
                                    }
                                    else
                                    {
                                        cmd = new SqlCommand("SP_SENDWAPPSMSLOG", con);
                                        cmd.CommandType = CommandType.StoredProcedure;
                                        cmd.Parameters.AddWithValue("@Action", "R-WAPP");
                                        cmd.Parameters.AddWithValue("@MobileNo", txtWMOBILENO.Text.Trim());
                                        cmd.Parameters.AddWithValue("@ReceiverCode", "");
                                        cmd.Parameters.AddWithValue("@ReceiverName", "");
                                        cmd.Parameters.AddWithValue("@ReceiverAddress", "");
                                        cmd.Parameters.AddWithValue("@ReceiverGender", "");
                                        cmd.Parameters.AddWithValue("@MessageType", cmbFileType.Text.Trim());
                                        cmd.Parameters.AddWithValue("@ServiceName", "");
                                        cmd.Parameters.AddWithValue("@DaysSinceLastVisit", "");
                                        cmd.Parameters.AddWithValue("@MessageText", txtWMessage.Text.Trim());
                                        cmd.Parameters.AddWithValue("@ImagePdfPath", "");
                                        cmd.Parameters.AddWithValue("@Amount", "");
                                        cmd.Parameters.AddWithValue("@Firm", firm);
                                        cmd.Parameters.AddWithValue("@SMSType", "R-WAPP");
                                        con.Open();
                                        cmd.ExecuteNonQuery();
                                        con.Close();
                                        MessageBox.Show("WHATS-APP MESSAGE SEND TO SERVICE SUCCESSFULLY");
                                        chkSTS.Checked = false;
                                    }
                                    cmbFileType.Text = "Text";
                                    chkWSELECT.Checked = false;
                                    cmbFileType.Focus();
                                }

                            }
                            else
                            {
                                // The SMSWHATSAPP route passes the message text instead of the
                                // TextBox and adds session. It has no S2S option, so chkSTS has no
                                // effect here.
                                filetype = cmbFileType.Text.Trim();
                                if (chkRANGE.Checked)
                                {
                                    int fromCNT = txtWAFrom.Text.Trim().Length > 0 ? Convert.ToInt32(txtWAFrom.Text.Trim()) : 0;
                                    int toCNT = txtWATo.Text.Trim().Length > 0 ? Convert.ToInt32(txtWATo.Text.Trim()) : 0;
                                    if (fromCNT >= dgvWCust.Rows.Count || toCNT >= dgvWCust.Rows.Count)
                                    {
                                        MessageBox.Show("RANGE SHOULD BE CORRECT");
                                        txtWAFrom.Focus();
                                    }
                                    else
                                    {
                                        // The Choose ticks are ignored in range mode, and each
                                        // row's helper result goes into its Status cell, with no
                                        // summary box.
                                        for (int i = Convert.ToInt32(txtWAFrom.Text.Trim()); i <= Convert.ToInt32(txtWATo.Text.Trim()); i++)
                                        {
                                            string ret = Class.SMSWHATSAPP.SendServiceReminderSms(dgvWCust.Rows[i].Cells[1].FormattedValue.ToString(), dgvWCust.Rows[i].Cells[2].FormattedValue.ToString(), dgvWCust.Rows[i].Cells[3].FormattedValue.ToString(), txtWMessage.Text.Trim().ToString(), filetype, defmsgtype, session, firm);
                                            dgvWCust.Rows[i].Cells[4].Value = ret;
                                        }

                                        cmbFileType.Text = "Text";
                                        chkWSELECT.Checked = false;
                                        cmbFileType.Focus();
                                    }
                                }
                                else if (string.IsNullOrEmpty(txtWMOBILENO.Text.Trim()))
                                {
                                    for (int i = 0; i < dgvWCust.Rows.Count; i++)
                                    {
                                        bool rcrd = Convert.ToBoolean(dgvWCust.Rows[i].Cells[0].Value);
                                        if (rcrd)
                                        {
                                            string ret = Class.SMSWHATSAPP.SendServiceReminderSms(dgvWCust.Rows[i].Cells[1].FormattedValue.ToString(), dgvWCust.Rows[i].Cells[2].FormattedValue.ToString(), dgvWCust.Rows[i].Cells[3].FormattedValue.ToString(), txtWMessage.Text.Trim().ToString(), filetype, defmsgtype, session, firm);
                                            dgvWCust.Rows[i].Cells[4].Value = ret;
                                        }
                                    }
                                    // On this route only the selected-rows path and the
                                    // single-number path show a success box.
                                    MessageBox.Show("WHATSAPP SMS SEND SUCCESSFULLY");
                                    cmbFileType.Text = "Text";
                                    chkWSELECT.Checked = false;
                                    cmbFileType.Focus();
                                }
                                else
                                {
                                    tosms = txtWMOBILENO.Text.Trim();
                                    smsmsg = txtWMessage.Text.Trim();

                                    // The single-number send passes no name or service, only the
                                    // number, the message text, file type, message type, session
                                    // and firm.
                                    Class.SMSWHATSAPP.SendSingleServiceReminderSms(tosms, txtWMessage.Text.Trim().ToString(), filetype, defmsgtype, session, firm);
                                    MessageBox.Show("WHATSAPP SMS SEND SUCCESSFULLY");
                                    cmbFileType.Text = "Text";
                                    chkWSELECT.Checked = false;
                                    cmbFileType.Focus();

                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show("Net Not Available");
                        }
                    }


                }








            }
            catch (Exception ex)
            {
                // Any exception stops the send at the row reached and shows its message.
                // Recipients handled before that point have already been sent or queued.
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// Returns true if a read stream to a public web page can be opened, and false on any
        /// exception. The call is synchronous, so the form waits on the network before every send.
        /// </summary>
        public static bool CheckInternetConnection()
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    using (client.OpenRead("http://www.google.com"))
                    {
                        return true;
                    }
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Each gender combo rebinds its own grid on every text change. Both combos are given "All"
        /// in InitializeComponent before this handler is attached, so no query runs before Load has
        /// parsed the firm.
        /// </summary>
        private void cmbGENDERTYPE_TextChanged(object sender, EventArgs e)
        {
            BINDSMSCUST();
        }

        private void cmbWGENDERTYPE_TextChanged(object sender, EventArgs e)
        {
            BINDWCUST();
        }

        /// <summary>
        /// RESET and the toolbar's New button both call GETRESET, which acts on the selected tab
        /// only.
        /// </summary>
        private void btnRESET_Click(object sender, EventArgs e)
        {
            GETRESET();
        }

        private void toolStripNew_Click(object sender, EventArgs e)
        {
            GETRESET();
        }
        /// <summary>
        /// On the SMS tab it clears the typed number, refills the hidden password, turns off IN
        /// RANGE and recomputes the count and the default FROM/TO from the grid, as BINDSMSCUST
        /// does; it also unchecks chkWSELECT. On the WhatsApp tab it empties the message, restores
        /// "Text" and unchecks SELECT/DESELECT. Neither grid is queried again.
        /// </summary>
        void GETRESET()
        {
            if (tabSMS.SelectedIndex == 0)
            {
                txtMobile.Text = "";
                txtPASSWORD.Text = pwd;
                chkINRANGE.Checked = false;
                label9.Text = dgvCust.Rows.Count.ToString();
                txtFROM.Text = "0";
                txtTO.Text = (dgvCust.Rows.Count - 1).ToString();
                chkWSELECT.Checked = false;
                txtMobile.Focus();
            }
            if (tabSMS.SelectedIndex == 1)
            {
                txtWMessage.Text = "";
                cmbFileType.Text = "Text";
                chkWSELECT.Checked = false;
                txtWMOBILENO.Focus();
            }

        }

        private void toolStripClose_Click(object sender, EventArgs e)
        {
            // Close raises FormClosed, where Load attached the automation cleanup when automation
            // mode is on.
            if (MessageBox.Show("Do You want to Close ?", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
            {
                this.Close();
            }
        }

        private void btnCLOSE_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Do You want to Close ?", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Each tab switch reloads that tab's template, which discards edits, resets the date
        /// choice to Today and rebinds the grid. If Next was chosen, setting Today already rebinds
        /// through its handler, so the explicit bind runs a second query. The SEND button image is
        /// reloaded from disk to match the tab.
        /// </summary>
        private void tabSMS_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabSMS.SelectedIndex == 0)
            {
                tosms = "";
                btnSEND.Image = Image.FromFile("C:\\SLNREPORTS\\textmessageimage.jpg");
                rbtnSMSToday.Checked = true;
                GETCALLSMSTEXT();
                BINDSMSCUST();
                GETRESET();
            }
            if (tabSMS.SelectedIndex == 1)
            {
                tosms = "";
                btnSEND.Image = Image.FromFile("C:\\SLNREPORTS\\whatsappimage.jpg");
                rbtnWAPPToday.Checked = true;
                // GETRESET empties txtWMessage on this tab, so it runs before the template is
                // loaded into the box.
                GETRESET();
                GETCALLWAPPTEXT();
                BINDWCUST();
            }
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form before the focused control. Escape asks
        /// before closing. F1 and F2 select the SMS and WhatsApp tabs, which runs
        /// tabSMS_SelectedIndexChanged.
        /// </summary>
        private void SendServiceReminder_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult dlgrsult = MessageBox.Show("Do You want to Close ?", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);

                if (dlgrsult == DialogResult.OK)
                {
                    this.Close();
                }
                if (dlgrsult == DialogResult.Cancel)
                {
                    return;
                }
            }
            if (e.KeyCode == Keys.F1)
            {
                tabSMS.SelectedTab = tbText;
            }
            if (e.KeyCode == Keys.F2)
            {
                tabSMS.SelectedTab = tbWhatsapp;
            }
        }

        private void dgvCust_CellClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Clearing the typed number means the next SMS send, with IN RANGE off, goes to the ticked
        /// grid rows instead.
        /// </summary>
        private void pbREFRESHMOBNO_Click(object sender, EventArgs e)
        {
            txtMobile.Text = "";
        }

        /// <summary>
        /// Clearing the selection after each bind stops the first row from appearing highlighted.
        /// </summary>
        private void dgvCust_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            dgvCust.ClearSelection();
        }

        /// <summary>
        /// Sets every WhatsApp Choose cell to match this box. The handler also runs when GETRESET
        /// or a WhatsApp send unchecks the box, which clears all ticks.
        /// </summary>
        private void chkWSELECT_CheckedChanged(object sender, EventArgs e)
        {
            if (chkWSELECT.Checked)
            {
                for (int i = 0; i < dgvWCust.Rows.Count; i++)
                {
                    dgvWCust.Rows[i].Cells[0].Value = true;
                }
            }
            if (!chkWSELECT.Checked)
            {
                for (int i = 0; i < dgvWCust.Rows.Count; i++)
                {
                    dgvWCust.Rows[i].Cells[0].Value = false;
                }
            }
        }

        /// <summary>
        /// Only the WhatsApp range boxes follow this checkbox. They start disabled in the designer,
        /// while the SMS FROM and TO boxes are always enabled.
        /// </summary>
        private void chkRANGE_CheckedChanged(object sender, EventArgs e)
        {
            txtWAFrom.Enabled = chkRANGE.Checked;
            txtWATo.Enabled = chkRANGE.Checked;
        }

        /// <summary>
        /// WhatsApp counterpart of the SMS Today handler: empties and locks the day box, then
        /// rebinds dgvWCust for today.
        /// </summary>
        private void rbtnWAPPToday_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnWAPPToday.Checked)
            {
                txtWAPPDays.Text = "";
                txtWAPPDays.Enabled = false;
                BINDWCUST();
            }
        }

        /// <summary>
        /// Enables the WhatsApp day box and rebinds at once. Until a count is typed, the query
        /// still uses today.
        /// </summary>
        private void rbtnWAPPNext_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnWAPPNext.Checked)
            {
                txtWAPPDays.Enabled = true;
                BINDWCUST();
            }
        }

        /// <summary>
        /// Rebinds dgvWCust on each text change while Next is chosen, one query per keystroke.
        /// </summary>
        private void txtWAPPDays_TextChanged(object sender, EventArgs e)
        {
            if (rbtnWAPPNext.Checked)
            {
                BINDWCUST();
            }
        }

        /// <summary>
        /// The WhatsApp number box accepts only digits and control keys. The designer also caps it
        /// at 15 characters.
        /// </summary>
        private void txtWMOBILENO_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The WhatsApp FROM and TO boxes are limited to digits, so the range check and loop parse
        /// plain numbers. Each box holds at most 10 characters.
        /// </summary>
        private void txtWAFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void txtWATo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Delete is blocked so the WhatsApp gender text cannot be erased. An empty text would make
        /// the Substring in BINDWCUST throw.
        /// </summary>
        private void cmbWGENDERTYPE_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                e.Handled = true;
            }
        }

        private void cmbWGENDERTYPE_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// The file-type combo is locked in the same way as the gender combos, so its text stays
        /// "Text" unless code sets it.
        /// </summary>
        private void cmbFileType_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                e.Handled = true;
            }
        }

        private void cmbFileType_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Clearing the selection keeps a fresh WhatsApp bind from showing the first row
        /// highlighted.
        /// </summary>
        private void dgvWCust_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            dgvWCust.ClearSelection();
        }

        /// <summary>
        /// Keeps the day count numeric for Convert.ToInt32 in the binding methods. A count too
        /// large for an int, or a date past the calendar's range, still throws and is reported by
        /// that method's catch.
        /// </summary>
        private void txtSMSDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void txtWAPPDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Standard form disposal: releases components when it is set, then lets the base class
        /// dispose the form and its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The grid column order fixes the cell indexes the code relies on: 0
        /// Choose, 1 mobile, 2 name, 3 service, and 4 Status on the WhatsApp grid. Combo texts and
        /// radio defaults are set before their handlers are attached. KeyPreview is on for the
        /// form's key handler.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SendServiceReminder));
            this.toolStrip1 = new ToolStrip();
            this.toolStripClose = new ToolStripButton();
            this.toolStripNew = new ToolStripButton();
            this.toolStripButton3 = new ToolStripButton();
            this.toolStripButton4 = new ToolStripButton();
            this.tabSMS = new TabControl();
            this.tbText = new TabPage();
            this.txtSMSDays = new TextBox();
            this.rbtnSMSNext = new RadioButton();
            this.rbtnSMSToday = new RadioButton();
            this.label22 = new Label();
            this.cmbGENDERTYPE = new ComboBox();
            this.pbREFRESHMOBNO = new PictureBox();
            this.chkSELECT = new CheckBox();
            this.txtMobile = new TextBox();
            this.cmbFLASH = new ComboBox();
            this.txtTO = new TextBox();
            this.cmbUNICODE = new ComboBox();
            this.txtPASSWORD = new TextBox();
            this.label8 = new Label();
            this.label2 = new Label();
            this.chkINRANGE = new CheckBox();
            this.label14 = new Label();
            this.label7 = new Label();
            this.txtFROM = new TextBox();
            this.label1 = new Label();
            this.label12 = new Label();
            this.label9 = new Label();
            this.label10 = new Label();
            this.dgvCust = new DataGridView();
            this.Column3 = new DataGridViewCheckBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column5 = new DataGridViewTextBoxColumn();
            this.txtMESSAGE = new TextBox();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.tbWhatsapp = new TabPage();
            this.chkSTS = new CheckBox();
            this.txtWAPPDays = new TextBox();
            this.rbtnWAPPNext = new RadioButton();
            this.rbtnWAPPToday = new RadioButton();
            this.label23 = new Label();
            this.cmbWGENDERTYPE = new ComboBox();
            this.lblWACount = new Label();
            this.chkRANGE = new CheckBox();
            this.txtWATo = new TextBox();
            this.label20 = new Label();
            this.txtWAFrom = new TextBox();
            this.label21 = new Label();
            this.txtWMOBILENO = new TextBox();
            this.label17 = new Label();
            this.label16 = new Label();
            this.txtWMessage = new TextBox();
            this.cmbFileType = new ComboBox();
            this.label13 = new Label();
            this.chkWSELECT = new CheckBox();
            this.dgvWCust = new DataGridView();
            this.dataGridViewCheckBoxColumn1 = new DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.Column6 = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            this.btnCLOSE = new Button();
            this.btnRESET = new Button();
            this.btnSEND = new Button();
            this.label6 = new Label();
            this.toolStrip1.SuspendLayout();
            this.tabSMS.SuspendLayout();
            this.tbText.SuspendLayout();
            ((ISupportInitialize)(this.pbREFRESHMOBNO)).BeginInit();
            ((ISupportInitialize)(this.dgvCust)).BeginInit();
            this.tbWhatsapp.SuspendLayout();
            ((ISupportInitialize)(this.dgvWCust)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = SystemColors.ActiveCaption;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripClose,
            this.toolStripNew,
            this.toolStripButton3,
            this.toolStripButton4});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(1104, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripClose
            // 
            this.toolStripClose.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripClose.Image = global::POS.Properties.Resources.close_icon;
            this.toolStripClose.ImageTransparentColor = Color.Magenta;
            this.toolStripClose.Name = "toolStripClose";
            this.toolStripClose.Size = new Size(23, 22);
            this.toolStripClose.Text = "Close";
            this.toolStripClose.Click += new EventHandler(this.toolStripClose_Click);
            // 
            // toolStripNew
            // 
            this.toolStripNew.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripNew.Image = global::POS.Properties.Resources._new;
            this.toolStripNew.ImageTransparentColor = Color.Magenta;
            this.toolStripNew.Name = "toolStripNew";
            this.toolStripNew.Size = new Size(23, 22);
            this.toolStripNew.Text = "New";
            this.toolStripNew.ToolTipText = "New";
            this.toolStripNew.Click += new EventHandler(this.toolStripNew_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButton3.Image = global::POS.Properties.Resources.alert;
            this.toolStripButton3.ImageTransparentColor = Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new Size(23, 22);
            this.toolStripButton3.Text = "toolStripButton3";
            this.toolStripButton3.ToolTipText = "Alert";
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButton4.Image = global::POS.Properties.Resources.print;
            this.toolStripButton4.ImageTransparentColor = Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new Size(23, 22);
            this.toolStripButton4.Text = "toolStripButton4";
            this.toolStripButton4.ToolTipText = "Print";
            // 
            // tabSMS
            // 
            this.tabSMS.Controls.Add(this.tbText);
            this.tabSMS.Controls.Add(this.tbWhatsapp);
            this.tabSMS.Location = new Point(2, 27);
            this.tabSMS.Name = "tabSMS";
            this.tabSMS.SelectedIndex = 0;
            this.tabSMS.Size = new Size(1100, 511);
            this.tabSMS.TabIndex = 38;
            this.tabSMS.SelectedIndexChanged += new EventHandler(this.tabSMS_SelectedIndexChanged);
            // 
            // tbText
            // 
            this.tbText.Controls.Add(this.txtSMSDays);
            this.tbText.Controls.Add(this.rbtnSMSNext);
            this.tbText.Controls.Add(this.rbtnSMSToday);
            this.tbText.Controls.Add(this.label22);
            this.tbText.Controls.Add(this.cmbGENDERTYPE);
            this.tbText.Controls.Add(this.pbREFRESHMOBNO);
            this.tbText.Controls.Add(this.chkSELECT);
            this.tbText.Controls.Add(this.txtMobile);
            this.tbText.Controls.Add(this.cmbFLASH);
            this.tbText.Controls.Add(this.txtTO);
            this.tbText.Controls.Add(this.cmbUNICODE);
            this.tbText.Controls.Add(this.txtPASSWORD);
            this.tbText.Controls.Add(this.label8);
            this.tbText.Controls.Add(this.label2);
            this.tbText.Controls.Add(this.chkINRANGE);
            this.tbText.Controls.Add(this.label14);
            this.tbText.Controls.Add(this.label7);
            this.tbText.Controls.Add(this.txtFROM);
            this.tbText.Controls.Add(this.label1);
            this.tbText.Controls.Add(this.label12);
            this.tbText.Controls.Add(this.label9);
            this.tbText.Controls.Add(this.label10);
            this.tbText.Controls.Add(this.dgvCust);
            this.tbText.Controls.Add(this.txtMESSAGE);
            this.tbText.Controls.Add(this.label3);
            this.tbText.Controls.Add(this.label4);
            this.tbText.Controls.Add(this.label5);
            this.tbText.Location = new Point(4, 26);
            this.tbText.Name = "tbText";
            this.tbText.Padding = new Padding(3);
            this.tbText.Size = new Size(1092, 481);
            this.tbText.TabIndex = 0;
            this.tbText.Text = "Text Message";
            this.tbText.UseVisualStyleBackColor = true;
            // 
            // txtSMSDays
            // 
            this.txtSMSDays.Enabled = false;
            this.txtSMSDays.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtSMSDays.Location = new Point(451, 37);
            this.txtSMSDays.Name = "txtSMSDays";
            this.txtSMSDays.Size = new Size(65, 27);
            this.txtSMSDays.TabIndex = 43;
            this.txtSMSDays.TextChanged += new EventHandler(this.txtSMSDays_TextChanged);
            this.txtSMSDays.KeyPress += new KeyPressEventHandler(this.txtSMSDays_KeyPress);
            // 
            // rbtnSMSNext
            // 
            this.rbtnSMSNext.AutoSize = true;
            this.rbtnSMSNext.Font = new Font("Century Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbtnSMSNext.Location = new Point(385, 37);
            this.rbtnSMSNext.Name = "rbtnSMSNext";
            this.rbtnSMSNext.Size = new Size(60, 24);
            this.rbtnSMSNext.TabIndex = 42;
            this.rbtnSMSNext.Text = "Next";
            this.rbtnSMSNext.UseVisualStyleBackColor = true;
            this.rbtnSMSNext.CheckedChanged += new EventHandler(this.rbtnSMSNext_CheckedChanged);
            // 
            // rbtnSMSToday
            // 
            this.rbtnSMSToday.AutoSize = true;
            this.rbtnSMSToday.Checked = true;
            this.rbtnSMSToday.Font = new Font("Century Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbtnSMSToday.Location = new Point(293, 37);
            this.rbtnSMSToday.Name = "rbtnSMSToday";
            this.rbtnSMSToday.Size = new Size(70, 24);
            this.rbtnSMSToday.TabIndex = 41;
            this.rbtnSMSToday.TabStop = true;
            this.rbtnSMSToday.Text = "Today";
            this.rbtnSMSToday.UseVisualStyleBackColor = true;
            this.rbtnSMSToday.CheckedChanged += new EventHandler(this.rbtnSMSToday_CheckedChanged);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new Font("Cambria", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new Point(3, 40);
            this.label22.Name = "label22";
            this.label22.Size = new Size(69, 19);
            this.label22.TabIndex = 40;
            this.label22.Text = "GENDER";
            // 
            // cmbGENDERTYPE
            // 
            this.cmbGENDERTYPE.Font = new Font("Tahoma", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmbGENDERTYPE.FormattingEnabled = true;
            this.cmbGENDERTYPE.Items.AddRange(new object[] {
            "All",
            "Male",
            "Female"});
            this.cmbGENDERTYPE.Location = new Point(149, 37);
            this.cmbGENDERTYPE.Name = "cmbGENDERTYPE";
            this.cmbGENDERTYPE.Size = new Size(107, 26);
            this.cmbGENDERTYPE.TabIndex = 5;
            this.cmbGENDERTYPE.Text = "All";
            this.cmbGENDERTYPE.TextChanged += new EventHandler(this.cmbGENDERTYPE_TextChanged);
            this.cmbGENDERTYPE.KeyDown += new KeyEventHandler(this.cmbGENDERTYPE_KeyDown);
            this.cmbGENDERTYPE.KeyPress += new KeyPressEventHandler(this.cmbGENDERTYPE_KeyPress);
            // 
            // pbREFRESHMOBNO
            // 
            this.pbREFRESHMOBNO.Image = global::POS.Properties.Resources.refresh;
            this.pbREFRESHMOBNO.Location = new Point(493, 12);
            this.pbREFRESHMOBNO.Name = "pbREFRESHMOBNO";
            this.pbREFRESHMOBNO.Size = new Size(23, 22);
            this.pbREFRESHMOBNO.TabIndex = 39;
            this.pbREFRESHMOBNO.TabStop = false;
            this.pbREFRESHMOBNO.Click += new EventHandler(this.pbREFRESHMOBNO_Click);
            // 
            // chkSELECT
            // 
            this.chkSELECT.AutoSize = true;
            this.chkSELECT.BackColor = Color.Green;
            this.chkSELECT.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.chkSELECT.ForeColor = Color.White;
            this.chkSELECT.Location = new Point(950, 2);
            this.chkSELECT.Name = "chkSELECT";
            this.chkSELECT.Size = new Size(139, 20);
            this.chkSELECT.TabIndex = 37;
            this.chkSELECT.Text = "SELECT/DESELECT";
            this.chkSELECT.UseVisualStyleBackColor = false;
            this.chkSELECT.CheckedChanged += new EventHandler(this.chkSELECT_CheckedChanged);
            // 
            // txtMobile
            // 
            this.txtMobile.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtMobile.Location = new Point(149, 8);
            this.txtMobile.MaxLength = 15;
            this.txtMobile.Name = "txtMobile";
            this.txtMobile.Size = new Size(341, 27);
            this.txtMobile.TabIndex = 1;
            // 
            // cmbFLASH
            // 
            this.cmbFLASH.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmbFLASH.FormattingEnabled = true;
            this.cmbFLASH.Items.AddRange(new object[] {
            "true",
            "false",
            "0",
            "1"});
            this.cmbFLASH.Location = new Point(85, 372);
            this.cmbFLASH.Name = "cmbFLASH";
            this.cmbFLASH.Size = new Size(56, 27);
            this.cmbFLASH.TabIndex = 9;
            this.cmbFLASH.TabStop = false;
            this.cmbFLASH.Text = "false";
            // 
            // txtTO
            // 
            this.txtTO.Location = new Point(6, 267);
            this.txtTO.Name = "txtTO";
            this.txtTO.Size = new Size(100, 22);
            this.txtTO.TabIndex = 6;
            this.txtTO.KeyPress += new KeyPressEventHandler(this.txtTO_KeyPress);
            // 
            // cmbUNICODE
            // 
            this.cmbUNICODE.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmbUNICODE.FormattingEnabled = true;
            this.cmbUNICODE.Items.AddRange(new object[] {
            "true",
            "false",
            "0",
            "8"});
            this.cmbUNICODE.Location = new Point(5, 372);
            this.cmbUNICODE.Name = "cmbUNICODE";
            this.cmbUNICODE.Size = new Size(70, 27);
            this.cmbUNICODE.TabIndex = 8;
            this.cmbUNICODE.TabStop = false;
            this.cmbUNICODE.Text = "false";
            // 
            // txtPASSWORD
            // 
            this.txtPASSWORD.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtPASSWORD.Location = new Point(7, 424);
            this.txtPASSWORD.Name = "txtPASSWORD";
            this.txtPASSWORD.Size = new Size(127, 27);
            this.txtPASSWORD.TabIndex = 7;
            this.txtPASSWORD.TabStop = false;
            this.txtPASSWORD.UseSystemPasswordChar = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new Font("Cambria", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new Point(81, 350);
            this.label8.Name = "label8";
            this.label8.Size = new Size(56, 19);
            this.label8.TabIndex = 31;
            this.label8.Text = "FLASH";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Cambria", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(3, 402);
            this.label2.Name = "label2";
            this.label2.Size = new Size(89, 19);
            this.label2.TabIndex = 17;
            this.label2.Text = "PASSWORD";
            // 
            // chkINRANGE
            // 
            this.chkINRANGE.AutoSize = true;
            this.chkINRANGE.Font = new Font("Cambria", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.chkINRANGE.Location = new Point(6, 69);
            this.chkINRANGE.Name = "chkINRANGE";
            this.chkINRANGE.Size = new Size(98, 23);
            this.chkINRANGE.TabIndex = 3;
            this.chkINRANGE.Text = "IN RANGE";
            this.chkINRANGE.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new Font("Cambria", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = SystemColors.HotTrack;
            this.label14.Location = new Point(1, 245);
            this.label14.Name = "label14";
            this.label14.Size = new Size(32, 19);
            this.label14.TabIndex = 36;
            this.label14.Text = "TO:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Cambria", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new Point(1, 350);
            this.label7.Name = "label7";
            this.label7.Size = new Size(74, 19);
            this.label7.TabIndex = 29;
            this.label7.Text = "UNICODE";
            // 
            // txtFROM
            // 
            this.txtFROM.Location = new Point(6, 220);
            this.txtFROM.Name = "txtFROM";
            this.txtFROM.Size = new Size(100, 22);
            this.txtFROM.TabIndex = 5;
            this.txtFROM.KeyPress += new KeyPressEventHandler(this.txtFROM_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Cambria", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(2, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(132, 19);
            this.label1.TabIndex = 14;
            this.label1.Text = "MOBILE NUMBER";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new Font("Cambria", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = SystemColors.HotTrack;
            this.label12.Location = new Point(1, 198);
            this.label12.Name = "label12";
            this.label12.Size = new Size(55, 19);
            this.label12.TabIndex = 34;
            this.label12.Text = "FROM:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new Font("Cambria", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = SystemColors.Highlight;
            this.label9.Location = new Point(3, 169);
            this.label9.Name = "label9";
            this.label9.Size = new Size(18, 19);
            this.label9.TabIndex = 33;
            this.label9.Text = "0";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new Font("Cambria", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = SystemColors.HotTrack;
            this.label10.Location = new Point(1, 149);
            this.label10.Name = "label10";
            this.label10.Size = new Size(114, 19);
            this.label10.TabIndex = 32;
            this.label10.Text = "Count Contact :";
            // 
            // dgvCust
            // 
            this.dgvCust.AllowUserToAddRows = false;
            this.dgvCust.AllowUserToDeleteRows = false;
            this.dgvCust.BackgroundColor = SystemColors.ButtonHighlight;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle1.Font = new Font("Century Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dgvCust.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvCust.ColumnHeadersHeight = 32;
            this.dgvCust.Columns.AddRange(new DataGridViewColumn[] {
            this.Column3,
            this.Column2,
            this.Column1,
            this.Column5});
            this.dgvCust.EnableHeadersVisualStyles = false;
            this.dgvCust.Location = new Point(522, 25);
            this.dgvCust.Name = "dgvCust";
            this.dgvCust.RowHeadersVisible = false;
            this.dgvCust.Size = new Size(567, 453);
            this.dgvCust.TabIndex = 24;
            this.dgvCust.CellClick += new DataGridViewCellEventHandler(this.dgvCust_CellClick);
            this.dgvCust.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.dgvCust_DataBindingComplete);
            // 
            // Column3
            // 
            this.Column3.HeaderText = "Choose";
            this.Column3.Name = "Column3";
            this.Column3.Resizable = DataGridViewTriState.True;
            this.Column3.SortMode = DataGridViewColumnSortMode.Automatic;
            this.Column3.Width = 55;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Mobile No";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Customer Name";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 230;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "Service Name";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Width = 165;
            // 
            // txtMESSAGE
            // 
            this.txtMESSAGE.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtMESSAGE.Location = new Point(149, 91);
            this.txtMESSAGE.Multiline = true;
            this.txtMESSAGE.Name = "txtMESSAGE";
            this.txtMESSAGE.Size = new Size(370, 386);
            this.txtMESSAGE.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Black;
            this.label3.Font = new Font("Cambria", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = Color.White;
            this.label3.Location = new Point(238, 70);
            this.label3.Name = "label3";
            this.label3.Size = new Size(178, 19);
            this.label3.TabIndex = 19;
            this.label3.Text = "TYPE MESSAGE BELOW";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Cambria", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = SystemColors.HotTrack;
            this.label4.Location = new Point(1, 122);
            this.label4.Name = "label4";
            this.label4.Size = new Size(95, 19);
            this.label4.TabIndex = 25;
            this.label4.Text = "Char Count :";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Cambria", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = SystemColors.Highlight;
            this.label5.Location = new Point(93, 124);
            this.label5.Name = "label5";
            this.label5.Size = new Size(18, 19);
            this.label5.TabIndex = 26;
            this.label5.Text = "0";
            // 
            // tbWhatsapp
            // 
            this.tbWhatsapp.Controls.Add(this.chkSTS);
            this.tbWhatsapp.Controls.Add(this.txtWAPPDays);
            this.tbWhatsapp.Controls.Add(this.rbtnWAPPNext);
            this.tbWhatsapp.Controls.Add(this.rbtnWAPPToday);
            this.tbWhatsapp.Controls.Add(this.label23);
            this.tbWhatsapp.Controls.Add(this.cmbWGENDERTYPE);
            this.tbWhatsapp.Controls.Add(this.lblWACount);
            this.tbWhatsapp.Controls.Add(this.chkRANGE);
            this.tbWhatsapp.Controls.Add(this.txtWATo);
            this.tbWhatsapp.Controls.Add(this.label20);
            this.tbWhatsapp.Controls.Add(this.txtWAFrom);
            this.tbWhatsapp.Controls.Add(this.label21);
            this.tbWhatsapp.Controls.Add(this.txtWMOBILENO);
            this.tbWhatsapp.Controls.Add(this.label17);
            this.tbWhatsapp.Controls.Add(this.label16);
            this.tbWhatsapp.Controls.Add(this.txtWMessage);
            this.tbWhatsapp.Controls.Add(this.cmbFileType);
            this.tbWhatsapp.Controls.Add(this.label13);
            this.tbWhatsapp.Controls.Add(this.chkWSELECT);
            this.tbWhatsapp.Controls.Add(this.dgvWCust);
            this.tbWhatsapp.Location = new Point(4, 26);
            this.tbWhatsapp.Name = "tbWhatsapp";
            this.tbWhatsapp.Padding = new Padding(3);
            this.tbWhatsapp.Size = new Size(1092, 481);
            this.tbWhatsapp.TabIndex = 1;
            this.tbWhatsapp.Text = "Whats App";
            this.tbWhatsapp.UseVisualStyleBackColor = true;
            // 
            // chkSTS
            // 
            this.chkSTS.AutoSize = true;
            this.chkSTS.BackColor = Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.chkSTS.Font = new Font("Arial Rounded MT Bold", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.chkSTS.ForeColor = Color.Yellow;
            this.chkSTS.Location = new Point(1030, 59);
            this.chkSTS.Name = "chkSTS";
            this.chkSTS.Size = new Size(59, 22);
            this.chkSTS.TabIndex = 112;
            this.chkSTS.Text = "S2S";
            this.chkSTS.UseVisualStyleBackColor = false;
            // 
            // txtWAPPDays
            // 
            this.txtWAPPDays.Enabled = false;
            this.txtWAPPDays.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtWAPPDays.Location = new Point(605, 34);
            this.txtWAPPDays.Name = "txtWAPPDays";
            this.txtWAPPDays.Size = new Size(65, 27);
            this.txtWAPPDays.TabIndex = 111;
            this.txtWAPPDays.TextChanged += new EventHandler(this.txtWAPPDays_TextChanged);
            this.txtWAPPDays.KeyPress += new KeyPressEventHandler(this.txtWAPPDays_KeyPress);
            // 
            // rbtnWAPPNext
            // 
            this.rbtnWAPPNext.AutoSize = true;
            this.rbtnWAPPNext.Font = new Font("Century Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbtnWAPPNext.Location = new Point(529, 35);
            this.rbtnWAPPNext.Name = "rbtnWAPPNext";
            this.rbtnWAPPNext.Size = new Size(60, 24);
            this.rbtnWAPPNext.TabIndex = 110;
            this.rbtnWAPPNext.Text = "Next";
            this.rbtnWAPPNext.UseVisualStyleBackColor = true;
            this.rbtnWAPPNext.CheckedChanged += new EventHandler(this.rbtnWAPPNext_CheckedChanged);
            // 
            // rbtnWAPPToday
            // 
            this.rbtnWAPPToday.AutoSize = true;
            this.rbtnWAPPToday.Checked = true;
            this.rbtnWAPPToday.Font = new Font("Century Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbtnWAPPToday.Location = new Point(529, 6);
            this.rbtnWAPPToday.Name = "rbtnWAPPToday";
            this.rbtnWAPPToday.Size = new Size(70, 24);
            this.rbtnWAPPToday.TabIndex = 109;
            this.rbtnWAPPToday.TabStop = true;
            this.rbtnWAPPToday.Text = "Today";
            this.rbtnWAPPToday.UseVisualStyleBackColor = true;
            this.rbtnWAPPToday.CheckedChanged += new EventHandler(this.rbtnWAPPToday_CheckedChanged);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new Font("Cambria", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label23.Location = new Point(688, 6);
            this.label23.Name = "label23";
            this.label23.Size = new Size(69, 19);
            this.label23.TabIndex = 108;
            this.label23.Text = "GENDER";
            // 
            // cmbWGENDERTYPE
            // 
            this.cmbWGENDERTYPE.Font = new Font("Tahoma", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmbWGENDERTYPE.FormattingEnabled = true;
            this.cmbWGENDERTYPE.Items.AddRange(new object[] {
            "All",
            "Male",
            "Female"});
            this.cmbWGENDERTYPE.Location = new Point(815, 3);
            this.cmbWGENDERTYPE.Name = "cmbWGENDERTYPE";
            this.cmbWGENDERTYPE.Size = new Size(107, 26);
            this.cmbWGENDERTYPE.TabIndex = 15;
            this.cmbWGENDERTYPE.Text = "All";
            this.cmbWGENDERTYPE.TextChanged += new EventHandler(this.cmbWGENDERTYPE_TextChanged);
            this.cmbWGENDERTYPE.KeyDown += new KeyEventHandler(this.cmbWGENDERTYPE_KeyDown);
            this.cmbWGENDERTYPE.KeyPress += new KeyPressEventHandler(this.cmbWGENDERTYPE_KeyPress);
            // 
            // lblWACount
            // 
            this.lblWACount.AutoSize = true;
            this.lblWACount.Font = new Font("Cambria", 12.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblWACount.ForeColor = Color.Purple;
            this.lblWACount.Location = new Point(5, 45);
            this.lblWACount.Name = "lblWACount";
            this.lblWACount.Size = new Size(18, 20);
            this.lblWACount.TabIndex = 106;
            this.lblWACount.Text = "0";
            // 
            // chkRANGE
            // 
            this.chkRANGE.AutoSize = true;
            this.chkRANGE.BackColor = Color.Blue;
            this.chkRANGE.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.chkRANGE.ForeColor = Color.White;
            this.chkRANGE.Location = new Point(157, 38);
            this.chkRANGE.Name = "chkRANGE";
            this.chkRANGE.Size = new Size(69, 20);
            this.chkRANGE.TabIndex = 12;
            this.chkRANGE.Text = "RANGE";
            this.chkRANGE.UseVisualStyleBackColor = false;
            this.chkRANGE.CheckedChanged += new EventHandler(this.chkRANGE_CheckedChanged);
            // 
            // txtWATo
            // 
            this.txtWATo.Enabled = false;
            this.txtWATo.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtWATo.Location = new Point(435, 34);
            this.txtWATo.MaxLength = 10;
            this.txtWATo.Name = "txtWATo";
            this.txtWATo.Size = new Size(80, 27);
            this.txtWATo.TabIndex = 14;
            this.txtWATo.KeyPress += new KeyPressEventHandler(this.txtWATo_KeyPress);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new Font("Cambria", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label20.ForeColor = SystemColors.HotTrack;
            this.label20.Location = new Point(385, 38);
            this.label20.Name = "label20";
            this.label20.Size = new Size(32, 19);
            this.label20.TabIndex = 103;
            this.label20.Text = "TO:";
            // 
            // txtWAFrom
            // 
            this.txtWAFrom.Enabled = false;
            this.txtWAFrom.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtWAFrom.Location = new Point(291, 34);
            this.txtWAFrom.MaxLength = 10;
            this.txtWAFrom.Name = "txtWAFrom";
            this.txtWAFrom.Size = new Size(80, 27);
            this.txtWAFrom.TabIndex = 13;
            this.txtWAFrom.KeyPress += new KeyPressEventHandler(this.txtWAFrom_KeyPress);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new Font("Cambria", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label21.ForeColor = SystemColors.HotTrack;
            this.label21.Location = new Point(231, 38);
            this.label21.Name = "label21";
            this.label21.Size = new Size(55, 19);
            this.label21.TabIndex = 102;
            this.label21.Text = "FROM:";
            // 
            // txtWMOBILENO
            // 
            this.txtWMOBILENO.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtWMOBILENO.Location = new Point(291, 5);
            this.txtWMOBILENO.MaxLength = 15;
            this.txtWMOBILENO.Name = "txtWMOBILENO";
            this.txtWMOBILENO.Size = new Size(224, 27);
            this.txtWMOBILENO.TabIndex = 11;
            this.txtWMOBILENO.KeyPress += new KeyPressEventHandler(this.txtWMOBILENO_KeyPress);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new Font("Cambria", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new Point(154, 9);
            this.label17.Name = "label17";
            this.label17.Size = new Size(132, 19);
            this.label17.TabIndex = 94;
            this.label17.Text = "MOBILE NUMBER";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.BackColor = Color.Black;
            this.label16.Font = new Font("Cambria", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = Color.White;
            this.label16.Location = new Point(815, 62);
            this.label16.Name = "label16";
            this.label16.Size = new Size(178, 19);
            this.label16.TabIndex = 90;
            this.label16.Text = "TYPE MESSAGE BELOW";
            // 
            // txtWMessage
            // 
            this.txtWMessage.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtWMessage.Location = new Point(676, 85);
            this.txtWMessage.Multiline = true;
            this.txtWMessage.Name = "txtWMessage";
            this.txtWMessage.Size = new Size(413, 393);
            this.txtWMessage.TabIndex = 24;
            // 
            // cmbFileType
            // 
            this.cmbFileType.Enabled = false;
            this.cmbFileType.Font = new Font("Tahoma", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmbFileType.FormattingEnabled = true;
            this.cmbFileType.Items.AddRange(new object[] {
            "Text"});
            this.cmbFileType.Location = new Point(815, 31);
            this.cmbFileType.Name = "cmbFileType";
            this.cmbFileType.Size = new Size(178, 26);
            this.cmbFileType.TabIndex = 17;
            this.cmbFileType.Text = "Text";
            this.cmbFileType.KeyDown += new KeyEventHandler(this.cmbFileType_KeyDown);
            this.cmbFileType.KeyPress += new KeyPressEventHandler(this.cmbFileType_KeyPress);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new Font("Cambria", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new Point(688, 34);
            this.label13.Name = "label13";
            this.label13.Size = new Size(81, 19);
            this.label13.TabIndex = 44;
            this.label13.Text = "FILE TYPE";
            // 
            // chkWSELECT
            // 
            this.chkWSELECT.AutoSize = true;
            this.chkWSELECT.BackColor = Color.Green;
            this.chkWSELECT.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.chkWSELECT.ForeColor = Color.White;
            this.chkWSELECT.Location = new Point(6, 3);
            this.chkWSELECT.Name = "chkWSELECT";
            this.chkWSELECT.Size = new Size(139, 20);
            this.chkWSELECT.TabIndex = 39;
            this.chkWSELECT.Text = "SELECT/DESELECT";
            this.chkWSELECT.UseVisualStyleBackColor = false;
            this.chkWSELECT.CheckedChanged += new EventHandler(this.chkWSELECT_CheckedChanged);
            // 
            // dgvWCust
            // 
            this.dgvWCust.AllowUserToAddRows = false;
            this.dgvWCust.AllowUserToDeleteRows = false;
            this.dgvWCust.BackgroundColor = SystemColors.ButtonHighlight;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle2.Font = new Font("Century Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.dgvWCust.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvWCust.ColumnHeadersHeight = 32;
            this.dgvWCust.Columns.AddRange(new DataGridViewColumn[] {
            this.dataGridViewCheckBoxColumn1,
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.Column6,
            this.Column4});
            this.dgvWCust.EnableHeadersVisualStyles = false;
            this.dgvWCust.Location = new Point(6, 65);
            this.dgvWCust.Name = "dgvWCust";
            this.dgvWCust.RowHeadersVisible = false;
            this.dgvWCust.Size = new Size(664, 413);
            this.dgvWCust.TabIndex = 25;
            this.dgvWCust.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.dgvWCust_DataBindingComplete);
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.HeaderText = "Choose";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.Resizable = DataGridViewTriState.True;
            this.dataGridViewCheckBoxColumn1.SortMode = DataGridViewColumnSortMode.Automatic;
            this.dataGridViewCheckBoxColumn1.Width = 55;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Mobile No";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Customer Name";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 245;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "Service Name";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.Width = 165;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "Status";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Width = 70;
            // 
            // btnCLOSE
            // 
            this.btnCLOSE.BackColor = SystemColors.ControlLightLight;
            this.btnCLOSE.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCLOSE.Image = global::POS.Properties.Resources.close_icon;
            this.btnCLOSE.ImageAlign = ContentAlignment.TopCenter;
            this.btnCLOSE.Location = new Point(1013, 540);
            this.btnCLOSE.Name = "btnCLOSE";
            this.btnCLOSE.Size = new Size(85, 45);
            this.btnCLOSE.TabIndex = 41;
            this.btnCLOSE.Text = "CLOSE";
            this.btnCLOSE.TextAlign = ContentAlignment.BottomCenter;
            this.btnCLOSE.UseVisualStyleBackColor = false;
            this.btnCLOSE.Click += new EventHandler(this.btnCLOSE_Click);
            // 
            // btnRESET
            // 
            this.btnRESET.BackColor = SystemColors.ControlLightLight;
            this.btnRESET.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnRESET.Image = global::POS.Properties.Resources.refresh;
            this.btnRESET.ImageAlign = ContentAlignment.TopCenter;
            this.btnRESET.Location = new Point(929, 540);
            this.btnRESET.Name = "btnRESET";
            this.btnRESET.Size = new Size(85, 45);
            this.btnRESET.TabIndex = 40;
            this.btnRESET.Text = "RESET";
            this.btnRESET.TextAlign = ContentAlignment.BottomCenter;
            this.btnRESET.UseVisualStyleBackColor = false;
            this.btnRESET.Click += new EventHandler(this.btnRESET_Click);
            // 
            // btnSEND
            // 
            this.btnSEND.BackColor = SystemColors.ControlLightLight;
            this.btnSEND.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnSEND.ImageAlign = ContentAlignment.TopCenter;
            this.btnSEND.Location = new Point(845, 540);
            this.btnSEND.Name = "btnSEND";
            this.btnSEND.Size = new Size(85, 45);
            this.btnSEND.TabIndex = 39;
            this.btnSEND.Text = "SEND";
            this.btnSEND.TextAlign = ContentAlignment.BottomCenter;
            this.btnSEND.UseVisualStyleBackColor = false;
            this.btnSEND.Click += new EventHandler(this.btnSEND_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.label6.Font = new Font("Arial Rounded MT Bold", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = Color.White;
            this.label6.Location = new Point(3, 557);
            this.label6.Name = "label6";
            this.label6.Size = new Size(568, 14);
            this.label6.TabIndex = 113;
            this.label6.Text = "Dynamic -- Service Name : {ServiceNameNext}, Customer Name : {CustomerName}, Firm : {Firm}";
            // 
            // SendServiceReminder
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(1104, 591);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btnCLOSE);
            this.Controls.Add(this.btnRESET);
            this.Controls.Add(this.btnSEND);
            this.Controls.Add(this.tabSMS);
            this.Controls.Add(this.toolStrip1);
            this.Font = new Font("Century Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.Name = "SendServiceReminder";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Send Service Reminder(SMS/Whats App)";
            this.Load += new EventHandler(this.SendServiceReminder_Load);
            this.KeyDown += new KeyEventHandler(this.SendServiceReminder_KeyDown);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabSMS.ResumeLayout(false);
            this.tbText.ResumeLayout(false);
            this.tbText.PerformLayout();
            ((ISupportInitialize)(this.pbREFRESHMOBNO)).EndInit();
            ((ISupportInitialize)(this.dgvCust)).EndInit();
            this.tbWhatsapp.ResumeLayout(false);
            this.tbWhatsapp.PerformLayout();
            ((ISupportInitialize)(this.dgvWCust)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// components is never created in this form's designer code, so Dispose skips it.
        /// </summary>
        private IContainer components = null;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripClose;
        private ToolStripButton toolStripNew;
        private ToolStripButton toolStripButton3;
        private ToolStripButton toolStripButton4;
        private TabControl tabSMS;
        private TabPage tbText;
        private Label label22;
        private ComboBox cmbGENDERTYPE;
        private PictureBox pbREFRESHMOBNO;
        private CheckBox chkSELECT;
        private TextBox txtMobile;
        private ComboBox cmbFLASH;
        private TextBox txtTO;
        private ComboBox cmbUNICODE;
        /// <summary>
        /// Masked and hidden. btnSEND only checks that it is not empty, and Load and each send
        /// refill it from the ini password.
        /// </summary>
        private TextBox txtPASSWORD;
        private Label label8;
        private Label label2;
        private CheckBox chkINRANGE;
        private Label label14;
        private Label label7;
        private TextBox txtFROM;
        private Label label1;
        private Label label12;
        private Label label9;
        private Label label10;
        /// <summary>
        /// Its four designer columns must keep their order, because binding and sending address
        /// cells by index.
        /// </summary>
        private DataGridView dgvCust;
        private TextBox txtMESSAGE;
        private Label label3;
        private Label label4;
        private Label label5;
        private TabPage tbWhatsapp;
        private Label label23;
        private ComboBox cmbWGENDERTYPE;
        private Label lblWACount;
        private CheckBox chkRANGE;
        private TextBox txtWATo;
        private Label label20;
        private TextBox txtWAFrom;
        private Label label21;
        private TextBox txtWMOBILENO;
        private Label label17;
        private Label label16;
        private TextBox txtWMessage;
        /// <summary>
        /// Disabled unless the default message type is automation. Its single item, "Text", is also
        /// the value restored after every WhatsApp send.
        /// </summary>
        private ComboBox cmbFileType;
        private Label label13;
        private CheckBox chkWSELECT;
        /// <summary>
        /// It has a fifth, unbound Status column that receives each WhatsApp send's return value.
        /// </summary>
        private DataGridView dgvWCust;
        private Button btnCLOSE;
        private Button btnRESET;
        private Button btnSEND;
        private RadioButton rbtnSMSNext;
        private RadioButton rbtnSMSToday;
        private TextBox txtSMSDays;
        private DataGridViewCheckBoxColumn Column3;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn Column4;
        private TextBox txtWAPPDays;
        private RadioButton rbtnWAPPNext;
        private RadioButton rbtnWAPPToday;
        /// <summary>
        /// When ticked, WhatsApp sends write log rows through SP_SENDWAPPSMSLOG instead of sending.
        /// After a successful S2S pass it is unchecked again.
        /// </summary>
        private CheckBox chkSTS;
        private Label label6;
    }
}
