/*
 * Handles the membership part of the customer profile form. It finds customers by mobile number,
 * limits typing in a few fields, and records membership payments in AUTO_CUSTMEMBER, printing a
 * Crystal Reports receipt on request. Every database step shares the form's one connection con and
 * its cmd, adapter and table fields, opening con just before a command and closing it right after,
 * with finally blocks closing it again. Saving runs in a fixed order: validate the inputs, confirm
 * the customer or receipt exists, take a new receipt number from MEMBERVOUCHER for new entries,
 * then insert or update, then print if asked, then reset. Printing depends on GETMEMPRINTDETAIL
 * and MembershipTypeConfigure to fill the report name, copy count and printer name before the
 * print loop reads them.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace POS
{
    public partial class CustomerProfile : Form
    {
        private void txtSMob_Leave(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(txtSMob.Text.Trim()))
                {
                    cmd = new SqlCommand("CUSTMOBILECARDSEARCH", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // The fixed @Action value CUSTMOBILE and @Cust_Status value InActive are
                    // passed with every call; the mobile text is the only input that varies.
                    cmd.Parameters.AddWithValue("@Action", "CUSTMOBILE");
                    cmd.Parameters.AddWithValue("@Cust_CardMobileNo", txtSMob.Text.Trim());
                    cmd.Parameters.AddWithValue("@Cust_Status", "InActive");
                    // Each output parameter needs a declared VarChar size, because SqlClient uses
                    // that size to hold the value returned from the procedure. Afterwards this
                    // handler reads only @TEXTRETURN and @GCust_Code.
                    cmd.Parameters.Add("@GTitle", System.Data.SqlDbType.VarChar, 20);
                    cmd.Parameters.Add("@GCust_Name", System.Data.SqlDbType.VarChar, 120);
                    cmd.Parameters.Add("@GCust_Code", System.Data.SqlDbType.VarChar, 20);
                    cmd.Parameters.Add("@GCust_MobileNo", System.Data.SqlDbType.VarChar, 20);
                    cmd.Parameters.Add("@GCust_Identifier", System.Data.SqlDbType.VarChar, 20);
                    cmd.Parameters.Add("@GCust_TINNO", System.Data.SqlDbType.VarChar, 20);
                    cmd.Parameters.Add("@GCust_EmailId", System.Data.SqlDbType.VarChar, 100);
                    cmd.Parameters.Add("@GCust_City", System.Data.SqlDbType.VarChar, 80);
                    cmd.Parameters.Add("@GValue", System.Data.SqlDbType.VarChar, 20);
                    cmd.Parameters.Add("@GPoint", System.Data.SqlDbType.VarChar, 20);
                    cmd.Parameters.Add("@GMember_Type", System.Data.SqlDbType.VarChar, 25);
                    cmd.Parameters.Add("@GAD", System.Data.SqlDbType.VarChar, 10);
                    cmd.Parameters.Add("@GCust_StateType", System.Data.SqlDbType.VarChar, 25);
                    cmd.Parameters.Add("@GCust_SalePerson", System.Data.SqlDbType.VarChar, 60);
                    cmd.Parameters.Add("@TEXTRETURN", System.Data.SqlDbType.VarChar, 35);
                    cmd.Parameters["@GTitle"].Direction = System.Data.ParameterDirection.Output;
                    cmd.Parameters["@GCust_Name"].Direction = System.Data.ParameterDirection.Output;
                    cmd.Parameters["@GCust_Code"].Direction = System.Data.ParameterDirection.Output;
                    cmd.Parameters["@GCust_MobileNo"].Direction = System.Data.ParameterDirection.Output;
                    cmd.Parameters["@GCust_Identifier"].Direction = System.Data.ParameterDirection.Output;
                    cmd.Parameters["@GCust_TINNO"].Direction = System.Data.ParameterDirection.Output;
                    cmd.Parameters["@GCust_EmailId"].Direction = System.Data.ParameterDirection.Output;
                    cmd.Parameters["@GCust_City"].Direction = System.Data.ParameterDirection.Output;
                    cmd.Parameters["@GValue"].Direction = System.Data.ParameterDirection.Output;
                    cmd.Parameters["@GPoint"].Direction = System.Data.ParameterDirection.Output;
                    cmd.Parameters["@GMember_Type"].Direction = System.Data.ParameterDirection.Output;
                    cmd.Parameters["@GAD"].Direction = System.Data.ParameterDirection.Output;
                    cmd.Parameters["@GCust_StateType"].Direction = System.Data.ParameterDirection.Output;
                    cmd.Parameters["@GCust_SalePerson"].Direction = System.Data.ParameterDirection.Output;
                    cmd.Parameters["@TEXTRETURN"].Direction = System.Data.ParameterDirection.Output;
                    // The connection stays open only while the procedure executes. The output
                    // parameter values are filled in once ExecuteNonQuery returns, so they can
                    // still be read after Close.
                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();
                    // An empty @TEXTRETURN counts as a match. A NULL output arrives as DBNull, and
                    // DBNull.ToString() gives "", so a NULL is also a match. For example, if the
                    // procedure returns a blank @TEXTRETURN and a customer code, the rbtnCUSTM
                    // button is checked and cmbCustCode shows that code.
                    if (string.IsNullOrEmpty(cmd.Parameters["@TEXTRETURN"].Value.ToString()))
                    {
                        rbtnCUSTM.Checked = true;
                        cmbCustCode.Text = cmd.Parameters["@GCust_Code"].Value.ToString();
                    }
                    else
                    {
                        // A non-empty @TEXTRETURN selects the rbtnCUSTN button and calls
                        // GETCUSTSERIES. The returned customer code is not used on this path.
                        rbtnCUSTN.Checked = true;
                        GETCUSTSERIES();
                    }
                }
                cmbTitle.Focus();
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
                // Closing an already closed SqlConnection does nothing, so this finally can run
                // safely after the Close on the success path.
                con.Close();
            }
        }
        private void txtValue_Leave(object sender, EventArgs e)
        {
            // Trimmed text is checked, so a value made only of spaces is also replaced with "0".
            // The field never ends up blank after focus leaves it.
            if (string.IsNullOrEmpty(txtValue.Text.Trim()))
            {
                txtValue.Text = "0";
            }
        }

        private void txtPoint_Leave(object sender, EventArgs e)
        {
            // Same rule as txtValue: blank or whitespace-only text becomes "0" when focus leaves
            // the point box.
            if (string.IsNullOrEmpty(txtPoint.Text.Trim()))
            {
                txtPoint.Text = "0";
            }
        }

        private void cmbStateType_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking every key press as handled stops typed characters from reaching the state
            // type combo, so its text cannot be typed in.
            e.Handled = true;
        }

        private void cmbStateType_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete does not raise a KeyPress event, so it must be blocked here in KeyDown,
            // together with Back, so that keyboard deletion cannot clear or shorten the state type
            // text.
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                e.Handled = true;
            }
        }

        private void txtTIN_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Any key typed in the TIN box hides the tooltip attached to that box.
            tooltip.Hide(txtTIN);
        }

        /// <summary>
        /// Runs when focus leaves the main mobile box. It lists every customer that has exactly
        /// this mobile number in listCUSTOMER. When nothing is found or the box is blank, the
        /// list's data source is removed so that no earlier results stay on screen.
        /// </summary>
        private void txtMobileNo_Leave(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(txtMobileNo.Text.Trim()))
                {
                    // The four columns are joined into one comma-separated display string, for
                    // example "C10,NAME,ID5,Active". With SQL Server's default null handling, a
                    // NULL in any of the four columns makes the whole FCUST value NULL for that
                    // row.
                    string str = "select Cust_Code+','+Cust_Name+','+Cust_Identifier+','+Cust_Status as FCUST from APOS_Customer where Cust_MobileNo=@Cust_MobileNo";
                    da = new SqlDataAdapter(str, con);
                    da.SelectCommand.Parameters.AddWithValue("Cust_MobileNo", txtMobileNo.Text.Trim());
                    dt = new DataTable();
                    // Fill opens and closes the connection itself when the connection starts out
                    // closed.
                    da.Fill(dt);
                    if (dt.Rows.Count > 0)
                    {
                        listCUSTOMER.DataSource = dt;
                        listCUSTOMER.DisplayMember = "FCUST";
                        // ClearSelected removes the selection that data binding sets on the first
                        // item, so no customer looks chosen until the user picks one.
                        listCUSTOMER.ClearSelected();
                    }
                    else
                    {
                        listCUSTOMER.DataSource = null;
                        listCUSTOMER.ClearSelected();
                    }
                }
                else
                {
                    listCUSTOMER.DataSource = null;
                    listCUSTOMER.ClearSelected();
                }
            }
            catch (SqlException ex)
            {
                // The SQL and general failures show different captions, ERROR 4333 and ERROR 4337,
                // so the two kinds of failure can be told apart on screen.
                MessageBox.Show(ex.Message, "ERROR 4333", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ERROR 4337", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Selecting new-membership mode clears and disables the receipt box, because a new receipt
        /// number is assigned at save time by MEMBERVOUCHER, not typed. Focus then moves to the
        /// amount box.
        /// </summary>
        private void rbtnMEMNEW_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnMEMNEW.Checked)
            {
                tooltip.Hide(txtMEMRECEIPTNO);
                txtMEMRECEIPTNO.Text = "";
                txtMEMRECEIPTNO.Enabled = false;
                txtMEMAMOUNT.Focus();
            }
        }

        /// <summary>
        /// Selecting edit mode clears the amount, lets the user type an existing receipt number,
        /// and loads that customer's receipts as suggestions before moving focus to the receipt
        /// box.
        /// </summary>
        private void rbtnMEMEDIT_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnMEMEDIT.Checked)
            {
                txtMEMAMOUNT.Text = "";
                txtMEMRECEIPTNO.Enabled = true;
                BINDMEMRECEIPT();
                txtMEMRECEIPTNO.Focus();
            }
        }

        /// <summary>
        /// Builds the autocomplete list for the receipt box. It uses the receipts in
        /// AUTO_CUSTMEMBER for the current customer code, POS, firm and session, leaving out rows
        /// whose Status is 'Canceled'. The values are read from the customer combo and POS combo at
        /// the time of the call, so the list reflects whatever is selected then.
        /// </summary>
        private void BINDMEMRECEIPT()
        {
            try
            {
                // AUTO COMPLETE TEXTBOX SOURCE
                AutoCompleteStringCollection namecoll = new AutoCompleteStringCollection();
                string str;
                str = "select MemReceipt from AUTO_CUSTMEMBER where Cust_Code=@Cust_Code and Status<>'Canceled' and POS_Code=@POS_Code and Firm=@Firm and Session=@Session";
                da = new SqlDataAdapter(str, con);
                da.SelectCommand.Parameters.AddWithValue("@Cust_Code", cmbCustCode.Text.Trim());
                da.SelectCommand.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                da.SelectCommand.Parameters.AddWithValue("@Session", session);
                dt = new DataTable();
                da.Fill(dt);
                // Each row's first column, MemReceipt, is added as text. An empty result leaves
                // the collection empty, so no suggestions appear.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    namecoll.Add(dt.Rows[i][0].ToString());
                }
                // Suggest mode shows a drop-down of matching receipts without filling the rest of
                // the text into the box.
                txtMEMRECEIPTNO.AutoCompleteMode = AutoCompleteMode.Suggest;
                txtMEMRECEIPTNO.AutoCompleteSource = AutoCompleteSource.CustomSource;
                txtMEMRECEIPTNO.AutoCompleteCustomSource = namecoll;
            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Saves the membership entry and then prints it. It follows the same steps as
        /// btnMEMSAVE_Click, plus a GETPRINT call before the reset. The NEW and EDIT blocks are
        /// separate if statements, and each runs only when its radio button is checked. Within a
        /// block, the first failed check shows its message and stops that block.
        /// </summary>
        private void btnSPRINT_Click(object sender, EventArgs e)
        {
            try
            {
                if (rbtnMEMNEW.Checked)
                {
                    if (string.IsNullOrEmpty(txtMEMAMOUNT.Text.Trim()))
                    {
                        MessageBox.Show("AMOUNT SHOULDN'T EMPTY");
                    }
                    else if (string.IsNullOrEmpty(cmbMEMSETT.Text.Trim()))
                    {
                        MessageBox.Show("SETTLEMENT MODE SHOULDN'T EMPTY");
                    }
                    else
                    {
                        con.Open();
                        string str0;
                        str0 = "select Cust_Code from APOS_Customer where Cust_Code=@Cust_Code";
                        cmd = new SqlCommand(str0, con);
                        cmd.Parameters.AddWithValue("@Cust_Code", cmbCustCode.Text.Trim());
                        reader = null;
                        reader = cmd.ExecuteReader();
                        // Only whether the customer code exists is kept. The flag is read from the
                        // reader before con.Close, because the reader needs the open connection.
                        bool hasrows = (reader != null) && reader.HasRows;
                        con.Close();
                        if (hasrows) 
                        {
                            // MEMBERVOUCHER sets memberrefno, which is copied into the receipt box
                            // and inserted as MemReceipt. MEMBERVOUCHER catches its own errors, so
                            // this method continues with whatever value memberrefno holds at that
                            // point.
                            MEMBERVOUCHER();
                            VOUCHER();
                            txtMEMRECEIPTNO.Text = memberrefno;
                            string str;
                            str = "insert into AUTO_CUSTMEMBER(Cust_Code,MemReceipt,MemAmount,PmtDate,SettMode,Status,POS_Code,Firm,Session)values(@Cust_Code,@MemReceipt,@MemAmount,@PmtDate,@SettMode,@Status,@POS_Code,@Firm,@Session)";
                            cmd = new SqlCommand(str, con);
                            cmd.Parameters.AddWithValue("@Cust_Code", cmbCustCode.Text.Trim());
                            cmd.Parameters.AddWithValue("@MemReceipt", txtMEMRECEIPTNO.Text.Trim());
                            // AddWithValue sends the amount as a string parameter, so any
                            // conversion to the column's type happens on the server. Text the
                            // server cannot convert raises a SqlException, which the catch below
                            // shows.
                            cmd.Parameters.AddWithValue("@MemAmount", txtMEMAMOUNT.Text.Trim());
                            // Convert.ToDateTime parses the picker's text using the current
                            // culture. If the text cannot be parsed, it throws before the insert,
                            // and the general catch shows the message.
                            cmd.Parameters.AddWithValue("@PmtDate", Convert.ToDateTime(dateMEM.Text));
                            cmd.Parameters.AddWithValue("@SettMode", cmbMEMSETT.Text.Trim());
                            cmd.Parameters.AddWithValue("@Status", cmbSTATUS.Text.Trim());
                            cmd.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                            cmd.Parameters.AddWithValue("@Firm", firm);
                            cmd.Parameters.AddWithValue("@Session", session);
                            con.Open();
                            cmd.ExecuteNonQuery();
                            con.Close();
                            // GETPRINT has to run before GETRESET. GETPRINT finds the saved row
                            // through txtMEMRECEIPTNO, and GETRESET clears that box.
                            GETPRINT();
                            GETRESET();
                        }
                        else
                        {
                            MessageBox.Show("CUSTOMER CODE DOESN'T EXIST");
                        }
                    }
                }
                // In edit mode the receipt number is the one the user typed or picked from the
                // suggestions. No new number is taken from MEMBERVOUCHER.
                if (rbtnMEMEDIT.Checked)
                {
                    if (string.IsNullOrEmpty(txtMEMRECEIPTNO.Text.Trim()))
                    {
                        MessageBox.Show("MEMBER RECEIPT NO. SHOULDN'T EMPTY");
                    }
                    else if (string.IsNullOrEmpty(txtMEMAMOUNT.Text.Trim()))
                    {
                        MessageBox.Show("AMOUNT SHOULDN'T EMPTY");
                    }
                    else if (string.IsNullOrEmpty(cmbMEMSETT.Text.Trim()))
                    {
                        MessageBox.Show("SETTLEMENT MODE SHOULDN'T EMPTY");
                    }
                    else
                    {
                        con.Open();
                        string str;
                        // The existence check filters on MemReceipt alone. The update below also
                        // matches POS_Code, Firm and Session, so it changes only the row that
                        // matches all four values.
                        str="select MemAmount from AUTO_CUSTMEMBER where MemReceipt=@MemReceipt";
                        cmd = new SqlCommand(str, con);
                        cmd.Parameters.AddWithValue("@MemReceipt", txtMEMRECEIPTNO.Text.Trim());
                        readerMemReceipt = null;
                        readerMemReceipt = cmd.ExecuteReader();
                        bool hasrows = (readerMemReceipt != null) && readerMemReceipt.HasRows;
                        con.Close();
                        if (hasrows) 
                        {
                            // VOUCHER is called on both the new and edit paths before the database
                            // write.
                            VOUCHER();
                            string query;
                            query = "update AUTO_CUSTMEMBER set MemAmount=@MemAmount,PmtDate=@PmtDate,SettMode=@SettMode,Status=@Status where MemReceipt=@MemReceipt and POS_Code=@POS_Code and Firm=@Firm and Session=@Session";
                            cmd = new SqlCommand(query, con);
                            cmd.Parameters.AddWithValue("@MemReceipt", txtMEMRECEIPTNO.Text.Trim());
                            cmd.Parameters.AddWithValue("@MemAmount", txtMEMAMOUNT.Text.Trim());
                            cmd.Parameters.AddWithValue("@PmtDate", Convert.ToDateTime(dateMEM.Text));
                            cmd.Parameters.AddWithValue("@SettMode", cmbMEMSETT.Text.Trim());
                            cmd.Parameters.AddWithValue("@Status", cmbSTATUS.Text.Trim());
                            cmd.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                            cmd.Parameters.AddWithValue("@Firm", firm);
                            cmd.Parameters.AddWithValue("@Session", session);
                            con.Open();
                            cmd.ExecuteNonQuery();
                            con.Close();
                            // The update and print are followed by the same reset as the new path,
                            // which shows the success message and clears the inputs.
                            GETPRINT();
                            GETRESET();
                        }
                        else
                        {
                            MessageBox.Show("MEMBER RECEIPT NO. DOESN'T EXIST");
                        }
                    }
                }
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
                con.Close();
            }
        }

        /// <summary>
        /// Saves without printing. The checks, the customer and receipt existence tests, and the
        /// insert or update are the same as in btnSPRINT_Click, and each successful save ends with
        /// GETRESET. Errors here show ex.ToString(), which includes the exception type and stack
        /// trace, not just the message.
        /// </summary>
        private void btnMEMSAVE_Click(object sender, EventArgs e)
        {
            try
            {
                if (rbtnMEMNEW.Checked)
                {
                    if (string.IsNullOrEmpty(txtMEMAMOUNT.Text.Trim()))
                    {
                        MessageBox.Show("AMOUNT SHOULDN'T EMPTY");
                    }
                    else if (string.IsNullOrEmpty(cmbMEMSETT.Text.Trim()))
                    {
                        MessageBox.Show("SETTLEMENT MODE SHOULDN'T EMPTY");
                    }
                    else
                    {
                        con.Open();
                        string str;
                        str = "select Cust_Code from APOS_Customer where Cust_Code=@Cust_Code";
                        cmd = new SqlCommand(str, con);
                        cmd.Parameters.AddWithValue("@Cust_Code", cmbCustCode.Text.Trim());
                        reader = null;
                        reader = cmd.ExecuteReader();
                        bool hasrows = (reader != null) && reader.HasRows;
                        con.Close();
                        if (hasrows) 
                        {
                            // The new receipt number is fetched only after the customer check
                            // passes, so a missing customer does not use up a number from
                            // GETMEMBERCURRSERIES.
                            MEMBERVOUCHER();
                            VOUCHER();
                            txtMEMRECEIPTNO.Text = memberrefno;
                            string query;
                            query = "insert into AUTO_CUSTMEMBER(Cust_Code,MemReceipt,MemAmount,PmtDate,SettMode,Status,POS_Code,Firm,Session)values(@Cust_Code,@MemReceipt,@MemAmount,@PmtDate,@SettMode,@Status,@POS_Code,@Firm,@Session)";
                            cmd = new SqlCommand(query, con);
                            cmd.Parameters.AddWithValue("@Cust_Code", cmbCustCode.Text.Trim());
                            cmd.Parameters.AddWithValue("@MemReceipt", txtMEMRECEIPTNO.Text.Trim());
                            cmd.Parameters.AddWithValue("@MemAmount", txtMEMAMOUNT.Text.Trim());
                            cmd.Parameters.AddWithValue("@PmtDate", Convert.ToDateTime(dateMEM.Text));
                            cmd.Parameters.AddWithValue("@SettMode", cmbMEMSETT.Text.Trim());
                            cmd.Parameters.AddWithValue("@Status", cmbSTATUS.Text.Trim());
                            cmd.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                            cmd.Parameters.AddWithValue("@Firm", firm);
                            cmd.Parameters.AddWithValue("@Session", session);
                            con.Open();
                            cmd.ExecuteNonQuery();
                            con.Close();
                            // No print happens on this path. GETRESET clears the receipt box right
                            // after the insert.
                            GETRESET();
                        }
                        else
                        {
                            MessageBox.Show("CUSTOMER CODE DOESN'T EXIST");
                        }
                    }
                }
                if (rbtnMEMEDIT.Checked)
                {
                    if (string.IsNullOrEmpty(txtMEMRECEIPTNO.Text.Trim()))
                    {
                        MessageBox.Show("MEMBER RECEIPT NO. SHOULDN'T EMPTY");
                    }
                    else if (string.IsNullOrEmpty(txtMEMAMOUNT.Text.Trim()))
                    {
                        MessageBox.Show("AMOUNT SHOULDN'T EMPTY");
                    }
                    else if (string.IsNullOrEmpty(cmbMEMSETT.Text.Trim()))
                    {
                        MessageBox.Show("SETTLEMENT MODE SHOULDN'T EMPTY");
                    }
                    else
                    {
                        con.Open();
                        string str;
                        // The same MemReceipt-only existence test as the print button. The
                        // following update is limited further by POS_Code, Firm and Session.
                        str = "select MemAmount from AUTO_CUSTMEMBER where MemReceipt=@MemReceipt";
                        cmd = new SqlCommand(str, con);
                        cmd.Parameters.AddWithValue("@MemReceipt", txtMEMRECEIPTNO.Text.Trim());
                        readerMemReceipt = null;
                        readerMemReceipt = cmd.ExecuteReader();
                        bool hasrows = (readerMemReceipt != null) && readerMemReceipt.HasRows;
                        con.Close();
                        if (hasrows) 
                        {
                            VOUCHER();
                            string query;
                            query = "update AUTO_CUSTMEMBER set MemAmount=@MemAmount,PmtDate=@PmtDate,SettMode=@SettMode,Status=@Status where MemReceipt=@MemReceipt and POS_Code=@POS_Code and Firm=@Firm and Session=@Session";
                            cmd = new SqlCommand(query, con);
                            cmd.Parameters.AddWithValue("@MemReceipt", txtMEMRECEIPTNO.Text.Trim());
                            cmd.Parameters.AddWithValue("@MemAmount", txtMEMAMOUNT.Text.Trim());
                            cmd.Parameters.AddWithValue("@PmtDate", Convert.ToDateTime(dateMEM.Text));
                            cmd.Parameters.AddWithValue("@SettMode", cmbMEMSETT.Text.Trim());
                            cmd.Parameters.AddWithValue("@Status", cmbSTATUS.Text.Trim());
                            cmd.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                            cmd.Parameters.AddWithValue("@Firm", firm);
                            cmd.Parameters.AddWithValue("@Session", session);
                            con.Open();
                            cmd.ExecuteNonQuery();
                            con.Close();
                            GETRESET();
                        }
                        else
                        {
                            MessageBox.Show("MEMBER RECEIPT NO. DOESN'T EXIST");
                        }
                    }
                }
            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Reads print settings for the current POS and firm from the first matching APOS_SaleInfo
        /// row, then calls MembershipTypeConfigure to find the printer. When no row exists, only
        /// billheader is reset to "", and membershiptype and membershipcopies keep their earlier
        /// values.
        /// </summary>
        private void GETMEMPRINTDETAIL()
        {
            try
            {
                string str;
                str = "select Bill_Header,Membership_Type,Membership_Copies,Membership_Printing from APOS_SaleInfo where POS_Code=@POS_Code and Firm=@Firm";
                da = new SqlDataAdapter(str, con);
                da.SelectCommand.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                ds = new DataSet();
                da.Fill(ds, "APOS_SaleInfo");
                if (ds.Tables["APOS_SaleInfo"].Rows.Count > 0)
                {
                    billheader = ds.Tables["APOS_SaleInfo"].Rows[0]["Bill_Header"].ToString();
                    membershiptype = ds.Tables["APOS_SaleInfo"].Rows[0]["Membership_Type"].ToString();
                    // A NULL or non-numeric Membership_Copies makes Convert.ToInt32 throw. The
                    // catch shows the message, and MembershipTypeConfigure is not reached, so the
                    // printer name is not refreshed.
                    membershipcopies = Convert.ToInt32(ds.Tables["APOS_SaleInfo"].Rows[0]["Membership_Copies"].ToString());
                }
                else
                {
                    billheader = "";
                }
                // This call runs whether or not a SaleInfo row was found, using whatever value
                // membershiptype currently holds.
                MembershipTypeConfigure();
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
                con.Close();
            }
        }

        /// <summary>
        /// Turns membershiptype into a paper type and print type through the
        /// SP_BILLPAPERTYPE_MASTER procedure. It then looks up the default printer for this machine
        /// (mname) and firm in AUTO_PrinterSetup. The first matching PrinterName becomes
        /// membershipprinternm. If there is no match, or the procedure returns a message, the
        /// previous printer name is kept.
        /// </summary>
        private void MembershipTypeConfigure()
        {
            try
            {
                cmdMEMBERSHIPPAPER = new SqlCommand("SP_BILLPAPERTYPE_MASTER", con);
                cmdMEMBERSHIPPAPER.CommandType = CommandType.StoredProcedure;
                cmdMEMBERSHIPPAPER.Parameters.AddWithValue("@BillType", membershiptype);
                cmdMEMBERSHIPPAPER.Parameters.Add("@PaperType", System.Data.SqlDbType.VarChar, 13);
                cmdMEMBERSHIPPAPER.Parameters.Add("@PrintType", System.Data.SqlDbType.VarChar, 23);
                cmdMEMBERSHIPPAPER.Parameters.Add("@TEXTRETURN", System.Data.SqlDbType.VarChar, 35);
                cmdMEMBERSHIPPAPER.Parameters["@PaperType"].Direction = System.Data.ParameterDirection.Output;
                cmdMEMBERSHIPPAPER.Parameters["@PrintType"].Direction = System.Data.ParameterDirection.Output;
                cmdMEMBERSHIPPAPER.Parameters["@TEXTRETURN"].Direction = System.Data.ParameterDirection.Output;
                con.Open();
                cmdMEMBERSHIPPAPER.ExecuteNonQuery();
                con.Close();
                // An empty @TEXTRETURN, including a NULL, which becomes "" through
                // DBNull.ToString(), means the procedure found a mapping. Only then are the
                // @PrintType and @PaperType outputs used for the printer lookup.
                if (string.IsNullOrEmpty(cmdMEMBERSHIPPAPER.Parameters["@TEXTRETURN"].Value.ToString()))
                {
                    string str;
                    str = "Select PrinterName,IsGeneric from AUTO_PrinterSetup where PrintType=@PrintType and PaperType=@PaperType and MachineName=@MachineName and IsDefault=@IsDefault and Firm=@Firm";
                    da = new SqlDataAdapter(str, con);
                    da.SelectCommand.Parameters.AddWithValue("@PrintType", cmdMEMBERSHIPPAPER.Parameters["@PrintType"].Value.ToString());
                    da.SelectCommand.Parameters.AddWithValue("@PaperType", cmdMEMBERSHIPPAPER.Parameters["@PaperType"].Value.ToString());
                    da.SelectCommand.Parameters.AddWithValue("@MachineName", mname);
                    // Only rows with IsDefault equal to 1 qualify, so a machine that has printers
                    // but no default one gives no match.
                    da.SelectCommand.Parameters.AddWithValue("@IsDefault", 1);
                    da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                    dsMEMBERSHIPPAPER = new DataSet();
                    da.Fill(dsMEMBERSHIPPAPER, "AUTO_PrinterSetup");
                    if (dsMEMBERSHIPPAPER.Tables["AUTO_PrinterSetup"].Rows.Count > 0)
                    {
                        membershipprinternm = dsMEMBERSHIPPAPER.Tables["AUTO_PrinterSetup"].Rows[0]["PrinterName"].ToString();
                    }
                }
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
                con.Close();
            }
        }

        /// <summary>
        /// Prints the receipt currently in txtMEMRECEIPTNO. It first refreshes the report name,
        /// copy count and printer, then loads the receipt row joined to its customer and to the POS
        /// sale settings. Because both joins are INNER, a receipt with no matching APOS_Customer or
        /// APOS_SaleInfo row returns no rows, and nothing is printed, with no message shown.
        /// </summary>
        private void GETPRINT()
        {
            try
            {
                GETMEMPRINTDETAIL();
                string str;
                str = "select AUTO_CUSTMEMBER.Cust_Code,AUTO_CUSTMEMBER.MemReceipt,AUTO_CUSTMEMBER.MemAmount,AUTO_CUSTMEMBER.PmtDate,AUTO_CUSTMEMBER.SettMode,AUTO_CUSTMEMBER.Status,AUTO_CUSTMEMBER.POS_Code,AUTO_CUSTMEMBER.Firm,AUTO_CUSTMEMBER.Session,APOS_Customer.Cust_Code as CC,APOS_Customer.Cust_Name,APOS_Customer.Cust_MobileNo,APOS_SaleInfo.Background_Image,APOS_SaleInfo.PrintImage,APOS_SaleInfo.Bill_Header,APOS_SaleInfo.Bill_Footer,APOS_SaleInfo.Bill_Text,APOS_SaleInfo.Bill_SubText,APOS_SaleInfo.Other_Info from AUTO_CUSTMEMBER INNER JOIN APOS_Customer on AUTO_CUSTMEMBER.Cust_Code=APOS_Customer.Cust_Code INNER JOIN APOS_SaleInfo on AUTO_CUSTMEMBER.POS_Code=APOS_SaleInfo.POS_Code and AUTO_CUSTMEMBER.Firm=APOS_SaleInfo.Firm where AUTO_CUSTMEMBER.MemReceipt=@MemReceipt and AUTO_CUSTMEMBER.POS_Code=@POS_Code and AUTO_CUSTMEMBER.Firm=@Firm and AUTO_CUSTMEMBER.Session=@Session";
                da = new SqlDataAdapter(str, con);
                da.SelectCommand.Parameters.AddWithValue("@MemReceipt", txtMEMRECEIPTNO.Text.Trim());
                da.SelectCommand.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                da.SelectCommand.Parameters.AddWithValue("@Session", session);
                dt = new DataTable();
                da.Fill(dt);
                if (dt.Rows.Count > 0)
                {
                    // Each copy is a separate print job. For example, a membershipcopies value of
                    // 2 sends two jobs of one copy each, while 0 or a negative value prints
                    // nothing.
                    for (int i = 0; i < membershipcopies; i++)
                    {
                        ReportDocument report = new ReportDocument();
                        // The report file name comes straight from membershiptype. For example, a
                        // type of "MEMBER" loads C:\SLNREPORTS\MEMBER.rpt, and a file that is not
                        // there throws inside the loop, which the catch shows.
                        report.Load("C:\\SLNREPORTS\\" + membershiptype+ ".rpt");
                        report.SetDataSource(dt);
                        // The report parameters FIRM, FOOTER, CSName and SNO take the current
                        // values of the form fields firm, memvoucherfooter, csname and sno.
                        report.SetParameterValue("FIRM", firm);
                        report.SetParameterValue("FOOTER", memvoucherfooter);
                        report.SetParameterValue("CSName", csname);
                        report.SetParameterValue("SNO", sno);
                        report.PrintOptions.PrinterName = membershipprinternm;
                        // The arguments ask for one collated copy, and in Crystal Reports a start
                        // and end page of 0 means all pages.
                        report.PrintToPrinter(1, true, 0, 0);
                        // A new ReportDocument is created for each copy and released before the
                        // next one is loaded.
                        report.Dispose();
                        report.Close();
                    }
                }
            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Ends every successful save. It shows the success message, calls MEMBERBIND, clears the
        /// receipt and amount boxes and sets the date back to the form's date value. In edit mode
        /// it rebuilds the receipt suggestions and focuses the receipt box; otherwise it focuses
        /// the amount box for the next entry.
        /// </summary>
        private void GETRESET()
        {
            MessageBox.Show("MEMBERSHIP RECEIPT SAVED/UPDATE SUCCESSFULLY");
            MEMBERBIND();
            txtMEMRECEIPTNO.Text = "";
            txtMEMAMOUNT.Text = "";
            dateMEM.Text = date;
            if (rbtnMEMEDIT.Checked)
            {
                // Rebuilding the suggestions picks up changes from the save just made, such as a
                // receipt whose Status is now 'Canceled' and so drops out of the list.
                BINDMEMRECEIPT();
                txtMEMRECEIPTNO.Focus();
            }
            else
            {
                txtMEMAMOUNT.Focus();
            }
        }

        /// <summary>
        /// Asks the GETMEMBERCURRSERIES procedure for the current Membership number for this POS,
        /// session and firm, and stores it in memberrefno. The value is assigned only when the call
        /// succeeds; a NULL output is stored as "" through DBNull.ToString().
        /// </summary>
        private void MEMBERVOUCHER()
        {
            try
            {
                cmd = new SqlCommand("GETMEMBERCURRSERIES", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Transaction_Description", "Membership");
                cmd.Parameters.AddWithValue("@Transaction_Location", cmbPOS.Text.Trim());
                cmd.Parameters.AddWithValue("@Session", session);
                cmd.Parameters.AddWithValue("@Firm", firm);
                // The receipt number may be up to 30 characters, the declared size of the @CurrNo
                // output.
                cmd.Parameters.Add("@CurrNo", System.Data.SqlDbType.VarChar, 30);
                cmd.Parameters["@CurrNo"].Direction = System.Data.ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                memberrefno = cmd.Parameters["@CurrNo"].Value.ToString();
            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Works the same way as MEMBERVOUCHER, but calls the GETRECEIPTCURRSERIES procedure with
        /// the description "Receipt" and stores the returned number in memrecprefno.
        /// </summary>
        private void GETRECEIPTCURRSERIES()
        {
            try
            {
                cmd = new SqlCommand("GETRECEIPTCURRSERIES", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Transaction_Description", "Receipt");
                cmd.Parameters.AddWithValue("@Transaction_Location", cmbPOS.Text.Trim());
                cmd.Parameters.AddWithValue("@Session", session);
                cmd.Parameters.AddWithValue("@Firm", firm);
                cmd.Parameters.Add("@CurrNo", System.Data.SqlDbType.VarChar, 30);
                cmd.Parameters["@CurrNo"].Direction = System.Data.ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                memrecprefno = cmd.Parameters["@CurrNo"].Value.ToString();
            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
            finally
            {
                con.Close();
            }
        }
    }
}
