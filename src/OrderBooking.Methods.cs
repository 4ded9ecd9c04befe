/*
 * Handles keyboard entry on the order booking form through one KeyDown handler that first checks
 * which control has focus. Return in txtCode matches the text against APOS_Item_Master as an item
 * code, then a barcode, short code, description and EAN code, and replaces the text with the
 * matched Item_Code. It opens MRPLIST when APOS_TempRate has more than one row for the item, and
 * moves focus to txtRate or numericUpDown3 based on the Open_Rate flag. Return in txtMRP reads the
 * APOS_TempRate rates for that item and MRP, opens RATELIST as a modal dialog when a second or
 * third rate is set, and otherwise runs the item lookups again. In other controls Return moves to
 * the next control, or clicks button5 when OpenCount is "True", and Escape asks whether to close
 * the form. Every query uses the form fields con, cmd, da and ds, and con is closed after each
 * query so the next query can open it again.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace POS
{
    public partial class OrderBooking
    {
        /// <summary>
        /// Runs for each KeyDown the form receives and branches once, on the control that has focus
        /// when the key arrives: txtCode, then txtMRP, then the OpenCount "True" mode, then the
        /// default mode. Only one of those four arms runs for a key. The Escape test at the end
        /// sits outside that chain, so Escape is handled whatever has focus. Queries write into the
        /// shared fields cmd, da, ds and crate, so after a call they hold whatever the last lookup
        /// left there.
        /// </summary>
        private void Order_Booking_KeyDown(object sender, KeyEventArgs e)
        {
            // getposcode is refreshed from the POS combo on every key, so the queries in this call
            // that use it filter on the POS code shown at that moment. The text is trimmed, so "
            // P1 " and "P1" query the same POS. The queries that read cmbPOS.Text.Trim() directly
            // get the same value within this call.
            getposcode = cmbPOS.Text.Trim();
            // Focus is read before anything in the handler moves it, so a Return that sends focus
            // elsewhere inside this arm does not make a second arm run for the same key.
            if (txtCode.Focused)
            {
                // Only Return resolves the entry here. F1, tested further down, opens the item
                // list, and every other key falls through to the Escape test at the end.
                if (e.KeyCode == Keys.Return)
                {
                    // A blank entry is empty text or spaces only, since the text is trimmed. For a
                    // blank entry focus jumps to btnSave without any query, and the Return is not
                    // suppressed.
                    if (string.IsNullOrEmpty(txtCode.Text.Trim()))
                    {
                        // Moving focus to btnSave does not click it; only the focus changes.
                        btnSave.Focus();
                    }
                    else
                    {
                        // SuppressKeyPress marks the Return as handled and stops its KeyPress from
                        // reaching txtCode, so the box never receives the Enter character while
                        // the lookups below run.
                        e.SuppressKeyPress = true;

                        if (string.IsNullOrEmpty(txtCode.Text.Trim()))
                        {
                            txtCode.Focus();
                            return;
                        }

                        // Validating Code if Code is Present
                        con.Open();
                        // All five presence flags are set the same way: false for blank text,
                        // otherwise true exactly when the query returns at least one row. The
                        // order in which they are checked does not matter; the priority comes from
                        // the if/else-if chain after the last check.
                        bool icode = false;
                        if (string.IsNullOrEmpty(txtCode.Text.Trim()))
                        {
                            icode = false;
                        }
                        else
                        {
                            // Exact match on Item_Code within the current POS and firm. The
                            // trimmed text is bound as a parameter value, so quotes or other
                            // characters in it stay part of the value and never become part of the
                            // SQL text.
                            string query = "select Item_Code from APOS_Item_Master where Item_Code=@Item_Code and POS_Code=@POS_Code and Firm=@Firm ";
                            cmd = new SqlCommand(query, con);
                            cmd.Parameters.AddWithValue("@Item_Code", txtCode.Text.Trim());
                            cmd.Parameters.AddWithValue("@POS_Code", getposcode);
                            cmd.Parameters.AddWithValue("@Firm", firm);
                            SqlDataReader reader = null;
                            // Only the presence of a row matters, so Read is never called on the
                            // reader; HasRows gives the answer without consuming a row.
                            reader = cmd.ExecuteReader();
                            // The reader is not closed here. It stays open on con until the
                            // con.Close below ends it.
                            icode = reader != null && reader.HasRows;
                        }
                        // Closing and reopening con releases the open reader. A SqlConnection
                        // without multiple active result sets throws if a new command is run while
                        // a reader is still open on it, so every check needs this reset before the
                        // next ExecuteReader.
                        con.Close();
                        // Reopened straight away for the barcode check that follows.
                        con.Open();

                        // check BarCode is present
                        bool barcode;
                        if (string.IsNullOrEmpty(txtCode.Text.Trim()))
                        {
                            barcode = false;
                        }
                        else
                        {
                            // Same presence test against the BarCode column, still limited to this
                            // POS and firm. One entry can match both here and as an item code;
                            // both flags are kept and the chain below picks one.
                            string query = "select BarCode from APOS_Item_Master where BarCode=@BarCode and POS_Code=@POS_Code and Firm=@Firm";
                            cmd = new SqlCommand(query, con);
                            cmd.Parameters.AddWithValue("@BarCode", txtCode.Text.Trim());
                            cmd.Parameters.AddWithValue("@POS_Code", getposcode);
                            cmd.Parameters.AddWithValue("@Firm", firm);
                            SqlDataReader reader = null;
                            // As with the item code, HasRows alone sets the flag; the BarCode
                            // value in the row is never read.
                            reader = cmd.ExecuteReader();
                            barcode = reader != null && reader.HasRows;
                        }
                        // Same reset: the barcode reader has to end before the short-code command
                        // can run on con.
                        con.Close();
                        con.Open();

                        // check short code is present
                        bool shortcode;
                        if (string.IsNullOrEmpty(txtCode.Text.Trim()))
                        {
                            shortcode = false;
                        }
                        else
                        {
                            // The whole trimmed entry must equal the stored Short_Code; "=" does
                            // no prefix matching, so typing "SU" does not find an item whose short
                            // code is "SUG".
                            string query = "Select Short_Code from APOS_Item_Master where Short_Code=@Short_Code and POS_Code=@POS_Code and Firm=@Firm";
                            cmd = new SqlCommand(query, con);
                            cmd.Parameters.AddWithValue("@Short_Code", txtCode.Text.Trim());
                            cmd.Parameters.AddWithValue("@POS_Code", getposcode);
                            cmd.Parameters.AddWithValue("@Firm", firm);
                            SqlDataReader reader = null;
                            reader = cmd.ExecuteReader();
                            shortcode = reader != null && reader.HasRows;
                        }
                        con.Close();
                        con.Open();

                        // check Particular/Formula is present
                        bool particular;
                        if (string.IsNullOrEmpty(txtCode.Text.Trim()))
                        {
                            particular = false;
                        }
                        else
                        {
                            // The entry is compared with the full Description text, so typing part
                            // of a name does not match. It must equal the stored description under
                            // the database's own comparison rules.
                            string query = "Select Description from APOS_Item_Master where Description=@Description and POS_Code=@POS_Code and Firm=@Firm";
                            cmd = new SqlCommand(query, con);
                            cmd.Parameters.AddWithValue("@Description", txtCode.Text.Trim());
                            cmd.Parameters.AddWithValue("@POS_Code", getposcode);
                            cmd.Parameters.AddWithValue("@Firm", firm);
                            SqlDataReader reader = null;
                            reader = cmd.ExecuteReader();
                            particular = reader != null && reader.HasRows;
                        }
                        con.Close();
                        con.Open();

                        // check EAN/UPC Code is present
                        bool eancode;
                        if (string.IsNullOrEmpty(txtCode.Text.Trim()))
                        {
                            eancode = false;
                        }
                        else
                        {
                            // EAN/UPC check against EANCode. It is the last and lowest-priority
                            // way the entry can name an item.
                            string query = "Select EANCode from APOS_Item_Master where EANCode=@EANCode and POS_Code=@POS_Code and Firm=@Firm";
                            cmd = new SqlCommand(query, con);
                            cmd.Parameters.AddWithValue("@EANCode", txtCode.Text.Trim());
                            cmd.Parameters.AddWithValue("@POS_Code", getposcode);
                            cmd.Parameters.AddWithValue("@Firm", firm);
                            SqlDataReader reader = null;
                            reader = cmd.ExecuteReader();
                            eancode = reader != null && reader.HasRows;
                        }
                        // con is closed at this point. Each branch below either opens it only
                        // around its own statements or leaves it to SqlDataAdapter.Fill, which
                        // opens a closed connection and closes it again itself.
                        con.Close();
                        // The entry is resolved by the first flag that is true: item code,
                        // barcode, short code, description, then EAN code. If "100" is the
                        // Item_Code of one item and the BarCode of another, the item-code branch
                        // wins and the barcode item is never considered.
                        if (icode)
                        {
                            // Checking TempRate Having 2+ row of data
                            string query2 = "select Count(*) from APOS_TempRate where Item_Code=@Item_Code  and Location=@Location and Firm=@Firm";
                            // Counts APOS_TempRate rows for the item at the default location
                            // defloc and this firm. In this branch txtCode already holds an item
                            // code, so the count can use the text as typed.
                            cmd = new SqlCommand(query2, con);
                            cmd.Parameters.AddWithValue("@Item_Code", txtCode.Text.Trim());
                            cmd.Parameters.AddWithValue("@Location", defloc);
                            cmd.Parameters.AddWithValue("@Firm", firm);
                            con.Open();
                            // Count(*) comes back as a SQL int, which unboxes to int directly. con
                            // is opened only for this scalar and closed right after it.
                            var count = (int)cmd.ExecuteScalar();
                            con.Close();
                            // Only a count above one opens the list. A count of 2 or 3 shows
                            // MRPLIST; a count of 0 or 1 skips it, and the Open_Rate flag below
                            // alone decides where focus goes.
                            if (count > 1)
                            {
                                // MRP CALL
                                var m = new MRPLIST(this);
                                // passing data through inter forms connectivity
                                new delPassMRP(m.DATA).Invoke(txtCode, getposcode, defloc, firm, session, ratetext);
                                // Setting Owner keeps MRPLIST in front of this form and ties it to
                                // this form's minimise and close.
                                m.Owner = this;
                                // Show is non-modal, so the handler carries on at once, and the
                                // focus moves below happen while MRPLIST is still open.
                                m.Show();
                            }


                            // Reads the item's Open_Rate flag. con is closed here, so Fill opens
                            // it for this query and closes it again.
                            string query = "select Open_Rate from APOS_Item_Master where Item_Code=@Item_Code and POS_Code=@POS_Code and Firm=@Firm";
                            da = new SqlDataAdapter(query, con);
                            da.SelectCommand.Parameters.AddWithValue("@Item_Code", txtCode.Text.Trim());
                            // Uses cmbPOS.Text.Trim() where the flag checks used getposcode; both
                            // come from the same combo text within this call.
                            da.SelectCommand.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                            da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                            ds = new DataSet();
                            da.Fill(ds);
                            // Fill creates the result table even when no row matches, so Tables[0]
                            // always exists here. An empty table falls back to "N".
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                // crate keeps the flag as text. A database null becomes an empty
                                // string through ToString, which is not "Y", so that item takes
                                // the numericUpDown3 path.
                                crate = ds.Tables[0].Rows[0]["Open_Rate"].ToString();
                            }
                            else
                            {
                                crate = "N";
                            }

                            // Both arms of this OpenCount test make the same choice: crate "Y"
                            // focuses txtRate, and any other value focuses numericUpDown3, whether
                            // OpenCount is "True" or not.
                            if (OpenCount == "True")
                            {
                                if (crate == "Y")
                                {
                                    txtRate.Focus();
                                }
                                else
                                {
                                    numericUpDown3.Focus();
                                    // Selecting the whole value lets the next typed digits replace
                                    // it. With Value 1 the text "1" has length 1, so one character
                                    // is selected; with Value 12, two characters.
                                    numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                                }
                            }
                            else if (crate == "Y")
                            {
                                txtRate.Focus();
                            }
                            else
                            {
                                numericUpDown3.Focus();
                                // Same select-all as the OpenCount "True" arm, so a newly typed
                                // number overwrites the current one.
                                numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                            }
                        }
                        else if (barcode)
                        {
                            // An entry that matched as a barcode is turned into the item it
                            // belongs to: one query returns both Item_Code and Open_Rate for that
                            // barcode in this POS and firm.
                            string query = "select Item_Code,Open_Rate from APOS_Item_Master where BarCode=@BarCode and POS_Code=@POS_Code and Firm=@Firm";
                            da = new SqlDataAdapter(query, con);
                            da.SelectCommand.Parameters.AddWithValue("@BarCode", txtCode.Text.Trim());
                            da.SelectCommand.Parameters.AddWithValue("@POS_Code", getposcode);
                            da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                            ds = new DataSet();
                            // Here con is opened explicitly around Fill. Fill leaves an already
                            // open connection open, so the Close after it returns con to the
                            // closed state that the count query's own Open needs; opening an open
                            // connection throws.
                            con.Open();
                            da.Fill(ds);
                            con.Close();
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                crate = ds.Tables[0].Rows[0]["Open_Rate"].ToString();
                                // txtCode is overwritten with the Item_Code before the TempRate
                                // count below, and that order matters because the count matches on
                                // Item_Code. If several items share the barcode, row 0 is used,
                                // and with no ORDER BY the server decides which row comes first.
                                txtCode.Text = ds.Tables[0].Rows[0]["Item_Code"].ToString();
                            }
                            else
                            {
                                // Reached only if this query returns no row although the presence
                                // check found one. crate becomes "N", and txtCode keeps the
                                // scanned text, which the count below then uses as it is.
                                crate = "N";
                            }

                            // Checking TempRate Having 2+ row of data
                            string query2 = "select Count(*) from APOS_TempRate where Item_Code=@Item_Code  and Location=@Location and Firm=@Firm";
                            // Same TempRate count as in the item-code branch, now keyed on the
                            // item code written into txtCode. Example: barcode "B-55" belongs to
                            // item "I-7", so the count looks for "I-7".
                            cmd = new SqlCommand(query2, con);
                            cmd.Parameters.AddWithValue("@Item_Code", txtCode.Text.Trim());
                            cmd.Parameters.AddWithValue("@Location", defloc);
                            cmd.Parameters.AddWithValue("@Firm", firm);
                            con.Open();
                            // con is closed again after the count, so later code can open it
                            // freely.
                            var count = (int)cmd.ExecuteScalar();
                            con.Close();
                            // With more than one TempRate row the MRP list opens, non-modally,
                            // before the focus choice below.
                            if (count > 1)
                            {
                                // MRP CALL
                                var m = new MRPLIST(this);
                                // passing data through inter forms connectivity
                                new delPassMRP(m.DATA).Invoke(txtCode, getposcode, defloc, firm, session, ratetext);
                                m.Owner = this;
                                // As in the item-code branch, the handler does not wait for
                                // MRPLIST to close.
                                m.Show();
                            }


                            // Same focus rule as the item-code branch: crate decides, and
                            // OpenCount does not change the result.
                            if (OpenCount == "True")
                            {
                                if (crate == "Y")
                                {
                                    txtRate.Focus();
                                }
                                else
                                {
                                    numericUpDown3.Focus();
                                    numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                                }
                            }
                            else if (crate == "Y")
                            {
                                txtRate.Focus();
                            }
                            else
                            {
                                numericUpDown3.Focus();
                                numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                            }
                        }
                        else if (shortcode)
                        {
                            // A short-code match resolves to Item_Code and Open_Rate the same way
                            // the barcode branch does, with the short code as the key.
                            string query = "select Item_Code,Open_Rate from APOS_Item_Master where Short_Code=@Short_Code and POS_Code=@POS_Code and Firm=@Firm";
                            da = new SqlDataAdapter(query, con);
                            da.SelectCommand.Parameters.AddWithValue("@Short_Code", txtCode.Text.Trim());
                            da.SelectCommand.Parameters.AddWithValue("@POS_Code", getposcode);
                            da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                            ds = new DataSet();
                            // Opened and closed around Fill so the count query below can open con
                            // itself without finding it already open.
                            con.Open();
                            da.Fill(ds);
                            con.Close();
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                crate = ds.Tables[0].Rows[0]["Open_Rate"].ToString();
                                // Rewriting txtCode shows the item code in place of the typed
                                // short code, and the count below searches TempRate by that code.
                                txtCode.Text = ds.Tables[0].Rows[0]["Item_Code"].ToString();
                            }
                            else
                            {
                                // If no row comes back, the short code stays in txtCode, crate
                                // becomes "N", and focus goes to numericUpDown3.
                                crate = "N";
                            }

                            // Checking TempRate Having 2+ row of data
                            string query2 = "select Count(*) from APOS_TempRate where Item_Code=@Item_Code  and Location=@Location and Firm=@Firm";
                            // Counts TempRate rows by the resolved Item_Code at defloc and this
                            // firm.
                            cmd = new SqlCommand(query2, con);
                            cmd.Parameters.AddWithValue("@Item_Code", txtCode.Text.Trim());
                            cmd.Parameters.AddWithValue("@Location", defloc);
                            cmd.Parameters.AddWithValue("@Firm", firm);
                            con.Open();
                            // The int unboxing holds because Count(*) always returns exactly one
                            // int value, 0 when nothing matches.
                            var count = (int)cmd.ExecuteScalar();
                            con.Close();
                            // Example: two TempRate rows give count 2 and open MRPLIST; one row
                            // opens nothing.
                            if (count > 1)
                            {
                                // MRP CALL
                                var m = new MRPLIST(this);
                                // passing data through inter forms connectivity
                                new delPassMRP(m.DATA).Invoke(txtCode, getposcode, defloc, firm, session, ratetext);
                                m.Owner = this;
                                // Non-modal again, so focus is still set below while the list is
                                // open.
                                m.Show();
                            }

                            // Focus follows crate just as in the earlier branches.
                            if (OpenCount == "True")
                            {
                                if (crate == "Y")
                                {
                                    txtRate.Focus();
                                }
                                else
                                {
                                    numericUpDown3.Focus();
                                    numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                                }
                            }
                            else if (crate == "Y")
                            {
                                txtRate.Focus();
                            }
                            else
                            {
                                numericUpDown3.Focus();
                                numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                            }
                        }
                        else if (particular)
                        {
                            // A description match resolves the item the same way. If two items
                            // share the exact description, the first row returned is used.
                            string query = "select Item_Code,Open_Rate from APOS_Item_Master where Description=@Description and POS_Code=@POS_Code and Firm=@Firm";
                            da = new SqlDataAdapter(query, con);
                            da.SelectCommand.Parameters.AddWithValue("@Description", txtCode.Text.Trim());
                            da.SelectCommand.Parameters.AddWithValue("@POS_Code", getposcode);
                            da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                            ds = new DataSet();
                            // con is opened and closed around Fill, in the same pattern as the
                            // barcode and short-code branches.
                            con.Open();
                            da.Fill(ds);
                            con.Close();
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                crate = ds.Tables[0].Rows[0]["Open_Rate"].ToString();
                                // From here on txtCode holds the Item_Code, not the description
                                // that was typed.
                                txtCode.Text = ds.Tables[0].Rows[0]["Item_Code"].ToString();
                            }
                            else
                            {
                                // No row: crate "N", and the typed description stays in txtCode.
                                crate = "N";
                            }

                            // Checking TempRate Having 2+ row of data
                            string query2 = "select Count(*) from APOS_TempRate where Item_Code=@Item_Code  and Location=@Location and Firm=@Firm";
                            // TempRate count keyed on the resolved item code.
                            cmd = new SqlCommand(query2, con);
                            cmd.Parameters.AddWithValue("@Item_Code", txtCode.Text.Trim());
                            cmd.Parameters.AddWithValue("@Location", defloc);
                            cmd.Parameters.AddWithValue("@Firm", firm);
                            con.Open();
                            var count = (int)cmd.ExecuteScalar();
                            con.Close();
                            // More than one row opens MRPLIST before focus is chosen.
                            if (count > 1)
                            {
                                // MRP CALL
                                var m = new MRPLIST(this);
                                // passing data through inter forms connectivity
                                new delPassMRP(m.DATA).Invoke(txtCode, getposcode, defloc, firm, session, ratetext);
                                m.Owner = this;
                                m.Show();
                            }

                            // crate "Y" focuses txtRate, otherwise numericUpDown3, whatever
                            // OpenCount is.
                            if (OpenCount == "True")
                            {
                                if (crate == "Y")
                                {
                                    txtRate.Focus();
                                }
                                else
                                {
                                    numericUpDown3.Focus();
                                    numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                                }
                            }
                            else if (crate == "Y")
                            {
                                txtRate.Focus();
                            }
                            else
                            {
                                numericUpDown3.Focus();
                                numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                            }
                        }
                        else if (eancode)
                        {
                            // Last fallback: the entry matched only as an EAN code, so the item
                            // and its Open_Rate are fetched by EANCode.
                            string query = "select Item_Code,Open_Rate from APOS_Item_Master where EANCode=@EANCode and POS_Code=@POS_Code and Firm=@Firm";
                            da = new SqlDataAdapter(query, con);
                            da.SelectCommand.Parameters.AddWithValue("@EANCode", txtCode.Text.Trim());
                            da.SelectCommand.Parameters.AddWithValue("@POS_Code", getposcode);
                            da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                            ds = new DataSet();
                            // Explicit open and close around Fill, so the count below starts with
                            // con closed.
                            con.Open();
                            da.Fill(ds);
                            con.Close();
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                crate = ds.Tables[0].Rows[0]["Open_Rate"].ToString();
                                // txtCode takes the Item_Code from the first row for this EAN code
                                // in the current POS and firm.
                                txtCode.Text = ds.Tables[0].Rows[0]["Item_Code"].ToString();
                            }
                            else
                            {
                                // No row leaves the EAN text in txtCode and crate at "N".
                                crate = "N";
                            }

                            // Checking TempRate Having 2+ row of data
                            string query2 = "select Count(*) from APOS_TempRate where Item_Code=@Item_Code  and Location=@Location and Firm=@Firm";
                            // Same count of TempRate rows by item, location and firm as the other
                            // branches.
                            cmd = new SqlCommand(query2, con);
                            cmd.Parameters.AddWithValue("@Item_Code", txtCode.Text.Trim());
                            cmd.Parameters.AddWithValue("@Location", defloc);
                            cmd.Parameters.AddWithValue("@Firm", firm);
                            con.Open();
                            var count = (int)cmd.ExecuteScalar();
                            con.Close();
                            // Count above one shows MRPLIST; focus is still set afterwards below.
                            if (count > 1)
                            {
                                // MRP CALL
                                var m = new MRPLIST(this);
                                // passing data through inter forms connectivity
                                new delPassMRP(m.DATA).Invoke(txtCode, getposcode, defloc, firm, session, ratetext);
                                m.Owner = this;
                                m.Show();
                            }

                            // Same focus decision as the four branches above.
                            if (OpenCount == "True")
                            {
                                if (crate == "Y")
                                {
                                    txtRate.Focus();
                                }
                                else
                                {
                                    numericUpDown3.Focus();
                                    numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                                }
                            }
                            else if (crate == "Y")
                            {
                                txtRate.Focus();
                            }
                            else
                            {
                                numericUpDown3.Focus();
                                numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                            }
                        }

                        // If Not have Both Code then
                        else if (!icode)
                        {
                            // No lookup matched. The message box blocks until it is dismissed,
                            // then txtCode is emptied so the next entry starts clean; focus is not
                            // moved, so it stays in txtCode.
                            MessageBox.Show("Item Code not Found");
                            // Clearing the box means the next Return on an empty txtCode goes to
                            // btnSave unless something is typed first.
                            txtCode.Text = "";
                        }
                        else if (!barcode)
                        {
                            MessageBox.Show("BarCode not Found");
                            txtCode.Text = "";
                        }
                        else if (!shortcode)
                        {
                            MessageBox.Show("Short Code not Found");
                            txtCode.Text = "";
                        }
                        else if (!particular)
                        {
                            MessageBox.Show("Particular not Found");
                            txtCode.Text = "";
                        }
                        else if (!eancode)
                        {
                            MessageBox.Show("EAN Code not Found");
                            txtCode.Text = "";
                        }
                    }
                }

                // When Code txt has Focused Then Open Item Code List

                if (e.KeyCode == Keys.F1)
                {
                    // code to open list of code

                    tooltip.Hide(txtCode);
                    // str is a form field set to the kind of list wanted. It and cmbPOS are handed
                    // to ListofUser through its TXTData method.
                    str = "Item Code";
                    // ListofUser is given this form through its constructor.
                    var i = new ListofUser(this);
                    // passing data through inter forms connectivity
                    new delPassData(i.TXTData).Invoke(str, cmbPOS);
                    i.Owner = this;
                    // Owned and shown non-modally, so this form stays usable while the list is
                    // open. F1 is tested separately from Return, so it opens the list whatever is
                    // typed in txtCode.
                    i.Show();
                }
            }
            else if (txtMRP.Focused)
            {
                // Return in the MRP box checks the item's rates at this MRP before focus moves on.
                if (e.KeyCode == Keys.Return)
                {
                    // Looks up the three rate columns for the item at the typed MRP, default
                    // location and firm. The trimmed txtMRP text is bound as the MRP value, and
                    // txtCode is expected to hold the item code by now.
                    string query = "select Rate_F,Rate_S,Rate_T from APOS_TempRate where MRP=@MRP and Location=@Location and Firm=@Firm and Item_Code=@Item_Code";
                    da = new SqlDataAdapter(query, con);
                    da.SelectCommand.Parameters.AddWithValue("@Item_Code", txtCode.Text.Trim());
                    da.SelectCommand.Parameters.AddWithValue("@MRP", txtMRP.Text.Trim());
                    da.SelectCommand.Parameters.AddWithValue("@Location", defloc);
                    da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                    ds = new DataSet();
                    // con is closed when this arm starts, so Fill opens and closes it itself.
                    da.Fill(ds);
                    // If no TempRate row matches, the rate list is skipped and the outer else goes
                    // straight to the item lookups.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Only row 0 is examined, and the test compares the text of Rate_S and
                        // Rate_T with "0". Rate_S "0" with Rate_T "0" skips the list, while Rate_S
                        // "0" with Rate_T "15" opens it. A null in either column gives "", which
                        // also differs from "0".
                        if (ds.Tables[0].Rows[0]["Rate_S"].ToString() != "0" || ds.Tables[0].Rows[0]["Rate_T"].ToString() != "0")
                        {
                            // Rate Call
                            var r = new RATELIST(this);
                            // passing data through inter forms connectivity
                            new delPassRate(r.DATA).Invoke(txtCode, txtMRP, getposcode, defloc, firm, session, ratetext);
                            r.Owner = this;
                            // txtRate takes focus before the dialog opens, so it is this form's
                            // focused control while RATELIST runs and when it returns.
                            txtRate.Focus();
                            // ShowDialog blocks this handler until RATELIST closes. Nothing in
                            // this arm runs after it, so control goes back to the form once the
                            // dialog is gone.
                            r.ShowDialog();
                        }
                        else
                        {
                            // Code Copied from above Validation
                            // Validating Code if Code is Present
                            con.Open();
                            // When no second or third rate is set, the item is resolved again and
                            // focus moved by Open_Rate, as in the txtCode arm. These lookups match
                            // on POS code without Firm and read cmbPOS.Text directly.
                            bool icode = false;
                            if (string.IsNullOrEmpty(txtCode.Text.Trim()))
                            {
                                icode = false;
                            }
                            else
                            {
                                // Item_Code presence within the POS only; Firm is not a parameter
                                // here.
                                string query1 = "select Item_Code from APOS_Item_Master where Item_Code=@Item_Code and POS_Code=@POS_Code ";
                                cmd = new SqlCommand(query1, con);
                                cmd.Parameters.AddWithValue("@Item_Code", txtCode.Text.Trim());
                                cmd.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                                SqlDataReader reader = null;
                                // HasRows alone sets icode, and the reader stays open until the
                                // con.Close below.
                                reader = cmd.ExecuteReader();
                                icode = reader != null && reader.HasRows;
                            }
                            // The Close and Open reset lets the next ExecuteReader run on con.
                            con.Close();
                            con.Open();

                            // check BarCode is present
                            bool barcode;
                            if (string.IsNullOrEmpty(txtCode.Text.Trim()))
                            {
                                barcode = false;
                            }
                            else
                            {
                                // Barcode presence within the POS; the flag drives the same
                                // priority chain as before.
                                string query1 = "select BarCode from APOS_Item_Master where BarCode=@BarCode and POS_Code=@POS_Code";
                                cmd = new SqlCommand(query1, con);
                                cmd.Parameters.AddWithValue("@BarCode", txtCode.Text.Trim());
                                cmd.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                                SqlDataReader reader = null;
                                reader = cmd.ExecuteReader();
                                barcode = reader != null && reader.HasRows;
                            }
                            // Releases the barcode reader before the short-code command runs.
                            con.Close();
                            con.Open();

                            // check short code is present
                            bool shortcode;
                            if (string.IsNullOrEmpty(txtCode.Text.Trim()))
                            {
                                shortcode = false;
                            }
                            else
                            {
                                // Exact short-code match within the POS.
                                string query1 = "Select Short_Code from APOS_Item_Master where Short_Code=@Short_Code and POS_Code=@POS_Code";
                                cmd = new SqlCommand(query1, con);
                                cmd.Parameters.AddWithValue("@Short_Code", txtCode.Text.Trim());
                                cmd.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                                SqlDataReader reader = null;
                                reader = cmd.ExecuteReader();
                                shortcode = reader != null && reader.HasRows;
                            }
                            con.Close();
                            con.Open();

                            // check Particular/Formula is present
                            bool particular;
                            if (string.IsNullOrEmpty(txtCode.Text.Trim()))
                            {
                                particular = false;
                            }
                            else
                            {
                                // Exact description match within the POS.
                                string query1 = "Select Description from APOS_Item_Master where Description=@Description and POS_Code=@POS_Code";
                                cmd = new SqlCommand(query1, con);
                                cmd.Parameters.AddWithValue("@Description", txtCode.Text.Trim());
                                cmd.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                                SqlDataReader reader = null;
                                reader = cmd.ExecuteReader();
                                particular = reader != null && reader.HasRows;
                            }
                            con.Close();
                            con.Open();

                            // check EAN/UPC Code is present
                            bool eancode;
                            if (string.IsNullOrEmpty(txtCode.Text.Trim()))
                            {
                                eancode = false;
                            }
                            else
                            {
                                // The selected column is Description while the filter is on
                                // EANCode. Only HasRows is read, so the returned column does not
                                // affect eancode.
                                string query1 = "Select Description from APOS_Item_Master where EANCode=@EANCode and POS_Code=@POS_Code";
                                cmd = new SqlCommand(query1, con);
                                cmd.Parameters.AddWithValue("@EANCode", txtCode.Text.Trim());
                                cmd.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                                SqlDataReader reader = null;
                                reader = cmd.ExecuteReader();
                                eancode = reader != null && reader.HasRows;
                            }
                            // con is closed again, and the Fills below rely on Fill opening it
                            // themselves.
                            con.Close();
                            // Same priority as before. Unlike the txtCode arm, these branches
                            // neither rewrite txtCode nor count TempRate rows; each only reads
                            // Open_Rate by the matched key and sets focus.
                            if (icode)
                            {
                                // Open_Rate by item code within the POS.
                                string query1 = "select Open_Rate from APOS_Item_Master where Item_Code=@Item_Code and POS_Code=@POS_Code";
                                da = new SqlDataAdapter(query1, con);
                                da.SelectCommand.Parameters.AddWithValue("@Item_Code", txtCode.Text.Trim());
                                da.SelectCommand.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                                ds = new DataSet();
                                // Fill opens the closed con for this query and closes it
                                // afterwards.
                                da.Fill(ds);
                                if (ds.Tables[0].Rows.Count > 0)
                                {
                                    // As before, a null flag becomes "" and takes the
                                    // numericUpDown3 path.
                                    crate = ds.Tables[0].Rows[0]["Open_Rate"].ToString();
                                }
                                else
                                {
                                    crate = "N";
                                }
                                // OpenCount makes no difference here either: crate alone picks
                                // txtRate or numericUpDown3.
                                if (OpenCount == "True")
                                {
                                    if (crate == "Y")
                                    {
                                        txtRate.Focus();
                                    }
                                    else
                                    {
                                        numericUpDown3.Focus();
                                        numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                                    }
                                }
                                else if (crate == "Y")
                                {
                                    txtRate.Focus();
                                }
                                else
                                {
                                    numericUpDown3.Focus();
                                    numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                                }
                            }
                            else if (barcode)
                            {
                                // Open_Rate looked up by barcode; txtCode keeps the barcode text
                                // in this arm.
                                string query1 = "select Open_Rate from APOS_Item_Master where BarCode=@BarCode and POS_Code=@POS_Code";
                                da = new SqlDataAdapter(query1, con);
                                da.SelectCommand.Parameters.AddWithValue("@BarCode", txtCode.Text.Trim());
                                da.SelectCommand.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                                ds = new DataSet();
                                da.Fill(ds);
                                if (ds.Tables[0].Rows.Count > 0)
                                {
                                    // If several items share the barcode, the flag comes from the
                                    // first row returned.
                                    crate = ds.Tables[0].Rows[0]["Open_Rate"].ToString();
                                }
                                else
                                {
                                    crate = "N";
                                }
                                if (OpenCount == "True")
                                {
                                    if (crate == "Y")
                                    {
                                        txtRate.Focus();
                                    }
                                    else
                                    {
                                        numericUpDown3.Focus();
                                        numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                                    }
                                }
                                else if (crate == "Y")
                                {
                                    txtRate.Focus();
                                }
                                else
                                {
                                    numericUpDown3.Focus();
                                    numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                                }
                            }
                            else if (shortcode)
                            {
                                // Open_Rate by short code within the POS; txtCode is left as
                                // typed.
                                string query1 = "select Open_Rate from APOS_Item_Master where Short_Code=@Short_Code and POS_Code=@POS_Code";
                                da = new SqlDataAdapter(query1, con);
                                da.SelectCommand.Parameters.AddWithValue("@Short_Code", txtCode.Text.Trim());
                                da.SelectCommand.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                                ds = new DataSet();
                                da.Fill(ds);
                                if (ds.Tables[0].Rows.Count > 0)
                                {
                                    crate = ds.Tables[0].Rows[0]["Open_Rate"].ToString();
                                }
                                else
                                {
                                    crate = "N";
                                }
                                if (OpenCount == "True")
                                {
                                    if (crate == "Y")
                                    {
                                        txtRate.Focus();
                                    }
                                    else
                                    {
                                        numericUpDown3.Focus();
                                        numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                                    }
                                }
                                else if (crate == "Y")
                                {
                                    txtRate.Focus();
                                }
                                else
                                {
                                    numericUpDown3.Focus();
                                    numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                                }
                            }
                            else if (particular)
                            {
                                // Open_Rate by exact description within the POS.
                                string query1 = "select Open_Rate from APOS_Item_Master where Description=@Description and POS_Code=@POS_Code";
                                da = new SqlDataAdapter(query1, con);
                                da.SelectCommand.Parameters.AddWithValue("@Description", txtCode.Text.Trim());
                                da.SelectCommand.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                                ds = new DataSet();
                                da.Fill(ds);
                                if (ds.Tables[0].Rows.Count > 0)
                                {
                                    crate = ds.Tables[0].Rows[0]["Open_Rate"].ToString();
                                }
                                else
                                {
                                    crate = "N";
                                }
                                if (OpenCount == "True")
                                {
                                    if (crate == "Y")
                                    {
                                        txtRate.Focus();
                                    }
                                    else
                                    {
                                        numericUpDown3.Focus();
                                        numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                                    }
                                }
                                else if (crate == "Y")
                                {
                                    txtRate.Focus();
                                }
                                else
                                {
                                    numericUpDown3.Focus();
                                    numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                                }
                            }
                            else if (eancode)
                            {
                                // Open_Rate by EAN code; this branch is reached only when none of
                                // the four earlier flags is set.
                                string query1 = "select Open_Rate from APOS_Item_Master where EANCode=@EANCode and POS_Code=@POS_Code";
                                da = new SqlDataAdapter(query1, con);
                                da.SelectCommand.Parameters.AddWithValue("@EANCode", txtCode.Text.Trim());
                                da.SelectCommand.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                                ds = new DataSet();
                                da.Fill(ds);
                                if (ds.Tables[0].Rows.Count > 0)
                                {
                                    crate = ds.Tables[0].Rows[0]["Open_Rate"].ToString();
                                }
                                else
                                {
                                    crate = "N";
                                }
                                if (OpenCount == "True")
                                {
                                    if (crate == "Y")
                                    {
                                        txtRate.Focus();
                                    }
                                    else
                                    {
                                        numericUpDown3.Focus();
                                        numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                                    }
                                }
                                else if (crate == "Y")
                                {
                                    txtRate.Focus();
                                }
                                else
                                {
                                    numericUpDown3.Focus();
                                    numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                                }
                            }

                            // If Not have Both Code then
                            else if (!icode)
                            {
                                // None of the POS-only lookups matched: show the message and empty
                                // txtCode, while focus stays in txtMRP.
                                MessageBox.Show("Item Code not Found");
                                txtCode.Text = "";
                            }
                            else if (!barcode)
                            {
                                MessageBox.Show("BarCode not Found");
                                txtCode.Text = "";
                            }
                            else if (!shortcode)
                            {
                                MessageBox.Show("Short Code not Found");
                                txtCode.Text = "";
                            }
                            else if (!particular)
                            {
                                MessageBox.Show("Particular not Found");
                                txtCode.Text = "";
                            }
                            else if (!eancode)
                            {
                                MessageBox.Show("EAN Code not Found");
                                txtCode.Text = "";
                            }
                        }
                    }
                    else
                    {
                        // Code Copied from above Validation
                        // Validating Code if Code is Present
                        con.Open();
                        // No TempRate row matched the item and MRP, so there is no rate list to
                        // offer. The same POS-only lookups decide where focus goes.
                        bool icode = false;
                        if (string.IsNullOrEmpty(txtCode.Text.Trim()))
                        {
                            icode = false;
                        }
                        else
                        {
                            // Item_Code presence within the POS, without a Firm filter.
                            string query1 = "select Item_Code from APOS_Item_Master where Item_Code=@Item_Code and POS_Code=@POS_Code ";
                            cmd = new SqlCommand(query1, con);
                            cmd.Parameters.AddWithValue("@Item_Code", txtCode.Text.Trim());
                            cmd.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                            SqlDataReader reader = null;
                            reader = cmd.ExecuteReader();
                            icode = reader != null && reader.HasRows;
                        }
                        // Close then Open, so the barcode reader can run after this one.
                        con.Close();
                        con.Open();

                        // check BarCode is present
                        bool barcode;
                        if (string.IsNullOrEmpty(txtCode.Text.Trim()))
                        {
                            barcode = false;
                        }
                        else
                        {
                            // Barcode presence within the POS.
                            string query1 = "select BarCode from APOS_Item_Master where BarCode=@BarCode and POS_Code=@POS_Code";
                            cmd = new SqlCommand(query1, con);
                            cmd.Parameters.AddWithValue("@BarCode", txtCode.Text.Trim());
                            cmd.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                            SqlDataReader reader = null;
                            reader = cmd.ExecuteReader();
                            barcode = reader != null && reader.HasRows;
                        }
                        con.Close();
                        con.Open();

                        // check short code is present
                        bool shortcode;
                        if (string.IsNullOrEmpty(txtCode.Text.Trim()))
                        {
                            shortcode = false;
                        }
                        else
                        {
                            // Short-code presence within the POS.
                            string query1 = "Select Short_Code from APOS_Item_Master where Short_Code=@Short_Code and POS_Code=@POS_Code";
                            cmd = new SqlCommand(query1, con);
                            cmd.Parameters.AddWithValue("@Short_Code", txtCode.Text.Trim());
                            cmd.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                            SqlDataReader reader = null;
                            reader = cmd.ExecuteReader();
                            shortcode = reader != null && reader.HasRows;
                        }
                        con.Close();
                        con.Open();

                        // check Particular/Formula is present
                        bool particular;
                        if (string.IsNullOrEmpty(txtCode.Text.Trim()))
                        {
                            particular = false;
                        }
                        else
                        {
                            // Description presence within the POS.
                            string query1 = "Select Description from APOS_Item_Master where Description=@Description and POS_Code=@POS_Code";
                            cmd = new SqlCommand(query1, con);
                            cmd.Parameters.AddWithValue("@Description", txtCode.Text.Trim());
                            cmd.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                            SqlDataReader reader = null;
                            reader = cmd.ExecuteReader();
                            particular = reader != null && reader.HasRows;
                        }
                        con.Close();
                        con.Open();

                        // check EAN/UPC Code is present
                        bool eancode;
                        if (string.IsNullOrEmpty(txtCode.Text.Trim()))
                        {
                            eancode = false;
                        }
                        else
                        {
                            // Filtered on EANCode; the selected column is irrelevant because only
                            // HasRows is read.
                            string query1 = "Select Description from APOS_Item_Master where EANCode=@EANCode and POS_Code=@POS_Code";
                            cmd = new SqlCommand(query1, con);
                            cmd.Parameters.AddWithValue("@EANCode", txtCode.Text.Trim());
                            cmd.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                            SqlDataReader reader = null;
                            reader = cmd.ExecuteReader();
                            eancode = reader != null && reader.HasRows;
                        }
                        // con is left closed here, and the branches below use Fill, which opens
                        // and closes it.
                        con.Close();
                        // Priority again runs item code, barcode, short code, description, EAN
                        // code. Example: an entry that is only a short code reaches the third
                        // branch.
                        if (icode)
                        {
                            // Reads the flag that decides between txtRate and numericUpDown3.
                            string query1 = "select Open_Rate from APOS_Item_Master where Item_Code=@Item_Code and POS_Code=@POS_Code";
                            da = new SqlDataAdapter(query1, con);
                            da.SelectCommand.Parameters.AddWithValue("@Item_Code", txtCode.Text.Trim());
                            da.SelectCommand.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                            ds = new DataSet();
                            // If no row comes back, crate becomes "N" below, and "N" sends focus
                            // to numericUpDown3.
                            da.Fill(ds);
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                crate = ds.Tables[0].Rows[0]["Open_Rate"].ToString();
                            }
                            else
                            {
                                crate = "N";
                            }
                            if (OpenCount == "True")
                            {
                                if (crate == "Y")
                                {
                                    txtRate.Focus();
                                }
                                else
                                {
                                    numericUpDown3.Focus();
                                    numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                                }
                            }
                            else if (crate == "Y")
                            {
                                txtRate.Focus();
                            }
                            else
                            {
                                numericUpDown3.Focus();
                                numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                            }
                        }
                        else if (barcode)
                        {
                            // Barcode key; crate comes from the first row returned for it.
                            string query1 = "select Open_Rate from APOS_Item_Master where BarCode=@BarCode and POS_Code=@POS_Code";
                            da = new SqlDataAdapter(query1, con);
                            da.SelectCommand.Parameters.AddWithValue("@BarCode", txtCode.Text.Trim());
                            da.SelectCommand.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                            ds = new DataSet();
                            da.Fill(ds);
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                crate = ds.Tables[0].Rows[0]["Open_Rate"].ToString();
                            }
                            else
                            {
                                crate = "N";
                            }
                            if (OpenCount == "True")
                            {
                                if (crate == "Y")
                                {
                                    txtRate.Focus();
                                }
                                else
                                {
                                    numericUpDown3.Focus();
                                    numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                                }
                            }
                            else if (crate == "Y")
                            {
                                txtRate.Focus();
                            }
                            else
                            {
                                numericUpDown3.Focus();
                                numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                            }
                        }
                        else if (shortcode)
                        {
                            // Short-code key within the POS.
                            string query1 = "select Open_Rate from APOS_Item_Master where Short_Code=@Short_Code and POS_Code=@POS_Code";
                            da = new SqlDataAdapter(query1, con);
                            da.SelectCommand.Parameters.AddWithValue("@Short_Code", txtCode.Text.Trim());
                            da.SelectCommand.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                            ds = new DataSet();
                            da.Fill(ds);
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                crate = ds.Tables[0].Rows[0]["Open_Rate"].ToString();
                            }
                            else
                            {
                                crate = "N";
                            }
                            if (OpenCount == "True")
                            {
                                if (crate == "Y")
                                {
                                    txtRate.Focus();
                                }
                                else
                                {
                                    numericUpDown3.Focus();
                                    numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                                }
                            }
                            else if (crate == "Y")
                            {
                                txtRate.Focus();
                            }
                            else
                            {
                                numericUpDown3.Focus();
                                numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                            }
                        }
                        else if (particular)
                        {
                            // Exact-description key within the POS.
                            string query1 = "select Open_Rate from APOS_Item_Master where Description=@Description and POS_Code=@POS_Code";
                            da = new SqlDataAdapter(query1, con);
                            da.SelectCommand.Parameters.AddWithValue("@Description", txtCode.Text.Trim());
                            da.SelectCommand.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                            ds = new DataSet();
                            da.Fill(ds);
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                crate = ds.Tables[0].Rows[0]["Open_Rate"].ToString();
                            }
                            else
                            {
                                crate = "N";
                            }
                            if (OpenCount == "True")
                            {
                                if (crate == "Y")
                                {
                                    txtRate.Focus();
                                }
                                else
                                {
                                    numericUpDown3.Focus();
                                    numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                                }
                            }
                            else if (crate == "Y")
                            {
                                txtRate.Focus();
                            }
                            else
                            {
                                numericUpDown3.Focus();
                                numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                            }
                        }
                        else if (eancode)
                        {
                            // EAN-code key; the lowest-priority match.
                            string query1 = "select Open_Rate from APOS_Item_Master where EANCode=@EANCode and POS_Code=@POS_Code";
                            da = new SqlDataAdapter(query1, con);
                            da.SelectCommand.Parameters.AddWithValue("@EANCode", txtCode.Text.Trim());
                            da.SelectCommand.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                            ds = new DataSet();
                            da.Fill(ds);
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                crate = ds.Tables[0].Rows[0]["Open_Rate"].ToString();
                            }
                            else
                            {
                                crate = "N";
                            }
                            if (OpenCount == "True")
                            {
                                if (crate == "Y")
                                {
                                    txtRate.Focus();
                                }
                                else
                                {
                                    numericUpDown3.Focus();
                                    numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                                }
                            }
                            else if (crate == "Y")
                            {
                                txtRate.Focus();
                            }
                            else
                            {
                                numericUpDown3.Focus();
                                numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                            }
                        }

                        // If Not have Both Code then
                        else if (!icode)
                        {
                            // No lookup matched in this fallback either: show the message and
                            // clear txtCode, leaving focus in txtMRP.
                            MessageBox.Show("Item Code not Found");
                            txtCode.Text = "";
                        }
                        else if (!barcode)
                        {
                            MessageBox.Show("BarCode not Found");
                            txtCode.Text = "";
                        }
                        else if (!shortcode)
                        {
                            MessageBox.Show("Short Code not Found");
                            txtCode.Text = "";
                        }
                        else if (!particular)
                        {
                            MessageBox.Show("Particular not Found");
                            txtCode.Text = "";
                        }
                        else if (!eancode)
                        {
                            MessageBox.Show("EAN Code not Found");
                            txtCode.Text = "";
                        }
                    }
                }
            }
            else if (OpenCount == "True")
            {
                // In OpenCount "True" mode, Return in numericUpDown3 or txtDisc clicks button5,
                // and Return elsewhere moves on. This mode runs no MRP or rate lookups when focus
                // enters those boxes, unlike the default mode below.
                if (numericUpDown3.Focused)
                {
                    if (e.KeyCode == Keys.Return)
                    {
                        // PerformClick raises button5's Click handlers as a mouse click would. The
                        // Return itself is not suppressed in this case.
                        button5.PerformClick();
                    }
                }
                else if (txtDisc.Focused)
                {
                    // Return in txtDisc also clicks button5; other keys in txtDisc are ignored by
                    // this handler.
                    if (e.KeyCode == Keys.Return)
                        button5.PerformClick();
                }
                // Next textbox
                else if (e.KeyCode == Keys.Return)
                {
                    // Suppressing the Return stops it from reaching the focused control before
                    // focus moves.
                    e.SuppressKeyPress = true;
                    // SelectNextControl moves forward through tab-stop controls, looks into nested
                    // containers, and wraps from the last control back to the first.
                    SelectNextControl(ActiveControl, true, true, true, true);
                }
            }
            else
            {
                // Next textbox
                if (e.KeyCode == Keys.Return)
                {
                    // In the default mode every Return first advances focus, and the tests below
                    // then look at where focus ended up.
                    e.SuppressKeyPress = true;
                    // Same arguments as the OpenCount path: forward, tab stops only, nested,
                    // wrapping.
                    SelectNextControl(ActiveControl, true, true, true, true);
                }
                // Any Return has already moved focus by this point, and a key that arrived with
                // txtMRP focused went to the txtMRP arm. So this is true only when Return has just
                // moved focus onto txtMRP, and entering the box that way triggers the TempRate
                // count.
                if (txtMRP.Focused)
                {
                    // Checking TempRate Having 2+ row of data
                    string query = "select Count(*) from APOS_TempRate where Item_Code=@Item_Code and Location=@Location and Firm=@Firm";
                    // Counts TempRate rows for the item in txtCode at defloc and this firm.
                    cmd = new SqlCommand(query, con);
                    cmd.Parameters.AddWithValue("@Item_Code", txtCode.Text.Trim());
                    cmd.Parameters.AddWithValue("@Location", defloc);
                    cmd.Parameters.AddWithValue("@Firm", firm);
                    con.Open();
                    // con is closed on entry to this arm, so it is opened only for this scalar.
                    var count = (int)cmd.ExecuteScalar();
                    con.Close();
                    // Example: three TempRate rows give count 3, and MRPLIST opens over the form;
                    // one row leaves focus in txtMRP.
                    if (count > 1)
                    {
                        // MRP CALL
                        var m = new MRPLIST(this);
                        // passing data through inter forms connectivity
                        new delPassMRP(m.DATA).Invoke(txtCode, getposcode, defloc, firm, session, ratetext);
                        m.Owner = this;
                        // Non-modal, so the rate-box test below still runs for this same key.
                        m.Show();
                    }
                }

                // Like the MRP test above, this sees focus after any Return move has already
                // happened. It runs only for Return, so a Return on the control before the rate
                // box queries APOS_TempRate again and can open the rate list or re-run the item
                // lookups, while keys typed inside the rate box do not.
                if (e.KeyCode == Keys.Return && txtRate.Focused)
                {
                    // Same rate query as the txtMRP arm, run as focus lands on the rate box.
                    string query = "select Rate_F,Rate_S,Rate_T from APOS_TempRate where MRP=@MRP and Location=@Location and Firm=@Firm and Item_Code=@Item_Code";
                    da = new SqlDataAdapter(query, con);
                    da.SelectCommand.Parameters.AddWithValue("@Item_Code", txtCode.Text.Trim());
                    da.SelectCommand.Parameters.AddWithValue("@MRP", txtMRP.Text.Trim());
                    da.SelectCommand.Parameters.AddWithValue("@Location", defloc);
                    da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                    ds = new DataSet();
                    // Fill opens and closes con itself.
                    da.Fill(ds);
                    // With no TempRate row for this item and MRP, the item lookups in the outer
                    // else run instead.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Same "0" text test on Rate_S and Rate_T as in the txtMRP arm; only row 0
                        // is examined.
                        if (ds.Tables[0].Rows[0]["Rate_S"].ToString() != "0" || ds.Tables[0].Rows[0]["Rate_T"].ToString() != "0")
                        {
                            // Rate Call
                            var r = new RATELIST(this);
                            // passing data through inter forms connectivity
                            new delPassRate(r.DATA).Invoke(txtCode, txtMRP, getposcode, defloc, firm, session, ratetext);
                            r.Owner = this;
                            // txtRate already has focus here, and calling Focus again keeps it the
                            // form's active control while RATELIST is shown.
                            txtRate.Focus();
                            // Modal: the handler waits here until RATELIST closes, and nothing
                            // else in this arm runs afterwards.
                            r.ShowDialog();
                        }
                        else
                        {
                            // Code Copied from above Validation
                            // Validating Code if Code is Present
                            con.Open();
                            // Rates are all "0", so the item is resolved with POS-only lookups.
                            // The focus moves at the end may take focus away from the rate box.
                            bool icode = false;
                            if (string.IsNullOrEmpty(txtCode.Text.Trim()))
                            {
                                icode = false;
                            }
                            else
                            {
                                // Item_Code presence within the POS, with no Firm filter.
                                string query1 = "select Item_Code from APOS_Item_Master where Item_Code=@Item_Code and POS_Code=@POS_Code ";
                                cmd = new SqlCommand(query1, con);
                                cmd.Parameters.AddWithValue("@Item_Code", txtCode.Text.Trim());
                                cmd.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                                SqlDataReader reader = null;
                                reader = cmd.ExecuteReader();
                                icode = reader != null && reader.HasRows;
                            }
                            // The reader from the check above ends with this Close, so the next
                            // command can run.
                            con.Close();
                            con.Open();

                            // check BarCode is present
                            bool barcode;
                            if (string.IsNullOrEmpty(txtCode.Text.Trim()))
                            {
                                barcode = false;
                            }
                            else
                            {
                                string query1 = "select BarCode from APOS_Item_Master where BarCode=@BarCode and POS_Code=@POS_Code";
                                cmd = new SqlCommand(query1, con);
                                cmd.Parameters.AddWithValue("@BarCode", txtCode.Text.Trim());
                                cmd.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                                SqlDataReader reader = null;
                                reader = cmd.ExecuteReader();
                                barcode = reader != null && reader.HasRows;
                            }
                            con.Close();
                            con.Open();

                            // check short code is present
                            bool shortcode;
                            if (string.IsNullOrEmpty(txtCode.Text.Trim()))
                            {
                                shortcode = false;
                            }
                            else
                            {
                                string query1 = "Select Short_Code from APOS_Item_Master where Short_Code=@Short_Code and POS_Code=@POS_Code";
                                cmd = new SqlCommand(query1, con);
                                cmd.Parameters.AddWithValue("@Short_Code", txtCode.Text.Trim());
                                cmd.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                                SqlDataReader reader = null;
                                reader = cmd.ExecuteReader();
                                shortcode = reader != null && reader.HasRows;
                            }
                            con.Close();
                            con.Open();

                            // check Particular/Formula is present
                            bool particular;
                            if (string.IsNullOrEmpty(txtCode.Text.Trim()))
                            {
                                particular = false;
                            }
                            else
                            {
                                string query1 = "Select Description from APOS_Item_Master where Description=@Description and POS_Code=@POS_Code";
                                cmd = new SqlCommand(query1, con);
                                cmd.Parameters.AddWithValue("@Description", txtCode.Text.Trim());
                                cmd.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                                SqlDataReader reader = null;
                                reader = cmd.ExecuteReader();
                                particular = reader != null && reader.HasRows;
                            }
                            con.Close();
                            con.Open();

                            // check EAN/UPC Code is present
                            bool eancode;
                            if (string.IsNullOrEmpty(txtCode.Text.Trim()))
                            {
                                eancode = false;
                            }
                            else
                            {
                                // Only row presence is read, so selecting Description while
                                // filtering on EANCode does not change the flag.
                                string query1 = "Select Description from APOS_Item_Master where EANCode=@EANCode and POS_Code=@POS_Code";
                                cmd = new SqlCommand(query1, con);
                                cmd.Parameters.AddWithValue("@EANCode", txtCode.Text.Trim());
                                cmd.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                                SqlDataReader reader = null;
                                reader = cmd.ExecuteReader();
                                eancode = reader != null && reader.HasRows;
                            }
                            con.Close();
                            // Same priority chain as the txtMRP arm's fallback: no rewrite of
                            // txtCode and no TempRate count, only Open_Rate and focus.
                            if (icode)
                            {
                                // Open_Rate by item code within the POS; a missing row gives "N".
                                string query1 = "select Open_Rate from APOS_Item_Master where Item_Code=@Item_Code and POS_Code=@POS_Code";
                                da = new SqlDataAdapter(query1, con);
                                da.SelectCommand.Parameters.AddWithValue("@Item_Code", txtCode.Text.Trim());
                                da.SelectCommand.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                                ds = new DataSet();
                                da.Fill(ds);
                                if (ds.Tables[0].Rows.Count > 0)
                                {
                                    crate = ds.Tables[0].Rows[0]["Open_Rate"].ToString();
                                }
                                else
                                {
                                    crate = "N";
                                }
                                if (OpenCount == "True")
                                {
                                    if (crate == "Y")
                                    {
                                        txtRate.Focus();
                                    }
                                    else
                                    {
                                        numericUpDown3.Focus();
                                        numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                                    }
                                }
                                else if (crate == "Y")
                                {
                                    txtRate.Focus();
                                }
                                else
                                {
                                    numericUpDown3.Focus();
                                    numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                                }
                            }
                            else if (barcode)
                            {
                                // Open_Rate by barcode; txtCode keeps the scanned text.
                                string query1 = "select Open_Rate from APOS_Item_Master where BarCode=@BarCode and POS_Code=@POS_Code";
                                da = new SqlDataAdapter(query1, con);
                                da.SelectCommand.Parameters.AddWithValue("@BarCode", txtCode.Text.Trim());
                                da.SelectCommand.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                                ds = new DataSet();
                                da.Fill(ds);
                                if (ds.Tables[0].Rows.Count > 0)
                                {
                                    crate = ds.Tables[0].Rows[0]["Open_Rate"].ToString();
                                }
                                else
                                {
                                    crate = "N";
                                }
                                if (OpenCount == "True")
                                {
                                    if (crate == "Y")
                                    {
                                        txtRate.Focus();
                                    }
                                    else
                                    {
                                        numericUpDown3.Focus();
                                        numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                                    }
                                }
                                else if (crate == "Y")
                                {
                                    txtRate.Focus();
                                }
                                else
                                {
                                    numericUpDown3.Focus();
                                    numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                                }
                            }
                            else if (shortcode)
                            {
                                // Open_Rate by short code within the POS.
                                string query1 = "select Open_Rate from APOS_Item_Master where Short_Code=@Short_Code and POS_Code=@POS_Code";
                                da = new SqlDataAdapter(query1, con);
                                da.SelectCommand.Parameters.AddWithValue("@Short_Code", txtCode.Text.Trim());
                                da.SelectCommand.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                                ds = new DataSet();
                                da.Fill(ds);
                                if (ds.Tables[0].Rows.Count > 0)
                                {
                                    crate = ds.Tables[0].Rows[0]["Open_Rate"].ToString();
                                }
                                else
                                {
                                    crate = "N";
                                }
                                if (OpenCount == "True")
                                {
                                    if (crate == "Y")
                                    {
                                        txtRate.Focus();
                                    }
                                    else
                                    {
                                        numericUpDown3.Focus();
                                        numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                                    }
                                }
                                else if (crate == "Y")
                                {
                                    txtRate.Focus();
                                }
                                else
                                {
                                    numericUpDown3.Focus();
                                    numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                                }
                            }
                            else if (particular)
                            {
                                // Open_Rate by exact description within the POS.
                                string query1 = "select Open_Rate from APOS_Item_Master where Description=@Description and POS_Code=@POS_Code";
                                da = new SqlDataAdapter(query1, con);
                                da.SelectCommand.Parameters.AddWithValue("@Description", txtCode.Text.Trim());
                                da.SelectCommand.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                                ds = new DataSet();
                                da.Fill(ds);
                                if (ds.Tables[0].Rows.Count > 0)
                                {
                                    crate = ds.Tables[0].Rows[0]["Open_Rate"].ToString();
                                }
                                else
                                {
                                    crate = "N";
                                }
                                if (OpenCount == "True")
                                {
                                    if (crate == "Y")
                                    {
                                        txtRate.Focus();
                                    }
                                    else
                                    {
                                        numericUpDown3.Focus();
                                        numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                                    }
                                }
                                else if (crate == "Y")
                                {
                                    txtRate.Focus();
                                }
                                else
                                {
                                    numericUpDown3.Focus();
                                    numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                                }
                            }
                            else if (eancode)
                            {
                                // Open_Rate by EAN code, the last of the five keys.
                                string query1 = "select Open_Rate from APOS_Item_Master where EANCode=@EANCode and POS_Code=@POS_Code";
                                da = new SqlDataAdapter(query1, con);
                                da.SelectCommand.Parameters.AddWithValue("@EANCode", txtCode.Text.Trim());
                                da.SelectCommand.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                                ds = new DataSet();
                                da.Fill(ds);
                                if (ds.Tables[0].Rows.Count > 0)
                                {
                                    crate = ds.Tables[0].Rows[0]["Open_Rate"].ToString();
                                }
                                else
                                {
                                    crate = "N";
                                }
                                if (OpenCount == "True")
                                {
                                    if (crate == "Y")
                                    {
                                        txtRate.Focus();
                                    }
                                    else
                                    {
                                        numericUpDown3.Focus();
                                        numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                                    }
                                }
                                else if (crate == "Y")
                                {
                                    txtRate.Focus();
                                }
                                else
                                {
                                    numericUpDown3.Focus();
                                    numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                                }
                            }

                            // If Not have Both Code then
                            else if (!icode)
                            {
                                // Nothing matched: show the message and clear txtCode; focus stays
                                // where the Return put it.
                                MessageBox.Show("Item Code not Found");
                                txtCode.Text = "";
                            }
                            else if (!barcode)
                            {
                                MessageBox.Show("BarCode not Found");
                                txtCode.Text = "";
                            }
                            else if (!shortcode)
                            {
                                MessageBox.Show("Short Code not Found");
                                txtCode.Text = "";
                            }
                            else if (!particular)
                            {
                                MessageBox.Show("Particular not Found");
                                txtCode.Text = "";
                            }
                            else if (!eancode)
                            {
                                MessageBox.Show("EAN Code not Found");
                                txtCode.Text = "";
                            }
                        }
                    }
                    else
                    {
                        // Code Copied from above Validation
                        // Validating Code if Code is Present
                        con.Open();
                        // No TempRate row for this item and MRP: fall back to the same POS-only
                        // lookups.
                        bool icode = false;
                        if (string.IsNullOrEmpty(txtCode.Text.Trim()))
                        {
                            icode = false;
                        }
                        else
                        {
                            // Item_Code presence within the POS.
                            string query1 = "select Item_Code from APOS_Item_Master where Item_Code=@Item_Code and POS_Code=@POS_Code ";
                            cmd = new SqlCommand(query1, con);
                            cmd.Parameters.AddWithValue("@Item_Code", txtCode.Text.Trim());
                            cmd.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                            SqlDataReader reader = null;
                            reader = cmd.ExecuteReader();
                            icode = reader != null && reader.HasRows;
                        }
                        // Closing con ends the open reader, and reopening it readies the barcode
                        // check.
                        con.Close();
                        con.Open();

                        // check BarCode is present
                        bool barcode;
                        if (string.IsNullOrEmpty(txtCode.Text.Trim()))
                        {
                            barcode = false;
                        }
                        else
                        {
                            string query1 = "select BarCode from APOS_Item_Master where BarCode=@BarCode and POS_Code=@POS_Code";
                            cmd = new SqlCommand(query1, con);
                            cmd.Parameters.AddWithValue("@BarCode", txtCode.Text.Trim());
                            cmd.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                            SqlDataReader reader = null;
                            reader = cmd.ExecuteReader();
                            barcode = reader != null && reader.HasRows;
                        }
                        con.Close();
                        con.Open();

                        // check short code is present
                        bool shortcode;
                        if (string.IsNullOrEmpty(txtCode.Text.Trim()))
                        {
                            shortcode = false;
                        }
                        else
                        {
                            string query1 = "Select Short_Code from APOS_Item_Master where Short_Code=@Short_Code and POS_Code=@POS_Code";
                            cmd = new SqlCommand(query1, con);
                            cmd.Parameters.AddWithValue("@Short_Code", txtCode.Text.Trim());
                            cmd.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                            SqlDataReader reader = null;
                            reader = cmd.ExecuteReader();
                            shortcode = reader != null && reader.HasRows;
                        }
                        con.Close();
                        con.Open();

                        // check Particular/Formula is present
                        bool particular;
                        if (string.IsNullOrEmpty(txtCode.Text.Trim()))
                        {
                            particular = false;
                        }
                        else
                        {
                            string query1 = "Select Description from APOS_Item_Master where Description=@Description and POS_Code=@POS_Code";
                            cmd = new SqlCommand(query1, con);
                            cmd.Parameters.AddWithValue("@Description", txtCode.Text.Trim());
                            cmd.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                            SqlDataReader reader = null;
                            reader = cmd.ExecuteReader();
                            particular = reader != null && reader.HasRows;
                        }
                        con.Close();
                        con.Open();

                        // check EAN/UPC Code is present
                        bool eancode;
                        if (string.IsNullOrEmpty(txtCode.Text.Trim()))
                        {
                            eancode = false;
                        }
                        else
                        {
                            // EANCode filter; only HasRows feeds eancode.
                            string query1 = "Select Description from APOS_Item_Master where EANCode=@EANCode and POS_Code=@POS_Code";
                            cmd = new SqlCommand(query1, con);
                            cmd.Parameters.AddWithValue("@EANCode", txtCode.Text.Trim());
                            cmd.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                            SqlDataReader reader = null;
                            reader = cmd.ExecuteReader();
                            eancode = reader != null && reader.HasRows;
                        }
                        con.Close();
                        // Focus goes to the rate box for an open-rate item and to quantity
                        // otherwise. A Return that moves focus onto the rate box can
                        // therefore end with focus on quantity.
                        if (icode)
                        {
                            // Reads Open_Rate by item code; Fill manages the closed con itself.
                            string query1 = "select Open_Rate from APOS_Item_Master where Item_Code=@Item_Code and POS_Code=@POS_Code";
                            da = new SqlDataAdapter(query1, con);
                            da.SelectCommand.Parameters.AddWithValue("@Item_Code", txtCode.Text.Trim());
                            da.SelectCommand.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                            ds = new DataSet();
                            da.Fill(ds);
                            // An empty result sets crate to "N", which sends focus to
                            // numericUpDown3.
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                crate = ds.Tables[0].Rows[0]["Open_Rate"].ToString();
                            }
                            else
                            {
                                crate = "N";
                            }
                            if (OpenCount == "True")
                            {
                                if (crate == "Y")
                                {
                                    txtRate.Focus();
                                }
                                else
                                {
                                    numericUpDown3.Focus();
                                    numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                                }
                            }
                            else if (crate == "Y")
                            {
                                txtRate.Focus();
                            }
                            else
                            {
                                numericUpDown3.Focus();
                                numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                            }
                        }
                        else if (barcode)
                        {
                            // Open_Rate by barcode within the POS.
                            string query1 = "select Open_Rate from APOS_Item_Master where BarCode=@BarCode and POS_Code=@POS_Code";
                            da = new SqlDataAdapter(query1, con);
                            da.SelectCommand.Parameters.AddWithValue("@BarCode", txtCode.Text.Trim());
                            da.SelectCommand.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                            ds = new DataSet();
                            da.Fill(ds);
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                crate = ds.Tables[0].Rows[0]["Open_Rate"].ToString();
                            }
                            else
                            {
                                crate = "N";
                            }
                            if (OpenCount == "True")
                            {
                                if (crate == "Y")
                                {
                                    txtRate.Focus();
                                }
                                else
                                {
                                    numericUpDown3.Focus();
                                    numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                                }
                            }
                            else if (crate == "Y")
                            {
                                txtRate.Focus();
                            }
                            else
                            {
                                numericUpDown3.Focus();
                                numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                            }
                        }
                        else if (shortcode)
                        {
                            // Open_Rate by short code within the POS.
                            string query1 = "select Open_Rate from APOS_Item_Master where Short_Code=@Short_Code and POS_Code=@POS_Code";
                            da = new SqlDataAdapter(query1, con);
                            da.SelectCommand.Parameters.AddWithValue("@Short_Code", txtCode.Text.Trim());
                            da.SelectCommand.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                            ds = new DataSet();
                            da.Fill(ds);
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                crate = ds.Tables[0].Rows[0]["Open_Rate"].ToString();
                            }
                            else
                            {
                                crate = "N";
                            }
                            if (OpenCount == "True")
                            {
                                if (crate == "Y")
                                {
                                    txtRate.Focus();
                                }
                                else
                                {
                                    numericUpDown3.Focus();
                                    numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                                }
                            }
                            else if (crate == "Y")
                            {
                                txtRate.Focus();
                            }
                            else
                            {
                                numericUpDown3.Focus();
                                numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                            }
                        }
                        else if (particular)
                        {
                            // Open_Rate by exact description within the POS.
                            string query1 = "select Open_Rate from APOS_Item_Master where Description=@Description and POS_Code=@POS_Code";
                            da = new SqlDataAdapter(query1, con);
                            da.SelectCommand.Parameters.AddWithValue("@Description", txtCode.Text.Trim());
                            da.SelectCommand.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                            ds = new DataSet();
                            da.Fill(ds);
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                crate = ds.Tables[0].Rows[0]["Open_Rate"].ToString();
                            }
                            else
                            {
                                crate = "N";
                            }
                            if (OpenCount == "True")
                            {
                                if (crate == "Y")
                                {
                                    txtRate.Focus();
                                }
                                else
                                {
                                    numericUpDown3.Focus();
                                    numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                                }
                            }
                            else if (crate == "Y")
                            {
                                txtRate.Focus();
                            }
                            else
                            {
                                numericUpDown3.Focus();
                                numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                            }
                        }
                        else if (eancode)
                        {
                            // Open_Rate by EAN code within the POS.
                            string query1 = "select Open_Rate from APOS_Item_Master where EANCode=@EANCode and POS_Code=@POS_Code";
                            da = new SqlDataAdapter(query1, con);
                            da.SelectCommand.Parameters.AddWithValue("@EANCode", txtCode.Text.Trim());
                            da.SelectCommand.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                            ds = new DataSet();
                            da.Fill(ds);
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                crate = ds.Tables[0].Rows[0]["Open_Rate"].ToString();
                            }
                            else
                            {
                                crate = "N";
                            }
                            if (OpenCount == "True")
                            {
                                if (crate == "Y")
                                {
                                    txtRate.Focus();
                                }
                                else
                                {
                                    numericUpDown3.Focus();
                                    numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                                }
                            }
                            else if (crate == "Y")
                            {
                                txtRate.Focus();
                            }
                            else
                            {
                                numericUpDown3.Focus();
                                numericUpDown3.Select(0, numericUpDown3.Value.ToString().Length);
                            }
                        }

                        // If Not have Both Code then
                        else if (!icode)
                        {
                            // No match: show the message and clear txtCode; focus is left where
                            // SelectNextControl put it.
                            MessageBox.Show("Item Code not Found");
                            txtCode.Text = "";
                        }
                        else if (!barcode)
                        {
                            MessageBox.Show("BarCode not Found");
                            txtCode.Text = "";
                        }
                        else if (!shortcode)
                        {
                            MessageBox.Show("Short Code not Found");
                            txtCode.Text = "";
                        }
                        else if (!particular)
                        {
                            MessageBox.Show("Particular not Found");
                            txtCode.Text = "";
                        }
                        else if (!eancode)
                        {
                            MessageBox.Show("EAN Code not Found");
                            txtCode.Text = "";
                        }
                    }
                }
            }
            // Escape is tested after the focus chain, so it applies whatever control has focus.
            // None of the arms above act on Escape, since they test Return or F1, so this is the
            // only place it is handled.
            if (e.KeyCode == Keys.Escape)
            {
                // With OKCancel, only OK closes the form. Cancel, or dismissing the box, leaves
                // the form open with its entries unchanged.
                if (MessageBox.Show("Do You want to Close ?", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
                {
                    // Close starts the normal form close, so any FormClosing handlers still run
                    // and can cancel it.
                    Close();
                }
                return;
            }
        }
    }
}
