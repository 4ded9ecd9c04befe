/*
 * Saves an internal stock transfer entered in a Windows Forms grid and moves each line's quantity
 * between two locations in SQL Server tables. The handler checks the header fields first. For a
 * new transfer it then asks a stored procedure whether another one is allowed. For an edited
 * transfer it first reverses the stock effect of the saved lines and deletes them. It then inserts
 * every grid line, subtracts the quantity at the issuing location and adds it at the receiving
 * one, in PurchaseMaster and, where matching rows exist, TempRate. All queries share one
 * connection, which is opened and closed around each command, and intermediate results are kept in
 * class-level fields.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Timers;
namespace POS
{
    public partial class Transfer_Internal : Form
    {
        /// <summary>
        /// Saves the transfer shown in the grid, moving each line's quantity from the issuing
        /// location to the receiving location in PurchaseMaster and TempRate. Checks run in order,
        /// and the first empty or invalid field stops the save with a hint next to it.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Trimming first means a location made only of spaces counts as empty. Each check
            // returns on failure, so the checks further down can assume the fields above them are
            // filled.
            if (String.IsNullOrEmpty(cmbFLocation.Text.Trim()))
            {
                // One tooltip object serves every empty-field hint, so its title is set again
                // before each Show call rather than once for the form.
                tooltip.ToolTipTitle = "Empty";
                tooltip.Show("Please Select Location", cmbFLocation);
                // Focus goes to the failing control so the user can type the missing value at
                // once. Returning here leaves the database untouched.
                cmbFLocation.Focus();
                return;
            }
            // This is the same empty check as for the issuing location, applied to the receiving
            // location.
            if (String.IsNullOrEmpty(cmbTLocation.Text.Trim()))
            {
                tooltip.ToolTipTitle = "Empty";
                tooltip.Show("Please Select Location", cmbTLocation);
                cmbTLocation.Focus();
                return;
            }
            // The two location names are compared after trimming and with case counted, so the
            // same name in a different case passes this check.
            if (cmbFLocation.Text.Trim().Equals(cmbTLocation.Text.Trim()))
            {
                // Unlike the empty-field hints, this rule is shown in a message box, and focus
                // goes back to the issuing location.
                MessageBox.Show("BOTH LOCATION SHOULD NOT BE SAME");
                cmbFLocation.Focus();
                return;
            }
            // The reference number ties the saved lines together. The edit path finds, reverses
            // and deletes the old lines by this value, so it must be present before anything is
            // written.
            if (String.IsNullOrEmpty(txtRefNo.Text.Trim()))
            {
                tooltip.ToolTipTitle = "Empty";
                tooltip.Show("Reference No. should not Empty", txtRefNo);
                txtRefNo.Focus();
                return;
            }
            // At least one grid row is needed. Every later step loops over these rows.
            if (dgvTI.Rows.Count <= 0)
            {
                // An empty grid stops here, before the limit check or any query runs.
                MessageBox.Show("MUST BE ONE ITEM IN A TRANSFER ISSUE");
                return;
            }
            // Every command commits on its own, with no transaction around them. A failure part
            // way through therefore leaves the earlier inserts and stock updates in place, and the
            // catch blocks below only report it.
            try
            {
                // The transfer limit is checked only for new transfers. The procedure gets the
                // allowed count, the plan type and the date. Only the exact output "Allow" lets
                // saving go on.
                if (rbtnNEW.Checked)
                {
                    //code to check allow transfer
                    cmd = new SqlCommand("SP_CHECKDBCONFIG", con);
                    // With the StoredProcedure command type, the command text is run as a
                    // procedure name and the parameters are bound by name.
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    // This save passes the action name "Issue" to the shared check procedure.
                    cmd.Parameters.AddWithValue("@Action", "Issue");
                    cmd.Parameters.AddWithValue("@TN", tn);
                    cmd.Parameters.AddWithValue("@PLANTYPE", plantype);
                    cmd.Parameters.AddWithValue("@DF", df);
                    // The date text is parsed with the current culture, so a text that cannot be
                    // parsed ends in the general catch.
                    cmd.Parameters.AddWithValue("@TranDate", Convert.ToDateTime(dateTransferInternal.Text));
                    // Session and firm scope this check, just as they scope every table query
                    // further down.
                    cmd.Parameters.AddWithValue("@Session", session);
                    cmd.Parameters.AddWithValue("@Firm", firm);
                    // The output parameter must be declared with a size, here 45 characters, or
                    // the returned text cannot be read.
                    cmd.Parameters.Add("@TEXTRETURN", SqlDbType.VarChar, 45);
                    cmd.Parameters["@TEXTRETURN"].Direction = ParameterDirection.Output;

                    // The connection is opened only for this call and closed straight after. The
                    // output value is still readable after the close because it is filled in when
                    // ExecuteNonQuery returns.
                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();
                    // The comparison is exact and case-sensitive. A NULL output becomes DBNull,
                    // whose text is empty, so it also counts as a refusal.
                    if (cmd.Parameters["@TEXTRETURN"].Value.ToString().Equals("Allow"))
                    {
                        // This runs before any row is saved, once the limit allows it.
                        GETTICURRSERIES();
                    }
                    else
                    {
                        // Any answer other than "Allow" stops the save before anything is written.
                        MessageBox.Show("You can't create more than " + tn + " Transfer Internal...For further please contact to administrator...http://www.support.example...");
                        // Returning inside the try still runs the finally block, so the connection
                        // is closed on this path too.
                        return;
                    }
                }
                // Editing a saved transfer follows a fixed order. The old stock effect is undone
                // first, then the old rows are deleted, and then the grid is inserted as if it
                // were new. The undo must read the old rows before they are deleted. Without it,
                // the stock would be moved twice.
                if (rbtnMODIFY.Checked)
                {

                    //Save And Update Transfer Issue
                    String selqrytimod = "select Item_Code,Quantity,MRP from APOS_Transfer_Internal where Reference_No=@Reference_No and From_Location=@Location and Session=@Session and Firm=@Firm";
                    // The old lines are found by the issuing location now shown on the form. The
                    // undo therefore only finds them when that location matches the one they were
                    // saved with.
                    da = new SqlDataAdapter(selqrytimod, con);
                    da.SelectCommand.Parameters.AddWithValue("@Reference_No", txtRefNo.Text.Trim());
                    da.SelectCommand.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                    da.SelectCommand.Parameters.AddWithValue("@Session", session);
                    da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                    dt = new DataTable();
                    da.Fill(dt);
                    // When no old lines match, nothing is added back at the issuing location, but
                    // the receiving pass and the delete below still run.
                    if (dt.Rows.Count > 0)
                    {
                        // Each old line is undone on its own. An item that appears on two old
                        // lines has both quantities added back, one line after the other.
                        foreach (DataRow itmrw in dt.AsEnumerable())
                        {
                            //Check QOH in Database
                            String timpqrysref = "select QOH,FQOH from APOS_PurchaseMaster where Item_Code=@Item_Code and Location=@Location and Firm=@Firm";
                            // PurchaseMaster is read again for every old line, so a second line
                            // for the same item sees the value written for the first.
                            da = new SqlDataAdapter(timpqrysref, con);
                            da.SelectCommand.Parameters.AddWithValue("@Item_Code", itmrw["Item_Code"].ToString());
                            da.SelectCommand.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                            da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                            ds = new DataSet();
                            da.Fill(ds);
                            // When the item has no PurchaseMaster row at the issuing location, the
                            // whole line is skipped, including its TempRate adjustment.
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                //Purchase Master
                                fqohsref = Convert.ToDouble(ds.Tables[0].Rows[0]["FQOH"].ToString());
                                qohsref = Convert.ToDouble(ds.Tables[0].Rows[0]["QOH"].ToString());
                                // The stored quantity is added back to both QOH and FQOH at the
                                // issuing location. For example, QOH 7 plus an old quantity of 3
                                // gives 10. Unlike the main loop, this value is not formatted to
                                // two decimals, and a blank QOH is not treated as 0.
                                sqohsref = Convert.ToDouble(ds.Tables[0].Rows[0]["QOH"].ToString()) + Convert.ToDouble(itmrw["Quantity"].ToString());
                                sfqohsref = Convert.ToDouble(ds.Tables[0].Rows[0]["FQOH"].ToString()) + Convert.ToDouble(itmrw["Quantity"].ToString());
                                // With the same-MRP setting, TempRate is matched by item and
                                // location only, so every MRP row of the item is updated. Without
                                // it, only the row with the line's MRP is touched.
                                if (samemrp == "True")
                                {
                                    // The connection is opened by hand here because ExecuteReader
                                    // needs an open connection. SqlDataAdapter.Fill opens a closed
                                    // connection itself and closes it again, which is why the
                                    // adapter calls below do no Open.
                                    con.Open();
                                    String check1 = "select MRP from APOS_TempRate where Firm=@Firm and Location=@Location and Item_Code=@Item_Code";
                                    cmd = new SqlCommand(check1, con);
                                    cmd.Parameters.AddWithValue("@Firm", firm);
                                    cmd.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                                    cmd.Parameters.AddWithValue("@Item_Code", itmrw["Item_Code"].ToString());
                                    // The reader only tests whether a matching row exists. Closing
                                    // the connection also ends the reader, and this must happen
                                    // before the next command runs on the shared connection.
                                    reader = cmd.ExecuteReader();
                                    if (reader != null && reader.HasRows)
                                    {
                                        // Closing here also ends the reader. Without it, the
                                        // adapter below would try to run on a connection that
                                        // still has an open reader.
                                        con.Close();
                                        //Temp Rate QOH Do Addition
                                        String timpqrysref1 = "select QOH from APOS_TempRate where Item_Code=@Item_Code and Location=@Location and Firm=@Firm";
                                        da = new SqlDataAdapter(timpqrysref1, con);
                                        da.SelectCommand.Parameters.AddWithValue("@Item_Code", itmrw["Item_Code"].ToString());
                                        da.SelectCommand.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                                        ds = new DataSet();
                                        da.Fill(ds);
                                        // Only the first TempRate row's QOH is read, but the
                                        // update matches every MRP row of the item. For example,
                                        // rows with QOH 5 and 8 and an old quantity of 3 both
                                        // become 8.
                                        if (ds.Tables[0].Rows.Count > 0)
                                        {
                                            itpqoh = Convert.ToDouble(ds.Tables[0].Rows[0]["QOH"].ToString());
                                            // The sum is kept as a double without the two-decimal
                                            // formatting used in the main loop. ToString uses the
                                            // current culture.
                                            sitpqoh = itpqoh + Convert.ToDouble(itmrw["Quantity"].ToString());
                                            String sitprtupd = "update APOS_TempRate set QOH=@QOH where Item_Code=@Item_Code and Location=@Location and Firm=@Firm";
                                            cmd = new SqlCommand(sitprtupd, con);
                                            // The quantity is sent as text, and the server
                                            // converts it to the column type when it updates the
                                            // row.
                                            cmd.Parameters.AddWithValue("@QOH", sitpqoh.ToString());
                                            cmd.Parameters.AddWithValue("@Item_Code", itmrw["Item_Code"].ToString());
                                            cmd.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                                            cmd.Parameters.AddWithValue("@Firm", firm);
                                            con.Open();
                                            cmd.ExecuteNonQuery();
                                            con.Close();
                                        }
                                    }
                                    else
                                    {
                                        // When no TempRate row matches, only PurchaseMaster is
                                        // adjusted.
                                        con.Close();
                                    }
                                }
                                else
                                {
                                    con.Open();
                                    // Without the same-MRP setting, the match uses the MRP text
                                    // stored on the old line. A TempRate row whose MRP differs in
                                    // form from that text is not found.
                                    String check1 = "select MRP from APOS_TempRate where MRP=@MRP and Firm=@Firm and Location=@Location and Item_Code=@Item_Code";
                                    cmd = new SqlCommand(check1, con);
                                    cmd.Parameters.AddWithValue("@MRP", itmrw["MRP"].ToString());
                                    cmd.Parameters.AddWithValue("@Firm", firm);
                                    cmd.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                                    cmd.Parameters.AddWithValue("@Item_Code", itmrw["Item_Code"].ToString());
                                    reader = cmd.ExecuteReader();
                                    if (reader != null && reader.HasRows)
                                    {
                                        // The reader is closed here for the same reason as in the
                                        // same-MRP branch.
                                        con.Close();
                                        //Temp Rate QOH Do Addition
                                        String timpqrysref1 = "select QOH,Free_Qty from APOS_TempRate where Item_Code=@Item_Code and MRP=@MRP and Location=@Location and Firm=@Firm";
                                        da = new SqlDataAdapter(timpqrysref1, con);
                                        da.SelectCommand.Parameters.AddWithValue("@Item_Code", itmrw["Item_Code"].ToString());
                                        da.SelectCommand.Parameters.AddWithValue("@MRP", itmrw["MRP"].ToString());
                                        da.SelectCommand.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                                        ds = new DataSet();
                                        da.Fill(ds);

                                        // The adapter may return several rows, but only the first
                                        // row's QOH is used to work out the new value.
                                        if (ds.Tables[0].Rows.Count > 0)
                                        {
                                            itpqoh = Convert.ToDouble(ds.Tables[0].Rows[0]["QOH"].ToString());
                                            // For example, a TempRate QOH of 4 plus an old
                                            // quantity of 3 gives 7. The update writes it only to
                                            // the row with this line's MRP.
                                            sitpqoh = itpqoh + Convert.ToDouble(itmrw["Quantity"].ToString());
                                            String sitprtupd = "update APOS_TempRate set QOH=@QOH where Item_Code=@Item_Code and MRP=@MRP and Location=@Location and Firm=@Firm";
                                            cmd = new SqlCommand(sitprtupd, con);
                                            cmd.Parameters.AddWithValue("@QOH", sitpqoh.ToString());
                                            cmd.Parameters.AddWithValue("@Item_Code", itmrw["Item_Code"].ToString());
                                            cmd.Parameters.AddWithValue("@MRP", itmrw["MRP"].ToString());
                                            cmd.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                                            cmd.Parameters.AddWithValue("@Firm", firm);
                                            con.Open();
                                            cmd.ExecuteNonQuery();
                                            con.Close();
                                        }
                                    }
                                    else
                                    {
                                        // When no TempRate row has this MRP, TempRate is left as
                                        // it is and only PurchaseMaster changes below.
                                        con.Close();
                                    }
                                }
                                // This update runs whether or not TempRate matched. It uses the
                                // sums worked out from PurchaseMaster before the TempRate step.
                                String timpqrysrefupd1 = "update APOS_PurchaseMaster set QOH=@QOH ,FQOH=@FQOH where Item_Code=@Item_Code and Location=@Location and Firm=@Firm";
                                cmd = new SqlCommand(timpqrysrefupd1, con);
                                cmd.Parameters.AddWithValue("@QOH", sqohsref.ToString());
                                cmd.Parameters.AddWithValue("@FQOH", sfqohsref.ToString());
                                cmd.Parameters.AddWithValue("@Item_Code", itmrw["Item_Code"].ToString());
                                cmd.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                                cmd.Parameters.AddWithValue("@Firm", firm);
                                con.Open();
                                cmd.ExecuteNonQuery();
                                con.Close();
                            }
                        }
                    }
                    // This second pass undoes the receiving side. Rows are matched by the chosen
                    // receiving location, and their quantity is taken back out of its stock.
                    String selqrytimodaddcnd = "select Item_Code,Quantity,MRP from APOS_Transfer_Internal where Reference_No=@Reference_No and To_Location=@Location and Session=@Session and Firm=@Firm";
                    // This pass uses the receiving location now shown on the form. If the saved
                    // lines went to a different location, nothing is found and nothing is taken
                    // back.
                    da = new SqlDataAdapter(selqrytimodaddcnd, con);
                    da.SelectCommand.Parameters.AddWithValue("@Reference_No", txtRefNo.Text.Trim());
                    da.SelectCommand.Parameters.AddWithValue("@Location", cmbTLocation.Text.Trim());
                    da.SelectCommand.Parameters.AddWithValue("@Session", session);
                    da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                    dt = new DataTable();
                    da.Fill(dt);
                    // This pass does not depend on the first one. It runs even when the issuing
                    // side found no old lines.
                    if (dt.Rows.Count > 0)
                    {
                        foreach (DataRow itmrw in dt.AsEnumerable())
                        {
                            //Check QOH in Database
                            String timpqrysref = "select QOH,FQOH from APOS_PurchaseMaster where Item_Code=@Item_Code and Location=@Location and Firm=@Firm";
                            // The receiving location's PurchaseMaster row is read fresh for every
                            // old line, so repeated items build on the previous subtraction.
                            da = new SqlDataAdapter(timpqrysref, con);
                            da.SelectCommand.Parameters.AddWithValue("@Item_Code", itmrw["Item_Code"].ToString());
                            da.SelectCommand.Parameters.AddWithValue("@Location", cmbTLocation.Text.Trim());
                            da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                            ds = new DataSet();
                            da.Fill(ds);
                            // As on the issuing side, an item with no PurchaseMaster row at the
                            // receiving location skips both its TempRate and PurchaseMaster
                            // adjustments.
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                //Purchase Master
                                fqohsref = Convert.ToDouble(ds.Tables[0].Rows[0]["FQOH"].ToString());
                                qohsref = Convert.ToDouble(ds.Tables[0].Rows[0]["QOH"].ToString());
                                // For example, a QOH of 12 at the receiving location minus an old
                                // quantity of 3 gives 9. QOH and FQOH both drop by the same
                                // amount.
                                sqohsref = Convert.ToDouble(ds.Tables[0].Rows[0]["QOH"].ToString()) - Convert.ToDouble(itmrw["Quantity"].ToString());
                                sfqohsref = Convert.ToDouble(ds.Tables[0].Rows[0]["FQOH"].ToString()) - Convert.ToDouble(itmrw["Quantity"].ToString());
                                // The same-MRP choice works here as in the first pass, except that
                                // it subtracts. The existence check must come before the read, and
                                // the connection must close between them.
                                if (samemrp == "True")
                                {
                                    con.Open();
                                    String check1 = "select MRP from APOS_TempRate where Firm=@Firm and Location=@Location and Item_Code=@Item_Code";
                                    cmd = new SqlCommand(check1, con);
                                    cmd.Parameters.AddWithValue("@Firm", firm);
                                    cmd.Parameters.AddWithValue("@Location", cmbTLocation.Text.Trim());
                                    cmd.Parameters.AddWithValue("@Item_Code", itmrw["Item_Code"].ToString());
                                    reader = cmd.ExecuteReader();
                                    if (reader != null && reader.HasRows)
                                    {
                                        // The reader is closed before the adapter reuses the
                                        // connection.
                                        con.Close();
                                        //Temp Rate QOH Do Subtraction
                                        String timpqrysref1 = "select QOH from APOS_TempRate where Item_Code=@Item_Code and Location=@Location and Firm=@Firm";
                                        da = new SqlDataAdapter(timpqrysref1, con);
                                        da.SelectCommand.Parameters.AddWithValue("@Item_Code", itmrw["Item_Code"].ToString());
                                        da.SelectCommand.Parameters.AddWithValue("@Location", cmbTLocation.Text.Trim());
                                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                                        ds = new DataSet();
                                        da.Fill(ds);
                                        if (ds.Tables[0].Rows.Count > 0)
                                        {
                                            itpqoh = Convert.ToDouble(ds.Tables[0].Rows[0]["QOH"].ToString());
                                            // For example, a TempRate QOH of 10 at the receiving
                                            // location minus an old quantity of 3 gives 7. With
                                            // the same-MRP setting, every MRP row of the item gets
                                            // this one value.
                                            sitpqoh = itpqoh - Convert.ToDouble(itmrw["Quantity"].ToString());
                                            String sitprtupd = "update APOS_TempRate set QOH=@QOH where Item_Code=@Item_Code and Location=@Location and Firm=@Firm";
                                            cmd = new SqlCommand(sitprtupd, con);
                                            cmd.Parameters.AddWithValue("@QOH", sitpqoh.ToString());
                                            cmd.Parameters.AddWithValue("@Item_Code", itmrw["Item_Code"].ToString());
                                            cmd.Parameters.AddWithValue("@Location", cmbTLocation.Text.Trim());
                                            cmd.Parameters.AddWithValue("@Firm", firm);
                                            con.Open();
                                            cmd.ExecuteNonQuery();
                                            con.Close();
                                        }
                                    }
                                    else
                                    {
                                        // With no TempRate row for the item at the receiving
                                        // location, only PurchaseMaster is reduced.
                                        con.Close();
                                    }
                                }
                                else
                                {
                                    con.Open();
                                    // The stored MRP text of the old line picks the single
                                    // TempRate row to reduce.
                                    String check1 = "select MRP from APOS_TempRate where MRP=@MRP and Firm=@Firm and Location=@Location and Item_Code=@Item_Code";
                                    cmd = new SqlCommand(check1, con);
                                    cmd.Parameters.AddWithValue("@MRP", itmrw["MRP"].ToString());
                                    cmd.Parameters.AddWithValue("@Firm", firm);
                                    cmd.Parameters.AddWithValue("@Location", cmbTLocation.Text.Trim());
                                    cmd.Parameters.AddWithValue("@Item_Code", itmrw["Item_Code"].ToString());
                                    reader = cmd.ExecuteReader();
                                    if (reader != null && reader.HasRows)
                                    {
                                        con.Close();
                                        //Temp Rate QOH Do Subtraction
                                        String timpqrysref1 = "select QOH,Free_Qty from APOS_TempRate where Item_Code=@Item_Code and MRP=@MRP and Location=@Location and Firm=@Firm";
                                        da = new SqlDataAdapter(timpqrysref1, con);
                                        da.SelectCommand.Parameters.AddWithValue("@Item_Code", itmrw["Item_Code"].ToString());
                                        da.SelectCommand.Parameters.AddWithValue("@MRP", itmrw["MRP"].ToString());
                                        da.SelectCommand.Parameters.AddWithValue("@Location", cmbTLocation.Text.Trim());
                                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                                        ds = new DataSet();
                                        da.Fill(ds);

                                        if (ds.Tables[0].Rows.Count > 0)
                                        {
                                            itpqoh = Convert.ToDouble(ds.Tables[0].Rows[0]["QOH"].ToString());
                                            // For example, 6 minus an old quantity of 2 gives 4.
                                            // Nothing stops the result from going below zero.
                                            sitpqoh = itpqoh - Convert.ToDouble(itmrw["Quantity"].ToString());
                                            String sitprtupd = "update APOS_TempRate set QOH=@QOH where Item_Code=@Item_Code and MRP=@MRP and Location=@Location and Firm=@Firm";
                                            cmd = new SqlCommand(sitprtupd, con);
                                            cmd.Parameters.AddWithValue("@QOH", sitpqoh.ToString());
                                            cmd.Parameters.AddWithValue("@Item_Code", itmrw["Item_Code"].ToString());
                                            cmd.Parameters.AddWithValue("@MRP", itmrw["MRP"].ToString());
                                            cmd.Parameters.AddWithValue("@Location", cmbTLocation.Text.Trim());
                                            cmd.Parameters.AddWithValue("@Firm", firm);
                                            con.Open();
                                            cmd.ExecuteNonQuery();
                                            con.Close();
                                        }
                                    }
                                    else
                                    {
                                        // The reader is ended by closing the connection when no
                                        // matching MRP row exists.
                                        con.Close();
                                    }
                                }
                                // The receiving-side PurchaseMaster update comes last for each old
                                // line. It writes the values worked out before the TempRate step,
                                // as the issuing side does.
                                String sqrytimoddlt = "update APOS_PurchaseMaster set QOH=@QOH ,FQOH=@FQOH where Item_Code=@Item_Code and Location=@Location and Firm=@Firm";
                                cmd = new SqlCommand(sqrytimoddlt, con);
                                cmd.Parameters.AddWithValue("@QOH", sqohsref.ToString());
                                cmd.Parameters.AddWithValue("@FQOH", sfqohsref.ToString());
                                cmd.Parameters.AddWithValue("@Item_Code", itmrw["Item_Code"].ToString());
                                cmd.Parameters.AddWithValue("@Location", cmbTLocation.Text.Trim());
                                cmd.Parameters.AddWithValue("@Firm", firm);
                                con.Open();
                                cmd.ExecuteNonQuery();
                                con.Close();
                            }
                        }
                    }
                    // The delete removes every line of this reference number from the issuing
                    // location in this session and firm. The insert loop below then writes the
                    // grid lines fresh, so a line removed from the grid is not saved again.
                    String stiquerymodify = "delete from APOS_Transfer_Internal where Reference_No=@Reference_No and From_Location=@Location and Session=@Session and Firm=@Firm";
                    // The delete must come after both undo passes, since they read the same rows.
                    // The insert loop must come after the delete, or the old and new lines would
                    // sit side by side under one reference number.
                    cmd = new SqlCommand(stiquerymodify, con);
                    cmd.Parameters.AddWithValue("@Reference_No", txtRefNo.Text.Trim());
                    cmd.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                    cmd.Parameters.AddWithValue("@Session", session);
                    cmd.Parameters.AddWithValue("@Firm", firm);
                    con.Open();
                    cmd.ExecuteNonQuery();
                    // A delete that matches nothing is not an error. The method then continues
                    // with the insert loop as for a new transfer.
                    con.Close();  
                }
                //Save And Update Transfer Internal
                for (int i = 0; i < dgvTI.Rows.Count; i++)
                {
                    // Each grid row becomes one row of the transfer table, with 32 columns. The
                    // insert runs before any stock check for the row.
                    String stiquery = "insert into APOS_Transfer_Internal(From_Location,To_Location,Reference_No,Date,Remark,Item_Code,Item_Description," +
                        "UOM,Rate,Quantity,Amount,Tax_Code,Item_Remark,Cal_Vat,Cal_Amt,Pur_Cost,Tax_Amt,NonTax_Amt,DiscPer,DiscAmt,VT,VT_Value,ST,ST_Value,MRP,CessPer,CessAmt,BARCODE,STAX,TISTATUS,Session,Firm)" +
                        "values(@From_Location,@To_Location,@Reference_No,@Date,@Remark,@Item_Code,@Item_Description," +
                        "@UOM,@Rate,@Quantity,@Amount,@Tax_Code,@Item_Remark,@Cal_Vat,@Cal_Amt,@Pur_Cost,@Tax_Amt,@NonTax_Amt,@DiscPer,@DiscAmt,@VT,@VT_Value,@ST,@ST_Value,@MRP,@CessPer,@CessAmt,@BARCODE,@STAX,@TISTATUS,@Session,@Firm)";

                    // The command field is replaced for every statement. Nothing earlier in the
                    // loop is reused except the shared connection.
                    cmd = new SqlCommand(stiquery, con);
                    cmd.Parameters.AddWithValue("@From_Location", cmbFLocation.Text.Trim());
                    cmd.Parameters.AddWithValue("@To_Location", cmbTLocation.Text.Trim());
                    cmd.Parameters.AddWithValue("@Reference_No", txtRefNo.Text.Trim());
                    // The date is parsed again from the picker text for every line. It gives the
                    // same value as the limit check, so all lines share one date.
                    cmd.Parameters.AddWithValue("@Date", Convert.ToDateTime(dateTransferInternal.Text));
                    // The header remark is always saved as empty. Each line keeps its own
                    // Item_Remark.
                    cmd.Parameters.AddWithValue("@Remark", "");
                    // Cells are read by position, 0 to 22. The grid's column order must match this
                    // mapping. A cell whose Value is null makes ToString throw, which ends in the
                    // general catch after the earlier lines have already been written.
                    cmd.Parameters.AddWithValue("@Item_Code", dgvTI.Rows[i].Cells[0].Value.ToString());
                    cmd.Parameters.AddWithValue("@Item_Description", dgvTI.Rows[i].Cells[1].Value.ToString());
                    cmd.Parameters.AddWithValue("@UOM", dgvTI.Rows[i].Cells[2].Value.ToString());
                    cmd.Parameters.AddWithValue("@Rate", dgvTI.Rows[i].Cells[3].Value.ToString());
                    // The quantity is saved as the cell's text. The stock steps below convert the
                    // same cell to a double.
                    cmd.Parameters.AddWithValue("@Quantity", dgvTI.Rows[i].Cells[4].Value.ToString());
                    cmd.Parameters.AddWithValue("@Amount", dgvTI.Rows[i].Cells[5].Value.ToString());
                    cmd.Parameters.AddWithValue("@Tax_Code", dgvTI.Rows[i].Cells[6].Value.ToString());
                    cmd.Parameters.AddWithValue("@Item_Remark", dgvTI.Rows[i].Cells[7].Value.ToString());
                    cmd.Parameters.AddWithValue("@Cal_Vat", dgvTI.Rows[i].Cells[8].Value.ToString());
                    cmd.Parameters.AddWithValue("@Cal_Amt", dgvTI.Rows[i].Cells[9].Value.ToString());
                    cmd.Parameters.AddWithValue("@Pur_Cost", dgvTI.Rows[i].Cells[10].Value.ToString());
                    cmd.Parameters.AddWithValue("@Tax_Amt", dgvTI.Rows[i].Cells[11].Value.ToString());
                    cmd.Parameters.AddWithValue("@NonTax_Amt", dgvTI.Rows[i].Cells[12].Value.ToString());
                    cmd.Parameters.AddWithValue("@DiscPer", dgvTI.Rows[i].Cells[13].Value.ToString());
                    cmd.Parameters.AddWithValue("@DiscAmt", dgvTI.Rows[i].Cells[14].Value.ToString());
                    cmd.Parameters.AddWithValue("@VT", dgvTI.Rows[i].Cells[15].Value.ToString());
                    cmd.Parameters.AddWithValue("@VT_Value", dgvTI.Rows[i].Cells[16].Value.ToString());
                    cmd.Parameters.AddWithValue("@ST", dgvTI.Rows[i].Cells[17].Value.ToString());
                    cmd.Parameters.AddWithValue("@ST_Value", dgvTI.Rows[i].Cells[18].Value.ToString());
                    // Cells 19 to 22 are saved by their displayed text rather than their raw
                    // value.
                    cmd.Parameters.AddWithValue("@MRP", dgvTI.Rows[i].Cells[19].FormattedValue.ToString());
                    cmd.Parameters.AddWithValue("@CessPer", dgvTI.Rows[i].Cells[20].FormattedValue.ToString());
                    cmd.Parameters.AddWithValue("@CessAmt", dgvTI.Rows[i].Cells[21].FormattedValue.ToString());
                    cmd.Parameters.AddWithValue("@BARCODE", dgvTI.Rows[i].Cells[22].FormattedValue.ToString());
                    // The STAX value comes from one header combo box, so every line of the
                    // transfer gets the same value.
                    cmd.Parameters.AddWithValue("@STAX", cmbExtra.Text.Trim());
                    // Every line saved here is marked "Completed".
                    cmd.Parameters.AddWithValue("@TISTATUS", "Completed");
                    cmd.Parameters.AddWithValue("@Session", session);
                    cmd.Parameters.AddWithValue("@Firm", firm);

                    // The line is inserted even when the stock steps below find no PurchaseMaster
                    // row and move nothing.
                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();

                    //From Location
                    SqlDataReader fdrre = null;
                    // The connection is opened by hand because the existence check uses
                    // ExecuteReader, which needs an open connection.
                    con.Open();
                    bool readi1 = false;
                    // This only checks whether the item has a PurchaseMaster row at the issuing
                    // location. The result decides below whether this line changes any stock.
                    String timpqry1 = "select Item_Code from APOS_PurchaseMaster where Item_Code=@Item_Code and Location=@Location and Firm=@Firm";
                    cmd = new SqlCommand(timpqry1, con);
                    cmd.Parameters.AddWithValue("@Item_Code", dgvTI.Rows[i].Cells[0].Value.ToString());
                    cmd.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                    cmd.Parameters.AddWithValue("@Firm", firm);
                    fdrre = cmd.ExecuteReader();
                    // The null check guards the HasRows read. The result is copied into a local so
                    // it survives closing the connection on the next step.
                    readi1 = fdrre != null && fdrre.HasRows;
                    con.Close();
                    // The connection is closed right after HasRows is read. The reader cannot stay
                    // open while the next adapter uses the same connection.
                    if (readi1 == true)
                    {
                        //code to get old qoh
                        String timpqry2 = "select QOH,Free_Qty,FQOH,Expire,Expiry_Date from APOS_PurchaseMaster where Item_Code=@Item_Code and Location=@Location and Firm=@Firm";
                        da = new SqlDataAdapter(timpqry2, con);
                        da.SelectCommand.Parameters.AddWithValue("@Item_Code", dgvTI.Rows[i].Cells[0].Value.ToString());
                        da.SelectCommand.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        ds = new DataSet();
                        da.Fill(ds);
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            qoh = String.IsNullOrEmpty(ds.Tables[0].Rows[0]["QOH"].ToString()) ? 0 : Convert.ToDouble(ds.Tables[0].Rows[0]["QOH"].ToString());
                            // The issuing location loses the moved quantity, and the result is
                            // stored as text with two decimals. For example, QOH 10 and a quantity
                            // of 3 give "7.00". A blank QOH is read as 0, so the result can go
                            // negative.
                            qoh1 = (qoh - Convert.ToDouble(dgvTI.Rows[i].Cells[4].Value)).ToString("0.00");
                            // FQOH moves by the same quantity as QOH. The transfer carries no
                            // separate free quantity.
                            fqoh1 = String.IsNullOrEmpty(ds.Tables[0].Rows[0]["FQOH"].ToString()) ? 0 : Convert.ToDouble(ds.Tables[0].Rows[0]["FQOH"].ToString());
                            // For example, FQOH 5 and a quantity of 3 give "2.00". The text goes
                            // straight into the update below.
                            fqoh = (fqoh1 - Convert.ToDouble(dgvTI.Rows[i].Cells[4].Value)).ToString("0.00");
                            // The setting is compared as the exact text "True". Any other value,
                            // including "true", takes the per-MRP branch.
                            if (samemrp == "True")
                            {
                                con.Open();
                                String check1 = "select MRP from APOS_TempRate where Firm=@Firm and Location=@Location and Item_Code=@Item_Code";
                                cmd = new SqlCommand(check1, con);
                                cmd.Parameters.AddWithValue("@Firm", firm);
                                cmd.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                                cmd.Parameters.AddWithValue("@Item_Code", dgvTI.Rows[i].Cells[0].Value.ToString());
                                reader = cmd.ExecuteReader();
                                // When no TempRate row exists at the issuing location, only
                                // PurchaseMaster is reduced for this line.
                                if (reader != null && reader.HasRows)
                                {
                                    con.Close();
                                    //update Temp Rate From Location
                                    String timpqry7 = "select QOH,Free_Qty from APOS_TempRate where Item_Code=@Item_Code  and Location=@Location and Firm=@Firm";
                                    da = new SqlDataAdapter(timpqry7, con);
                                    da.SelectCommand.Parameters.AddWithValue("@Item_Code", dgvTI.Rows[i].Cells[0].Value.ToString());
                                    da.SelectCommand.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                                    da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                                    ds = new DataSet();
                                    da.Fill(ds);
                                    if (ds.Tables[0].Rows.Count > 0)
                                    {
                                        qoh = String.IsNullOrEmpty(ds.Tables[0].Rows[0]["QOH"].ToString()) ? 0 : Convert.ToDouble(ds.Tables[0].Rows[0]["QOH"].ToString());
                                        // The TempRate quantity uses the cell's displayed value.
                                        // PurchaseMaster uses the raw value. Both must parse as
                                        // numbers, or the catch below shows the error.
                                        trqoh = qoh - Convert.ToDouble(dgvTI.Rows[i].Cells[4].FormattedValue);
                                        String timpqry8 = "update APOS_TempRate set QOH=@QOH where Item_Code=@Item_Code and Location=@Location and Firm=@Firm";
                                        cmd = new SqlCommand(timpqry8, con);
                                        // The TempRate value is sent without two-decimal
                                        // formatting, unlike the PurchaseMaster values.
                                        cmd.Parameters.AddWithValue("@QOH", trqoh.ToString());
                                        cmd.Parameters.AddWithValue("@Item_Code", dgvTI.Rows[i].Cells[0].Value.ToString());
                                        cmd.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                                        cmd.Parameters.AddWithValue("@Firm", firm);
                                        con.Open();
                                        cmd.ExecuteNonQuery();
                                        con.Close();
                                    }
                                }
                                else
                                {
                                    // Closing here ends the reader from the existence check when
                                    // no TempRate row matched.
                                    con.Close();
                                }
                            }
                            else
                            {
                                con.Open();
                                String check1 = "select MRP from APOS_TempRate where MRP=@MRP and Firm=@Firm and Location=@Location and Item_Code=@Item_Code";
                                cmd = new SqlCommand(check1, con);
                                // Without the same-MRP setting, the match uses the raw MRP cell
                                // value, while the insert above saved its formatted text.
                                cmd.Parameters.AddWithValue("@MRP", dgvTI.Rows[i].Cells[19].Value.ToString());
                                cmd.Parameters.AddWithValue("@Firm", firm);
                                cmd.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                                cmd.Parameters.AddWithValue("@Item_Code", dgvTI.Rows[i].Cells[0].Value.ToString());
                                // The reader only signals whether a row with this MRP exists. Its
                                // rows are never read.
                                reader = cmd.ExecuteReader();
                                if (reader != null && reader.HasRows)
                                {
                                    con.Close();
                                    //update Temp Rate From Location
                                    String timpqry7 = "select QOH,Free_Qty from APOS_TempRate where Item_Code=@Item_Code and MRP=@MRP and Location=@Location and Firm=@Firm";
                                    da = new SqlDataAdapter(timpqry7, con);
                                    da.SelectCommand.Parameters.AddWithValue("@Item_Code", dgvTI.Rows[i].Cells[0].Value.ToString());
                                    da.SelectCommand.Parameters.AddWithValue("@MRP", dgvTI.Rows[i].Cells[19].Value.ToString());
                                    da.SelectCommand.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                                    da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                                    ds = new DataSet();
                                    da.Fill(ds);
                                    if (ds.Tables[0].Rows.Count > 0)
                                    {
                                        qoh = String.IsNullOrEmpty(ds.Tables[0].Rows[0]["QOH"].ToString()) ? 0 : Convert.ToDouble(ds.Tables[0].Rows[0]["QOH"].ToString());
                                        // For example, a TempRate QOH of 9 and a quantity of 4
                                        // give 5, written only to the row with this MRP.
                                        trqoh = qoh - Convert.ToDouble(dgvTI.Rows[i].Cells[4].FormattedValue);
                                        String timpqry8 = "update APOS_TempRate set QOH=@QOH where Item_Code=@Item_Code and MRP=@MRP and Location=@Location and Firm=@Firm";
                                        cmd = new SqlCommand(timpqry8, con);
                                        cmd.Parameters.AddWithValue("@QOH", trqoh.ToString());
                                        cmd.Parameters.AddWithValue("@Item_Code", dgvTI.Rows[i].Cells[0].Value.ToString());
                                        cmd.Parameters.AddWithValue("@MRP", dgvTI.Rows[i].Cells[19].Value.ToString());
                                        cmd.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                                        cmd.Parameters.AddWithValue("@Firm", firm);
                                        con.Open();
                                        cmd.ExecuteNonQuery();
                                        con.Close();
                                    }
                                }
                                else
                                {
                                    // With no TempRate row for this MRP, PurchaseMaster is still
                                    // reduced below.
                                    con.Close();
                                }
                            }
                            // PurchaseMaster is written only after TempRate, using the QOH and
                            // FQOH values worked out before the TempRate step.
                            String timpqry16 = "update APOS_PurchaseMaster set QOH=@QOH,FQOH=@FQOH where Item_Code=@Item_Code and Location=@Location and Firm=@Firm";
                            cmd = new SqlCommand(timpqry16, con);
                            // The issuing-side QOH and FQOH texts from the start of this branch
                            // are written here. The TempRate step reused qoh but not qoh1 or fqoh.
                            cmd.Parameters.AddWithValue("@QOH", qoh1);
                            cmd.Parameters.AddWithValue("@FQOH", fqoh);
                            cmd.Parameters.AddWithValue("@Item_Code", dgvTI.Rows[i].Cells[0].Value.ToString());
                            cmd.Parameters.AddWithValue("@Location", cmbFLocation.Text.Trim());
                            cmd.Parameters.AddWithValue("@Firm", firm);
                            con.Open();
                            cmd.ExecuteNonQuery();
                            con.Close();
                        }

                        //To Location
                        String timpqry3 = "select QOH,Free_Qty,FQOH,Expire,Expiry_Date from APOS_PurchaseMaster where Item_Code=@Item_Code and Location=@Location and Firm=@Firm";
                        da = new SqlDataAdapter(timpqry3, con);
                        da.SelectCommand.Parameters.AddWithValue("@Item_Code", dgvTI.Rows[i].Cells[0].Value.ToString());
                        da.SelectCommand.Parameters.AddWithValue("@Location", cmbTLocation.Text.Trim());
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        ds = new DataSet();
                        // Fill opens and closes the connection by itself, so no Open is needed
                        // before this read.
                        da.Fill(ds);
                        // If the item has no PurchaseMaster row at the receiving location, no
                        // stock is added there. No row is created for it either.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // As on the issuing side, a NULL QOH at the receiving location counts
                            // as 0.
                            qoh = String.IsNullOrEmpty(ds.Tables[0].Rows[0]["QOH"].ToString()) ? 0 : Convert.ToDouble(ds.Tables[0].Rows[0]["QOH"].ToString());
                            // For example, QOH 4 plus a quantity of 3 gives "7.00" at the
                            // receiving location.
                            qoh1 = (qoh + Convert.ToDouble(dgvTI.Rows[i].Cells[4].Value)).ToString("0.00");
                            fqoh1 = String.IsNullOrEmpty(ds.Tables[0].Rows[0]["FQOH"].ToString()) ? 0 : Convert.ToDouble(ds.Tables[0].Rows[0]["FQOH"].ToString());
                            // For example, FQOH 2 plus a quantity of 3 gives "5.00".
                            fqoh = (fqoh1 + Convert.ToDouble(dgvTI.Rows[i].Cells[4].Value)).ToString("0.00");
                            // The receiving side makes the same choice as the issuing side. Both
                            // sides of one line are matched the same way because they read the
                            // same setting.
                            if (samemrp == "True")
                            {
                                con.Open();
                                String check1 = "select MRP from APOS_TempRate where Firm=@Firm and Location=@Location and Item_Code=@Item_Code";
                                cmd = new SqlCommand(check1, con);
                                cmd.Parameters.AddWithValue("@Firm", firm);
                                cmd.Parameters.AddWithValue("@Location", cmbTLocation.Text.Trim());
                                cmd.Parameters.AddWithValue("@Item_Code", dgvTI.Rows[i].Cells[0].Value.ToString());
                                reader = cmd.ExecuteReader();
                                // When the item has no TempRate row at the receiving location,
                                // none is created. Only PurchaseMaster grows there.
                                if (reader != null && reader.HasRows)
                                {
                                    con.Close();
                                    //update Temp Rate To Location
                                    String timpqry7 = "select QOH,Free_Qty from APOS_TempRate where Item_Code=@Item_Code  and Location=@Location and Firm=@Firm";
                                    da = new SqlDataAdapter(timpqry7, con);
                                    da.SelectCommand.Parameters.AddWithValue("@Item_Code", dgvTI.Rows[i].Cells[0].Value.ToString());
                                    da.SelectCommand.Parameters.AddWithValue("@Location", cmbTLocation.Text.Trim());
                                    da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                                    ds = new DataSet();
                                    da.Fill(ds);
                                    if (ds.Tables[0].Rows.Count > 0)
                                    {
                                        qoh = String.IsNullOrEmpty(ds.Tables[0].Rows[0]["QOH"].ToString()) ? 0 : Convert.ToDouble(ds.Tables[0].Rows[0]["QOH"].ToString());
                                        // For example, a TempRate QOH of 6 plus a quantity of 3
                                        // gives 9. With the same-MRP setting, every MRP row of the
                                        // item at the receiving location is set to it.
                                        trqoh = qoh + Convert.ToDouble(dgvTI.Rows[i].Cells[4].FormattedValue);
                                        String timpqry8 = "update APOS_TempRate set QOH=@QOH where Item_Code=@Item_Code and Location=@Location and Firm=@Firm";
                                        cmd = new SqlCommand(timpqry8, con);
                                        cmd.Parameters.AddWithValue("@QOH", trqoh.ToString());
                                        cmd.Parameters.AddWithValue("@Item_Code", dgvTI.Rows[i].Cells[0].Value.ToString());
                                        cmd.Parameters.AddWithValue("@Location", cmbTLocation.Text.Trim());
                                        cmd.Parameters.AddWithValue("@Firm", firm);
                                        con.Open();
                                        cmd.ExecuteNonQuery();
                                        con.Close();
                                    }
                                }
                                else
                                {
                                    // The connection is closed here to end the reader when nothing
                                    // matched.
                                    con.Close();
                                }
                            }
                            else
                            {
                                con.Open();
                                String check1 = "select MRP from APOS_TempRate where MRP=@MRP and Firm=@Firm and Location=@Location and Item_Code=@Item_Code";
                                cmd = new SqlCommand(check1, con);
                                // The raw MRP value is used here, as on the issuing side. Both
                                // locations are therefore matched on the same MRP text.
                                cmd.Parameters.AddWithValue("@MRP", dgvTI.Rows[i].Cells[19].Value.ToString());
                                cmd.Parameters.AddWithValue("@Firm", firm);
                                cmd.Parameters.AddWithValue("@Location", cmbTLocation.Text.Trim());
                                cmd.Parameters.AddWithValue("@Item_Code", dgvTI.Rows[i].Cells[0].Value.ToString());
                                reader = cmd.ExecuteReader();
                                if (reader != null && reader.HasRows)
                                {
                                    con.Close();
                                    //update Temp Rate To Location
                                    String timpqry7 = "select QOH,Free_Qty from APOS_TempRate where Item_Code=@Item_Code and MRP=@MRP and Location=@Location and Firm=@Firm";
                                    da = new SqlDataAdapter(timpqry7, con);
                                    da.SelectCommand.Parameters.AddWithValue("@Item_Code", dgvTI.Rows[i].Cells[0].Value.ToString());
                                    da.SelectCommand.Parameters.AddWithValue("@MRP", dgvTI.Rows[i].Cells[19].Value.ToString());
                                    da.SelectCommand.Parameters.AddWithValue("@Location", cmbTLocation.Text.Trim());
                                    da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                                    ds = new DataSet();
                                    da.Fill(ds);
                                    if (ds.Tables[0].Rows.Count > 0)
                                    {
                                        qoh = String.IsNullOrEmpty(ds.Tables[0].Rows[0]["QOH"].ToString()) ? 0 : Convert.ToDouble(ds.Tables[0].Rows[0]["QOH"].ToString());
                                        // For example, 2 plus a quantity of 5 gives 7, written
                                        // only to the row with the line's MRP at the receiving
                                        // location.
                                        trqoh = qoh + Convert.ToDouble(dgvTI.Rows[i].Cells[4].FormattedValue);
                                        String timpqry8 = "update APOS_TempRate set QOH=@QOH where Item_Code=@Item_Code and MRP=@MRP and Location=@Location and Firm=@Firm";
                                        cmd = new SqlCommand(timpqry8, con);
                                        cmd.Parameters.AddWithValue("@QOH", trqoh.ToString());
                                        cmd.Parameters.AddWithValue("@Item_Code", dgvTI.Rows[i].Cells[0].Value.ToString());
                                        cmd.Parameters.AddWithValue("@MRP", dgvTI.Rows[i].Cells[19].Value.ToString());
                                        cmd.Parameters.AddWithValue("@Location", cmbTLocation.Text.Trim());
                                        cmd.Parameters.AddWithValue("@Firm", firm);
                                        con.Open();
                                        cmd.ExecuteNonQuery();
                                        con.Close();
                                    }
                                }
                                else
                                {
                                    // No TempRate row with this MRP exists at the receiving
                                    // location, so TempRate is left unchanged.
                                    con.Close();
                                }
                            }
 
                            // This update writes the receiving-side texts built from the receiving
                            // location's PurchaseMaster row, replacing the issuing-side values
                            // held earlier in qoh1 and fqoh.
                            String timpqry16 = "update APOS_PurchaseMaster set QOH=@QOH,FQOH=@FQOH where Item_Code=@Item_Code and Location=@Location and Firm=@Firm";
                            cmd = new SqlCommand(timpqry16, con);
                            cmd.Parameters.AddWithValue("@QOH", qoh1);
                            cmd.Parameters.AddWithValue("@FQOH", fqoh);
                            cmd.Parameters.AddWithValue("@Item_Code", dgvTI.Rows[i].Cells[0].Value.ToString());
                            cmd.Parameters.AddWithValue("@Location", cmbTLocation.Text.Trim());
                            cmd.Parameters.AddWithValue("@Firm", firm);
                            con.Open();
                            cmd.ExecuteNonQuery();
                            con.Close();
                        }
                    }
                    else
                    {
                        // The line's insert has already run. Skipping here leaves a saved line
                        // that moved no stock at either location.
                        continue;
                    }
                }
 
                
                // A new transfer calls GETTISERIES only after all rows are saved. An edited
                // transfer just clears the reference number.
                if (rbtnNEW.Checked)
                {
                    // GETTISERIES is called only once every grid line has been saved, and only for
                    // a new transfer.
                    GETTISERIES();
                }
                if (rbtnMODIFY.Checked)
                {
                    // Clearing the reference number after an edit stops a second click from
                    // reversing the same transfer again with the current grid.
                    txtRefNo.Text = "";
                }
                // The success message appears only when every line went through without an
                // exception.
                MessageBox.Show("Record Saved Successfully");
                // GETRESET runs after the user closes the message box.
                GETRESET();
                // This return still passes through the finally block below.
                return;
            }
            catch (SqlException ex)
            {
                // Database errors are caught first. A more specific catch must come before the
                // general one, or the code does not compile.
                MessageBox.Show(ex.Message, "Error 3235", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                // Other failures end here, such as a date or quantity text that will not parse as
                // a number, or an empty grid cell.
                MessageBox.Show(ex.Message, "Error 3239", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {
                // Closing an already closed SqlConnection does nothing, so this is safe after
                // paths that closed it already, and it also releases the connection after an
                // error.
                con.Close();
            }
        }
    }
}
