/*
 * Handles the events of an internal stock transfer entry form: item lookup, per-field keyboard
 * rules, keyboard navigation, editing and deleting lines in the dgvTI grid, clearing the form, and
 * opening the help and print windows. Typing in txtICode looks the text up in APOS_PurchaseMaster
 * for the selected from-location and firm and shows stock on hand in dgvQOH. Rate and quantity
 * keep txtAmount current. F3 loads a grid line back into the entry fields, where modrowIndex holds
 * its row (-1 when none), or deletes the selected lines. The handlers share the con connection,
 * the cmd/da/dt fields, str and the firm and session values with the rest of the form.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace POS
{
    public partial class Transfer_Internal : Form
    {
        /// <summary>
        /// In NEW mode GETTISERIES runs before GETRESET here, while toolStripNew_Click calls them
        /// the other way round. In MODIFY mode no series call is made and txtRefNo is cleared by
        /// hand, because GETRESET leaves it alone. The two checks are separate ifs, so both blocks
        /// run only if both radio buttons are checked.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            if (rbtnNEW.Checked == true)
            {
                GETTISERIES();
                GETRESET();
            }
            if (rbtnMODIFY.Checked == true)
            {
                GETRESET();
                txtRefNo.Text = "";
            }
        }

        private void toolStripClose_Click(object sender, EventArgs e)
        {
            // Only OK closes the form; Cancel or dismissing the box leaves it open.
            if (MessageBox.Show("Do You want to Close ?", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Runs on every change to the item code box, including the programmatic clears in
        /// GETRESET, the F7 key and ROWSELECTION.
        /// </summary>
        private void txtICode_TextChanged(object sender, EventArgs e)
        {

            try
            {
                // The typed text is tried as four different keys in turn, each with its own open
                // and close of the shared connection, and each lookup only checks whether any row
                // matches.
                con.Open();
                bool exists = false;
                string sql;
                // Blank or whitespace-only text skips the query, so all four flags stay false and
                // the no-match branch below clears the item fields.
                if (string.IsNullOrEmpty(txtICode.Text.Trim()))
                {
                    exists = false;
                }
                else
                {
                    // Every lookup is limited to the from-location chosen in cmbFLocation and the
                    // current firm, so an item stocked only at another location counts as not
                    // found.
                    sql = @"select Item_Code from APOS_PurchaseMaster where Item_Code=@Item_Code and Location=@Location and Firm=@Firm";
                    cmd = new SqlCommand(sql, con);
                    cmd.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                    cmd.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                    cmd.Parameters.AddWithValue("@Firm", firm);
                    SqlDataReader reader = null;
                    reader = cmd.ExecuteReader();
                    if (reader != null && reader.HasRows)
                    {
                        exists = true;
                    }
                    else
                    {
                        exists = false;
                    }
                }

                con.Close();

                con.Open();
                bool exists1 = false;
                if (string.IsNullOrEmpty(txtICode.Text.Trim()))
                {
                    exists1 = false;
                }
                else
                {
                    sql = @"select BarCode from APOS_PurchaseMaster where BarCode=@BarCode and Location=@Location and Firm=@Firm";
                    cmd = new SqlCommand(sql, con);
                    cmd.Parameters.AddWithValue("@BarCode", txtICode.Text.Trim());
                    cmd.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                    cmd.Parameters.AddWithValue("@Firm", firm);
                    SqlDataReader reader1 = null;
                    reader1 = cmd.ExecuteReader();
                    if (reader1 != null && reader1.HasRows)
                    {
                        exists1 = true;
                    }
                    else
                    {
                        exists1 = false;
                    }
                }
                con.Close();

                con.Open();
                bool exists2 = false;
                if (string.IsNullOrEmpty(txtICode.Text.Trim()))
                {
                    exists2 = false;
                }
                else
                {
                    sql = @"select Item_Description from APOS_PurchaseMaster where Item_Description=@Item_Description and Location=@Location and Firm=@Firm";
                    cmd = new SqlCommand(sql, con);
                    cmd.Parameters.AddWithValue("@Item_Description", txtICode.Text.Trim());
                    cmd.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                    cmd.Parameters.AddWithValue("@Firm", firm);
                    SqlDataReader reader1 = null;
                    reader1 = cmd.ExecuteReader();
                    if (reader1 != null && reader1.HasRows)
                    {
                        exists2 = true;
                    }
                    else
                    {
                        exists2 = false;
                    }
                }
                con.Close();

                con.Open();
                bool exists3 = false;
                if (string.IsNullOrEmpty(txtICode.Text.Trim()))
                {
                    exists3 = false;
                }
                else
                {
                    sql = @"select Short_Code from APOS_PurchaseMaster where Short_Code=@Short_Code and Location=@Location and Firm=@Firm";
                    cmd = new SqlCommand(sql, con);
                    cmd.Parameters.AddWithValue("@Short_Code", txtICode.Text.Trim());
                    cmd.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                    cmd.Parameters.AddWithValue("@Firm", firm);
                    SqlDataReader reader3 = null;
                    reader3 = cmd.ExecuteReader();
                    if (reader3 != null && reader3.HasRows)
                    {
                        exists3 = true;
                    }
                    else
                    {
                        exists3 = false;
                    }
                }
                con.Close();

                // The flags are tested in a fixed order: item code, then barcode, then
                // description, then short code. Text matching both a barcode and a short code is
                // therefore loaded by barcode, and only the first matching key fills dgvQOH.
                if (exists == true)
                {
                    string sql1;
                    sql1 = @"select Location,QOH from APOS_PurchaseMaster where Item_Code=@Item_Code and Location=@Location and Firm=@Firm";
                    // The adapter opens and closes the connection itself because con is closed at
                    // this point.
                    da = new SqlDataAdapter(sql1, con);
                    da.SelectCommand.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                    da.SelectCommand.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                    da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                    dt = new DataTable();
                    da.Fill(dt);
                    // The two existing grid columns are bound by name to the Location and QOH
                    // result columns. With AutoGenerateColumns off, no extra columns are added for
                    // the rest of the result.
                    dgvQOH.AutoGenerateColumns = false;
                    dgvQOH.Columns[0].Name = "Location";
                    dgvQOH.Columns[0].DataPropertyName = "Location";
                    dgvQOH.Columns[1].Name = "QOH";
                    dgvQOH.Columns[1].DataPropertyName = "QOH";
                    dgvQOH.DataSource = dt;
                    // Clearing the selection leaves no row highlighted after each refresh.
                    dgvQOH.ClearSelection();
                }
                else if (exists1 == true)
                {
                    string sql1;
                    sql1 = @"select Location,QOH from APOS_PurchaseMaster where BarCode=@BarCode and Location=@Location and Firm=@Firm";
                    da = new SqlDataAdapter(sql1, con);
                    da.SelectCommand.Parameters.AddWithValue("@BarCode", txtICode.Text.Trim());
                    da.SelectCommand.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                    da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                    dt = new DataTable();
                    da.Fill(dt);
                    dgvQOH.AutoGenerateColumns = false;
                    dgvQOH.Columns[0].Name = "Location";
                    dgvQOH.Columns[0].DataPropertyName = "Location";
                    dgvQOH.Columns[1].Name = "QOH";
                    dgvQOH.Columns[1].DataPropertyName = "QOH";
                    dgvQOH.DataSource = dt;
                    dgvQOH.ClearSelection();
                }
                else if (exists2 == true)
                {
                    string sql1;
                    sql1 = @"select Location,QOH from APOS_PurchaseMaster where Item_Description=@Item_Description and Location=@Location and Firm=@Firm";
                    da = new SqlDataAdapter(sql1, con);
                    da.SelectCommand.Parameters.AddWithValue("@Item_Description", txtICode.Text.Trim());
                    da.SelectCommand.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                    da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                    dt = new DataTable();
                    da.Fill(dt);
                    dgvQOH.AutoGenerateColumns = false;
                    dgvQOH.Columns[0].Name = "Location";
                    dgvQOH.Columns[0].DataPropertyName = "Location";
                    dgvQOH.Columns[1].Name = "QOH";
                    dgvQOH.Columns[1].DataPropertyName = "QOH";
                    dgvQOH.DataSource = dt;
                    dgvQOH.ClearSelection();
                }
                else if (exists3 == true)
                {
                    string sql1;
                    sql1 = @"select Location,QOH from APOS_PurchaseMaster where Short_Code=@Short_Code and Location=@Location and Firm=@Firm";
                    da = new SqlDataAdapter(sql1, con);
                    da.SelectCommand.Parameters.AddWithValue("@Short_Code", txtICode.Text.Trim());
                    da.SelectCommand.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                    da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                    dt = new DataTable();
                    da.Fill(dt);
                    dgvQOH.AutoGenerateColumns = false;
                    dgvQOH.Columns[0].Name = "Location";
                    dgvQOH.Columns[0].DataPropertyName = "Location";
                    dgvQOH.Columns[1].Name = "QOH";
                    dgvQOH.Columns[1].DataPropertyName = "QOH";
                    dgvQOH.DataSource = dt;
                    dgvQOH.ClearSelection();
                }
                else if (exists == false)
                {
                    txtIDescription.Text = "";
                    // Rate is set to "0" before the quantity resets to 1, so any recomputation
                    // that fires from the quantity change yields an amount of 0.
                    txtRate.Text = "0";
                    txtMRP.Text = "";
                    txtUOM.Text = "";
                    txtAmount.Text = "0";
                    ibarcode = "";
                    numericUpDown1.Value = 1;
                    // Setting -1 drops any line picked for modification with F3.
                    modrowIndex = -1;
                    dgvQOH.DataSource = null;
                }
            }

            catch (System.Data.SqlClient.SqlException ex)
            {
                // The two error titles differ so that a database error can be told apart from any
                // other failure.
                MessageBox.Show(ex.Message, "Error 3355", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error 3359", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on every path, so the connection is closed even when a lookup throws with
                // it open.
                con.Close();
            }
        }

        /// <summary>
        /// Setting Handled drops every typed character, so the combo can only be changed by picking
        /// from its list. Typing also hides the tooltip attached to the combo.
        /// </summary>
        private void cmbFLocation_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
            tooltip.Hide(cmbFLocation);
        }

        private void cmbTLocation_KeyPress(object sender, KeyPressEventArgs e)
        {

            e.Handled = true;
            tooltip.Hide(cmbTLocation);
        }

        /// <summary>
        /// Hides the tooltip attached to txtRefNo, not one on a combo.
        /// </summary>
        private void cmbRefNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
            tooltip.Hide(txtRefNo);
        }

        /// <summary>
        /// Blocks every typed character, so the unit is filled only by code.
        /// </summary>
        private void txtUOM_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Allows digits, control keys such as Backspace, and one decimal point. For example, with
        /// "12.5" already in the box a second '.' is rejected, while "125" followed by '.' is
        /// accepted.
        /// </summary>
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '.')
            {
                if (txtRate.Text.Contains("."))
                {
                    e.Handled = true;
                    return;
                }
            }
            else if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && (e.KeyChar != '.'))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Amount is derived in txtRate_TextChanged, so typed input is refused.
        /// </summary>
        private void txtAmount_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        private void cmbTSCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        private void txtSTotal_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// No character is blocked here: the item box takes free text because code, barcode,
        /// description and short code are all tried against it.
        /// </summary>
        private void txtICode_KeyPress(object sender, KeyPressEventArgs e)
        {
            tooltip.Hide(txtICode);
        }

        private void txtIDescription_KeyPress(object sender, KeyPressEventArgs e)
        {
            tooltip.Hide(txtIDescription);
            e.Handled = true;
        }

        /// <summary>
        /// Puts the help title into the shared str field and passes it, the from-location combo,
        /// firm and session to a new ListofUser window through the delPassData delegate. Owner is
        /// set so that window stays above this form. F1 takes the same path with a different title.
        /// </summary>
        private void pbTIHELP_Click(object sender, EventArgs e)
        {
            str = "Reference No Help for Transfer Internal";
            ListofUser App = new ListofUser(this);
            delPassData MyDel = new delPassData(App.TXTSSNData);
            MyDel(str, cmbFLocation, firm, session);
            App.Owner = this;
            App.Show();
        }

        /// <summary>
        /// Here GETRESET runs before GETTISERIES, the reverse of btnReset_Click.
        /// </summary>
        private void toolStripNew_Click(object sender, EventArgs e)
        {
            if (rbtnNEW.Checked == true)
            {
                GETRESET();
                GETTISERIES();
            }
            if (rbtnMODIFY.Checked == true)
            {
                GETRESET();
                txtRefNo.Text = "";
            }
        }

        /// <summary>
        /// Clears the totals, the item entry fields and both grids, unlocks the location and type
        /// selectors, and puts focus on the from-location. txtRefNo and txtMRP are left unchanged.
        /// </summary>
        private void GETRESET()
        {
            cmbFLocation.Enabled = true;
            cmbTLocation.Enabled = true;
            cmbSTType.Enabled = true;
            txtSTotal.Text = "";
            txtDiscount.Text = "";
            txtNONTAX.Text = "";
            txtTAXAMT.Text = "";
            txtGST.Text = "";
            txtCESS.Text = "";
            txtGTotal.Text = "";
            // Clearing the item code also fires txtICode_TextChanged, whose no-match branch resets
            // the entry fields and modrowIndex.
            txtICode.Text = "";
            txtIDescription.Text = "";
            txtUOM.Text = "";
            txtRate.Text = "";
            numericUpDown1.Value = 1;
            txtAmount.Text = "";
            cmbTSCode.Text = "";
            cmbTLocation.Text = "";
            txtIRemark.Text = "";
            cmbTLocation.Text = "";
            txtTOTITEM.Text = "";
            txtTIQTY.Text = "";
            // Unbinding must come before Rows.Clear, because DataGridView throws when Rows.Clear
            // is called on a data-bound grid, as with a grid bound to a DataTable.
            dgvTI.DataSource = null;
            dgvQOH.DataSource = null;
            dgvTI.Rows.Clear();
            cmbFLocation.Focus();
        }

        private void txtDiscount_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        private void txtSTax_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        private void txtExcise_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        private void txtOthers_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        private void txtGTotal_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// This form-level handler only sees keys pressed in child controls when the form's
        /// KeyPreview is on. Enter moves focus forward, F1 opens help, Escape asks to close, F3
        /// edits or deletes a line, F7 starts a new line, and the arrow keys move the grid
        /// selection.
        /// </summary>
        private void Transfer_Internal_KeyDown(object sender, KeyEventArgs e)
        {
            if (txtICode.Focused)
            {
                if (e.KeyCode == Keys.Enter)
                {
                    if (string.IsNullOrEmpty(txtICode.Text.Trim()))
                    {
                        // Enter on an empty item code ends line entry and jumps to btnGETotal.
                        btnGETotal.Focus();
                    }
                    else
                    {
                        // Focus moves to txtUOM first, so the SelectNextControl call below starts
                        // from there and lands on the next tab stop after the unit box.
                        txtUOM.Focus();
                        // Suppressing the key press keeps the Enter character from reaching the
                        // focused control.
                        e.SuppressKeyPress = true;

                        if (string.IsNullOrEmpty(txtICode.Text.Trim()))
                        {
                            txtICode.Focus();
                        }
                        else
                        {
                            this.SelectNextControl((Control)this.ActiveControl, true, true, true, true);
                        }
                    }
                }
            }
            else
            {
                if (e.KeyCode == Keys.Enter)
                {

                    // Anywhere else Enter acts like Tab, moving to the next tab stop in forward
                    // order and wrapping at the end.
                    e.SuppressKeyPress = true;
                    this.SelectNextControl((Control)this.ActiveControl, true, true, true, true);
                }
            }
            //online help for primary code
            if (e.KeyCode == Keys.F1)
            {
                tooltip.Hide(txtICode);
                str = "Help for Transfer Internal";
                ListofUser App = new ListofUser(this);
                delPassData MyDel = new delPassData(App.TXTSSNData);
                MyDel(str, cmbFLocation, firm, session);
                App.Owner = this;
                App.Show();
            }
            //to cancel the whole process and to close the form
            if (e.KeyCode == Keys.Escape)
            {
                // Escape follows the same OK-or-Cancel confirmation as the close buttons.
                DialogResult dlgResult = MessageBox.Show("Do You want to Close ?", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                if (dlgResult == DialogResult.OK)
                {
                    this.Close();
                }
                if (dlgResult == DialogResult.Cancel)
                {
                    return;
                }
            }

            if (e.KeyCode == Keys.F3)
            {
                // F3 only acts when the grid has lines.
                if (dgvTI.Rows.Count > 0)
                {

                    ROWSELECTION();
                }
            }

            if (e.KeyCode == Keys.F7)
            {
                // F7 clears the item code, which runs the no-match reset in txtICode_TextChanged.
                // It then selects the last line, scrolls the grid down by one row when there is
                // more than one line, and returns focus to the item box for a fresh entry.
                txtICode.Text = "";
                if (dgvTI.Rows.Count > 0)
                {
                    int lastRow = dgvTI.Rows.Count - 1;
                    dgvTI.Rows[lastRow].Selected = true;
                    dgvTI.CurrentCell = dgvTI.Rows[lastRow].Cells[0];

                    if (dgvTI.Rows.Count > 1)
                    {
                        dgvTI.FirstDisplayedScrollingRowIndex = dgvTI.FirstDisplayedScrollingRowIndex + 1;
                    }
                }
                modrowIndex = -1;
                txtICode.Focus();
            }

            if (e.KeyCode == Keys.Up)
            {
                moveUp();
            }

            if (e.KeyCode == Keys.Down)
            {
                moveDown();
            }
        }

        /// <summary>
        /// Moves the highlighted grid line up by one, anchored on the row of the first selected
        /// cell. It does nothing while txtICode is disabled or no row is selected. Any exception is
        /// caught and ignored.
        /// </summary>
        private void moveUp()
        {
            try
            {
                if (txtICode.Enabled == true)
                {
                    if ((dgvTI.RowCount > 0) && (dgvTI.SelectedRows.Count > 0))
                    {
                        var totalrow = dgvTI.Rows.Count;                                        //get total no. of rows
                        int selectedrow = dgvTI.SelectedCells[0].OwningRow.Index;                //Get selected row index
                        // For example, with 3 lines and the middle one (index 1) selected, the
                        // selection moves to index 0. At index 0 it stays put.
                        if (selectedrow == 0)                                                    //nothing to do when the grid is on its first row
                        {
                            return;
                        }
                        else
                        {
                            var rows = dgvTI.Rows;                                               //up key functionality
                            dgvTI.ClearSelection();
                            dgvTI.Rows[selectedrow - 1].Selected = true;
                            dgvTI.CurrentCell = dgvTI.Rows[selectedrow - 1].Cells[0];
                        }
                    }
                }
            }
            catch (Exception ms)
            {
                ms.ToString();
            }
        }



        /// <summary>
        /// The mirror of moveUp: with 3 lines, index 1 moves to index 2, and index 2 (the last
        /// line) stays put.
        /// </summary>
        private void moveDown()
        {
            try
            {
                if (txtICode.Enabled == true)
                {
                    if ((dgvTI.RowCount > 0) && (dgvTI.SelectedRows.Count > 0))
                    {
                        var totalrow = dgvTI.Rows.Count;                                        //get total no. of rows 
                        int selectedrow = dgvTI.SelectedCells[0].OwningRow.Index;                //Get selected row index
                        if (selectedrow == totalrow - 1)                                        //nothing to do when the grid is on its last row
                        {
                            return;
                        }
                        else
                        {
                            var rows = dgvTI.Rows;                                               //down key functionality
                            dgvTI.ClearSelection();
                            dgvTI.Rows[selectedrow + 1].Selected = true;
                            dgvTI.CurrentCell = dgvTI.Rows[selectedrow + 1].Cells[0];
                        }
                    }
                }
            }
            catch (Exception ms)
            {
                ms.ToString();
            }


        }
        /// <summary>
        /// Asks whether to modify (Yes), delete (No) or leave (Cancel) the current line. Any
        /// exception ends the action silently, for example a null cell whose Value.ToString throws.
        /// </summary>
        private void ROWSELECTION()
        {
            try
            {
                DialogResult result3 = MessageBox.Show("What you want to do ?", "Modify/Delete Record", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result3 == DialogResult.Yes)
                {
                    modrowIndex = -1;
                    // modrowIndex records which grid row the edited entry will stand for while it
                    // is back in the entry fields.
                    modrowIndex = dgvTI.CurrentCell.RowIndex;
                    txtICode.Focus();
                    // Setting the code runs txtICode_TextChanged, which refreshes dgvQOH. The
                    // field assignments that follow come after it and overwrite anything that
                    // handler cleared.
                    txtICode.Text = dgvTI[0, modrowIndex].Value.ToString();
                    txtIDescription.Text = dgvTI[1, modrowIndex].Value.ToString();
                    txtUOM.Text = dgvTI[2, modrowIndex].Value.ToString();
                    txtMRP.Focus();
                    // The grid layout fixes these positions: rate is column 10, quantity 4, amount
                    // 5, tax code 6, remark 7, MRP 19. A change to grid column order must be matched here.
                    txtRate.Text = dgvTI[10, modrowIndex].Value.ToString();
                    // The quantity is set after the rate, so its change event computes rate times
                    // quantity. The stored amount from the grid then overwrites that value on the
                    // next line.
                    numericUpDown1.Value = Convert.ToDecimal(dgvTI[4, modrowIndex].Value.ToString());
                    txtAmount.Text = dgvTI[5, modrowIndex].Value.ToString();
                    cmbTSCode.Text = dgvTI[6, modrowIndex].Value.ToString();
                    txtIRemark.Text = dgvTI[7, modrowIndex].Value.ToString();
                    txtMRP.Text = dgvTI[19, modrowIndex].Value.ToString();
                    // Selecting the whole MRP text means the first keystroke replaces it.
                    txtMRP.Select(0, txtMRP.Text.Trim().ToString().Length);
                }
                if (result3 == DialogResult.No)
                {
                    int index = dgvTI.CurrentCell.RowIndex;

                    // Every selected line is removed, not only the current cell's row, and
                    // GETTOTAL runs after each removal.
                    foreach (DataGridViewRow item in this.dgvTI.SelectedRows)
                    {
                        // sscode is read from item before that row is removed.
                        string sscode = item.Cells[0].Value.ToString();
                        // A transfer opened by PassValue2 is bound to its table: the line leaves the table.
                        if (dgvTI.DataSource is DataTable) ((DataTable)dgvTI.DataSource).Rows.Remove(((DataRowView)item.DataBoundItem).Row); else dgvTI.Rows.RemoveAt(item.Index);
                        GETTOTAL();

                    }

                    // After deleting, the last remaining line is selected and scrolled into view,
                    // the same as F7.
                    if (dgvTI.Rows.Count > 0)
                    {
                        int lastRow = dgvTI.Rows.Count - 1;
                        dgvTI.Rows[lastRow].Selected = true;
                        dgvTI.CurrentCell = dgvTI.Rows[lastRow].Cells[0];

                        if (dgvTI.Rows.Count > 1)
                        {
                            dgvTI.FirstDisplayedScrollingRowIndex = dgvTI.FirstDisplayedScrollingRowIndex + 1;
                        }
                    }
                    index = -1;
                    txtICode.Focus();
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                ex.ToString();
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
            finally
            {
                // Closes the shared connection in case an earlier step left it open.
                con.Close();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Do You want to Close ?", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
            {
                this.Close();
            }
        }

        private void txtReceived_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        private void txtRecByName_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Any change to the quantity recomputes the amount through the rate handler.
        /// </summary>
        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            txtRate_TextChanged(sender, e);
        }

        /// <summary>
        /// The quantity handler runs this too, so amount follows whichever of the two changed
        /// last.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            // The amount is rate times quantity. For example, rate "12.5" with quantity 4 gives
            // "50". Text that does not parse as a double in the current culture, such as "" or
            // ".", sets the amount to "0".
            double rate;
            if (!double.TryParse(txtRate.Text.Trim(), out rate))
            {
                txtAmount.Text = "0";
            }
            else
            {
                txtAmount.Text = (rate * Convert.ToDouble(numericUpDown1.Value)).ToString();
            }

        }

        /// <summary>
        /// Passes the current reference number, the from-location combo, session and firm to the
        /// report form. The argument order here is session then firm, unlike delPassData. An empty
        /// reference number is passed unchanged.
        /// </summary>
        private void toolStripPrint_Click(object sender, EventArgs e)
        {
            refno = txtRefNo.Text.Trim();
            POS.Report.TransferInternalForm App = new POS.Report.TransferInternalForm();
            delPassData1 MyDel = new delPassData1(App.RDATA);
            MyDel(refno, cmbFLocation, session, firm);
            App.Show();
        }

        private void txtRefNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Delete does not produce a KeyPress character, so it is caught in KeyDown to go with the
        /// KeyPress block on the same control.
        /// </summary>
        private void cmbFLocation_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                e.Handled = true;
            }
        }

        private void cmbTLocation_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                e.Handled = true;
            }
        }

        private void txtRefNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                e.Handled = true;
            }
        }

        private void txtReceived_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                e.Handled = true;
            }
        }

        private void txtRecByName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                e.Handled = true;
            }
        }

        private void txtIDescription_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                e.Handled = true;
            }
        }

        private void txtUOM_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Delete is let through only when opnrate is "Y". In every other case the key is marked
        /// handled.
        /// </summary>
        private void txtRate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (opnrate == "Y")
                {
                    e.Handled = false;
                    return;
                }
                else
                {
                    e.Handled = true;
                }
            }

        }

        private void txtAmount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                e.Handled = true;
            }
        }
    }

}
