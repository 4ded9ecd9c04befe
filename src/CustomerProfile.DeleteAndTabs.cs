/*
 * Handlers for the CustomerProfile form: deactivating a customer, closing the form, starting a new
 * entry, filtering keys in input boxes, and loading each tab page from SQL Server when it is
 * selected. Every method shares the form's single connection con and reuses the cmd, da, dt, ds
 * and dsCDISC fields, assigning them fresh for each query. Rows are picked by the customer code in
 * cmbCustCode, the POS code in cmbPOS, and the firm and session fields. Each method opens and
 * closes con around its own commands and closes it again in finally, so that the next handler
 * starts with a closed connection.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data;
using FormList = POS.ListofUser;

namespace POS
{
    public partial class CustomerProfile : Form
    {
        /// <summary>
        /// Runs SP_OPNBAL_MASTER with action "1" for the current customer, sending the balance type
        /// and amount typed on the form along with the session and firm. Any error is shown in a
        /// plain message box and is not rethrown, so a caller can't tell whether the call
        /// succeeded.
        /// </summary>
        private void SETOPNBAL()
        {
            try
            {
                // Assigns the shared cmd field, so this replaces any command that another handler
                // left there.
                cmd = new SqlCommand("SP_OPNBAL_MASTER", con);
                cmd.CommandType = CommandType.StoredProcedure;
                // The action code is passed as the string "1". The delete handler sends "2" to the
                // same procedure with fewer parameters.
                cmd.Parameters.AddWithValue("@Action", "1");
                cmd.Parameters.AddWithValue("@OpnType", "Customer");
                cmd.Parameters.AddWithValue("@OpnSCCode", cmbCustCode.Text.Trim());
                cmd.Parameters.AddWithValue("@OpnBalType", cmbOpnBalType.Text.Trim());
                // Converts the text with the current culture before the connection opens. For
                // example, "12.50" becomes 12.50m. Empty or non-numeric text throws a
                // FormatException here, the general catch shows its message, and the procedure
                // never runs.
                cmd.Parameters.AddWithValue("@OpnBal", Convert.ToDecimal(txtOpnBal.Text.Trim()));
                cmd.Parameters.AddWithValue("@OpnSession", session);
                cmd.Parameters.AddWithValue("@OpnFirm", firm);
                // @result is declared as a VarChar(50) output parameter, so the procedure can
                // return a value into it once ExecuteNonQuery completes.
                cmd.Parameters.Add("@result", SqlDbType.VarChar, 50);
                cmd.Parameters["@result"].Direction = ParameterDirection.Output;
                // SqlConnection.Open throws if con is already open. This is why every method in
                // the class closes con in its finally block.
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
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
                // Closing a connection that is already closed does nothing, so this is harmless
                // after the normal path and still closes con when the call fails between Open and
                // Close.
                con.Close();
            }
        }

        /// <summary>
        /// Deactivates a customer rather than removing the row. It sets Cust_Status to "InActive",
        /// then asks SP_OPNBAL_MASTER to run action "2" for the same customer code, session and
        /// firm, and finally resets the form.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
           
            // Trimming first means a code made only of spaces counts as empty. The tooltip points
            // at the combo box, and the method returns before any database work.
            if (string.IsNullOrEmpty(cmbCustCode.Text.Trim()))
            {
                tooltip.ToolTipTitle = "Empty";
                tooltip.Show("Please Select or Enter Customer Code", cmbCustCode);
                cmbCustCode.Focus();
                return;
            }
            try
            {
                // Nothing changes unless the user picks OK. Cancel, or closing the dialog, leaves
                // the method without a query.
                if (MessageBox.Show("Do you want to Delete ?", "Delete", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
                {
                        // Only the status column changes, so the customer row and any rows that
                        // refer to its code stay in the database.
                        string CUST_DELETE = "update APOS_Customer set Cust_Status=@Cust_Status where Cust_Code=@Cust_Code";
                        cmd = new SqlCommand(CUST_DELETE, con);
                        cmd.Parameters.AddWithValue("@Cust_Status", "InActive");
                        cmd.Parameters.AddWithValue("@Cust_Code", cmbCustCode.Text.Trim());

                        con.Open();
                        cmd.ExecuteNonQuery();
                        con.Close();
                        // The update and the procedure call run as two separate executions with no
                        // transaction. If the procedure fails, the customer stays InActive and the
                        // SqlException box is shown.
                        cmd = new SqlCommand("SP_OPNBAL_MASTER", con);
                        cmd.CommandType = CommandType.StoredProcedure;
                        // Action "2" sends no @OpnBalType or @OpnBal, unlike action "1" in
                        // SETOPNBAL.
                        cmd.Parameters.AddWithValue("@Action", "2");
                        cmd.Parameters.AddWithValue("@OpnType", "Customer");
                        cmd.Parameters.AddWithValue("@OpnSCCode", cmbCustCode.Text.Trim());
                        cmd.Parameters.AddWithValue("@OpnSession", session);
                        cmd.Parameters.AddWithValue("@OpnFirm", firm);
                        cmd.Parameters.Add("@result", SqlDbType.VarChar, 50);
                        cmd.Parameters["@result"].Direction = ParameterDirection.Output;
                        con.Open();
                        cmd.ExecuteNonQuery();
                        con.Close();
                        // Runs only after both database calls succeed, calling GETCUSTRESET before
                        // GETCUSTSERIES. That is the reverse of the order used by btnNew_Click and
                        // toolStripButton3_Click.
                        GETCUSTRESET();
                        GETCUSTSERIES();
                        cmbCustCode.Focus();
                    
                }
                
            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message, "Error 1254", MessageBoxButtons.OK, MessageBoxIcon.Error);
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error 1258", MessageBoxButtons.OK, MessageBoxIcon.Error);
                
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Marks every key press as handled, so typed characters never reach the combo box. The
        /// code can change only by choosing from the list or by code setting it. Any key also hides
        /// the "Empty" tooltip.
        /// </summary>
        private void cmbCustCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            tooltip.Hide(cmbCustCode);
            e.Handled = true;
        }

        /// <summary>
        /// Opens the list form non-modally with this form as its owner. Before showing it, the form
        /// passes its help text, firm and session to the list form's TXTSPDATA through a
        /// delPASSPBSP delegate.
        /// </summary>
        private void pictureBox5_Click(object sender, EventArgs e)
        {
            tooltip.Hide(cmbCustCode);
            tooltip.Hide(txtCName);
            helptext = "CI Customer Profile";
            // FormList is the alias for POS.ListofUser declared in the using directives. Its
            // constructor receives this form.
            FormList frm = new FormList(this);
            // The delegate is built on frm.TXTSPDATA and invoked at once, so the data is handed
            // over before frm.Show runs.
            new delPASSPBSP(frm.TXTSPDATA).Invoke(helptext, firm, session);
            frm.Owner = this;
            // Show returns immediately, so this handler ends while the list form stays open
            // alongside the profile.
            frm.Show();
        }

        /// <summary>
        /// Closes the form only after the user confirms with OK. toolStripButton1_Click does
        /// exactly the same.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Do You want to Close ?", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
            {
                Close();
            }
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Do You want to Close ?", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
            {
                Close();
            }
        }

        /// <summary>
        /// Calls GETCUSTSERIES and then GETCUSTRESET, then puts the cursor in the customer code
        /// box. toolStripButton3_Click runs the same three steps.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            GETCUSTSERIES();
            GETCUSTRESET();
            cmbCustCode.Focus();
        }
        /// <summary>
        /// Only hides the email tooltip; no characters are filtered here.
        /// </summary>
        private void txtEmailId_KeyPress(object sender, KeyPressEventArgs e)
        {
            tooltip.Hide(txtEmailId);
        }

        /// <summary>
        /// Allows digits and control keys such as Backspace; every other character is dropped. For
        /// example, typing "98-76" leaves "9876".
        /// </summary>
        private void txtPhoneNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The nested ifs drop a key only when it is neither a digit nor a control key, which is
        /// the same rule as the phone box. This handler also hides the mobile number tooltip.
        /// </summary>
        private void txtMobileNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            tooltip.Hide(txtMobileNo);
            if (!char.IsDigit(e.KeyChar))
                if (!char.IsControl(e.KeyChar))
                {
                    e.Handled = true;
                }
        }
        /// <summary>
        /// Fills dgvMEMBERDETAIL with the membership payments stored for this customer, POS and
        /// firm. It is called from the membership tab.
        /// </summary>
        private void MEMBERBIND()
        {
            try
            {
                // The POS code comes from cmbPOS, so the same customer can show different rows
                // depending on which POS is selected.
                string COMM = "select MemReceipt,MemAmount,PmtDate,SettMode,Status from AUTO_CUSTMEMBER where Cust_Code=@Cust_Code and POS_Code=@POS_Code and Firm=@Firm";
                // SqlDataAdapter.Fill opens con if it is closed and closes it afterwards, which is
                // why this method never calls Open.
                da = new SqlDataAdapter(COMM, con);
                da.SelectCommand.Parameters.AddWithValue("@Cust_Code", cmbCustCode.Text.Trim());
                da.SelectCommand.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                dt = new System.Data.DataTable();
                da.Fill(dt);
                if (dt.Rows.Count > 0)
                {
                    // With auto-generation off, only the grid's designer columns are used. Each
                    // column is given a name and bound to a query field by index, so the grid
                    // needs at least five columns or this throws and the error box appears.
                    dgvMEMBERDETAIL.AutoGenerateColumns = false;
                    dgvMEMBERDETAIL.Columns[0].Name = "MemReceipt";
                    dgvMEMBERDETAIL.Columns[0].DataPropertyName = "MemReceipt";
                    
                    dgvMEMBERDETAIL.Columns[1].Name = "MemAmount";
                    dgvMEMBERDETAIL.Columns[1].DataPropertyName = "MemAmount";
                    
                    dgvMEMBERDETAIL.Columns[2].Name = "PmtDate";
                    dgvMEMBERDETAIL.Columns[2].DataPropertyName = "PmtDate";
                    
                    dgvMEMBERDETAIL.Columns[3].Name = "SettMode";
                    dgvMEMBERDETAIL.Columns[3].DataPropertyName = "SettMode";
                    
                    dgvMEMBERDETAIL.Columns[4].Name = "Status";
                    dgvMEMBERDETAIL.Columns[4].DataPropertyName = "Status";
                    // Binds through DataPropertyName, so column order in the grid does not depend
                    // on the order of fields in the SELECT. ClearSelection leaves no row
                    // highlighted after binding.
                    dgvMEMBERDETAIL.DataSource = dt;
                    dgvMEMBERDETAIL.ClearSelection();
                }
                else
                {
                    // With no rows, the binding is removed first, then any leftover rows are
                    // cleared, so a previous customer's payments do not stay visible.
                    dgvMEMBERDETAIL.DataSource = null;
                    dgvMEMBERDETAIL.Rows.Clear();
                }
            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                con.Close();
            }
        }

        

        /// <summary>
        /// Loads the customer's discount settings into the discount tab. One query fills the
        /// validity dates and the two Active flags. Then, for every row of dataGridView2, a
        /// separate query fills that group's discount and tax code, so the number of queries grows
        /// with the number of grid rows.
        /// </summary>
        private void BINDCUSTOMERDISC()
        {
            try
            {
                // DISTINCT collapses per-group rows that share the same dates and flags. For
                // example, three groups stored with identical dates and both flags "Y" yield one
                // row. When the values differ, several rows come back and only the first is used.
                string compare_query = "select distinct Discount_Valid,Valid_To,Active,TaxActive from APOS_Customer_Disc where Customer_Code=@Customer_Code and Firm=@Firm";
                da = new SqlDataAdapter(compare_query, con);
                da.SelectCommand.Parameters.AddWithValue("@Customer_Code", cmbCustCode.Text.Trim());
                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                dsCDISC = new DataSet();
                da.Fill(dsCDISC, "APOS_Customer_Disc");
                if (dsCDISC.Tables["APOS_Customer_Disc"].Rows.Count > 0)
                {
                    // Each date is formatted as dd/MM/yyyy text before being assigned to the
                    // picker's Text property.
                    dateTimePicker6.Text = Convert.ToDateTime(dsCDISC.Tables["APOS_Customer_Disc"].Rows[0]["Discount_Valid"]).ToString("dd/MM/yyyy");
                    dateTimePicker7.Text = Convert.ToDateTime(dsCDISC.Tables["APOS_Customer_Disc"].Rows[0]["Valid_To"]).ToString("dd/MM/yyyy");
                    // Only an exact "Y" ticks the box. A lower-case "y", any other value or a
                    // database null (which ToString turns into "") leaves it unticked.
                    if (dsCDISC.Tables["APOS_Customer_Disc"].Rows[0]["Active"].ToString().Equals("Y"))
                    {
                        chkACTIVEDISC.Checked = true;
                    }
                    else
                    {
                        chkACTIVEDISC.Checked = false;
                    }
                    if (dsCDISC.Tables["APOS_Customer_Disc"].Rows[0]["TaxActive"].ToString().Equals("Y"))
                    {
                        chkTAXACTIVE.Checked = true;
                    }
                    else
                    {
                        chkTAXACTIVE.Checked = false;
                    }
                }
                else
                {
                    // With no stored discount, both pickers take the form's date field and both
                    // boxes are cleared.
                    dateTimePicker6.Text = date;
                    dateTimePicker7.Text = date;
                    chkTAXACTIVE.Checked = false;
                    chkACTIVEDISC.Checked = false;
                }
                // Cell 2 of each row holds the group code used as the lookup key. If a row has no
                // value there, ToString throws, the general catch shows "ERROR - 1809", and the
                // rows after it are not updated.
                for (int i = 0; i < dataGridView2.Rows.Count; i++)
                {
                    string compare_query2 = "select Discount,TaxCode from APOS_Customer_Disc where Group_Code=@Group_Code and Customer_Code=@Customer_Code and Firm=@Firm";

                    da = new SqlDataAdapter(compare_query2, con);
                    da.SelectCommand.Parameters.AddWithValue("@Group_Code", dataGridView2.Rows[i].Cells[2].Value.ToString());
                    da.SelectCommand.Parameters.AddWithValue("@Customer_Code", cmbCustCode.Text.Trim());
                    da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                    dsCDISC = new DataSet();
                    da.Fill(dsCDISC, "APOS_Customer_Disc");
                    if (dsCDISC.Tables["APOS_Customer_Disc"].Rows.Count > 0)
                    {
                        // The discount is also kept in the shared discount field, which ends up
                        // holding the value of the last group that had a stored row.
                        discount = dsCDISC.Tables["APOS_Customer_Disc"].Rows[0]["Discount"].ToString();
                        dataGridView2.Rows[i].Cells[0].Value = discount;
                        dataGridView2.Rows[i].Cells[1].Value = dsCDISC.Tables["APOS_Customer_Disc"].Rows[0]["TaxCode"].ToString().ToString();
                    }
                    else
                    {
                        // Groups with no stored discount get an empty discount and the tax code
                        // "NT".
                        dataGridView2.Rows[i].Cells[0].Value = "";
                        dataGridView2.Rows[i].Cells[1].Value = "NT";
                    }
                }
            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message.ToString(), "ERROR - 1805", MessageBoxButtons.OK, MessageBoxIcon.Error);
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "ERROR - 1809", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                con.Close();
            }
        }

        

        /// <summary>
        /// Loads the data for whichever tab has just been selected. The if blocks are not chained
        /// with else, but only the block matching the selected tab runs. All queries use the shared
        /// connection and adapter fields.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (tabControl1.SelectedTab == tbCustDisc)
                {
                    BINDCUSTOMERDISC();
                }
                // The credit tab shows per-group or per-category credit limits in dataGridView5.
                // The Type stored in APOS_Customer_Credit decides which view is used, and the
                // group view is the fallback.
                if (tabControl1.SelectedTab == tbGrpCatCredit)
                {
                    //Group Category
                    string SALEINFO_Query = "select distinct POS_Code from APOS_SaleInfo";
                    // Fill opens and closes con by itself, so this load and the group load below
                    // run without an explicit Open.
                    da = new SqlDataAdapter(SALEINFO_Query, con);
                    dt = new System.Data.DataTable();
                    da.Fill(dt);

                    if (dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {

                            // Adds each distinct POS code from APOS_SaleInfo to checkedListBox1 as
                            // a plain string item.
                            checkedListBox1.Items.Add(dt.Rows[i]["POS_Code"].ToString());

                        }
                    }

                    // If the group option is already checked, the grid is bound to the distinct
                    // group codes before the customer's stored credit type is read.
                    if (rbtnGrp.Checked)
                    {

                        string GRP_NO = "select distinct GroupCode from APOS_Group_Master";

                        da = new SqlDataAdapter(GRP_NO, con);
                        dt = new System.Data.DataTable();
                        da.Fill(dt);
                        dataGridView5.AutoGenerateColumns = false;
                        dataGridView5.Columns[0].Name = "GroupCode";
                        dataGridView5.Columns[0].DataPropertyName = "GroupCode";
                        dataGridView5.DataSource = dt;
                        dataGridView5.ClearSelection();
                    }
                    
                    // Opens con explicitly because ExecuteReader, unlike Fill, needs an open
                    // connection.
                    con.Open();
                    bool compareflag = false;
                    string compare11_Query = "select Customer_Code from APOS_Customer_Credit where Customer_Code=@Customer_Code";
                    cmd = new SqlCommand(compare11_Query, con);
                    cmd.Parameters.AddWithValue("@Customer_Code", cmbCustCode.Text.Trim());
                    SqlDataReader reader11 = cmd.ExecuteReader();
                    // HasRows is true when the customer has at least one credit row of any type.
                    // con.Close on the next line also closes this reader.
                    compareflag = reader11 != null && reader11.HasRows;
                    con.Close();
                    // compareflag chooses the path. When it is true, the stored type is read and
                    // the limits are filled in. When it stays or becomes false, the block at the
                    // end switches to the plain group list.
                    if (compareflag)
                    {
                        string compare_query = "select Type from APOS_Customer_Credit where Customer_Code=@Customer_Code";
                        da = new SqlDataAdapter(compare_query, con);
                        da.SelectCommand.Parameters.AddWithValue("@Customer_Code", cmbCustCode.Text.Trim());
                        ds = new DataSet();
                        con.Open();
                        da.Fill(ds, "APOS_Customer_Credit");
                        con.Close();
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            DataRow dr = ds.Tables["APOS_Customer_Credit"].Rows[0];
                            credittype = dr["Type"].ToString();
                            // Only the exact strings "Group" and "Category" are recognised. Any
                            // other stored type falls back to the group view.
                            if (credittype == "Group")
                            {
                                rbtnGrp.Checked = true;
                            }
                            else if (credittype == "Category")
                            {
                                rbtnCat.Checked = true;
                            }
                            else
                            {
                                rbtnGrp.Checked = true;
                            }
                            // Rebinds the grid to group codes with header "Group". Column 0 is
                            // named "Code" here but "GroupCode" in the other group bindings, so
                            // anything that looks the column up by name has to handle both.
                            if (rbtnGrp.Checked)
                            {
                                string GRP_NO = "select distinct GroupCode from APOS_Group_Master";
                                da = new SqlDataAdapter(GRP_NO, con);
                                dt = new System.Data.DataTable();
                                da.Fill(dt);
                                dataGridView5.AutoGenerateColumns = false;
                                dataGridView5.Columns[0].HeaderText = "Group";
                                dataGridView5.Columns[0].Name = "Code";
                                dataGridView5.Columns[0].DataPropertyName = "GroupCode";
                                dataGridView5.DataSource = dt;
                                dataGridView5.ClearSelection();
                                // Repeats the existence check from above and stores the result in
                                // compareflag again.
                                con.Open();
                                string compare1_Query = "select Customer_Code from APOS_Customer_Credit where Customer_Code=@Customer_Code";
                                cmd = new SqlCommand(compare1_Query, con);
                                cmd.Parameters.AddWithValue("@Customer_Code", cmbCustCode.Text.Trim());
                                SqlDataReader reader1 = cmd.ExecuteReader();
                                compareflag = reader1 != null && reader1.HasRows;
                                con.Close();
                                if (compareflag)
                                {
                                    // One query per grid row. Column 0's code is matched against
                                    // Description for credit rows of type 'Group'. A match puts
                                    // the limit in column 1, otherwise column 1 is left empty.
                                    for (int i = 0; i < dataGridView5.Rows.Count; i++)
                                    {
                                        string compare2_query = "select Credit_Limit from APOS_Customer_Credit where Description=@Description and Customer_Code=@Customer_Code and Type='Group'";
                                        da = new SqlDataAdapter(compare2_query, con);
                                        da.SelectCommand.Parameters.AddWithValue("@Description", dataGridView5.Rows[i].Cells[0].Value.ToString());
                                        da.SelectCommand.Parameters.AddWithValue("@Customer_Code", cmbCustCode.Text.Trim());
                                        ds = new DataSet();
                                        con.Open();
                                        da.Fill(ds, "APOS_Customer_Credit");
                                        con.Close();
                                        if (ds.Tables[0].Rows.Count > 0)
                                        {
                                            DataRow dr1 = ds.Tables["APOS_Customer_Credit"].Rows[0];
                                            credit = dr1["Credit_Limit"].ToString();
                                            dataGridView5.Rows[i].Cells[1].Value = credit;
                                        }
                                        else
                                        {
                                            dataGridView5.Rows[i].Cells[1].Value = "";
                                        }
                                    }
                                }
                                else
                                {
                                    for (int i = 0; i < dataGridView5.Rows.Count; i++)
                                    {
                                        dataGridView5.Rows[i].Cells[1].Value = "";
                                    }
                                }
                            }
                            // Rebinds the grid to distinct category descriptions with header
                            // "Category", and the limits for each category are looked up the same
                            // way as for groups.
                            if (rbtnCat.Checked)
                            {
                                string GRP_NO = "select distinct Item_Description from APOS_Item_Category_Master";
                                da = new SqlDataAdapter(GRP_NO, con);
                                dt = new System.Data.DataTable();
                                da.Fill(dt);
                                dataGridView5.AutoGenerateColumns = false;
                                dataGridView5.Columns[0].HeaderText = "Category";
                                dataGridView5.Columns[0].Name = "Code";
                                dataGridView5.Columns[0].DataPropertyName = "Item_Description";
                                dataGridView5.DataSource = dt;
                                dataGridView5.ClearSelection();
                                con.Open();
                                // This existence check also filters on the POS code in cmbPOS. The
                                // per-row limit queries below do not.
                                string compare12_Query = "select Customer_Code from APOS_Customer_Credit where Customer_Code=@Customer_Code and POS_Code=@POS_Code";
                                cmd = new SqlCommand(compare12_Query, con);
                                cmd.Parameters.AddWithValue("@Customer_Code", cmbCustCode.Text.Trim());
                                cmd.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                                SqlDataReader reader12 = cmd.ExecuteReader();
                                compareflag = reader12 != null && reader12.HasRows;
                                con.Close();
                                if (compareflag)
                                {
                                    // The limit lookup matches on Description and Type='Category'
                                    // only, so it finds limits stored under any POS.
                                    for (int i = 0; i < dataGridView5.Rows.Count; i++)
                                    {
                                        string compare2_query = "select Credit_Limit from APOS_Customer_Credit where Description=@Description and Customer_Code=@Customer_Code and Type='Category'";
                                        da = new SqlDataAdapter(compare2_query, con);
                                        da.SelectCommand.Parameters.AddWithValue("@Description", dataGridView5.Rows[i].Cells[0].Value.ToString());
                                        da.SelectCommand.Parameters.AddWithValue("@Customer_Code", cmbCustCode.Text.Trim());
                                        ds = new DataSet();
                                        con.Open();
                                        da.Fill(ds, "APOS_Customer_Credit");
                                        con.Close();
                                        if (ds.Tables[0].Rows.Count > 0)
                                        {
                                            DataRow dr1 = ds.Tables["APOS_Customer_Credit"].Rows[0];
                                            credit = dr1["Credit_Limit"].ToString();
                                            dataGridView5.Rows[i].Cells[1].Value = credit;
                                        }
                                        else
                                        {
                                            dataGridView5.Rows[i].Cells[1].Value = "";
                                        }
                                    }
                                }
                                else
                                {
                                    for (int i = 0; i < dataGridView5.Rows.Count; i++)
                                    {
                                        dataGridView5.Rows[i].Cells[1].Value = "";
                                    }
                                }
                            }
                        }
                    }
                    // Also reached after the category view when the POS-filtered check finds
                    // nothing. For example, if the category credit rows exist only under POS A
                    // while cmbPOS shows B, compareflag becomes false here and the grid is
                    // switched back to the group list with the group option checked.
                    if (!compareflag)
                    {
                        rbtnGrp.Checked = true;
                        string GRP_NO = "select distinct GroupCode from APOS_Group_Master";
                        da = new SqlDataAdapter(GRP_NO, con);
                        dt = new System.Data.DataTable();
                        da.Fill(dt);
                        dataGridView5.AutoGenerateColumns = false;
                        dataGridView5.Columns[0].Name = "GroupCode";
                        dataGridView5.Columns[0].DataPropertyName = "GroupCode";
                        dataGridView5.DataSource = dt;
                        dataGridView5.ClearSelection();
                    }
                }
                // Lists every bill in APOS_BillPrint for this customer and firm, across all POS
                // codes and sessions.
                if (tabControl1.SelectedTab == tbVisitDetail)
                {
                    // Clearing the binding first means a customer with no bills shows an empty
                    // grid instead of the previous customer's visits.
                    dgvVISITDETAIL.DataSource = null;
                    // Sorts by date, then by the text before the first digit of Bill_No, then by
                    // the number from the first digit on. For example, on the same date "B9" sorts
                    // before "B10", which a plain string sort would reverse. This ordering needs
                    // each Bill_No to contain a digit with only digits after it, otherwise SQL
                    // Server fails and the error box is shown.
                    string visitsale = "select Bill_No,Date,Amount,Bill_Status,Sett_Type,POS_Code,Session from APOS_BillPrint where Cust_Code=@Cust_Code and Firm=@Firm order by Date,LEFT(APOS_BillPrint.Bill_No,PATINDEX('%[0-9]%',APOS_BillPrint.Bill_No)-1), CONVERT(INT,SUBSTRING(APOS_BillPrint.Bill_No,PATINDEX('%[0-9]%',APOS_BillPrint.Bill_No),LEN(APOS_BillPrint.Bill_No)))";
                    da = new SqlDataAdapter(visitsale, con);
                    da.SelectCommand.Parameters.AddWithValue("@Cust_Code", cmbCustCode.Text.Trim());
                    da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                    dt = new System.Data.DataTable();
                    da.Fill(dt);
                    if (dt.Rows.Count > 0)
                    {
                        dgvVISITDETAIL.AutoGenerateColumns = false;
                        // Column 0 shows Date even though the SELECT lists Bill_No first. The grid
                        // order comes from these designer columns, and each column finds its field
                        // through DataPropertyName.
                        dgvVISITDETAIL.Columns[0].Name = "Date";
                        dgvVISITDETAIL.Columns[0].DataPropertyName = "Date";

                        dgvVISITDETAIL.Columns[1].Name = "Bill_No";
                        dgvVISITDETAIL.Columns[1].DataPropertyName = "Bill_No";

                        dgvVISITDETAIL.Columns[2].Name = "Amount";
                        dgvVISITDETAIL.Columns[2].DataPropertyName = "Amount";

                        dgvVISITDETAIL.Columns[3].Name = "Bill_Status";
                        dgvVISITDETAIL.Columns[3].DataPropertyName = "Bill_Status";

                        dgvVISITDETAIL.Columns[4].Name = "Sett_Type";
                        dgvVISITDETAIL.Columns[4].DataPropertyName = "Sett_Type";

                        dgvVISITDETAIL.Columns[5].Name = "POS_Code";
                        dgvVISITDETAIL.Columns[5].DataPropertyName = "POS_Code";

                        dgvVISITDETAIL.Columns[6].Name = "Session";
                        dgvVISITDETAIL.Columns[6].DataPropertyName = "Session";

                        dgvVISITDETAIL.DataSource = dt;
                    }
                }
                // Shows the customer's credit limit and the totals paid by the customer for the
                // current POS, session and firm, and lists those bills in listBill.
                if (tabControl1.SelectedTab == tbBillHistory)
                {
                    // All four total labels start at "0.00", so they read zero if the customer is
                    // not found at this POS or if a later query fails.
                    label6.Text = "0.00";
                    label44.Text = "0.00";
                    label45.Text = "0.00";
                    label48.Text = "0.00";
                    con.Open();
                    bool itemflag = false;
                    // Checks that the customer is registered at the POS selected in cmbPOS. If
                    // not, only listBill is cleared.
                    string ItemCode_Query = "select Cust_Code from APOS_Customer where Cust_Code=@Cust_Code and POS_Code=@POS_Code";
                    cmd = new SqlCommand(ItemCode_Query, con);
                    cmd.Parameters.AddWithValue("@Cust_Code", cmbCustCode.Text.Trim());
                    cmd.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                    SqlDataReader readerItem = null;
                    readerItem = cmd.ExecuteReader();
                    itemflag = readerItem != null && readerItem.HasRows;
                    con.Close();
                    if (itemflag)
                    {
                        string cash, card, cheque, credit, transferamt, cs, cd, cn, cc, cb;
                        double cash1 = 0, credit1 = 0;

                        con.Open();
                        bool itemflag2 = false;
                        // Runs the same existence query a second time. When it finds no row, both
                        // the empty-string assignments below and the else branch run, so the
                        // labels end as a single space and listBill's text is cleared.
                        string ItemCode_Query10 = "select Cust_Code from APOS_Customer where Cust_Code=@Cust_Code and POS_Code=@POS_Code";
                        cmd = new SqlCommand(ItemCode_Query10, con);
                        cmd.Parameters.AddWithValue("@Cust_Code", cmbCustCode.Text.Trim());
                        cmd.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                        SqlDataReader readerItem2 = cmd.ExecuteReader();
                        itemflag2 = readerItem2 != null ? readerItem2.HasRows : false;
                        
                        con.Close();
                        if (!itemflag2)
                        {
                            label6.Text = "";
                            label44.Text = "";
                        }
                        if (itemflag2)
                        {
                            // The existence check has just found a row, so Rows[0] below is
                            // present, and its Cust_Credit goes into label40.
                            string compare_query = "select Cust_Credit from APOS_Customer where Cust_Code=@Cust_Code and POS_Code=@POS_Code";
                            da = new SqlDataAdapter(compare_query, con);
                            da.SelectCommand.Parameters.AddWithValue("@Cust_Code", cmbCustCode.Text.Trim());
                            da.SelectCommand.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                            ds = new DataSet();
                            con.Open();
                            da.Fill(ds, "APOS_Customer");
                            con.Close();

                            DataRow dr = ds.Tables["APOS_Customer"].Rows[0];
                            label40.Text = dr["Cust_Credit"].ToString();

                            string compare1_query = "select Bill_No from APOS_CustBill where Cust_Code=@Cust_Code and POS_Code=@POS_Code and Session=@Session and Firm=@Firm";
                            da = new SqlDataAdapter(compare1_query, con);
                            da.SelectCommand.Parameters.AddWithValue("@Cust_Code", cmbCustCode.Text.Trim());
                            da.SelectCommand.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                            // A null session is sent as "" rather than null, because AddWithValue
                            // with a null value leaves the parameter unsent and the query fails. A
                            // null session therefore matches only bills whose Session is empty.
                            da.SelectCommand.Parameters.AddWithValue("@Session", session ?? "");
                            da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                            dt = new System.Data.DataTable();
                            da.Fill(dt);
                            // For each bill of this customer, POS, session and firm, reads its
                            // payment columns and adds them to the two running totals.
                            foreach (DataRow row in dt.AsEnumerable())
                            {
                                #region amount calculate
                                string compare2_query = "select Cash,Credit_Card,Cheque,Cust_Credit,Transfer_Amt from APOS_BillPrint where Bill_No=@Bill_No and POS_Code=@POS_Code and Session=@Session and Firm=@Firm";
                                da = new SqlDataAdapter(compare2_query, con);
                                da.SelectCommand.Parameters.AddWithValue("@Bill_No", row["Bill_No"].ToString());
                                da.SelectCommand.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                                da.SelectCommand.Parameters.AddWithValue("@Session", session ?? "");
                                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                                ds = new DataSet();
                                con.Open();
                                da.Fill(ds, "APOS_BillPrint");
                                con.Close();
                                if (ds.Tables["APOS_BillPrint"].Rows.Count > 0)
                                {
                                    DataRow dr1 = ds.Tables["APOS_BillPrint"].Rows[0];
                                    cash = dr1["Cash"].ToString();
                                    card = dr1["Credit_Card"].ToString();
                                    credit = dr1["Cust_Credit"].ToString();
                                    cheque = dr1["Cheque"].ToString();
                                    transferamt = dr1["Transfer_Amt"].ToString();
                                    // A missing amount, including a database null that ToString
                                    // turns into "", counts as "0", so one empty column does not
                                    // stop the sum.
                                    if (string.IsNullOrEmpty(cash))
                                    {
                                        cs = "0";
                                    }
                                    else cs = cash;
                                    if (string.IsNullOrEmpty(card))
                                    {
                                        cn = "0";
                                    }
                                    else cn = card;
                                    if (string.IsNullOrEmpty(credit))
                                    {
                                        cc = "0";
                                    }
                                    else cc = credit;
                                    if (string.IsNullOrEmpty(cheque))
                                    {
                                        cd = "0";
                                    }
                                    else cd = cheque;
                                    if (string.IsNullOrEmpty(transferamt))
                                    {
                                        cb = "0";
                                    }
                                    else cb = transferamt;
                                    // Cash, card, cheque and transfer amounts are added together,
                                    // while customer credit is totalled on its own. For example, a
                                    // bill with Cash 100, card empty, Cheque 0, Transfer 50 and
                                    // Cust_Credit 30 adds 150 to cash1 and 30 to credit1.
                                    // Conversion uses the current culture.
                                    cash1 += Convert.ToDouble(cs) + Convert.ToDouble(cn) + Convert.ToDouble(cd) + Convert.ToDouble(cb);
                                    credit1 += Convert.ToDouble(cc);
                                }
                                #endregion
                                #region MaximumDate
                                string compare4_query = "select top(1) Date from APOS_BillPrint where Bill_No=@Bill_No and POS_Code=@POS_Code and Session=@Session and Firm=@Firm order by Date desc";
                                da = new SqlDataAdapter(compare4_query, con);
                                da.SelectCommand.Parameters.AddWithValue("@Bill_No", row["Bill_No"].ToString());
                                da.SelectCommand.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                                da.SelectCommand.Parameters.AddWithValue("@Session", session ?? "");
                                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                                ds = new DataSet();
                                con.Open(); 
                                da.Fill(ds, "APOS_BillPrint");
                                con.Close();
                                compare4_query = ds.Tables["APOS_BillPrint"].Rows[0]["Date"].ToString();
                                #endregion
                            }
                            // The totals are shown with two decimals. label45 and label48 are
                            // always set back to "0.00" here.
                            label6.Text = cash1.ToString("0.00");
                            label44.Text = credit1.ToString("0.00");
                            label45.Text = "0.00";
                            label48.Text = "0.00";
                        }
                        else
                        {
                            listBill.Text = "";
                            label6.Text = " ";
                            label44.Text = " ";
                            label45.Text = " ";
                            label48.Text = " ";

                        }




                        // Loads the same bill list again and binds it to listBill, with Bill_No as
                        // both the displayed text and the value.
                        string compare12_query = "select Bill_No from APOS_CustBill where Cust_Code=@Cust_Code and POS_Code=@POS_Code and Session=@Session and Firm=@Firm";
                        da = new SqlDataAdapter(compare12_query, con);
                        da.SelectCommand.Parameters.AddWithValue("@Cust_Code", cmbCustCode.Text.Trim());
                        da.SelectCommand.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                        da.SelectCommand.Parameters.AddWithValue("@Session", session ?? "");
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        ds = new DataSet();
                        con.Open();
                        da.Fill(ds, "APOS_CustBill");
                        con.Close();
                        if (ds.Tables["APOS_CustBill"].Rows.Count > 0)
                        {
                            listBill.DataSource = ds.Tables[0];
                            listBill.ValueMember = "Bill_No";
                            listBill.DisplayMember = "Bill_No";
                        }
                        else
                        {
                            listBill.DataSource = null;
                        }
                    }
                    else
                    {
                        // Reached when the customer is not registered at the selected POS.
                        listBill.DataSource = null;
                    }
                }
                // Opening the membership tab always resets it to a new sale. The new option is
                // checked, the receipt number box is disabled, the customer's payments are loaded,
                // and the cursor goes to the amount box.
                if (tabControl1.SelectedTab == tbSellMembership)
                {
                    rbtnMEMNEW.Checked = true;
                    txtMEMRECEIPTNO.Enabled = false;
                    MEMBERBIND();
                    txtMEMAMOUNT.Focus();
                }
                
            }
            catch (SqlException q1)
            {
                // An error on tab load is shown. Controls filled before the failure keep their
                // values.
                MessageBox.Show(q1.Message);
            }
            catch (Exception q1)
            {
                // Any other error, such as a missing row or a failed conversion, is shown the same
                // way as a database error.
                MessageBox.Show(q1.Message);
            }
            finally
            {
                con.Close();
            }

        }
        
        /// <summary>
        /// Runs each time a cell of dataGridView2 enters edit mode, which is why the handler is
        /// removed before it may be added again.
        /// </summary>
        private void dataGridView2_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Detach the event handler to prevent subscribing the event multiple times
            e.Control.KeyPress -= new KeyPressEventHandler(Column1_KeyPress);
            // The grid reuses one editing control across columns, so the numeric filter is
            // attached only while column 0 (the discount) is being edited.
            if (dataGridView2.CurrentCell.ColumnIndex == 0) //Desired Column
            {
                // The cast gives null for editing controls that are not text boxes, so only text
                // cells in column 0 get the numeric filter.
                TextBox tb = e.Control as TextBox;
                if (tb != null)
                {
                    // Attach the event handler
                    tb.KeyPress += new KeyPressEventHandler(Column1_KeyPress);
                }
            }
        }
        
        /// <summary>
        /// Lets through control keys, digits and '.', and drops everything else. It checks single
        /// keys only, so it doesn't limit how many dots the text contains.
        /// </summary>
        private void Column1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows to delete 
            if (!char.IsControl(e.KeyChar)
                // Allows to enter the digits
                && !char.IsDigit(e.KeyChar)
                // Allows to enter '.'
                && e.KeyChar != '.')
                e.Handled = true; // Else discard the key pressed
           
        }



        /// <summary>
        /// Runs the same steps as btnNew_Click: GETCUSTSERIES, then GETCUSTRESET, then focus on the
        /// customer code.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            GETCUSTSERIES();
            GETCUSTRESET();
            cmbCustCode.Focus();
        }
    }
}
