/*
 * Fills the internal-transfer item row when focus leaves txtICode. The typed text is tested in
 * turn as Item_Code, BarCode, Short_Code and Item_Description against active APOS_PurchaseMaster
 * rows for the from location (cmbFLocation) and the firm, and the first kind that matches picks
 * the branch. The barcode, short-code and description branches first turn the text into an
 * Item_Code and write it back to txtICode, so every later query in that branch keys on the item
 * code. Each branch then reads APOS_Item_Master for description, UOM, rate and expiry,
 * APOS_PurchaseMaster for stock and cost, the Tax code and the AUTO_UOM decimal places, and binds
 * a Location/QOH table to dgvQOH. Results land in form fields shared with the rest of the class
 * (rate, uom, tfqoh, cessper, ibarcode, timeexpiry and others), all through the single connection
 * con, which the finally block closes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace POS
{
    public partial class Transfer_Internal : Form
    {
        /// <summary>
        /// Leave handler for txtICode. The whole lookup runs synchronously on the UI thread, so the
        /// form waits on every query. The guard checks cmbTLocation, but all stock queries filter
        /// by cmbFLocation. Fields are assigned step by step, so when an exception stops the
        /// lookup, whatever was set before it stays on the form.
        /// </summary>
        private void txtICode_Leave(object sender, EventArgs e)
        {
            // SqlException is caught first for database errors, then any other exception, such as
            // FormatException from the Convert and DateTime.Parse calls below. C# requires the
            // more specific catch to come first. The finally block closes con on every path.
            try
            {
                // Trim makes a whitespace-only receipt location count as empty. In that case
                // nothing is queried and focus goes back to the combo box.
                if (string.IsNullOrEmpty(cmbTLocation.Text.Trim()))
                {
                    // The title is set before Show so the balloon displays it with this message.
                    tooltip.ToolTipTitle = "Empty";
                    tooltip.Show("Please Select Receipt Location..Never change till Tranfer Issue copmleted", cmbTLocation);
                    // txtICode keeps its text, so the lookup runs again the next time focus leaves
                    // the field.
                    cmbTLocation.Focus();
                }
                else
                {
                    // This is the first of four open/query/close cycles. Each ExecuteReader leaves
                    // its reader open, and closing con between cycles releases it. A second
                    // ExecuteReader on a connection with an open reader fails unless the
                    // connection string enables multiple active result sets.
                    con.Open();
                    // The flags re1 to re4 record which column matched. All four are computed
                    // before any branch runs, so for non-empty input each of the four queries
                    // executes.
                    bool re1 = false;
                    // Empty input sets every flag to false. That sends control to the final
                    // else-if, where empty text produces no message.
                    if (string.IsNullOrEmpty(txtICode.Text.Trim())) { re1 = false; } 
                    else
                    {
                        // Check 1 asks whether the text is the Item_Code of an active row at the
                        // from location for this firm. Only whether a row exists matters; the
                        // selected column is never read.
                        String q1 = "select Item_Code from APOS_PurchaseMaster where Item_Code=@Item_Code and Location=@Location and Firm=@Firm and Active='Y'";
                        cmd = new SqlCommand(q1, con);
                        cmd.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                        // The location parameter is cmbFLocation's trimmed text, and firm is a
                        // form field. The same pair filters every APOS_PurchaseMaster query in
                        // this handler.
                        cmd.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                        cmd.Parameters.AddWithValue("@Firm", firm);
                        // HasRows is true when at least one row came back. The reader's data is
                        // never consumed, so this is a pure existence test.
                        SqlDataReader r1 = null; r1 = cmd.ExecuteReader(); re1 = (r1 != null && r1.HasRows);
                    }
                    con.Close();
                    // Reopening after Close gives the next reader a connection with no open result
                    // set.
                    con.Open();
                    bool re2 = false;
                    if(string.IsNullOrEmpty(txtICode.Text.Trim())) { re2 = false; }
                    else
                    {
                        // Check 2 tests the same text as a BarCode. A value that is both an
                        // Item_Code and a BarCode is still handled by the Item_Code branch,
                        // because re1 is tested first below.
                        String q2 = "select BarCode from APOS_PurchaseMaster where BarCode=@BarCode and Location=@Location and Firm=@Firm and Active='Y'";
                        cmd = new SqlCommand(q2, con);
                        cmd.Parameters.AddWithValue("@BarCode", txtICode.Text.Trim());
                        cmd.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                        cmd.Parameters.AddWithValue("@Firm", firm);
                        SqlDataReader r2 = null;
                        r2 = cmd.ExecuteReader(); re2 = (r2 != null && r2.HasRows);
                    }
                    con.Close();
                    con.Open();
                    bool re3 = false;
                    if(string.IsNullOrEmpty(txtICode.Text.Trim())) { re3 = false; }
                    else
                    {
                        // Check 3 tests the text as a Short_Code, under the same location, firm
                        // and Active='Y' filters.
                        String q3 = "select Short_Code from APOS_PurchaseMaster where Short_Code=@Short_Code and Location=@Location and Firm=@Firm and Active='Y'";
                        cmd = new SqlCommand(q3, con);
                        cmd.Parameters.AddWithValue("@Short_Code", txtICode.Text.Trim());
                        cmd.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                        cmd.Parameters.AddWithValue("@Firm", firm);
                        SqlDataReader r3 = null;
                        r3 = cmd.ExecuteReader(); re3 = (r3 != null && r3.HasRows);
                    }
                    con.Close();
                    con.Open();
                    bool re4 = false;
                    if(string.IsNullOrEmpty(txtICode.Text.Trim())) { re4 = false; }
                    else
                    {
                        // Check 4 compares the whole trimmed text to Item_Description with '='. It
                        // matches a full description, not a fragment of one.
                        String q4 = "select Item_Description from APOS_PurchaseMaster where Item_Description=@Item_Description and Location=@Location and Firm=@Firm and Active='Y'";
                        cmd = new SqlCommand(q4, con);
                        cmd.Parameters.AddWithValue("@Item_Description", txtICode.Text.Trim());
                        cmd.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                        cmd.Parameters.AddWithValue("@Firm", firm);
                        SqlDataReader r4 = null;
                        r4 = cmd.ExecuteReader(); re4 = (r4 != null && r4.HasRows);
                    }
                    // From here on con stays closed. SqlDataAdapter.Fill opens a closed connection
                    // for the fill and closes it again afterwards, so the adapter queries below
                    // need no explicit Open.
                    con.Close();
                    // Branches run in priority order: Item_Code, BarCode, Short_Code,
                    // Item_Description. Only the first true flag is taken. Example: if "100" is
                    // the Item_Code of one item and the BarCode of another, the first item is
                    // loaded.
                    if (re1)
                    {
                        // The item master is keyed by POS_Code and Firm, not location. A code that
                        // is active in APOS_PurchaseMaster can still be missing here, which leads
                        // to the "doesn't Exist" message below.
                        String sql = "select UOM,Item_Code,Description,Open_Rate,Expiry_Date,Expire from APOS_Item_Master where Item_Code=@Item_Code and POS_Code=@POS_Code and Firm=@Firm";
                        // da, ds and dt are form fields reused by every query in this handler.
                        // Each new assignment drops the previous adapter and its results.
                        da = new SqlDataAdapter(sql, con);
                        da.SelectCommand.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                        da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        // A fresh DataSet keeps results separate. Filling an existing table of the
                        // same name would add the new rows to the old ones.
                        ds = new DataSet();
                        da.Fill(ds, "APOS_Item_Master");
                        // Only the first row is used if several match.
                        if (ds.Tables["APOS_Item_Master"].Rows.Count > 0)
                        {
                            // txtICode is rewritten with the stored code from the database row.
                            // Later queries and the rest of the form then use that value.
                            txtICode.Text = ds.Tables["APOS_Item_Master"].Rows[0]["Item_Code"].ToString();
                            txtIDescription.Text = ds.Tables["APOS_Item_Master"].Rows[0]["Description"].ToString();
                            opnrate = ds.Tables["APOS_Item_Master"].Rows[0]["Open_Rate"].ToString();
                            txtUOM.Text = ds.Tables["APOS_Item_Master"].Rows[0]["UOM"].ToString();
                            // The uom field keeps the UOM for the AUTO_UOM query further down;
                            // txtUOM only displays it.
                            uom = ds.Tables["APOS_Item_Master"].Rows[0]["UOM"].ToString();
                            // Expire must equal "Y" exactly. Any other value takes the else path,
                            // including DBNull, whose ToString is an empty string.
                            expire = ds.Tables["APOS_Item_Master"].Rows[0]["Expire"].ToString();
                            if (expire == "Y")
                            {
                                // For an expiring item, timeexpiry holds Expiry_Date as text,
                                // formatted by ToString in the current culture.
                                timeexpiry = ds.Tables["APOS_Item_Master"].Rows[0]["Expiry_Date"].ToString();
                            }
                            else
                            {
                                // For any other item, timeexpiry is one day after the form's date
                                // field. If date can't be parsed, DateTime.Parse throws
                                // FormatException, which the generic catch reports.
                                timeexpiry = DateTime.Parse(date).AddDays(1).ToString();
                            }
                            // This reads the stock and cost row at the from location. Unlike the
                            // existence checks, it has no Active filter.
                            String sql10 = "select QOH,Purchase_Cost,MRP,CessPer,Barcode from APOS_PurchaseMaster where Item_Code=@Item_Code and Location=@Location and Firm=@Firm";
                            da = new SqlDataAdapter(sql10, con);
                            da.SelectCommand.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                            da.SelectCommand.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                            da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                            ds = new DataSet();
                            da.Fill(ds, "APOS_PurchaseMaster");
                            if (ds.Tables["APOS_PurchaseMaster"].Rows.Count > 0)
                            {
                                tfqoh = Convert.ToDouble(ds.Tables["APOS_PurchaseMaster"].Rows[0]["QOH"].ToString());
                                rate = ds.Tables["APOS_PurchaseMaster"].Rows[0]["Purchase_Cost"].ToString();
                                // A null or empty MRP becomes "0", so txtMRP is never left blank
                                // after a purchase row is found.
                                if (string.IsNullOrEmpty(ds.Tables["APOS_PurchaseMaster"].Rows[0]["MRP"].ToString()))
                                {
                                    txtMRP.Text = "0";
                                }
                                else
                                {
                                    txtMRP.Text = ds.Tables["APOS_PurchaseMaster"].Rows[0]["MRP"].ToString();
                                }
                                // CessPer is parsed the same way as QOH, so a null CessPer throws
                                // instead of defaulting.
                                cessper = Convert.ToDouble(ds.Tables["APOS_PurchaseMaster"].Rows[0]["CessPer"].ToString());
                                ibarcode = ds.Tables["APOS_PurchaseMaster"].Rows[0]["Barcode"].ToString();
                            }
                            else
                            {
                                // Without a purchase row, only ibarcode and cessper fall back to
                                // empty and 0. tfqoh, rate and txtMRP are not assigned on this
                                // path.
                                ibarcode = "";
                                cessper = 0;
                            }
                            // A null or empty rate shows as "0", so the multiplication below can
                            // parse txtRate.
                            if (string.IsNullOrEmpty(rate))
                            {
                                txtRate.Text = "0";
                            }
                            else
                            {
                                txtRate.Text = rate;
                            }
                            // Amount is the rate times numericUpDown1's current value, formatted
                            // by double.ToString. Example: rate "12.5" and quantity 2 give "25".
                            // The spinner is set to 1 only in the UOM step further down, so this
                            // uses the value it held before.
                            txtAmount.Text = (Convert.ToDouble(txtRate.Text.Trim()) * Convert.ToDouble(numericUpDown1.Value)).ToString();
                            // Tax comes from the item master through a separate query with the
                            // same keys as the first one.
                            String sql9 = "select Tax from APOS_Item_Master where Item_Code=@Item_Code and POS_Code=@POS_Code and Firm=@Firm";
                            da = new SqlDataAdapter(sql9, con);
                            da.SelectCommand.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                            da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                            da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                            ds = new DataSet();
                            da.Fill(ds, "APOS_Item_Master");
                            if (ds.Tables["APOS_Item_Master"].Rows.Count > 0)
                            {
                                // The raw Tax text goes into cmbTSCode first. It stays as it is
                                // when it is empty or exactly "NT".
                                cmbTSCode.Text = ds.Tables["APOS_Item_Master"].Rows[0]["Tax"].ToString();
                                if (!string.IsNullOrEmpty(cmbTSCode.Text.Trim()) && !cmbTSCode.Text.Trim().Equals("NT"))
                                {
                                    // The pattern \d+ takes the first run of digits. Example: Tax
                                    // "GST18" gives gettax "18". A Tax with no digits gives an
                                    // empty string, leaving a bare prefix.
                                    gettax = Regex.Match(ds.Tables["APOS_Item_Master"].Rows[0]["Tax"].ToString(), @"\d+").Value;
                                    // The prefix depends on cmbSTType. Exactly "INTRA" gives
                                    // "GST"; any other text, including empty, gives "IGST".
                                    // Example: with gettax "18", INTRA yields "GST18" and anything
                                    // else yields "IGST18".
                                    if (cmbSTType.Text.Trim().Equals("INTRA"))
                                    {
                                        cmbTSCode.Text = "GST" + gettax;
                                    }
                                    else
                                    {
                                        cmbTSCode.Text = "IGST" + gettax;
                                    }
                                }
                            }
                            // Decimal places come from the AUTO_UOM row for the uom field set
                            // above.
                            String sql8 = "select Decimal_Place from AUTO_UOM where UOM_Code=@UOM_Code";
                            da = new SqlDataAdapter(sql8, con);
                            da.SelectCommand.Parameters.AddWithValue("@UOM_Code", uom);
                            ds = new DataSet();
                            da.Fill(ds, "AUTO_UOM");
                            if (ds.Tables["AUTO_UOM"].Rows.Count > 0)
                            {
                                dmplace = ds.Tables["AUTO_UOM"].Rows[0]["Decimal_Place"].ToString();
                                // Value is set to 1 before DecimalPlaces changes. The spinner then
                                // shows 1 with the UOM's precision, for example 1.000 when
                                // Decimal_Place is 3.
                                numericUpDown1.Value = 1;
                                // Convert.ToInt32 throws on an empty or non-numeric Decimal_Place.
                                // NumericUpDown rejects a count below 0 or above 99 with
                                // ArgumentOutOfRangeException. Both end in the generic catch.
                                numericUpDown1.DecimalPlaces = System.Convert.ToInt32(dmplace);
                            }
                            else
                            {
                                // Without a UOM row the quantity still resets to 1, but
                                // DecimalPlaces keeps whatever the previous item set.
                                numericUpDown1.Value = 1;
                            }
                            // The stock grid lists Location and QOH rows for this item at the from
                            // location only.
                            String sql5 = "select Location,QOH from APOS_PurchaseMaster where Item_Code=@Item_Code and Location=@Location and Firm=@Firm";
                            da = new SqlDataAdapter(sql5, con);
                            da.SelectCommand.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                            da.SelectCommand.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                            da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                            dt = new DataTable();
                            da.Fill(dt);
                            // With AutoGenerateColumns off, the grid keeps only its designed
                            // columns. The first two are renamed and bound by DataPropertyName to
                            // the query's Location and QOH. The grid must already have at least
                            // two columns, or the index throws.
                            dgvQOH.AutoGenerateColumns = false;
                            dgvQOH.Columns[0].Name = "Location";
                            dgvQOH.Columns[0].DataPropertyName = "Location";
                            dgvQOH.Columns[1].Name = "QOH";
                            dgvQOH.Columns[1].DataPropertyName = "QOH";
                            // Binding to the new DataTable replaces the previous item's rows in
                            // the grid.
                            dgvQOH.DataSource = dt;
                            // ClearSelection removes the highlight the grid puts on its first row
                            // after binding.
                            dgvQOH.ClearSelection();
                        }
                        else
                        {
                            // This is reached when the code is active in APOS_PurchaseMaster but
                            // has no APOS_Item_Master row for this POS_Code and firm. Only the
                            // code box is cleared and focused; other fields keep earlier values.
                            MessageBox.Show("Item Code doesn't Exist");
                            txtICode.Text = "";
                            txtICode.Focus();
                        }
                    }
                    else if (re2)
                    {
                        // The barcode branch turns the scanned text into its Item_Code. This query
                        // has no Active filter, unlike the existence check that led here.
                        String newsql = "select Item_Code from APOS_PurchaseMaster where BarCode=@BarCode and Location=@Location and Firm=@Firm";
                        da = new SqlDataAdapter(newsql, con);
                        da.SelectCommand.Parameters.AddWithValue("@BarCode", txtICode.Text.Trim());
                        da.SelectCommand.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        ds = new DataSet();
                        da.Fill(ds, "APOS_PurchaseMaster");
                        if (ds.Tables["APOS_PurchaseMaster"].Rows.Count > 0)
                        {
                            // Writing the resolved Item_Code into txtICode makes every later query
                            // in this branch key on the item code instead of the barcode.
                            txtICode.Text = ds.Tables["APOS_PurchaseMaster"].Rows[0]["Item_Code"].ToString();
                            String sql = "select UOM,Item_Code,Description,Open_Rate,Expiry_Date,Expire from APOS_Item_Master where Item_Code=@Item_Code and POS_Code=@POS_Code and Firm=@Firm";
                            da = new SqlDataAdapter(sql, con);
                            da.SelectCommand.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                            da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                            da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                            ds = new DataSet();
                            da.Fill(ds, "APOS_Item_Master");
                            if (ds.Tables["APOS_Item_Master"].Rows.Count > 0)
                            {
                                // Tables[0] is the same table as Tables["APOS_Item_Master"],
                                // because this DataSet was just created and filled with one result
                                // set.
                                txtICode.Text = ds.Tables[0].Rows[0]["Item_Code"].ToString();
                                txtIDescription.Text = ds.Tables[0].Rows[0]["Description"].ToString();
                                opnrate = ds.Tables[0].Rows[0]["Open_Rate"].ToString();
                                txtUOM.Text = ds.Tables[0].Rows[0]["UOM"].ToString();
                                uom = ds.Tables[0].Rows[0]["UOM"].ToString();
                                expire = ds.Tables[0].Rows[0]["Expire"].ToString();
                                if (expire == "Y")
                                {
                                    timeexpiry = ds.Tables[0].Rows[0]["Expiry_Date"].ToString();
                                }
                                else
                                {
                                    timeexpiry = DateTime.Parse(date).AddDays(1).ToString();
                                }
                                String sql7 = "select QOH,Purchase_Cost,MRP,CessPer,Barcode from APOS_PurchaseMaster where Item_Code=@Item_Code and Location=@Location and Firm=@Firm";
                                da = new SqlDataAdapter(sql7, con);
                                da.SelectCommand.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                                da.SelectCommand.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                                ds = new DataSet();
                                da.Fill(ds, "APOS_PurchaseMaster");
                                if (ds.Tables["APOS_PurchaseMaster"].Rows.Count > 0)
                                {
                                    tfqoh = Convert.ToDouble(ds.Tables["APOS_PurchaseMaster"].Rows[0]["QOH"].ToString());
                                    rate = ds.Tables["APOS_PurchaseMaster"].Rows[0]["Purchase_Cost"].ToString();
                                    if (string.IsNullOrEmpty(ds.Tables["APOS_PurchaseMaster"].Rows[0]["MRP"].ToString()))
                                    {
                                        txtMRP.Text = "0";
                                    }
                                    else
                                    {
                                        txtMRP.Text = ds.Tables["APOS_PurchaseMaster"].Rows[0]["MRP"].ToString();
                                    }
                                    cessper = Convert.ToDouble(ds.Tables["APOS_PurchaseMaster"].Rows[0]["CessPer"].ToString());
                                    ibarcode = ds.Tables["APOS_PurchaseMaster"].Rows[0]["Barcode"].ToString();
                                }
                                else
                                {
                                    ibarcode = "";
                                    cessper = 0;
                                }
                                if (string.IsNullOrEmpty(rate))
                                {
                                    txtRate.Text = "0";
                                }
                                else
                                {
                                    txtRate.Text = rate;
                                }
                                // The amount again uses the spinner's value from before this
                                // lookup, since the UOM step that sets it to 1 comes after.
                                txtAmount.Text = (Convert.ToDouble(txtRate.Text.Trim()) * Convert.ToDouble(numericUpDown1.Value)).ToString();
                                String sql6 = "select Tax from APOS_Item_Master where Item_Code=@Item_Code and POS_Code=@POS_Code and Firm=@Firm";
                                da = new SqlDataAdapter(sql6, con);
                                da.SelectCommand.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                                da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                                ds = new DataSet();
                                da.Fill(ds, "APOS_Item_Master");
                                if (ds.Tables["APOS_Item_Master"].Rows.Count > 0)
                                {
                                    cmbTSCode.Text = ds.Tables["APOS_Item_Master"].Rows[0]["Tax"].ToString();
                                    if (!string.IsNullOrEmpty(cmbTSCode.Text.Trim()) && !cmbTSCode.Text.Trim().Equals("NT"))
                                    {
                                        // The Tax value is read from the DataTable, not from
                                        // cmbTSCode. A combo box that adjusts its Text on
                                        // assignment therefore does not change what the pattern
                                        // sees.
                                        gettax = Regex.Match(ds.Tables["APOS_Item_Master"].Rows[0]["Tax"].ToString(), @"\d+").Value;
                                        if (cmbSTType.Text.Trim().Equals("INTRA"))
                                        {
                                            cmbTSCode.Text = "GST" + gettax;
                                        }
                                        else
                                        {
                                            cmbTSCode.Text = "IGST" + gettax;
                                        }
                                    }
                                }
                                String sql8 = "select Decimal_Place from AUTO_UOM where UOM_Code=@UOM_Code";
                                da = new SqlDataAdapter(sql8, con);
                                da.SelectCommand.Parameters.AddWithValue("@UOM_Code", uom);
                                ds = new DataSet();
                                da.Fill(ds, "AUTO_UOM");
                                if (ds.Tables["AUTO_UOM"].Rows.Count > 0)
                                {
                                    dmplace = ds.Tables["AUTO_UOM"].Rows[0]["Decimal_Place"].ToString();
                                    numericUpDown1.Value = 1;
                                    numericUpDown1.DecimalPlaces = System.Convert.ToInt32(dmplace);
                                }
                                else
                                {
                                    numericUpDown1.Value = 1;
                                }
                            }
                            // This grid query sits outside the item-master if block. So it runs
                            // even when APOS_Item_Master had no row, showing stock for the
                            // resolved code while the other fields keep their previous values.
                            String sql5 = "select Location,QOH from APOS_PurchaseMaster where Item_Code=@Item_Code and Location=@Location and Firm=@Firm";
                            da = new SqlDataAdapter(sql5, con);
                            da.SelectCommand.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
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
                        else
                        {
                            // Shown only when no APOS_PurchaseMaster row carries this barcode at
                            // this location and firm.
                            MessageBox.Show("Item Code doesn't Exist");
                            txtICode.Text = "";
                            txtICode.Focus();
                        }

                    }

                    else if (re3)
                    {
                        // The short-code branch resolves the Short_Code to an Item_Code in the
                        // same way the barcode branch resolves a BarCode.
                        String newsql = "select Item_Code from APOS_PurchaseMaster where Short_Code=@Short_Code and Location=@Location and Firm=@Firm";
                        da = new SqlDataAdapter(newsql, con);
                        da.SelectCommand.Parameters.AddWithValue("@Short_Code", txtICode.Text.Trim());
                        da.SelectCommand.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        ds = new DataSet();
                        da.Fill(ds, "APOS_PurchaseMaster");
                        if (ds.Tables["APOS_PurchaseMaster"].Rows.Count > 0)
                        {
                            txtICode.Text = ds.Tables["APOS_PurchaseMaster"].Rows[0]["Item_Code"].ToString();
                            String sql = "select UOM,Item_Code,Description,Open_Rate,Expiry_Date,Expire from APOS_Item_Master where Item_Code=@Item_Code and POS_Code=@POS_Code and Firm=@Firm";
                            da = new SqlDataAdapter(sql, con);
                            da.SelectCommand.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                            da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                            da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                            ds = new DataSet();
                            da.Fill(ds, "APOS_Item_Master");
                            if (ds.Tables["APOS_Item_Master"].Rows.Count > 0)
                            {
                                // txtICode is written twice in this branch: first with the code
                                // from APOS_PurchaseMaster, then with the code from
                                // APOS_Item_Master. The second value is the one every later query
                                // uses.
                                txtICode.Text = ds.Tables["APOS_Item_Master"].Rows[0]["Item_Code"].ToString();
                                txtIDescription.Text = ds.Tables["APOS_Item_Master"].Rows[0]["Description"].ToString();
                                opnrate = ds.Tables["APOS_Item_Master"].Rows[0]["Open_Rate"].ToString();
                                txtUOM.Text = ds.Tables["APOS_Item_Master"].Rows[0]["UOM"].ToString();
                                uom = ds.Tables["APOS_Item_Master"].Rows[0]["UOM"].ToString();
                                expire = ds.Tables["APOS_Item_Master"].Rows[0]["Expire"].ToString();
                                if (expire == "Y")
                                {
                                    timeexpiry = ds.Tables["APOS_Item_Master"].Rows[0]["Expiry_Date"].ToString();
                                }
                                else
                                {
                                    timeexpiry = DateTime.Parse(date).AddDays(1).ToString();
                                }
                                String sql7 = "select QOH,Purchase_Cost,MRP,CessPer,Barcode from APOS_PurchaseMaster where Item_Code=@Item_Code and Location=@Location and Firm=@Firm";
                                da = new SqlDataAdapter(sql7, con);
                                da.SelectCommand.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                                da.SelectCommand.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                                ds = new DataSet();
                                da.Fill(ds, "APOS_PurchaseMaster");
                                if (ds.Tables["APOS_PurchaseMaster"].Rows.Count > 0)
                                {
                                    tfqoh = Convert.ToDouble(ds.Tables["APOS_PurchaseMaster"].Rows[0]["QOH"].ToString());
                                    rate = ds.Tables["APOS_PurchaseMaster"].Rows[0]["Purchase_Cost"].ToString();
                                    if (string.IsNullOrEmpty(ds.Tables["APOS_PurchaseMaster"].Rows[0]["MRP"].ToString()))
                                    {
                                        txtMRP.Text = "0";
                                    }
                                    else
                                    {
                                        txtMRP.Text = ds.Tables["APOS_PurchaseMaster"].Rows[0]["MRP"].ToString();
                                    }
                                    cessper = Convert.ToDouble(ds.Tables["APOS_PurchaseMaster"].Rows[0]["CessPer"].ToString());
                                    ibarcode = ds.Tables["APOS_PurchaseMaster"].Rows[0]["Barcode"].ToString();
                                }
                                else
                                {
                                    ibarcode = "";
                                    cessper = 0;
                                }
                                if (string.IsNullOrEmpty(rate))
                                {
                                    txtRate.Text = "0";
                                }
                                else
                                {
                                    txtRate.Text = rate;
                                }
                                // When txtRate holds "0" because no cost was found, Amount is "0"
                                // whatever the quantity.
                                txtAmount.Text = (Convert.ToDouble(txtRate.Text.Trim()) * Convert.ToDouble(numericUpDown1.Value)).ToString();
                                String sql6 = "select Tax from APOS_Item_Master where Item_Code=@Item_Code and POS_Code=@POS_Code and Firm=@Firm";
                                da = new SqlDataAdapter(sql6, con);
                                da.SelectCommand.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                                da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                                ds = new DataSet();
                                da.Fill(ds, "APOS_Item_Master");
                                if (ds.Tables["APOS_Item_Master"].Rows.Count > 0)
                                {
                                    cmbTSCode.Text = ds.Tables["APOS_Item_Master"].Rows[0]["Tax"].ToString();
                                    if (!string.IsNullOrEmpty(cmbTSCode.Text.Trim()) && !cmbTSCode.Text.Trim().Equals("NT"))
                                    {
                                        // Example: Tax "IGST5" gives gettax "5". Since the prefix
                                        // is rebuilt from cmbSTType, it becomes "GST5" when the
                                        // state type is INTRA.
                                        gettax = Regex.Match(ds.Tables["APOS_Item_Master"].Rows[0]["Tax"].ToString(), @"\d+").Value;
                                        if (cmbSTType.Text.Trim().Equals("INTRA"))
                                        {
                                            cmbTSCode.Text = "GST" + gettax;
                                        }
                                        else
                                        {
                                            cmbTSCode.Text = "IGST" + gettax;
                                        }
                                    }
                                }
                                String sql8 = "select Decimal_Place from AUTO_UOM where UOM_Code=@UOM_Code";
                                da = new SqlDataAdapter(sql8, con);
                                da.SelectCommand.Parameters.AddWithValue("@UOM_Code", uom);
                                ds = new DataSet();
                                da.Fill(ds, "AUTO_UOM");
                                if (ds.Tables["AUTO_UOM"].Rows.Count > 0)
                                {
                                    dmplace = ds.Tables["AUTO_UOM"].Rows[0]["Decimal_Place"].ToString();
                                    numericUpDown1.Value = 1;
                                    // Example: Decimal_Place "0" makes the spinner accept and show
                                    // whole numbers only, so the reset quantity displays as 1.
                                    numericUpDown1.DecimalPlaces = System.Convert.ToInt32(dmplace);
                                }
                                else
                                {
                                    numericUpDown1.Value = 1;
                                }
                            }
                           
                            // The grid for the short-code item is filled whether or not the
                            // item-master block above ran. It depends only on the resolved code
                            // and the from location.
                            String sql5 = "select Location,QOH from APOS_PurchaseMaster where Item_Code=@Item_Code and Location=@Location and Firm=@Firm";
                            da = new SqlDataAdapter(sql5, con);
                            da.SelectCommand.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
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
                        else
                        {
                            // Reached when the resolving query finds no row for this Short_Code at
                            // the location and firm.
                            MessageBox.Show("Item Code doesn't Exist");
                            txtICode.Text = "";
                            txtICode.Focus();
                        }

                    }
                    else if (re4)
                    {
                        // The description branch resolves an exact description to an Item_Code. If
                        // several items share the description at this location, the first row Fill
                        // returns is used, and the query sets no order.
                        String newsql = "select Item_Code from APOS_PurchaseMaster where Item_Description=@Item_Description and Location=@Location and Firm=@Firm";
                        da = new SqlDataAdapter(newsql, con);
                        da.SelectCommand.Parameters.AddWithValue("@Item_Description", txtICode.Text.Trim());
                        da.SelectCommand.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        ds = new DataSet();
                        da.Fill(ds, "APOS_PurchaseMaster");
                        if (ds.Tables["APOS_PurchaseMaster"].Rows.Count > 0)
                        {
                            txtICode.Text = ds.Tables["APOS_PurchaseMaster"].Rows[0]["Item_Code"].ToString();
                            String sql = "select UOM,Item_Code,Description,Open_Rate,Expiry_Date,Expire from APOS_Item_Master where Item_Code=@Item_Code and POS_Code=@POS_Code and Firm=@Firm";
                            da = new SqlDataAdapter(sql, con);
                            da.SelectCommand.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                            da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                            da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                            ds = new DataSet();
                            da.Fill(ds, "APOS_Item_Master");
                            if (ds.Tables["APOS_Item_Master"].Rows.Count > 0)
                            {
                                // From here txtICode shows the item code, not the description the
                                // user typed.
                                txtICode.Text = ds.Tables["APOS_Item_Master"].Rows[0]["Item_Code"].ToString();
                                txtIDescription.Text = ds.Tables["APOS_Item_Master"].Rows[0]["Description"].ToString();
                                opnrate = ds.Tables["APOS_Item_Master"].Rows[0]["Open_Rate"].ToString();
                                txtUOM.Text = ds.Tables["APOS_Item_Master"].Rows[0]["UOM"].ToString();
                                uom = ds.Tables["APOS_Item_Master"].Rows[0]["UOM"].ToString();
                                expire = ds.Tables["APOS_Item_Master"].Rows[0]["Expire"].ToString();
                                if (expire == "Y")
                                {
                                    timeexpiry = ds.Tables["APOS_Item_Master"].Rows[0]["Expiry_Date"].ToString();
                                }
                                else
                                {
                                    timeexpiry = DateTime.Parse(date).AddDays(1).ToString();
                                }
                                String sql7 = "select QOH,Purchase_Cost,MRP,CessPer,Barcode from APOS_PurchaseMaster where Item_Code=@Item_Code and Location=@Location and Firm=@Firm";
                                da = new SqlDataAdapter(sql7, con);
                                da.SelectCommand.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                                da.SelectCommand.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                                ds = new DataSet();
                                da.Fill(ds, "APOS_PurchaseMaster");
                                if (ds.Tables["APOS_PurchaseMaster"].Rows.Count > 0)
                                {
                                    tfqoh = Convert.ToDouble(ds.Tables["APOS_PurchaseMaster"].Rows[0]["QOH"].ToString());
                                    rate = ds.Tables["APOS_PurchaseMaster"].Rows[0]["Purchase_Cost"].ToString();
                                    if (string.IsNullOrEmpty(ds.Tables["APOS_PurchaseMaster"].Rows[0]["MRP"].ToString()))
                                    {
                                        txtMRP.Text = "0";
                                    }
                                    else
                                    {
                                        txtMRP.Text = ds.Tables["APOS_PurchaseMaster"].Rows[0]["MRP"].ToString();
                                    }
                                    cessper = Convert.ToDouble(ds.Tables["APOS_PurchaseMaster"].Rows[0]["CessPer"].ToString());
                                    ibarcode = ds.Tables["APOS_PurchaseMaster"].Rows[0]["Barcode"].ToString();
                                }
                                else
                                {
                                    ibarcode = "";
                                    cessper = 0;
                                }
                                if (string.IsNullOrEmpty(rate))
                                {
                                    txtRate.Text = "0";
                                }
                                else
                                {
                                    txtRate.Text = rate;
                                }
                                // Example: rate "40" with a spinner value of 1.5 gives "60".
                                txtAmount.Text = (Convert.ToDouble(txtRate.Text.Trim()) * Convert.ToDouble(numericUpDown1.Value)).ToString();
                                String sql6 = "select Tax from APOS_Item_Master where Item_Code=@Item_Code and POS_Code=@POS_Code and Firm=@Firm";
                                da = new SqlDataAdapter(sql6, con);
                                da.SelectCommand.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                                da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                                ds = new DataSet();
                                da.Fill(ds, "APOS_Item_Master");
                                if (ds.Tables["APOS_Item_Master"].Rows.Count > 0)
                                {
                                    cmbTSCode.Text = ds.Tables["APOS_Item_Master"].Rows[0]["Tax"].ToString();
                                    if (!string.IsNullOrEmpty(cmbTSCode.Text.Trim()) && !cmbTSCode.Text.Trim().Equals("NT"))
                                    {
                                        // Example: a Tax of "18%" still yields "18", because only
                                        // the first digit run is kept.
                                        gettax = Regex.Match(ds.Tables["APOS_Item_Master"].Rows[0]["Tax"].ToString(), @"\d+").Value;
                                        if (cmbSTType.Text.Trim().Equals("INTRA"))
                                        {
                                            cmbTSCode.Text = "GST" + gettax;
                                        }
                                        else
                                        {
                                            cmbTSCode.Text = "IGST" + gettax;
                                        }
                                    }
                                }
                                String sql8 = "select Decimal_Place from AUTO_UOM where UOM_Code=@UOM_Code";
                                da = new SqlDataAdapter(sql8, con);
                                da.SelectCommand.Parameters.AddWithValue("@UOM_Code", uom);
                                ds = new DataSet();
                                da.Fill(ds, "AUTO_UOM");
                                if (ds.Tables["AUTO_UOM"].Rows.Count > 0)
                                {
                                    // dmplace is a form field, so the last decimal-place setting
                                    // read here stays available to other code in the class.
                                    dmplace = ds.Tables["AUTO_UOM"].Rows[0]["Decimal_Place"].ToString();
                                    numericUpDown1.Value = 1;
                                    numericUpDown1.DecimalPlaces = System.Convert.ToInt32(dmplace);
                                }
                                else
                                {
                                    numericUpDown1.Value = 1;
                                }
                            }
                            // The stock grid for the described item uses the resolved code from
                            // txtICode, not the description.
                            String sql5 = "select Location,QOH from APOS_PurchaseMaster where Item_Code=@Item_Code and Location=@Location and Firm=@Firm";
                            da = new SqlDataAdapter(sql5, con);
                            da.SelectCommand.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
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
                        }
                        else
                        {
                            // Reached when the description resolves to no APOS_PurchaseMaster row
                            // for this location and firm.
                            MessageBox.Show("Item Code doesn't Exist");
                            txtICode.Text = "";
                            txtICode.Focus();
                        }

                    }

                    else if (!re1)
                    {
                        if (!string.IsNullOrEmpty(txtICode.Text.Trim()))
                        {
                            // For unmatched text, the item fields go back to defaults so nothing
                            // from a previous item stays on screen. Code, description and UOM are
                            // emptied, rate, MRP and amount become "0", the quantity becomes 1,
                            // ibarcode is cleared, and focus returns to the code box.
                            MessageBox.Show("Item Code Not found");
                            txtICode.Text = "";
                            txtIDescription.Text = "";
                            txtRate.Text = "0";
                            txtMRP.Text = "0";
                            txtUOM.Text = "";
                            txtAmount.Text = "0";
                            ibarcode = "";
                            numericUpDown1.Value = 1;
                            txtICode.Focus();
                        }
                    }
                }
            }
            catch (SqlException sqex)
            {
                // Shows the database error message in an error box. Processing stops at the query
                // that failed.
                MessageBox.Show(sqex.Message, "Error 4697", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                // Catches every other exception: parse failures, an out-of-range DecimalPlaces, or
                // InvalidOperationException from opening con while it is already open.
                MessageBox.Show(ex.Message, "Error 4701", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on every exit, including the guard path where con was never opened.
                // SqlConnection.Close on a closed connection does not throw.
                con.Close();
            }
        }
    }
}
