/*
 * Runs a Windows Forms screen for internal stock transfers between two locations of the current
 * firm. On load it reads the session, firm and date out of the MDI parent's title bar, fills the
 * from and to location lists, reads round-off settings and three per-machine attribute flags, and
 * fetches the next reference number for the chosen from-location. PassValue2 loads a saved
 * transfer by reference number into the grid, locks the header combos and calls GETTOTAL, which
 * rebuilds every footer total from the grid rows. Most queries share the form-level connection,
 * adapter and dataset fields, so each step replaces what the previous one left there.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.IO.Ports;
using System.Text.RegularExpressions;


namespace POS
{
    public partial class Transfer_Internal : Form
    {
        /// <summary>
        /// Public entry point that shows a saved transfer in read-only header mode. refno must
        /// contain a comma, because only the text before the first comma is kept as the reference
        /// number: "TI9,extra" becomes "TI9". The lookup filters on whatever is already in
        /// cmbFLocation, so that combo must hold the transfer's from-location before this is
        /// called.
        /// </summary>
        public void PassValue2(string refno, string date)
        {
            txtRefNo.Text = refno.Substring(0, refno.IndexOf(","));
            // Locations and transfer type are fixed for a loaded transfer, so the user cannot
            // change the header keys the rows were read with.
            cmbFLocation.Enabled = false;
            cmbTLocation.Enabled = false;
            cmbSTType.Enabled = false;
            dateTransferInternal.Text = date;
            // Footer boxes are blanked first so that stale totals do not stay on screen if the
            // query below fails.
            txtSTotal.Text = "";
            txtDiscount.Text = "";
            txtNONTAX.Text = "";
            txtTAXAMT.Text = "";
            txtGST.Text = "";
            txtCESS.Text = "";
            txtGTotal.Text = "";
            // The data source is detached before Rows.Clear because a DataGridView throws if its
            // rows are cleared while it is bound.
            this.dgvTI.DataSource = null; this.dgvTI.Rows.Clear();
            try
            {
                // Running totals are shared fields, so they are zeroed before the lines are added
                // up again.
                tamt = 0; totaltax = 0;
                string sql = "select Item_Code,Item_Description,UOM,Rate,Quantity,Amount,Tax_Code,Item_Remark,Cal_Amt,Cal_Vat,"
                            + "Pur_Cost,Tax_Amt,NonTax_Amt,DiscPer,DiscAmt,VT,VT_Value,ST,ST_Value,MRP,CessPer,CessAmt,BARCODE from APOS_Transfer_Internal where Reference_No=@Reference_No"
                            + " and From_Location=@From_Location and Session=@Session and Firm=@Firm";
                da = new SqlDataAdapter(sql, con);
                da.SelectCommand.Parameters.AddWithValue("@Reference_No", txtRefNo.Text.Trim());
                da.SelectCommand.Parameters.AddWithValue("@From_Location", cmbFLocation.Text.Trim());
                // A null session is sent as an empty string so the parameter always carries a
                // value.
                da.SelectCommand.Parameters.AddWithValue("@Session", session ?? "");
                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                dt = new DataTable();
                da.Fill(dt);
                dgvTI.AutoGenerateColumns = false;
                dgvTI.Columns[0].Name = "Item_Code"; dgvTI.Columns[0].DataPropertyName = "Item_Code";
                dgvTI.Columns[1].Name = "Item_Description"; dgvTI.Columns[1].DataPropertyName = "Item_Description";
                dgvTI.Columns[2].Name = "UOM"; dgvTI.Columns[2].DataPropertyName = "UOM";
                dgvTI.Columns[3].Name = "Rate"; dgvTI.Columns[3].DataPropertyName = "Rate";
                dgvTI.Columns[4].Name = "Quantity"; dgvTI.Columns[4].DataPropertyName = "Quantity";
                dgvTI.Columns[5].Name = "Amount"; dgvTI.Columns[5].DataPropertyName = "Amount";
                dgvTI.Columns[6].Name = "Tax_Code"; dgvTI.Columns[6].DataPropertyName = "Tax_Code";
                dgvTI.Columns[7].Name = "Item_Remark"; dgvTI.Columns[7].DataPropertyName = "Item_Remark";
                dgvTI.Columns[8].Name = "Cal_Vat"; dgvTI.Columns[8].DataPropertyName = "Cal_Vat";
                dgvTI.Columns[9].Name = "Cal_Amt"; dgvTI.Columns[9].DataPropertyName = "Cal_Amt";
                dgvTI.Columns[10].Name = "Pur_Cost"; dgvTI.Columns[10].DataPropertyName = "Pur_Cost";
                dgvTI.Columns[11].Name = "Tax_Amt"; dgvTI.Columns[11].DataPropertyName = "Tax_Amt";
                dgvTI.Columns[12].Name = "NonTax_Amt"; dgvTI.Columns[12].DataPropertyName = "NonTax_Amt";
                dgvTI.Columns[13].Name = "DiscPer"; dgvTI.Columns[13].DataPropertyName = "DiscPer";
                dgvTI.Columns[14].Name = "DiscAmt"; dgvTI.Columns[14].DataPropertyName = "DiscAmt";
                dgvTI.Columns[15].Name = "VT"; dgvTI.Columns[15].DataPropertyName = "VT";
                dgvTI.Columns[16].Name = "VT_Value"; dgvTI.Columns[16].DataPropertyName = "VT_Value";
                dgvTI.Columns[17].Name = "ST"; dgvTI.Columns[17].DataPropertyName = "ST";
                dgvTI.Columns[18].Name = "ST_Value"; dgvTI.Columns[18].DataPropertyName = "ST_Value";
                dgvTI.Columns[19].Name = "MRP"; dgvTI.Columns[19].DataPropertyName = "MRP";
                dgvTI.Columns[20].Name = "CessPer"; dgvTI.Columns[20].DataPropertyName = "CessPer";
                dgvTI.Columns[21].Name = "CessAmt"; dgvTI.Columns[21].DataPropertyName = "CessAmt";
                dgvTI.Columns[22].Name = "BARCODE"; dgvTI.Columns[22].DataPropertyName = "BARCODE";
                dgvTI.DataSource = dt;
                dgvTI.ClearSelection();
                foreach (DataRow dr in dt.Rows)
                {
                    // Adds up the Amount column (index 5 of the result). GETTOTAL resets tamt and
                    // sums it again from the grid, so the displayed grand total comes from the
                    // grid rows.
                    tamt += Convert.ToDouble(dr[5]);    //total amt for full entry
                }

                GETTOTAL();
                // Puts the current cell on the last line and, when there is more than one line,
                // scrolls down by one row.
                if (dgvTI.Rows.Count > 0)
                {
                    int rowindex = dgvTI.Rows.Count - 1;
                    dgvTI.Rows[rowindex].Selected = true;
                    dgvTI.CurrentCell = dgvTI.Rows[rowindex].Cells[0];
                    if (dgvTI.Rows.Count > 1)
                    {
                        dgvTI.FirstDisplayedScrollingRowIndex = dgvTI.FirstDisplayedScrollingRowIndex + 1;
                    }
                }

                // Header values that apply to the whole transfer are read with the same filter as
                // the lines, and only the first returned row is used.
                string stsql = "select To_Location,STAX from APOS_Transfer_Internal where Reference_No=@Reference_No and From_Location=@From_Location and Session=@Session"
                             + " and Firm=@Firm ";
                da = new SqlDataAdapter(stsql, con);
                da.SelectCommand.Parameters.AddWithValue("@Reference_No", txtRefNo.Text.Trim());
                da.SelectCommand.Parameters.AddWithValue("@From_Location", cmbFLocation.Text.Trim());
                da.SelectCommand.Parameters.AddWithValue("@Session", session ?? "");
                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                ds = new System.Data.DataSet();
                da.Fill(ds, "APOS_Transfer_Internal");
                // With no matching rows the to-location and the extra combo keep their previous
                // text.
                if (ds.Tables["APOS_Transfer_Internal"].Rows.Count > 0)
                {
                    cmbTLocation.Text = ds.Tables["APOS_Transfer_Internal"].Rows[0]["To_Location"].ToString();
                    cmbExtra.Text = ds.Tables["APOS_Transfer_Internal"].Rows[0]["STAX"].ToString();
                }
            }

            catch (SqlException ex) { MessageBox.Show(ex.Message.ToString()); }
            catch (Exception ex) { MessageBox.Show(ex.Message.ToString()); }
            finally {  con.Close(); }

        }

        /// <summary>Works every total out again from the lines in the grid.</summary>
        private void GETTOTAL()
        {
            // Each total is rebuilt from scratch on every call, so the method can run after any
            // change to the grid. Example: lines with Rate 10 × Quantity 2 and Rate 5 × Quantity 3
            // give a subtotal of 35.00, 2 items and a total quantity of 5.
            subtotal = 0;
            totdiscount = 0;
            totnontaxamt = 0;
            tottaxamt = 0;
            tottax = 0;
            totcess = 0;
            tamt = 0; ti = 0; tiq = 0;
            for (int i = 0; i < dgvTI.Rows.Count; i++)
            {
                // Subtotal is Rate (cell 3) times Quantity (cell 4), before discount. The grand
                // total below is taken from the stored Amount in cell 5 instead.
                subtotal += Convert.ToDouble(dgvTI.Rows[i].Cells[3].FormattedValue) * Convert.ToDouble(dgvTI.Rows[i].Cells[4].FormattedValue);
                totdiscount += Convert.ToDouble(dgvTI.Rows[i].Cells[14].FormattedValue);
                totnontaxamt += Convert.ToDouble(dgvTI.Rows[i].Cells[12].FormattedValue);
                tottaxamt += Convert.ToDouble(dgvTI.Rows[i].Cells[11].FormattedValue);
                // Cell 8 is the Cal_Vat column, so the GST box shows the sum of the calculated tax
                // per line.
                tottax += Convert.ToDouble(dgvTI.Rows[i].Cells[8].FormattedValue);
                totcess += Convert.ToDouble(dgvTI.Rows[i].Cells[21].FormattedValue);
                // Amount and Quantity are read from the raw cell Value, and the other figures from
                // the formatted display text. Every cell must hold a value that converts to a
                // number.
                tamt = tamt + Convert.ToDouble(dgvTI.Rows[i].Cells[5].Value.ToString());

                ti++; // total items in cart
                tiq = tiq + Convert.ToDouble(dgvTI.Rows[i].Cells[4].Value.ToString()); // total items in cart
            }
            // Money totals are shown with two decimals, while the item count and total quantity
            // use the default number format.
            txtSTotal.Text = subtotal.ToString("0.00");
            txtDiscount.Text = totdiscount.ToString("0.00");
            txtNONTAX.Text = totnontaxamt.ToString("0.00");
            txtTAXAMT.Text = tottaxamt.ToString("0.00");
            txtGST.Text = tottax.ToString("0.00");
            txtCESS.Text = totcess.ToString("0.00");
            txtGTotal.Text = tamt.ToString("0.00");
            txtTOTITEM.Text = ti.ToString();
            txtTIQTY.Text = tiq.ToString();
        }

        protected override void WndProc(ref Message m)
        {
            // 0x0112 is the Windows WM_SYSCOMMAND message. Masking the low four bits, which
            // Windows uses internally, and comparing with 0xF010 (SC_MOVE) swallows move requests,
            // so the user cannot drag this form by its title bar or move it from the system menu.
            // Every other message goes to the base handler.
            switch (m.Msg)
            {
                case 0x0112:
                    if ((m.WParam.ToInt32() & 0xFFF0) == 0xF010)
                    {
                        //Do nothing  
                        return;
                    }
                    break;
            }
            base.WndProc(ref m);
        }
        /// <summary>
        /// Stores the user level and id. Load locks the from-location when the level is "L", so
        /// this must be called before the form is shown.
        /// </summary>
        public void LevelDATA(string level, string userid)
        {
            userlevel = level;
            operationaluid = userid;
        }

        /// <summary>
        /// Keeps the supplied name and falls back to "Admin" for the cashier when the name is null
        /// or empty.
        /// </summary>
        public void SNMDATA(string snm)
        {
            sname = snm;
            cashier = string.IsNullOrEmpty(sname) ? "Admin" : sname;
        }
        private void Transfer_Internal_Load(object sender, EventArgs e)
        {
            try
            {
                // The cast makes loading fail, and show the generic error, unless the MDI parent
                // is the Login form.
                Login postag = (Login)this.MdiParent;
                // CALLING LOGIN FORM
                btnOk.Enabled = false;
                panel5.Visible = false;

                string title = this.MdiParent.Text;
                // Everything after the first "-" of "--" is searched for the session, which is the
                // first run of digits, a hyphen and digits, such as "5-6". When "--" is absent
                // IndexOf returns -1 and the whole title is searched.
                string comp = title.Substring(title.IndexOf("--") + 1); //extraction of sessions from Bill  
                Regex regsession = new Regex(@"(\d+)[-](\d+)");
                Match session1 = regsession.Match(comp);
                session = session1.Value;
                // extraction of sessions from Bill  
                string startfrom = "->(.*?)-@-";
                Match mform = Regex.Match(title, startfrom);
                firm = mform.Groups[1].Value.Trim();
                // The date is the first digits/digits/digits group found anywhere in the title, or
                // an empty string if there is none.
                Regex regdateiv = new Regex(@"(\d+)[/](\d+)[/](\d+)");
                Match dateiv = regdateiv.Match(title);
                date = dateiv.Value;
                dateTransferInternal.Text = date;
                mname = Environment.MachineName;



                // CASHIER CAN CHANGE THE LOCATION IF THE USER IS IN ADMIN LEVEL
                if (userlevel == "L")
                {
                    cmbFLocation.Enabled = false;
                }
                // CASHIER CAN CHANGE THE LOCATION IF THE USER IS IN ADMIN LEVEL
                pbTIHELP.Enabled = false;
                // FOR LOCATION AS DEFAULT
                string sqlqstr1 = "select Location from APOS_DefaultLocation where Default_Set='True' and Firm=@Firm";
                da = new SqlDataAdapter(sqlqstr1, con);
                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                ds = new DataSet();
                da.Fill(ds, "APOS_DefaultLocation");
                // From-locations are bound only when a default location exists. The default rows
                // come first and the non-default rows are merged in after them, so SelectedIndex 0
                // selects the default.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    string sqlqstr2 = "select Location from APOS_DefaultLocation where Default_Set='False' and Firm=@Firm";
                    da = new SqlDataAdapter(sqlqstr2, con);
                    da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                    DataSet ds1 = new DataSet();
                    // The connection is opened and closed by hand around this fill. The other
                    // fills rely on the adapter opening a closed connection and closing it again.
                    con.Open();
                    da.Fill(ds1, "APOS_DefaultLocation");
                    con.Close();
                    ds.Tables[0].Merge(ds1.Tables[0]);

                    // A display column copies Location for every row, and the second loop fills
                    // any value that is still blank.
                    ds.Tables[0].Columns.Add("All Location", typeof(string));
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        dr["All Location"] = dr["Location"].ToString();
                    }
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        if (dr["All Location"].ToString() == "")
                        {
                            dr["All Location"] = dr["Location"].ToString();
                        }
                    }
                    cmbFLocation.DataSource = ds.Tables[0];
                    cmbFLocation.DisplayMember = "All Location";
                    cmbFLocation.SelectedIndex = 0;
                }
                // FOR LOCATION AS DEFAULT

                string sqlqstr = "select Location from APOS_DefaultLocation where Firm=@Firm order by Location";
                da = new SqlDataAdapter(sqlqstr, con);
                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                ds = new DataSet();
                da.Fill(ds, "APOS_DefaultLocation");
                if (ds.Tables["APOS_DefaultLocation"].Rows.Count > 0)
                {
                    cmbTLocation.DataSource = ds.Tables["APOS_DefaultLocation"];
                    cmbTLocation.DisplayMember = "Location";
                    // The to-location list holds every location of the firm in name order, and
                    // starts with nothing selected so the user must pick one.
                    cmbTLocation.SelectedIndex = -1;
                }
                /* FOR EXTENDED DISPLAY */
                string posdisp = "select POS_Code from APOS_LocationAssign where Location=@Location and Firm=@Firm";
                da = new SqlDataAdapter(posdisp, con);
                // Uses the from-location just bound above, so this lookup has to come after that
                // binding. Only the first assigned POS code is kept.
                da.SelectCommand.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                ds = new DataSet();
                da.Fill(ds, "APOS_LocationAssign");
                if (ds.Tables["APOS_LocationAssign"].Rows.Count > 0)
                {
                    poscode = ds.Tables["APOS_LocationAssign"].Rows[0]["POS_Code"].ToString();
                }
                /* FOR EXTENDED DISPLAY */
                // CREATING AUTOCOMPLETE OF ITEM DESCRIPTION IN MASTER
                AutoCompleteStringCollection source = new AutoCompleteStringCollection();
                // Every item description of the firm is offered as a typing suggestion in the item
                // box.
                string sqlqstr7 = "select Item_Description from APOS_PurchaseMaster where Firm=@Firm";
                da = new SqlDataAdapter(sqlqstr7, con);
                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                dt = new DataTable();
                da.Fill(dt);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    source.Add(dt.Rows[i][0].ToString());

                }
                txtICode.AutoCompleteMode = AutoCompleteMode.Suggest;
                txtICode.AutoCompleteSource = AutoCompleteSource.CustomSource;
                txtICode.AutoCompleteCustomSource = source;

                this.ActiveControl = cmbFLocation;

                // GETTING ROUND OFF MODE
                string roundsql = "select RoundOffTax,RoundOffValue,Tax_Type,Value_Type from APOS_RoundOff";
                da = new SqlDataAdapter(roundsql, con);
                ds = new DataSet();
                da.Fill(ds, "APOS_RoundOff");
                if (ds.Tables["APOS_RoundOff"].Rows.Count > 0)
                {
                    roundtax = Convert.ToDouble(ds.Tables["APOS_RoundOff"].Rows[0]["RoundOffTax"].ToString());
                    roundvalue = Convert.ToDouble(ds.Tables["APOS_RoundOff"].Rows[0]["RoundOffValue"].ToString());
                    taxtype = ds.Tables["APOS_RoundOff"].Rows[0]["Tax_Type"].ToString();
                    valuetype = ds.Tables["APOS_RoundOff"].Rows[0]["Value_Type"].ToString();
                }
                // GETTING ROUND OFF MODE
                cmd = new SqlCommand("ATTRIBUTESRECORD", con);
                cmd.CommandType = CommandType.StoredProcedure;
                da = new SqlDataAdapter(cmd);
                da.SelectCommand.Parameters.AddWithValue("@Attributes", "Same MRP");
                da.SelectCommand.Parameters.AddWithValue("@Machine_Name", mname);
                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                ds = new DataSet();
                da.Fill(ds, "APOS_Attributes");
                if (ds.Tables["APOS_Attributes"].Rows.Count > 0)
                {
                    samemrp = ds.Tables["APOS_Attributes"].Rows[0]["Active"].ToString(); // ATTRIBUTE FOR SAME MRP FOR VARIATION
                }
                else
                {
                    samemrp = "False";
                }
                cmd = new SqlCommand("ATTRIBUTESRECORD", con);
                cmd.CommandType = CommandType.StoredProcedure;
                da = new SqlDataAdapter(cmd);
                da.SelectCommand.Parameters.AddWithValue("@Attributes", "Enable Tax Free Sale");
                da.SelectCommand.Parameters.AddWithValue("@Machine_Name", mname);
                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                ds = new DataSet();
                da.Fill(ds, "APOS_Attributes");
                if (ds.Tables["APOS_Attributes"].Rows.Count > 0)
                {
                    taxenbl = ds.Tables["APOS_Attributes"].Rows[0]["Active"].ToString(); // ATTRIBUTE FOR TAX ENABLE OR DISABLE
                }
                else
                {
                    taxenbl = "False";
                }
                cmd = new SqlCommand("ATTRIBUTESRECORD", con);
                cmd.CommandType = CommandType.StoredProcedure;
                da = new SqlDataAdapter(cmd);
                da.SelectCommand.Parameters.AddWithValue("@Attributes", "Do not allow Negative TI QOH");
                da.SelectCommand.Parameters.AddWithValue("@Machine_Name", mname);
                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                ds = new DataSet();
                da.Fill(ds, "APOS_Attributes");
                if (ds.Tables["APOS_Attributes"].Rows.Count > 0)
                {
                    ntiqoh = ds.Tables["APOS_Attributes"].Rows[0]["Active"].ToString();
                }
                else
                {
                    ntiqoh = "False";
                }
                // New transfers start as the INTRA type.
                cmbSTType.Text = "INTRA";

                TAXBIND();
                // The reference series depends on the from-location, so it is fetched only after
                // the location list is bound.
                GETTISERIES();

                this.ActiveControl = cmbFLocation;
            }
            catch (SqlException ex)
            {
                // The exception text is discarded, and the user sees only a fixed error number.
                ex.ToString();
                MessageBox.Show("RunTime Error 40041", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                ex.ToString();
                MessageBox.Show("RunTime Error 40041", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally {  con.Close(); }

        }

        //********************************GETTING SERIES******************************//
        private void GETTISERIES()
        {
            try
            {
                // Asks the database for the reference number of this transaction type,
                // from-location, session and firm. The answer comes back through a varchar(30)
                // output parameter into txtRefNo.
                cmd = new SqlCommand("GETTISERIES", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Transaction_Description", "Transfer Internal");
                cmd.Parameters.AddWithValue("@Transaction_Location", cmbFLocation.Text.Trim());
                cmd.Parameters.AddWithValue("@Session", session);
                cmd.Parameters.AddWithValue("@Firm", firm);
                cmd.Parameters.Add("@CurrSeries", SqlDbType.VarChar, 30);
                cmd.Parameters["@CurrSeries"].Direction = ParameterDirection.Output;
                // ExecuteNonQuery needs an open connection, so it is opened here, unlike the
                // adapter fills elsewhere.
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                txtRefNo.Text = cmd.Parameters["@CurrSeries"].Value.ToString();

            }
            catch (SqlException ex) { MessageBox.Show(ex.Message.ToString()); }
            catch (Exception ex) { MessageBox.Show(ex.Message.ToString()); }
            finally {  con.Close(); }

        }

        private void GETTICURRSERIES()
        {
            try
            {
                // Same call pattern as GETTISERIES, but it uses the GETTICURRSERIES procedure and
                // reads its @CurrNo output into txtRefNo.
                cmd = new SqlCommand("GETTICURRSERIES", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Transaction_Description", "Transfer Internal");
                cmd.Parameters.AddWithValue("@Transaction_Location", cmbFLocation.Text.Trim());
                cmd.Parameters.AddWithValue("@Session", session);
                cmd.Parameters.AddWithValue("@Firm", firm);
                cmd.Parameters.Add("@CurrNo", SqlDbType.VarChar, 30);
                cmd.Parameters["@CurrNo"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                txtRefNo.Text = cmd.Parameters["@CurrNo"].Value.ToString();
            }
            catch (SqlException ex) { MessageBox.Show(ex.Message.ToString()); }
            catch (Exception ex) { MessageBox.Show(ex.Message.ToString()); }
            finally {  con.Close(); }

        }
        //********************************GETTING SERIES******************************

        //********************************MANUAL HELP******************************
        private void pictureBox4_Click(object sender, EventArgs e)
        {
            // Clears any tooltip showing on the item box before the list window opens.
            tooltip.Hide(txtICode);
            str = "Help for Transfer Internal";
            // Opens the list window with a reference back to this form, sending it the mode text,
            // the from-location combo, the firm and the session through the delegate before it is
            // shown.
            ListofUser secondform = new ListofUser(this);
            (new delPassData(secondform.TXTSSNData)).Invoke(str, cmbFLocation, firm, session);
            //here this child form itself passing Refrence to the Parent from where it is being called mean here "this" 
            secondform.Owner = this;
            // Show is modeless, so this form stays usable while the list is open. Setting Owner
            // keeps the list above this form.
            secondform.Show();
        }

        private void pictureBox3_Click(object sender, EventArgs e)
        {
            // Opens the same list window as the other help button but with a different mode text,
            // and it does not hide the item-box tooltip first.
            str = "Received Help for Transfer Internal";
            ListofUser secondform = new ListofUser(this);
            (new delPassData(secondform.TXTSSNData)).Invoke(str, cmbFLocation, firm, session);
            //here this child form itself passing Refrence to the Parent from where it is being called mean here "this" 
            secondform.Owner = this;
            secondform.Show();
        }
    }
}
