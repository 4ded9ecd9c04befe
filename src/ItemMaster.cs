/*
 * Validates and saves one item from the item master form. A chain of field checks stops at the
 * first failure. Otherwise the form's text boxes, check boxes and combos are turned into form
 * fields such as grate, mrp, barcode and defloc. Lookups in APOS_Item_Master then decide whether
 * the code, the description or both already exist for the chosen POS and firm, and that result
 * routes to update or insert helpers for the item master and purchase master, with new rows gated
 * by the SP_CHECKDBCONFIG limit check. Rate rows are then written to APOS_TempRate for one
 * location or for every default location, a discount row is written or removed, and the form is
 * optionally cleared for the next item. Every database step shares the con connection, opening and
 * closing it around its own command, and the cmd, da and ds fields are overwritten step after
 * step.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.InteropServices;

namespace POS
{
    public partial class ItemMaster : Form
    {
        /// <summary>
        /// Runs the whole save flow for the current form contents and returns nothing. The outcome
        /// reaches the user only through tooltips and message boxes. Its effects are the database
        /// rows it writes, the form fields it sets before the save helpers run, and, when the user
        /// chooses to go on, a cleared form ready for the next item.
        /// </summary>
        public void MandatoryAll()
        {
            try
            { 
            // The HSN pattern is rebuilt from hsnlen on every call, so a changed setting takes
            // effect at the next save. With hsnlen "8" the pattern is ^\d{8}$: "12345678" matches,
            // while "1234567" and "1234567A" do not.
            rhsnlen = new System.Text.RegularExpressions.Regex(@"^\d{" + hsnlen + @"}$");
             
            // The else-if chain reports only the first failing field. It shows a tooltip over that
            // control and moves focus there, and the method then reaches the final return with
            // nothing written. The order of the checks is therefore the order in which the user
            // learns about problems.
            if (String.IsNullOrEmpty(txtICode.Text.Trim()))
            {
                tooltip.ToolTipTitle = "Empty";
                tooltip.Show("Please Enter Item Code", txtICode);
                txtICode.Focus();
            }
            else if (Convert.ToInt32(txtICode.Text.Trim()) > Convert.ToInt32(itemcode))
            {
                // A code above the current code held in itemcode is refused, while an equal or
                // lower one passes. For example, with itemcode "150" the code "151" is refused,
                // and "150" or "42" go on. Both sides go through Convert.ToInt32, so a non-numeric
                // code throws FormatException and is reported by the general catch, not by a
                // tooltip.
                tooltip.ToolTipTitle = "Wrong Input";
                tooltip.Show("You can't enter Item Code bigger than Current Code", txtICode);
                txtICode.Focus();
            }
            else if (String.IsNullOrEmpty(txtDescription.Text.Trim()))
            {
                // The code is checked before the description, so when both are wrong the user is
                // told only about the code on this attempt.
                tooltip.ToolTipTitle = "Empty";
                tooltip.Show("Please Enter Description", txtDescription);
                txtDescription.Focus();
            }
            else if (String.IsNullOrEmpty(cmbIGroup.Text.Trim()))
            {
                // Group, category and unit are tested through the combos' Text. Any typed text
                // passes here even if it is not one of the list items.
                tooltip.ToolTipTitle = "Empty";
                tooltip.Show("Please Select Item Group", cmbIGroup);
                cmbIGroup.Focus();
            }
            else if (String.IsNullOrEmpty(cmbICategory.Text.Trim()))
            {
                tooltip.ToolTipTitle = "Empty";
                tooltip.Show("Please Select Item Category", cmbICategory);
                cmbICategory.Focus();
            }
            else if (String.IsNullOrEmpty(cmbUOM.Text.Trim()))
            {
                tooltip.ToolTipTitle = "Empty";
                tooltip.Show("Please Select Unit of Measurement", cmbUOM);
                cmbUOM.Focus();
            }
            else if (chkAltUnit.Checked && String.IsNullOrEmpty(cmbAlterUOM.Text.Trim()))
            {
                // The next four checks apply only while chkAltUnit is checked. With it unchecked,
                // the alternate unit and conversion boxes are ignored whatever they hold.
                tooltip.ToolTipTitle = "Empty";
                tooltip.Show("Please Select Alternate Unit of Measurement", cmbAlterUOM);
                cmbAlterUOM.Focus();
            }
            else if (chkAltUnit.Checked && String.IsNullOrEmpty(txtConversion.Text.Trim()))
            {
                tooltip.ToolTipTitle = "Empty";
                tooltip.Show("Conversion unit shouldn't empty", txtConversion);
                txtConversion.Focus();
            }
            else if (chkAltUnit.Checked && !String.IsNullOrEmpty(txtConversion.Text.Trim()) && Convert.ToDouble(txtConversion.Text.Trim()) <= 0)
            {
                tooltip.ToolTipTitle = "Empty";
                tooltip.Show("Conversion unit shouldn't less than or equal to zero", txtConversion);
                txtConversion.Focus();
            }
            else if (chkAltUnit.Checked && cmbUOM.Text.Trim().Equals(cmbAlterUOM.Text.Trim()))
            {
                // The comparison uses trimmed text and is case-sensitive. "KG" and "KG " count as
                // the same unit, while "KG" and "kg" do not.
                tooltip.ToolTipTitle = "Empty";
                tooltip.Show("Both unit can't be same", cmbAlterUOM);
                cmbAlterUOM.Focus();
            }
            else if (String.IsNullOrEmpty(txtHSN.Text.Trim()) && hsnmandatory.Equals("True"))
            {
                // An empty HSN is refused only when the hsnmandatory setting is exactly the string
                // "True".
                tooltip.ToolTipTitle = "Empty";
                tooltip.Show("HSN Shouldn't Empty", txtHSN);
                txtHSN.Focus();
            }
            else if(hsnlencmp.Equals("Y") && !(rhsnlen.IsMatch(txtHSN.Text.Trim())))
            {
                // This check runs whenever hsnlencmp is "Y", even for an empty HSN. So with length
                // checking on and HSN optional, an empty box still fails here, because the pattern
                // needs at least one digit.
                tooltip.ToolTipTitle = "Wrong Input";
                tooltip.Show("Enter " + hsnlen + " digit HSN No.", txtHSN);
                txtHSN.Focus();
            }
            else if (!String.IsNullOrEmpty(txtMRP.Text.Trim()) && amrpprice == "True" && (Convert.ToDouble(txtRate.Text.Trim()) > Convert.ToDouble(txtMRP.Text.Trim())))
            {
                MessageBox.Show("Item Rate should not be above than MRP", "Rate Alert", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txtMRP.Focus();
                txtMRP.SelectionStart = 0;
                txtMRP.SelectionLength = txtMRP.Text.Trim().Length;
            }
            else if (!String.IsNullOrEmpty(txtLPCost.Text.Trim()) && bcprice == "True" && (Convert.ToDouble(txtRate.Text.Trim()) < Convert.ToDouble(txtLPCost.Text.Trim())))
            {
                // Enforced only when bcprice is "True" and a last purchase cost was entered. With
                // rate 80 and cost 90 the alert appears and the rate text is selected; equal
                // values pass. This is the last check, so reaching the else below means every
                // input rule held.
                MessageBox.Show("Item Rate should not be less than purchase cost", "Rate Alert", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txtRate.Focus();
                txtRate.SelectionStart = 0;
                txtRate.SelectionLength = txtRate.Text.Trim().Length;
            }
            else
            {
                //IsQSitem
                if (chkQSItem.Checked)
                    chk1 = "Y";
                else
                    chk1 = "N";

                //Balance In POS
                if (chkPOSBalance.Checked)
                    chk2 = "Y";
                else
                    chk2 = "N";

                //Open Rate
                if (chkORate.Checked)
                    chk3 = "Y";
                else
                    chk3 = "N";


                //Composite Item
                if (chkCItem.Checked)
                    chk4 = "Y";
                else
                    chk4 = "N";

                //Pack Item
                if (chkPItem.Checked)
                    chk5 = "Y";
                else
                    chk5 = "N";

                // The check boxes above become "Y" or "N" strings in chk1 to chk5. Here the item
                // type becomes "F" for the first entry of cmbType and "O" for any other index,
                // including -1 when nothing is selected.
                if (cmbType.SelectedIndex == 0)
                    cmb1 = "F";
                else
                    cmb1 = "O";

                // Like the other flags, expiry tracking is stored as the string "Y" or "N", not as
                // a boolean.
                if (chkExpire.Checked)
                    expire = "Y";
                else
                    expire = "N";

                // Here and in the blocks below, a blank numeric box becomes "0", so the save
                // helpers never get an empty string for these values. Text that is present is kept
                // as typed and is not parsed here.
                if (String.IsNullOrEmpty(txtOpnBal.Text.Trim()))
                    opnbal = "0";
                else
                    opnbal = txtOpnBal.Text.Trim();

                // FQOH gets the same value as opnbal, so a new item starts with its opening
                // balance as quantity on hand. For example, an opening balance of "25" gives FQOH
                // "25", and a blank box gives "0".
                if (String.IsNullOrEmpty(txtOpnBal.Text.Trim()))
                    FQOH = "0";
                else
                    FQOH = txtOpnBal.Text.Trim();

                // When savemrp is not "True", mrp is also part of the key used below to find an
                // existing APOS_TempRate row.
                if (String.IsNullOrEmpty(txtMRP.Text.Trim()))
                    mrp = "0";
                else
                    mrp = txtMRP.Text.Trim();

                // secondrate holds the second rate. rate1 is filled from the same box again just
                // before the temp-rate step.
                if (String.IsNullOrEmpty(txtSecondRate.Text.Trim()))
                    secondrate = "0";
                else
                    secondrate = txtSecondRate.Text.Trim();

                // grate is set here and reset the same way inside each save route, so every route
                // sees either the trimmed rate or "0".
                if (!String.IsNullOrEmpty(txtRate.Text.Trim()))
                    grate = txtRate.Text.Trim();
                else
                    grate = "0";

                // A blank CESS percentage is stored as "0".
                if (String.IsNullOrEmpty(txtCESS.Text.Trim()))
                    cessper = "0";
                else
                    cessper = txtCESS.Text.Trim();

                // active is recomputed the same way inside each save route, just before the
                // helpers run.
                if (chkActive.Checked)
                    active = "Y";
                else
                    active = "N";

                // mrddisc is "P" when the percentage radio button is checked and "A" otherwise. It
                // goes to TEMPITEMRECORD as @MRDDISC together with the @MRD value from txtMRD.
                if (rbtnP.Checked)
                    mrddisc = "P";
                else
                    mrddisc = "A";

                // The description is known to be non-empty from the checks above, so Substring(0,
                // 1) cannot fail. With no short code typed, "Sugar" gives scode "S".
                string SCode = txtDescription.Text.Trim();
                if (String.IsNullOrEmpty(txtSCode.Text.Trim()))
                    scode = SCode.Substring(0, 1);
                else
                    scode = txtSCode.Text.Trim();

                // With no barcode typed, the item code is used as the barcode, so code "1045" gets
                // barcode "1045". The barcode-and-description lookup below searches for this
                // value.
                if (String.IsNullOrEmpty(txtBARCode.Text.Trim()))
                    barcode = txtICode.Text.Trim();
                else
                    barcode = txtBARCode.Text.Trim();

                // pcost is sent as @Pur_Cost in every temp-rate record written below.
                if (String.IsNullOrEmpty(txtPCost.Text.Trim()))
                    pcost = "0";
                else
                    pcost = txtPCost.Text.Trim();


                // Four existence lookups follow, each limited to the chosen POS and firm: the code
                // alone, the description alone, code and description on one row, and barcode and
                // description on one row. Each one opens con, reads only HasRows from the reader
                // and closes con again, so no row data is loaded.
                con.Open();
                string chkP = "select Item_Code from APOS_Item_Master where Item_Code=@Item_Code and POS_Code=@POS_Code and Firm=@Firm";
                cmd = new SqlCommand(chkP, con);
                cmd.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                cmd.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                cmd.Parameters.AddWithValue("@Firm", firm);
                SqlDataReader dr = null;
                dr = cmd.ExecuteReader();
                // HasRows tells whether any matching row exists. The reader is never advanced, and
                // closing con ends its use.
                bool creplicatecode = dr != null && dr.HasRows ? true : false;
                con.Close();

                // This matches the description under any item code. It is true both when the
                // description belongs to this item and when it belongs to another one; IFLA below
                // separates the two cases.
                con.Open();
                bool creplicatedesc = false;
                string chkdescP = "select Description from APOS_Item_Master where Description=@Description and POS_Code=@POS_Code and Firm=@Firm";
                cmd = new SqlCommand(chkdescP, con);
                cmd.Parameters.AddWithValue("@Description", txtDescription.Text.Trim());
                cmd.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                cmd.Parameters.AddWithValue("@Firm", firm);
                SqlDataReader drdesc = null;
                drdesc = cmd.ExecuteReader();
                creplicatedesc = drdesc != null && drdesc.HasRows ? true : false;
                con.Close();

                // IFLA is true only when one row holds both the typed code and the typed
                // description, that is, when the item is being saved again under its own
                // description.
                con.Open();
                bool IFLA = false;
                string IFLAP = "select Item_Code,Description from APOS_Item_Master where Item_Code=@Item_Code and Description=@Description and POS_Code=@POS_Code and Firm=@Firm";
                cmd = new SqlCommand(IFLAP, con);
                cmd.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                cmd.Parameters.AddWithValue("@Description", txtDescription.Text.Trim());
                cmd.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                cmd.Parameters.AddWithValue("@Firm", firm);
                SqlDataReader dr3 = null;
                dr3 = cmd.ExecuteReader();
                IFLA = dr3 != null && dr3.HasRows ? true : false;
                con.Close();

                // This lookup uses the barcode worked out above, which may be the item code.
                // Together with creplicatedesc it blocks a new code whose description and barcode
                // already exist in this POS.
                con.Open();
                bool IFCC = false;
                string IFCCP = "select Description from APOS_Item_Master where BarCode=@BarCode and Description=@Description and POS_Code=@POS_Code and Firm=@Firm";
                cmd = new SqlCommand(IFCCP, con);
                cmd.Parameters.AddWithValue("@BarCode", barcode);
                cmd.Parameters.AddWithValue("@Description", txtDescription.Text.Trim());
                cmd.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                cmd.Parameters.AddWithValue("@Firm", firm);
                SqlDataReader dr4 = null;
                dr4 = cmd.ExecuteReader();
                IFCC = dr4 != null && dr4.HasRows ? true : false;
                con.Close();
                
               
                    // The location for this POS comes from APOS_LocationAssign. Fill opens and
                    // closes con itself, because con is closed at this point.
                    poscode = cmbPOS.Text.Trim();
                    string getloc = "select Location from APOS_LocationAssign where POS_Code=@POS_Code and Firm=@Firm";
                    da = new SqlDataAdapter(getloc, con);
                    da.SelectCommand.Parameters.AddWithValue("@POS_Code", poscode);
                    da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                    ds = new DataSet();
                    da.Fill(ds, "APOS_LocationAssign");
                    // Only the first row is read, so when several locations are assigned to the
                    // POS the others are ignored for defloc. When no row exists, assignloc is
                    // used.
                    if (ds.Tables["APOS_LocationAssign"].Rows.Count > 0)
                        defloc = ds.Tables["APOS_LocationAssign"].Rows[0]["Location"].ToString();
                    else
                        defloc = assignloc;

                    // Three routes follow: the code exists and the description is used somewhere
                    // in this POS; the code exists but the description is new; or the code is new.
                    // Each route either writes the item and purchase master rows or returns early
                    // with a message.
                    if (creplicatecode)
                    {
                        // On this route both the code and the description exist in this POS,
                        // either on the same row or on different rows.
                        if (creplicatedesc)
                        {
                            // The dialog has only OK and Cancel. Closing it with the window button
                            // or Esc also returns Cancel.
                            DialogResult updatesame = MessageBox.Show("Item Code Already Exist.Do you want to Update", "Update Record", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                            if (updatesame == DialogResult.OK)
                            {
                                // The save goes ahead only when IFLA holds. If the description
                                // sits on another item's row, the else branch below refuses it.
                                if (IFLA)
                                {
                                    // These fields are recomputed from the form so that the update
                                    // and insert helpers read current values.
                                    if (chkActive.Checked)
                                        active = "Y";
                                    else
                                        active = "N";

                                    poscode = cmbPOS.Text.Trim();

                                    if (!String.IsNullOrEmpty(txtRate.Text.Trim()))
                                        grate = txtRate.Text.Trim();
                                    else
                                        grate = "0";

                                    // Size and colour go to the helpers as empty strings on every
                                    // route.
                                    gsize = "";
                                    gcolor = "";

                                    // With no sales tax structure chosen, this route skips the
                                    // item-master write and goes straight to the purchase-master
                                    // step. The other two routes refuse the save instead.
                                    if (!String.IsNullOrEmpty(cmbSTCODE.Text.Trim()))
                                    {
                                        gtax = cmbSTCODE.Text.Trim();
                                        // gtax takes cmbSTCODE's text. TaxType is read from the
                                        // APOS_Tax_Structure row whose code equals cmbPurcTax's
                                        // text, and is set to "" when no row matches.
                                        string gettaxtype = "select Tax_Type from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                                        da = new SqlDataAdapter(gettaxtype, con);
                                        da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", cmbPurcTax.Text.Trim());
                                        // A new DataSet is built on each pass, so a tax row from
                                        // an earlier save cannot carry over into this one.
                                        dsTAXSTRUC = new DataSet();
                                        da.Fill(dsTAXSTRUC, "APOS_Tax_Structure");
                                        if (dsTAXSTRUC.Tables["APOS_Tax_Structure"].Rows.Count > 0)
                                        {
                                            TaxType = dsTAXSTRUC.Tables["APOS_Tax_Structure"].Rows[0]["Tax_Type"].ToString();
                                        }
                                        else
                                        {
                                            TaxType = "";
                                        }
                                        // This lookup adds Location to the filter. An item already
                                        // known in this POS but not yet at defloc therefore gets
                                        // an insert rather than an update.
                                        con.Open();
                                        string chktotitem11 = "select Item_Code from APOS_Item_Master where Item_Code=@Item_Code and POS_Code=@POS_Code and Location=@Location and Firm=@Firm";
                                        cmd = new SqlCommand(chktotitem11, con);
                                        cmd.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                                        cmd.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                                        cmd.Parameters.AddWithValue("@Location", defloc);
                                        cmd.Parameters.AddWithValue("@Firm", firm);
                                        SqlDataReader dr11 = cmd.ExecuteReader();
                                        bool tot11 = dr11 != null && dr11.HasRows ? true : false;
                                        con.Close();

                                        // An existing row at defloc is updated. Otherwise a new
                                        // item-master row is inserted, with no limit check on this
                                        // route.
                                        if (tot11)
                                        {
                                        ITEMMASTERUPDATE();
                                        }
                                        else
                                        {
                                        ITEMMASTERINSERT();
                                        }
                                        
                                    }
                                    // The purchase-master lookup has no POS filter. A row for this
                                    // code at defloc in the firm is updated; otherwise a new one
                                    // is inserted.
                                    con.Open();
                                    string chk2 = "select Item_Code,Location from APOS_PurchaseMaster where Item_Code=@Item_Code and Location=@Location and Firm=@Firm";
                                    cmd = new SqlCommand(chk2, con);
                                    cmd.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                                    cmd.Parameters.AddWithValue("@Location", defloc);
                                    cmd.Parameters.AddWithValue("@Firm", firm);
                                    SqlDataReader dr2 = cmd.ExecuteReader();
                                    bool exist1 = dr2 != null && dr2.HasRows ? true : false;
                                    // After OK on this route, both the item-master step and this
                                    // purchase-master step run. An item already present at defloc
                                    // therefore gets both rows updated.
                                    con.Close();
                                    if (exist1)
                                        PURCHASEMASTERUPDATE();
                                    else
                                        PURCHASEMASTERINSERT();

                                }
                                else
                                {
                                    // This is reached when the code and the description both exist
                                    // in this POS but on different rows, so the description
                                    // belongs to another item. After the message, the method
                                    // returns before the rate and discount steps below.
                                    MessageBox.Show("Item Description already Exist");
                                    return;
                                }
                            }
                            // Only Cancel returns here. OK falls through to the rate, discount and
                            // save-message steps unless the description was refused above.
                            if (updatesame == DialogResult.Cancel)
                            {
                                return;                          
                            
                            }
                        }
                        else
                        {
                            // On this route the code exists in this POS but no item there uses the
                            // typed description, so choosing OK saves the new description through
                            // the update helpers.
                            DialogResult updatesamepos = MessageBox.Show("Item Code Already Exist.Do you want to Update", "Update Record", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                            if (updatesamepos == DialogResult.OK)
                            {
                                
                                
                              
                                    if (chkActive.Checked)
                                        active = "Y";
                                    else
                                        active = "N";

                                    poscode = cmbPOS.Text.Trim();

                                    if (!String.IsNullOrEmpty(txtRate.Text.Trim()))
                                        grate = txtRate.Text.Trim();
                                    else
                                        grate = "0";

                                    gsize = "";
                                    gcolor = "";

                                    // On this route a missing sales tax structure stops the save
                                    // with a message before any write.
                                    if (!String.IsNullOrEmpty(cmbSTCODE.Text.Trim()))
                                    {
                                        gtax = cmbSTCODE.Text.Trim();
                                        string gettaxtype = "select Tax_Type from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                                        da = new SqlDataAdapter(gettaxtype, con);
                                        da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", cmbPurcTax.Text.Trim());
                                        dsTAXSTRUC = new DataSet();
                                        da.Fill(dsTAXSTRUC, "APOS_Tax_Structure");
                                        if (dsTAXSTRUC.Tables["APOS_Tax_Structure"].Rows.Count > 0)
                                        {
                                            TaxType = dsTAXSTRUC.Tables["APOS_Tax_Structure"].Rows[0]["Tax_Type"].ToString();
                                        }
                                        else
                                        {
                                            TaxType = "";
                                        }
                                        con.Open();
                                        string chktotitem11 = "select Item_Code from APOS_Item_Master where Item_Code=@Item_Code and POS_Code=@POS_Code and Location=@Location and Firm=@Firm";
                                        cmd = new SqlCommand(chktotitem11, con);
                                        cmd.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                                        cmd.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                                        cmd.Parameters.AddWithValue("@Location", defloc);
                                        cmd.Parameters.AddWithValue("@Firm", firm);
                                        SqlDataReader dr11 = cmd.ExecuteReader();
                                        bool tot11 = dr11 != null && dr11.HasRows ? true : false;
                                        con.Close();

                                        // An existing row at defloc is updated directly. A new row
                                        // for this location must first pass the item limit check.
                                        if (tot11)
                                        {
                                            ITEMMASTERUPDATE();
                                        }
                                        else
                                        {
                                            //check Limit
                                            cmd = new SqlCommand("SP_CHECKDBCONFIG", con);
                                            // SP_CHECKDBCONFIG is asked, with @Action "Item",
                                            // whether another item may be created. tn, plantype,
                                            // df, session and firm are passed as they stand. The
                                            // command is built while con is closed and runs
                                            // between its own Open and Close.
                                            cmd.CommandType = CommandType.StoredProcedure;
                                            cmd.Parameters.AddWithValue("@Action", "Item");
                                            cmd.Parameters.AddWithValue("@TN", tn);
                                            cmd.Parameters.AddWithValue("@PLANTYPE", plantype);
                                            cmd.Parameters.AddWithValue("@DF", df);
                                            cmd.Parameters.AddWithValue("@Session", session);
                                            cmd.Parameters.AddWithValue("@Firm", firm);
                                            // @TEXTRETURN is a varchar(45) output parameter, and
                                            // it is read only after ExecuteNonQuery has returned.
                                            cmd.Parameters.Add("@TEXTRETURN", SqlDbType.VarChar, 45);
                                            cmd.Parameters["@TEXTRETURN"].Direction = ParameterDirection.Output;
                                            con.Open();
                                            cmd.ExecuteNonQuery();
                                            con.Close();
                                            // Only the exact text "Allow" permits the insert. Any
                                            // other reply refuses it, including a NULL output,
                                            // whose ToString gives "".
                                            if (cmd.Parameters["@TEXTRETURN"].Value.ToString().Equals("Allow"))
                                            {
                                                ITEMMASTERINSERT();
                                            }
                                            else
                                            {
                                                // The refusal ends the method before the
                                                // purchase-master, temp-rate and discount steps. The
                                                // message quotes tn.
                                                MessageBox.Show("You can't create more than " + tn + " Item...For further please contact to administrator...http://www.vendor.example...");
                                                return;
                                            }
                                        }


                                    }
                                    else
                                    {
                                        // Returning here leaves the database untouched by this
                                        // route, since nothing has been written on it yet.
                                        MessageBox.Show("You can't Save Item Without Tax Structure");
                                        return;
                                    }

                                        // This is the same location-scoped purchase-master lookup
                                        // as on the first route, but here an insert must also pass
                                        // the limit check.
                                        con.Open();
                                        string chkloc = "select Item_Code,Location from APOS_PurchaseMaster where Item_Code=@Item_Code and Location=@Location and Firm=@Firm";
                                        cmd = new SqlCommand(chkloc, con);
                                        cmd.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                                        cmd.Parameters.AddWithValue("@Location", defloc);
                                        cmd.Parameters.AddWithValue("@Firm", firm);
                                        SqlDataReader dr2 = cmd.ExecuteReader();
                                        bool ifloc = dr2 != null && dr2.HasRows ? true : false;
                                        con.Close();

                                        if (ifloc)
                                        {
                                            PURCHASEMASTERUPDATE();
                                        }
                                        else
                                        {
                                            //check Limit
                                            cmd = new SqlCommand("SP_CHECKDBCONFIG", con);
                                            cmd.CommandType = CommandType.StoredProcedure;
                                            cmd.Parameters.AddWithValue("@Action", "Item");
                                            cmd.Parameters.AddWithValue("@TN", tn);
                                            cmd.Parameters.AddWithValue("@PLANTYPE", plantype);
                                            cmd.Parameters.AddWithValue("@DF", df);
                                            cmd.Parameters.AddWithValue("@Session", session);
                                            cmd.Parameters.AddWithValue("@Firm", firm);
                                            cmd.Parameters.Add("@TEXTRETURN", SqlDbType.VarChar, 45);
                                            cmd.Parameters["@TEXTRETURN"].Direction = ParameterDirection.Output;
                                            con.Open();
                                            cmd.ExecuteNonQuery();
                                            con.Close();
                                            if (cmd.Parameters["@TEXTRETURN"].Value.ToString().Equals("Allow"))
                                            {
                                                PURCHASEMASTERINSERT();
                                            }
                                            else
                                            {
                                                // A refusal here comes after the item-master write
                                                // above has already happened, so that row stays.
                                                MessageBox.Show("You can't create more than " + tn + " Item...For further please contact to administrator...http://www.vendor.example...");
                                                return;
                                            }
                                        }
                            }
                            // OK falls through to the rate and discount steps below. Cancel
                            // returns with nothing written on this route.
                            if (updatesamepos == DialogResult.Cancel)
                            {
                                return;
                            }
                        }
                    
                    }
                    else
                    {
                        // For a new item code, a description already used in this POS with the
                        // same barcode is refused. The same description with a different barcode
                        // is allowed.
                        if (creplicatedesc && IFCC)
                        {
                            MessageBox.Show("DESCRIPTION ALREADY EXIST PLEASE ENTER DIFFERENT ONE");
                            return;
                        }

                        if (chkActive.Checked)
                            active = "Y";
                        else
                            active = "N";

                        
                        poscode = cmbPOS.Text.Trim();

                        if (!String.IsNullOrEmpty(txtRate.Text.Trim()))
                            grate = txtRate.Text.Trim();
                        else
                            grate = "0";

                        gsize = "";
                        gcolor = "";

                        // A new item needs a sales tax structure. Without one the save stops
                        // before any write.
                        if (!String.IsNullOrEmpty(cmbSTCODE.Text.Trim()))
                        {
                            gtax = cmbSTCODE.Text.Trim();
                            string gettaxtype = "select Tax_Type from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                            da = new SqlDataAdapter(gettaxtype, con);
                            da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", cmbPurcTax.Text.Trim());
                            dsTAXSTRUC = new DataSet();
                            da.Fill(dsTAXSTRUC, "APOS_Tax_Structure");
                            if (dsTAXSTRUC.Tables["APOS_Tax_Structure"].Rows.Count > 0)
                            {
                                TaxType = dsTAXSTRUC.Tables["APOS_Tax_Structure"].Rows[0]["Tax_Type"].ToString();
                            }
                            else
                            {
                                TaxType = "";
                            }

                            // The three lookups here collect what the decision below needs: tot11
                            // for the item master at defloc in this POS, PMLAFL for the purchase
                            // master at defloc, and PMFL for the purchase master at any location
                            // of the firm.
                            con.Open();
                            bool tot11 = false;
                            string chktotitem13 = "select Item_Code from APOS_Item_Master where Item_Code=@Item_Code and POS_Code=@POS_Code and Location=@Location and Firm=@Firm";
                            cmd = new SqlCommand(chktotitem13, con);
                            cmd.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                            // poscode was set from cmbPOS just above, so this filter matches the
                            // earlier lookups.
                            cmd.Parameters.AddWithValue("@POS_Code", poscode);
                            cmd.Parameters.AddWithValue("@Location", defloc);
                            cmd.Parameters.AddWithValue("@Firm", firm);
                            SqlDataReader drchktotitem13 = cmd.ExecuteReader();
                            tot11 = drchktotitem13 != null && drchktotitem13.HasRows ? true : false;
                            con.Close();

                            con.Open();
                            bool PMLAFL = false;
                            string chktotitem15 = "select Item_Code,Location from APOS_PurchaseMaster where Item_Code=@Item_Code and Location=@Location and Firm=@Firm";
                            cmd = new SqlCommand(chktotitem15, con);
                            cmd.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                            cmd.Parameters.AddWithValue("@Location", defloc);
                            cmd.Parameters.AddWithValue("@Firm", firm);
                            SqlDataReader drchktotitem15 = cmd.ExecuteReader();
                            PMLAFL = drchktotitem15 != null && drchktotitem15.HasRows ? true : false;
                            con.Close();


                            // PMFL drops the location filter, so it is true when any location of
                            // the firm already has a purchase-master row for this code.
                            con.Open();
                            bool PMFL = false;
                            string chktotitem14 = "select Item_Code,Location from APOS_PurchaseMaster where Item_Code=@Item_Code and Firm=@Firm";
                            cmd = new SqlCommand(chktotitem14, con);
                            cmd.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                            cmd.Parameters.AddWithValue("@Firm", firm);
                            SqlDataReader drchktotitem14 = cmd.ExecuteReader();
                            PMFL = drchktotitem14 != null && drchktotitem14.HasRows ? true : false;
                            con.Close();


                            // When both rows are present, both are updated and no limit check
                            // runs. When only the purchase row at defloc is present, the item row
                            // is inserted after a limit check. Every other combination inserts
                            // both rows after a limit check.
                            if (tot11 && PMLAFL)
                            {
                                ITEMMASTERUPDATE();
                                PURCHASEMASTERUPDATE();
                            }
                            else if (!tot11 && PMLAFL)
                            {
                                //check Limit
                                cmd = new SqlCommand("SP_CHECKDBCONFIG", con);
                                // This is the same limit check as on the previous route. On
                                // "Allow" only the item-master row is added, because the purchase
                                // row at defloc already exists.
                                cmd.CommandType = CommandType.StoredProcedure;
                                cmd.Parameters.AddWithValue("@Action", "Item");
                                cmd.Parameters.AddWithValue("@TN", tn);
                                cmd.Parameters.AddWithValue("@PLANTYPE", plantype);
                                cmd.Parameters.AddWithValue("@DF", df);
                                cmd.Parameters.AddWithValue("@Session", session);
                                cmd.Parameters.AddWithValue("@Firm", firm);
                                cmd.Parameters.Add("@TEXTRETURN", SqlDbType.VarChar, 45);
                                cmd.Parameters["@TEXTRETURN"].Direction = ParameterDirection.Output;
                                con.Open();
                                cmd.ExecuteNonQuery();
                                con.Close();
                                if (cmd.Parameters["@TEXTRETURN"].Value.ToString().Equals("Allow"))
                                {
                                    ITEMMASTERINSERT();
                                }
                                else
                                {
                                    MessageBox.Show("You can't create more than " + tn + " Item...For further please contact to administrator...http://www.vendor.example...");
                                    return;
                                }
                            }
                            else
                            {
                                //check Limit
                                cmd = new SqlCommand("SP_CHECKDBCONFIG", con);
                                // This is the same limit check again. A refusal here leaves both
                                // masters unwritten for this new code.
                                cmd.CommandType = CommandType.StoredProcedure;
                                cmd.Parameters.AddWithValue("@Action", "Item");
                                cmd.Parameters.AddWithValue("@TN", tn);
                                cmd.Parameters.AddWithValue("@PLANTYPE", plantype);
                                cmd.Parameters.AddWithValue("@DF", df);
                                cmd.Parameters.AddWithValue("@Session", session);
                                cmd.Parameters.AddWithValue("@Firm", firm);
                                cmd.Parameters.Add("@TEXTRETURN", SqlDbType.VarChar, 45);
                                cmd.Parameters["@TEXTRETURN"].Direction = ParameterDirection.Output;
                                con.Open();
                                cmd.ExecuteNonQuery();
                                con.Close();
                                if (cmd.Parameters["@TEXTRETURN"].Value.ToString().Equals("Allow"))
                                {
                                    // For codes above 100 that have no purchase-master row at any
                                    // location, GETITEMCURRSERIES runs before the inserts. A code
                                    // such as "75" skips it, and so does "150" when PMFL is true.
                                    if (Convert.ToInt32(txtICode.Text.Trim()) > 100 && !PMFL)
                                        GETITEMCURRSERIES();


                                    // The item master is inserted before the purchase master, and
                                    // both use the fields set above.
                                    ITEMMASTERINSERT();
                                    PURCHASEMASTERINSERT();
                                }
                                else
                                {
                                    MessageBox.Show("You can't create more than " + tn + " Item...For further please contact to administrator...http://www.vendor.example...");
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // Without a tax structure the new item is not saved, and every step
                            // below is skipped.
                            MessageBox.Show("You can't Save Item Without Tax Structure");
                            return;
                        }
                    }

                    // Blank second and third rates become "0" for the @Rate_S and @Rate_T
                    // parameters below.
                    rate1 = String.IsNullOrEmpty(txtSecondRate.Text.Trim()) ? "0" : txtSecondRate.Text.Trim();
                    rate2 = String.IsNullOrEmpty(txtThirdRate.Text.Trim()) ? "0" : txtThirdRate.Text.Trim();

                    // poscode is read from the combo again, so every route reaches the temp-rate
                    // step with the same value.
                    poscode = cmbPOS.Text.Trim();

                    // With dlcpos "True", rate rows are kept only for defloc. Otherwise the same
                    // records are written for every location that APOS_DefaultLocation lists for
                    // the firm.
                    if (dlcpos == "True")
                    {
                        // With savemrp "True", one row per item, POS and location is kept and
                        // overwritten whatever its MRP. Otherwise MRP is part of the key, so a new
                        // MRP adds a row beside the old ones.
                        if (savemrp == "True")
                        {
                            con.Open();
                            // Only HasRows is used here; the MRP column that the query selects is
                            // never read.
                            string ptr = "select MRP from APOS_TempRate where POS_Code=@POS_Code and Item_Code=@Item_Code and Location=@Location and Firm=@Firm";
                            cmd = new SqlCommand(ptr, con);
                            cmd.Parameters.AddWithValue("@POS_code", poscode);
                            cmd.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                            cmd.Parameters.AddWithValue("@Location", defloc);
                            cmd.Parameters.AddWithValue("@Firm", firm);
                            SqlDataReader lc = cmd.ExecuteReader();
                            bool exist33 = lc != null && lc.HasRows ? true : false;
                            con.Close();

                            if (exist33)
                            {
                                cmd = new SqlCommand("TEMPITEMRECORD", con);
                                cmd.CommandType = CommandType.StoredProcedure;

                                // The update actions do not send @Opn_Bal, @QOH, @Free_Qty or
                                // @CreateDate, so those stay as stored. Rates, taxes, costs, dates
                                // and supplier are replaced.
                                cmd.Parameters.AddWithValue("@Action", "TIUPDATE");
                                cmd.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                                cmd.Parameters.AddWithValue("@Item_Description", txtDescription.Text.Trim());
                                cmd.Parameters.AddWithValue("@MRP", mrp);
                                cmd.Parameters.AddWithValue("@MRDDISC", mrddisc);
                                cmd.Parameters.AddWithValue("@MRD", txtMRD.Text.Trim());
                                cmd.Parameters.AddWithValue("@PMRDDISC", cmbPurDisc.Text.Trim());
                                cmd.Parameters.AddWithValue("@PMRD", txtPMRD.Text.Trim());
                                cmd.Parameters.AddWithValue("@Rate_F", grate);
                                cmd.Parameters.AddWithValue("@Rate_S", rate1);
                                cmd.Parameters.AddWithValue("@Rate_T", rate2);
                                cmd.Parameters.AddWithValue("@Sale_Tax", cmbSTCODE.Text.Trim());
                                // dateMFG and dateExpiry are parsed from their displayed text with
                                // Convert.ToDateTime, which follows the current culture. date is
                                // parsed the same way for @ModifyDate.
                                cmd.Parameters.AddWithValue("@MFG_Date", Convert.ToDateTime(dateMFG.Text));
                                cmd.Parameters.AddWithValue("@Expiry_Date", Convert.ToDateTime(dateExpiry.Text));
                                cmd.Parameters.AddWithValue("@Pur_Cost", pcost);
                                cmd.Parameters.AddWithValue("@Pur_Tax", cmbPurcTax.Text.Trim());
                                cmd.Parameters.AddWithValue("@Pur_CostLP", txtLPCost.Text.Trim());
                                cmd.Parameters.AddWithValue("@TRSupplier_Code", txtSUPPCODE.Text.Trim());
                                cmd.Parameters.AddWithValue("@ModifyDate", Convert.ToDateTime(date));

                                cmd.Parameters.AddWithValue("@POS_Code", poscode);
                                cmd.Parameters.AddWithValue("@Location", defloc);
                                cmd.Parameters.AddWithValue("@Firm", firm);

                                // As with every write in this method, the command is built while
                                // con is closed, and con is opened only around ExecuteNonQuery.
                                con.Open();
                                cmd.ExecuteNonQuery();
                                con.Close();
                            }
                            else
                            {
                                cmd = new SqlCommand("TEMPITEMRECORD", con);
                                cmd.CommandType = CommandType.StoredProcedure;

                                // An insert sends the opening balance as both @Opn_Bal and @QOH,
                                // sends a free quantity of "0", and takes both the create and
                                // modify dates from date.
                                cmd.Parameters.AddWithValue("@Action", "TIINSERT");
                                cmd.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                                cmd.Parameters.AddWithValue("@Item_Description", txtDescription.Text.Trim());
                                cmd.Parameters.AddWithValue("@MRP", mrp);
                                cmd.Parameters.AddWithValue("@MRDDISC", mrddisc);
                                cmd.Parameters.AddWithValue("@MRD", txtMRD.Text.Trim());
                                cmd.Parameters.AddWithValue("@PMRDDISC", cmbPurDisc.Text.Trim());
                                cmd.Parameters.AddWithValue("@PMRD", txtPMRD.Text.Trim());
                                cmd.Parameters.AddWithValue("@Rate_F", grate);
                                cmd.Parameters.AddWithValue("@Rate_S", rate1);
                                cmd.Parameters.AddWithValue("@Rate_T", rate2);
                                cmd.Parameters.AddWithValue("@Sale_Tax", cmbSTCODE.Text.Trim());
                                cmd.Parameters.AddWithValue("@Opn_Bal", opnbal);
                                cmd.Parameters.AddWithValue("@QOH", opnbal);
                                cmd.Parameters.AddWithValue("@Free_Qty", "0");
                                cmd.Parameters.AddWithValue("@MFG_Date", Convert.ToDateTime(dateMFG.Text));
                                cmd.Parameters.AddWithValue("@Expiry_Date", Convert.ToDateTime(dateExpiry.Text));
                                cmd.Parameters.AddWithValue("@Pur_Cost", pcost);
                                cmd.Parameters.AddWithValue("@Pur_Tax", cmbPurcTax.Text.Trim());
                                cmd.Parameters.AddWithValue("@Pur_CostLP", txtLPCost.Text.Trim());
                                cmd.Parameters.AddWithValue("@TRSupplier_Code", txtSUPPCODE.Text.Trim());
                                cmd.Parameters.AddWithValue("@CreateDate", Convert.ToDateTime(date));
                                cmd.Parameters.AddWithValue("@ModifyDate", Convert.ToDateTime(date));                               

                                cmd.Parameters.AddWithValue("@POS_Code", poscode);
                                cmd.Parameters.AddWithValue("@Location", defloc);
                                cmd.Parameters.AddWithValue("@Firm", firm);

                                con.Open();
                                cmd.ExecuteNonQuery();
                                con.Close();
                            }
                        }
                        else
                        {
                            con.Open();
                            // With MRP in the filter, a changed MRP finds no row and leads to
                            // TIMINSERT. For example, an old row at MRP 100 and a new MRP of 110
                            // results in a second row.
                            string ptr = "select MRP from APOS_TempRate where MRP=@MRP and POS_Code=@POS_Code and Item_Code=@Item_Code and Location=@Location and Firm=@Firm";
                            cmd = new SqlCommand(ptr, con);
                            cmd.Parameters.AddWithValue("@MRP", mrp);
                            cmd.Parameters.AddWithValue("@POS_code", poscode);
                            cmd.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                            cmd.Parameters.AddWithValue("@Location", defloc);
                            cmd.Parameters.AddWithValue("@Firm", firm);
                            SqlDataReader lc = cmd.ExecuteReader();
                            bool exist33 = lc != null && lc.HasRows ? true : false;
                            con.Close();

                            if (exist33)
                            {
                                cmd = new SqlCommand("TEMPITEMRECORD", con);
                                cmd.CommandType = CommandType.StoredProcedure;

                                // TIMUPDATE is the MRP-keyed counterpart of TIUPDATE and is sent
                                // with the same parameters.
                                cmd.Parameters.AddWithValue("@Action", "TIMUPDATE");
                                cmd.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                                cmd.Parameters.AddWithValue("@Item_Description", txtDescription.Text.Trim());
                                cmd.Parameters.AddWithValue("@MRP", mrp);
                                cmd.Parameters.AddWithValue("@MRDDISC", mrddisc);
                                cmd.Parameters.AddWithValue("@MRD", txtMRD.Text.Trim());
                                cmd.Parameters.AddWithValue("@PMRDDISC", cmbPurDisc.Text.Trim());
                                cmd.Parameters.AddWithValue("@PMRD", txtPMRD.Text.Trim());
                                cmd.Parameters.AddWithValue("@Rate_F", grate);
                                cmd.Parameters.AddWithValue("@Rate_S", rate1);
                                cmd.Parameters.AddWithValue("@Rate_T", rate2);
                                cmd.Parameters.AddWithValue("@Sale_Tax", cmbSTCODE.Text.Trim());
                                cmd.Parameters.AddWithValue("@MFG_Date", Convert.ToDateTime(dateMFG.Text));
                                cmd.Parameters.AddWithValue("@Expiry_Date", Convert.ToDateTime(dateExpiry.Text));
                                cmd.Parameters.AddWithValue("@Pur_Cost", pcost);
                                cmd.Parameters.AddWithValue("@Pur_Tax", cmbPurcTax.Text.Trim());
                                cmd.Parameters.AddWithValue("@Pur_CostLP", txtLPCost.Text.Trim());
                                cmd.Parameters.AddWithValue("@TRSupplier_Code", txtSUPPCODE.Text.Trim());
                                cmd.Parameters.AddWithValue("@ModifyDate", Convert.ToDateTime(date));

                                cmd.Parameters.AddWithValue("@POS_Code", poscode);
                                cmd.Parameters.AddWithValue("@Location", defloc);
                                cmd.Parameters.AddWithValue("@Firm", firm);

                                con.Open();
                                cmd.ExecuteNonQuery();
                                con.Close();
                            }
                            else
                            {
                                cmd = new SqlCommand("TEMPITEMRECORD", con);
                                cmd.CommandType = CommandType.StoredProcedure;

                                // TIMINSERT sends the same parameters as TIINSERT.
                                cmd.Parameters.AddWithValue("@Action", "TIMINSERT");
                                cmd.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                                cmd.Parameters.AddWithValue("@Item_Description", txtDescription.Text.Trim());
                                cmd.Parameters.AddWithValue("@MRP", mrp);
                                cmd.Parameters.AddWithValue("@MRDDISC", mrddisc);
                                cmd.Parameters.AddWithValue("@MRD", txtMRD.Text.Trim());
                                cmd.Parameters.AddWithValue("@PMRDDISC", cmbPurDisc.Text.Trim());
                                cmd.Parameters.AddWithValue("@PMRD", txtPMRD.Text.Trim());
                                cmd.Parameters.AddWithValue("@Rate_F", grate);
                                cmd.Parameters.AddWithValue("@Rate_S", rate1);
                                cmd.Parameters.AddWithValue("@Rate_T", rate2);
                                cmd.Parameters.AddWithValue("@Sale_Tax", cmbSTCODE.Text.Trim());
                                cmd.Parameters.AddWithValue("@Opn_Bal", opnbal);
                                cmd.Parameters.AddWithValue("@QOH", opnbal);
                                cmd.Parameters.AddWithValue("@Free_Qty", "0");
                                cmd.Parameters.AddWithValue("@MFG_Date", Convert.ToDateTime(dateMFG.Text));
                                cmd.Parameters.AddWithValue("@Expiry_Date", Convert.ToDateTime(dateExpiry.Text));
                                cmd.Parameters.AddWithValue("@Pur_Cost", pcost);
                                cmd.Parameters.AddWithValue("@Pur_Tax", cmbPurcTax.Text.Trim());
                                cmd.Parameters.AddWithValue("@Pur_CostLP", txtLPCost.Text.Trim());
                                cmd.Parameters.AddWithValue("@TRSupplier_Code", txtSUPPCODE.Text.Trim());
                                cmd.Parameters.AddWithValue("@CreateDate", Convert.ToDateTime(date));
                                cmd.Parameters.AddWithValue("@ModifyDate", Convert.ToDateTime(date));                           

                                cmd.Parameters.AddWithValue("@POS_Code", poscode);
                                cmd.Parameters.AddWithValue("@Location", defloc);
                                cmd.Parameters.AddWithValue("@Firm", firm);

                                con.Open();
                                cmd.ExecuteNonQuery();
                                con.Close();

                                // PMQOHCHANGE runs only after an MRP-keyed insert. It does not
                                // follow the savemrp inserts or any update.
                                PMQOHCHANGE();
                            }
                        }
                            
                    }
                    else
                    {
                        // Every location of the firm in APOS_DefaultLocation is loaded into
                        // dtTOTLOC. Fill manages con on its own here.
                        string chkloc = "select Location from APOS_DefaultLocation where Firm=@Firm";
                        da = new SqlDataAdapter(chkloc, con);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dtTOTLOC = new DataTable();
                        da.Fill(dtTOTLOC);

                        // Each location gets the same lookup-then-write step as the
                        // single-location branch, with row["Location"] in place of defloc. An
                        // empty table writes no rate rows at all.
                        foreach (DataRow row in dtTOTLOC.AsEnumerable())
                        {
                            if (savemrp == "True")
                            {
                                con.Open();
                                string ptr = "select MRP from APOS_TempRate where POS_Code=@POS_Code and Item_Code=@Item_Code and Location=@Location and Firm=@Firm";
                                cmd = new SqlCommand(ptr, con);
                                cmd.Parameters.AddWithValue("@POS_code", poscode);
                                cmd.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                                // Each pass runs its own lookup, so one location may get an update
                                // while another gets an insert in the same save.
                                cmd.Parameters.AddWithValue("@Location", row["Location"].ToString());
                                cmd.Parameters.AddWithValue("@Firm", firm);
                                SqlDataReader lc = cmd.ExecuteReader();
                                bool exist33 = lc != null && lc.HasRows ? true : false;
                                con.Close();

                                if (exist33)
                                {
                                    cmd = new SqlCommand("TEMPITEMRECORD", con);
                                    cmd.CommandType = CommandType.StoredProcedure;

                                    cmd.Parameters.AddWithValue("@Action", "TIUPDATE");
                                    cmd.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                                    cmd.Parameters.AddWithValue("@Item_Description", txtDescription.Text.Trim());
                                    cmd.Parameters.AddWithValue("@MRP", mrp);
                                    cmd.Parameters.AddWithValue("@MRDDISC", mrddisc);
                                    cmd.Parameters.AddWithValue("@MRD", txtMRD.Text.Trim());
                                    cmd.Parameters.AddWithValue("@PMRDDISC", cmbPurDisc.Text.Trim());
                                    cmd.Parameters.AddWithValue("@PMRD", txtPMRD.Text.Trim());
                                    cmd.Parameters.AddWithValue("@Rate_F", grate);
                                    cmd.Parameters.AddWithValue("@Rate_S", rate1);
                                    cmd.Parameters.AddWithValue("@Rate_T", rate2);
                                    cmd.Parameters.AddWithValue("@Sale_Tax", cmbSTCODE.Text.Trim());
                                    cmd.Parameters.AddWithValue("@MFG_Date", Convert.ToDateTime(dateMFG.Text));
                                    cmd.Parameters.AddWithValue("@Expiry_Date", Convert.ToDateTime(dateExpiry.Text));
                                    cmd.Parameters.AddWithValue("@Pur_Cost", pcost);
                                    cmd.Parameters.AddWithValue("@Pur_Tax", cmbPurcTax.Text.Trim());
                                    cmd.Parameters.AddWithValue("@Pur_CostLP", txtLPCost.Text.Trim());
                                    cmd.Parameters.AddWithValue("@TRSupplier_Code", txtSUPPCODE.Text.Trim());
                                    cmd.Parameters.AddWithValue("@ModifyDate", Convert.ToDateTime(date));

                                    cmd.Parameters.AddWithValue("@POS_Code", poscode);
                                    cmd.Parameters.AddWithValue("@Location", row["Location"].ToString());
                                    cmd.Parameters.AddWithValue("@Firm", firm);

                                    con.Open();
                                    cmd.ExecuteNonQuery();
                                    con.Close();
                                }
                                else
                                {
                                    cmd = new SqlCommand("TEMPITEMRECORD", con);
                                    cmd.CommandType = CommandType.StoredProcedure;

                                    cmd.Parameters.AddWithValue("@Action", "TIINSERT");
                                    cmd.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                                    cmd.Parameters.AddWithValue("@Item_Description", txtDescription.Text.Trim());
                                    cmd.Parameters.AddWithValue("@MRP", mrp);
                                    cmd.Parameters.AddWithValue("@MRDDISC", mrddisc);
                                    cmd.Parameters.AddWithValue("@MRD", txtMRD.Text.Trim());
                                    cmd.Parameters.AddWithValue("@PMRDDISC", cmbPurDisc.Text.Trim());
                                    cmd.Parameters.AddWithValue("@PMRD", txtPMRD.Text.Trim());
                                    cmd.Parameters.AddWithValue("@Rate_F", grate);
                                    cmd.Parameters.AddWithValue("@Rate_S", rate1);
                                    cmd.Parameters.AddWithValue("@Rate_T", rate2);
                                    cmd.Parameters.AddWithValue("@Sale_Tax", cmbSTCODE.Text.Trim());
                                    cmd.Parameters.AddWithValue("@Opn_Bal", opnbal);
                                    cmd.Parameters.AddWithValue("@QOH", opnbal);
                                    cmd.Parameters.AddWithValue("@Free_Qty", "0");
                                    cmd.Parameters.AddWithValue("@MFG_Date", Convert.ToDateTime(dateMFG.Text));
                                    cmd.Parameters.AddWithValue("@Expiry_Date", Convert.ToDateTime(dateExpiry.Text));
                                    cmd.Parameters.AddWithValue("@Pur_Cost", pcost);
                                    cmd.Parameters.AddWithValue("@Pur_Tax", cmbPurcTax.Text.Trim());
                                    cmd.Parameters.AddWithValue("@Pur_CostLP", txtLPCost.Text.Trim());
                                    cmd.Parameters.AddWithValue("@TRSupplier_Code", txtSUPPCODE.Text.Trim());
                                    cmd.Parameters.AddWithValue("@CreateDate", Convert.ToDateTime(date));
                                    cmd.Parameters.AddWithValue("@ModifyDate", Convert.ToDateTime(date));                                   

                                    cmd.Parameters.AddWithValue("@POS_Code", poscode);
                                    cmd.Parameters.AddWithValue("@Location", row["Location"].ToString());
                                    cmd.Parameters.AddWithValue("@Firm", firm);

                                    con.Open();
                                    cmd.ExecuteNonQuery();
                                    con.Close();
                                }
                            }
                            else
                            {
                                con.Open();
                                string ptr = "select MRP from APOS_TempRate where MRP=@MRP and POS_Code=@POS_Code and Item_Code=@Item_Code and Location=@Location and Firm=@Firm";
                                cmd = new SqlCommand(ptr, con);
                                cmd.Parameters.AddWithValue("@MRP", mrp);
                                cmd.Parameters.AddWithValue("@POS_code", poscode);
                                cmd.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                                cmd.Parameters.AddWithValue("@Location", row["Location"].ToString());
                                cmd.Parameters.AddWithValue("@Firm", firm);
                                SqlDataReader lc = cmd.ExecuteReader();
                                bool exist33 = lc != null && lc.HasRows ? true : false;
                                con.Close();

                                if (exist33)
                                {
                                    cmd = new SqlCommand("TEMPITEMRECORD", con);
                                    cmd.CommandType = CommandType.StoredProcedure;

                                    cmd.Parameters.AddWithValue("@Action", "TIMUPDATE");
                                    cmd.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                                    cmd.Parameters.AddWithValue("@Item_Description", txtDescription.Text.Trim());
                                    cmd.Parameters.AddWithValue("@MRP", mrp);
                                    cmd.Parameters.AddWithValue("@MRDDISC", mrddisc);
                                    cmd.Parameters.AddWithValue("@MRD", txtMRD.Text.Trim());
                                    cmd.Parameters.AddWithValue("@PMRDDISC", cmbPurDisc.Text.Trim());
                                    cmd.Parameters.AddWithValue("@PMRD", txtPMRD.Text.Trim());
                                    cmd.Parameters.AddWithValue("@Rate_F", grate);
                                    cmd.Parameters.AddWithValue("@Rate_S", rate1);
                                    cmd.Parameters.AddWithValue("@Rate_T", rate2);
                                    cmd.Parameters.AddWithValue("@Sale_Tax", cmbSTCODE.Text.Trim());
                                    cmd.Parameters.AddWithValue("@MFG_Date", Convert.ToDateTime(dateMFG.Text));
                                    cmd.Parameters.AddWithValue("@Expiry_Date", Convert.ToDateTime(dateExpiry.Text));
                                    cmd.Parameters.AddWithValue("@Pur_Cost", pcost);
                                    cmd.Parameters.AddWithValue("@Pur_Tax", cmbPurcTax.Text.Trim());
                                    cmd.Parameters.AddWithValue("@Pur_CostLP", txtLPCost.Text.Trim());
                                    cmd.Parameters.AddWithValue("@TRSupplier_Code", txtSUPPCODE.Text.Trim());
                                    cmd.Parameters.AddWithValue("@ModifyDate", Convert.ToDateTime(date));

                                    cmd.Parameters.AddWithValue("@POS_Code", poscode);
                                    cmd.Parameters.AddWithValue("@Location", row["Location"].ToString());
                                    cmd.Parameters.AddWithValue("@Firm", firm);

                                    con.Open();
                                    cmd.ExecuteNonQuery();
                                    con.Close();
                                }
                                else
                                {
                                    cmd = new SqlCommand("TEMPITEMRECORD", con);
                                    cmd.CommandType = CommandType.StoredProcedure;
                                    cmd.Parameters.AddWithValue("@Action", "TIMINSERT");
                                    cmd.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                                    cmd.Parameters.AddWithValue("@Item_Description", txtDescription.Text.Trim());
                                    cmd.Parameters.AddWithValue("@MRP", mrp);
                                    cmd.Parameters.AddWithValue("@MRDDISC", mrddisc);
                                    cmd.Parameters.AddWithValue("@MRD", txtMRD.Text.Trim());
                                    cmd.Parameters.AddWithValue("@PMRDDISC", cmbPurDisc.Text.Trim());
                                    cmd.Parameters.AddWithValue("@PMRD", txtPMRD.Text.Trim());
                                    cmd.Parameters.AddWithValue("@Rate_F", grate);
                                    cmd.Parameters.AddWithValue("@Rate_S", rate1);
                                    cmd.Parameters.AddWithValue("@Rate_T", rate2);
                                    cmd.Parameters.AddWithValue("@Sale_Tax", cmbSTCODE.Text.Trim());
                                    cmd.Parameters.AddWithValue("@Opn_Bal", opnbal);
                                    cmd.Parameters.AddWithValue("@QOH", opnbal);
                                    cmd.Parameters.AddWithValue("@Free_Qty", "0");
                                    cmd.Parameters.AddWithValue("@MFG_Date", Convert.ToDateTime(dateMFG.Text));
                                    cmd.Parameters.AddWithValue("@Expiry_Date", Convert.ToDateTime(dateExpiry.Text));
                                    cmd.Parameters.AddWithValue("@Pur_Cost", pcost);
                                    cmd.Parameters.AddWithValue("@Pur_Tax", cmbPurcTax.Text.Trim());
                                    cmd.Parameters.AddWithValue("@Pur_CostLP", txtLPCost.Text.Trim());
                                    cmd.Parameters.AddWithValue("@TRSupplier_Code", txtSUPPCODE.Text.Trim());
                                    cmd.Parameters.AddWithValue("@CreateDate", Convert.ToDateTime(date));
                                    cmd.Parameters.AddWithValue("@ModifyDate", Convert.ToDateTime(date));                             

                                    cmd.Parameters.AddWithValue("@POS_Code", poscode);
                                    cmd.Parameters.AddWithValue("@Location", row["Location"].ToString());
                                    cmd.Parameters.AddWithValue("@Firm", firm);

                                    con.Open();
                                    cmd.ExecuteNonQuery();
                                    con.Close();
                                    // PMQOHCHANGE is called once for each location that receives a
                                    // new MRP-keyed row. For example, three locations with no
                                    // matching row give three calls.
                                    PMQOHCHANGE();
                                }
                            }
                        }
                    }
                    
                    #region Discount Item Master
                    //Discount Master
                    if (!String.IsNullOrEmpty(cmbDisc.Text.Trim()))
                    {
                        // A blank discount value sends both figures as "0". Otherwise the value
                        // goes to the amount when cmbDiscount reads exactly "A - Amount", and to
                        // the percentage for any other text.
                        if (String.IsNullOrEmpty(txtDisc.Text.Trim()))
                        {
                            ddiscper = "0";
                            ddiscamt = "0";
                        }

                        else if (cmbDiscount.Text.Trim().Equals("A - Amount"))
                        {
                            // For example, "A - Amount" with "15" gives ddiscamt "15" and ddiscper
                            // "0". Any other selection with "15" gives ddiscper "15" and ddiscamt
                            // "0".
                            ddiscamt = txtDisc.Text.Trim();
                            ddiscper = "0";
                        }

                        else
                        {
                            ddiscper = txtDisc.Text.Trim();
                            ddiscamt = "0";
                        }

                        // dappon decides which code keys the discount row: the item code for
                        // "ItemFixed" and "Item", the category text for "Category" and the group
                        // text for "Group". Any other value writes no discount row. The four tests
                        // are separate ifs, but dappon holds one value, so at most one of them
                        // runs.
                        if (dappon == "ItemFixed")
                        {
                            con.Open();
                            // The existence test filters on Code and Firm only, with no POS or
                            // discount-code filter. A row for this code under any discount is
                            // therefore updated rather than a new one inserted.
                            string getdiscitemcat = "select Code from APOS_Discount_Master where Code=@Code and Firm=@Firm";
                            cmd = new SqlCommand(getdiscitemcat, con);
                            cmd.Parameters.AddWithValue("@Code", txtICode.Text.Trim());
                            cmd.Parameters.AddWithValue("@Firm", firm);
                            SqlDataReader drdisc = cmd.ExecuteReader();
                            bool valid = drdisc != null && drdisc.HasRows ? true : false;
                            con.Close();

                            if (valid)
                            {
                                cmd = new SqlCommand("DISCOUNTRECORD", con);
                                cmd.CommandType = CommandType.StoredProcedure;

                                // dpos, ddesc and the other discount settings are read as they
                                // stand from form fields. This method sets only ddiscper and
                                // ddiscamt.
                                cmd.Parameters.AddWithValue("@Action", "DISCITEMFIXEDUPDATE");
                                cmd.Parameters.AddWithValue("@POS_Code", dpos);
                                cmd.Parameters.AddWithValue("@Discount_Code", cmbDisc.Text.Trim());
                                cmd.Parameters.AddWithValue("@Description", ddesc);
                                cmd.Parameters.AddWithValue("@Type", dtype);
                                cmd.Parameters.AddWithValue("@Discount_Type", ddisctype);
                                cmd.Parameters.AddWithValue("@DiscRange_From", drangefrm);
                                cmd.Parameters.AddWithValue("@DiscRange_To", dtofrm);
                                cmd.Parameters.AddWithValue("@From_Date", dfrmdate);
                                cmd.Parameters.AddWithValue("@To_Date", dtodate);
                                cmd.Parameters.AddWithValue("@From_Time", dfrmtime);
                                cmd.Parameters.AddWithValue("@To_Time", dtotime);
                                cmd.Parameters.AddWithValue("@Discount", ddiscper);
                                cmd.Parameters.AddWithValue("@DiscAmt", ddiscamt);
                                cmd.Parameters.AddWithValue("@Discount_Flag", ddiscflag);
                                cmd.Parameters.AddWithValue("@Discount_Status", dstatus);
                                cmd.Parameters.AddWithValue("@Days", ddays);
                                cmd.Parameters.AddWithValue("@Applicable_On", dappon);
                                cmd.Parameters.AddWithValue("@Code", txtICode.Text.Trim());
                                cmd.Parameters.AddWithValue("@Firm", firm);
                                con.Open();
                                cmd.ExecuteNonQuery();
                                con.Close();
                            }
                            else
                            {
                                cmd = new SqlCommand("DISCOUNTRECORD", con);
                                cmd.CommandType = CommandType.StoredProcedure;

                                // The fixed-item insert also sends zero billed, free and offer
                                // quantities, the item itself as @Free_Item, and the rate box's
                                // text as @Happy_Rate.
                                cmd.Parameters.AddWithValue("@Action", "DISCITEMFIXEDINSERT");
                                cmd.Parameters.AddWithValue("@POS_Code", dpos);
                                cmd.Parameters.AddWithValue("@Discount_Code", cmbDisc.Text.Trim());
                                cmd.Parameters.AddWithValue("@Description", ddesc);
                                cmd.Parameters.AddWithValue("@Type", dtype);
                                cmd.Parameters.AddWithValue("@Discount_Type", ddisctype);
                                cmd.Parameters.AddWithValue("@DiscRange_From", drangefrm);
                                cmd.Parameters.AddWithValue("@DiscRange_To", dtofrm);
                                cmd.Parameters.AddWithValue("@From_Date", dfrmdate);
                                cmd.Parameters.AddWithValue("@To_Date", dtodate);
                                cmd.Parameters.AddWithValue("@From_Time", dfrmtime);
                                cmd.Parameters.AddWithValue("@To_Time", dtotime);
                                cmd.Parameters.AddWithValue("@Discount", ddiscper);
                                cmd.Parameters.AddWithValue("@DiscAmt", ddiscamt);
                                cmd.Parameters.AddWithValue("@Discount_Flag", ddiscflag);
                                cmd.Parameters.AddWithValue("@Discount_Status", dstatus);
                                cmd.Parameters.AddWithValue("@Days", ddays);
                                cmd.Parameters.AddWithValue("@Applicable_On", dappon);
                                cmd.Parameters.AddWithValue("@Code", txtICode.Text.Trim());
                                cmd.Parameters.AddWithValue("@Billed", "0");
                                cmd.Parameters.AddWithValue("@Free_Qty", "0");
                                cmd.Parameters.AddWithValue("@Free_Item", txtICode.Text.Trim());
                                cmd.Parameters.AddWithValue("@Happy_Rate", txtRate.Text.Trim());
                                cmd.Parameters.AddWithValue("@Off_Billed", "0");
                                cmd.Parameters.AddWithValue("@Off_Discount", "0");
                                cmd.Parameters.AddWithValue("@Off_BilledS", "0");
                                cmd.Parameters.AddWithValue("@Off_DiscountS", "0");
                                cmd.Parameters.AddWithValue("@Firm", firm);
                                con.Open();
                                cmd.ExecuteNonQuery();
                                con.Close();
                            }
                        }

                        // This follows the same update-or-insert pattern keyed by item code, using
                        // the item actions and without the extra fixed-item parameters.
                        if (dappon == "Item")
                        {
                            con.Open();
                            string getdiscitemcat = "select Code from APOS_Discount_Master where Code=@Code and Firm=@Firm";
                            cmd = new SqlCommand(getdiscitemcat, con);
                            cmd.Parameters.AddWithValue("@Code", txtICode.Text.Trim());
                            cmd.Parameters.AddWithValue("@Firm", firm);
                            SqlDataReader drdisc = cmd.ExecuteReader();
                            bool valid = drdisc != null && drdisc.HasRows ? true : false;
                            con.Close();

                            if (valid)
                            {
                                cmd = new SqlCommand("DISCOUNTRECORD", con);
                                cmd.CommandType = CommandType.StoredProcedure;

                                cmd.Parameters.AddWithValue("@Action", "DISCITEMUPDATE");
                                cmd.Parameters.AddWithValue("@POS_Code", dpos);
                                cmd.Parameters.AddWithValue("@Discount_Code", cmbDisc.Text.Trim());
                                cmd.Parameters.AddWithValue("@Description", ddesc);
                                cmd.Parameters.AddWithValue("@Type", dtype);
                                cmd.Parameters.AddWithValue("@Discount_Type", ddisctype);
                                cmd.Parameters.AddWithValue("@DiscRange_From", drangefrm);
                                cmd.Parameters.AddWithValue("@DiscRange_To", dtofrm);
                                cmd.Parameters.AddWithValue("@From_Date", dfrmdate);
                                cmd.Parameters.AddWithValue("@To_Date", dtodate);
                                cmd.Parameters.AddWithValue("@From_Time", dfrmtime);
                                cmd.Parameters.AddWithValue("@To_Time", dtotime);
                                cmd.Parameters.AddWithValue("@Discount", ddiscper);
                                cmd.Parameters.AddWithValue("@DiscAmt", ddiscamt);
                                cmd.Parameters.AddWithValue("@Discount_Flag", ddiscflag);
                                cmd.Parameters.AddWithValue("@Discount_Status", dstatus);
                                cmd.Parameters.AddWithValue("@Days", ddays);
                                cmd.Parameters.AddWithValue("@Applicable_On", dappon);
                                cmd.Parameters.AddWithValue("@Code", txtICode.Text.Trim());
                                cmd.Parameters.AddWithValue("@Firm", firm);
                                con.Open();
                                cmd.ExecuteNonQuery();
                                con.Close();
                            }
                            else
                            {
                                cmd = new SqlCommand("DISCOUNTRECORD", con);
                                cmd.CommandType = CommandType.StoredProcedure;

                                cmd.Parameters.AddWithValue("@Action", "DISCITEMINSERT");
                                cmd.Parameters.AddWithValue("@POS_Code", dpos);
                                cmd.Parameters.AddWithValue("@Discount_Code", cmbDisc.Text.Trim());
                                cmd.Parameters.AddWithValue("@Description", ddesc);
                                cmd.Parameters.AddWithValue("@Type", dtype);
                                cmd.Parameters.AddWithValue("@Discount_Type", ddisctype);
                                cmd.Parameters.AddWithValue("@DiscRange_From", drangefrm);
                                cmd.Parameters.AddWithValue("@DiscRange_To", dtofrm);
                                cmd.Parameters.AddWithValue("@From_Date", dfrmdate);
                                cmd.Parameters.AddWithValue("@To_Date", dtodate);
                                cmd.Parameters.AddWithValue("@From_Time", dfrmtime);
                                cmd.Parameters.AddWithValue("@To_Time", dtotime);
                                cmd.Parameters.AddWithValue("@Discount", ddiscper);
                                cmd.Parameters.AddWithValue("@DiscAmt", ddiscamt);
                                cmd.Parameters.AddWithValue("@Discount_Flag", ddiscflag);
                                cmd.Parameters.AddWithValue("@Discount_Status", dstatus);
                                cmd.Parameters.AddWithValue("@Days", ddays);
                                cmd.Parameters.AddWithValue("@Applicable_On", dappon);
                                cmd.Parameters.AddWithValue("@Code", txtICode.Text.Trim());
                                cmd.Parameters.AddWithValue("@Firm", firm);
                                con.Open();
                                cmd.ExecuteNonQuery();
                                con.Close();
                            }
                        }

                        // Here the category text is the code, so all items in a category share one
                        // discount row, and the item saved last sets its values.
                        if (dappon == "Category")
                        {
                            con.Open();
                            string getdiscitemcat = "select Code from APOS_Discount_Master where Code=@Code and Firm=@Firm";
                            cmd = new SqlCommand(getdiscitemcat, con);
                            // The category text is used both for this lookup and as @Code in the
                            // update or insert that follows.
                            cmd.Parameters.AddWithValue("@Code", cmbICategory.Text.Trim());
                            cmd.Parameters.AddWithValue("@Firm", firm);
                            SqlDataReader drdisc = cmd.ExecuteReader();
                            bool valid = drdisc != null && drdisc.HasRows ? true : false;
                            con.Close();

                            if (valid)
                            {
                                cmd = new SqlCommand("DISCOUNTRECORD", con);
                                cmd.CommandType = CommandType.StoredProcedure;

                                cmd.Parameters.AddWithValue("@Action", "DISCCATEGORYUPDATE");
                                cmd.Parameters.AddWithValue("@POS_Code", dpos);
                                cmd.Parameters.AddWithValue("@Discount_Code", cmbDisc.Text.Trim());
                                cmd.Parameters.AddWithValue("@Description", ddesc);
                                cmd.Parameters.AddWithValue("@Type", dtype);
                                cmd.Parameters.AddWithValue("@Discount_Type", ddisctype);
                                cmd.Parameters.AddWithValue("@DiscRange_From", drangefrm);
                                cmd.Parameters.AddWithValue("@DiscRange_To", dtofrm);
                                cmd.Parameters.AddWithValue("@From_Date", dfrmdate);
                                cmd.Parameters.AddWithValue("@To_Date", dtodate);
                                cmd.Parameters.AddWithValue("@From_Time", dfrmtime);
                                cmd.Parameters.AddWithValue("@To_Time", dtotime);
                                cmd.Parameters.AddWithValue("@Discount", ddiscper);
                                cmd.Parameters.AddWithValue("@DiscAmt", ddiscamt);
                                cmd.Parameters.AddWithValue("@Discount_Flag", ddiscflag);
                                cmd.Parameters.AddWithValue("@Discount_Status", dstatus);
                                cmd.Parameters.AddWithValue("@Days", ddays);
                                cmd.Parameters.AddWithValue("@Applicable_On", dappon);
                                cmd.Parameters.AddWithValue("@Code", cmbICategory.Text.Trim());
                                cmd.Parameters.AddWithValue("@Firm", firm);
                                con.Open();
                                cmd.ExecuteNonQuery();
                                con.Close();
                            }
                            else
                            {
                                cmd = new SqlCommand("DISCOUNTRECORD", con);
                                cmd.CommandType = CommandType.StoredProcedure;

                                cmd.Parameters.AddWithValue("@Action", "DISCCATEGORYINSERT");
                                cmd.Parameters.AddWithValue("@POS_Code", dpos);
                                cmd.Parameters.AddWithValue("@Discount_Code", cmbDisc.Text.Trim());
                                cmd.Parameters.AddWithValue("@Description", ddesc);
                                cmd.Parameters.AddWithValue("@Type", dtype);
                                cmd.Parameters.AddWithValue("@Discount_Type", ddisctype);
                                cmd.Parameters.AddWithValue("@DiscRange_From", drangefrm);
                                cmd.Parameters.AddWithValue("@DiscRange_To", dtofrm);
                                cmd.Parameters.AddWithValue("@From_Date", dfrmdate);
                                cmd.Parameters.AddWithValue("@To_Date", dtodate);
                                cmd.Parameters.AddWithValue("@From_Time", dfrmtime);
                                cmd.Parameters.AddWithValue("@To_Time", dtotime);
                                cmd.Parameters.AddWithValue("@Discount", ddiscper);
                                cmd.Parameters.AddWithValue("@DiscAmt", ddiscamt);
                                cmd.Parameters.AddWithValue("@Discount_Flag", ddiscflag);
                                cmd.Parameters.AddWithValue("@Discount_Status", dstatus);
                                cmd.Parameters.AddWithValue("@Days", ddays);
                                cmd.Parameters.AddWithValue("@Applicable_On", dappon);
                                cmd.Parameters.AddWithValue("@Code", cmbICategory.Text.Trim());
                                cmd.Parameters.AddWithValue("@Firm", firm);
                                con.Open();
                                cmd.ExecuteNonQuery();
                                con.Close();
                            }
                        }

                        // This matches the category case, with cmbIGroup's text as the code.
                        if (dappon == "Group")
                        {
                            con.Open();
                            string getdiscitemcat = "select Code from APOS_Discount_Master where Code=@Code and Firm=@Firm";
                            cmd = new SqlCommand(getdiscitemcat, con);
                            cmd.Parameters.AddWithValue("@Code", cmbIGroup.Text.Trim());
                            cmd.Parameters.AddWithValue("@Firm", firm);
                            SqlDataReader drdisc = cmd.ExecuteReader();
                            bool valid = drdisc != null && drdisc.HasRows ? true : false;
                            con.Close();

                            if (valid)
                            {
                                cmd = new SqlCommand("DISCOUNTRECORD", con);
                                cmd.CommandType = CommandType.StoredProcedure;

                                cmd.Parameters.AddWithValue("@Action", "DISCGROUPUPDATE");
                                cmd.Parameters.AddWithValue("@POS_Code", dpos);
                                cmd.Parameters.AddWithValue("@Discount_Code", cmbDisc.Text.Trim());
                                cmd.Parameters.AddWithValue("@Description", ddesc);
                                cmd.Parameters.AddWithValue("@Type", dtype);
                                cmd.Parameters.AddWithValue("@Discount_Type", ddisctype);
                                cmd.Parameters.AddWithValue("@DiscRange_From", drangefrm);
                                cmd.Parameters.AddWithValue("@DiscRange_To", dtofrm);
                                cmd.Parameters.AddWithValue("@From_Date", dfrmdate);
                                cmd.Parameters.AddWithValue("@To_Date", dtodate);
                                cmd.Parameters.AddWithValue("@From_Time", dfrmtime);
                                cmd.Parameters.AddWithValue("@To_Time", dtotime);
                                cmd.Parameters.AddWithValue("@Discount", ddiscper);
                                cmd.Parameters.AddWithValue("@DiscAmt", ddiscamt);
                                cmd.Parameters.AddWithValue("@Discount_Flag", ddiscflag);
                                cmd.Parameters.AddWithValue("@Discount_Status", dstatus);
                                cmd.Parameters.AddWithValue("@Days", ddays);
                                cmd.Parameters.AddWithValue("@Applicable_On", dappon);
                                cmd.Parameters.AddWithValue("@Code", cmbIGroup.Text.Trim());
                                cmd.Parameters.AddWithValue("@Firm", firm);
                                con.Open();
                                cmd.ExecuteNonQuery();
                                con.Close();
                            }
                            else
                            {
                                cmd = new SqlCommand("DISCOUNTRECORD", con);
                                cmd.CommandType = CommandType.StoredProcedure;

                                cmd.Parameters.AddWithValue("@Action", "DISCGROUPINSERT");
                                cmd.Parameters.AddWithValue("@POS_Code", dpos);
                                cmd.Parameters.AddWithValue("@Discount_Code", cmbDisc.Text.Trim());
                                cmd.Parameters.AddWithValue("@Description", ddesc);
                                cmd.Parameters.AddWithValue("@Type", dtype);
                                cmd.Parameters.AddWithValue("@Discount_Type", ddisctype);
                                cmd.Parameters.AddWithValue("@DiscRange_From", drangefrm);
                                cmd.Parameters.AddWithValue("@DiscRange_To", dtofrm);
                                cmd.Parameters.AddWithValue("@From_Date", dfrmdate);
                                cmd.Parameters.AddWithValue("@To_Date", dtodate);
                                cmd.Parameters.AddWithValue("@From_Time", dfrmtime);
                                cmd.Parameters.AddWithValue("@To_Time", dtotime);
                                cmd.Parameters.AddWithValue("@Discount", ddiscper);
                                cmd.Parameters.AddWithValue("@DiscAmt", ddiscamt);
                                cmd.Parameters.AddWithValue("@Discount_Flag", ddiscflag);
                                cmd.Parameters.AddWithValue("@Discount_Status", dstatus);
                                cmd.Parameters.AddWithValue("@Days", ddays);
                                cmd.Parameters.AddWithValue("@Applicable_On", dappon);
                                cmd.Parameters.AddWithValue("@Code", cmbIGroup.Text.Trim());
                                cmd.Parameters.AddWithValue("@Firm", firm);
                                con.Open();
                                cmd.ExecuteNonQuery();
                                con.Close();
                            }
                        }
                    }
                    else
                    {
                        // With no discount chosen, only rows whose Code equals the item code are
                        // deleted. Category and group discount rows stay.
                        string dscdel = "delete from APOS_Discount_Master where Code=@Code and Firm=@Firm";
                        cmd = new SqlCommand(dscdel, con);
                        cmd.Parameters.AddWithValue("@Code", txtICode.Text.Trim());
                        cmd.Parameters.AddWithValue("@Firm", firm);
                        con.Open();
                        cmd.ExecuteNonQuery();
                        con.Close();
                    }
                    #endregion
                    DialogResult result;
                    // OK clears the form for another item. Cancel, including closing the dialog,
                    // keeps every field and moves focus to the POS combo, so the same item can be
                    // saved for another POS.
                    result = MessageBox.Show("ITEM SAVED SUCCESSFULLY. DO YOU WANT TO SAVE FOR ANOTHER POS ...PRESS CANCEL", "SAVE RECORD", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (result == DialogResult.OK)
                    {
                        // The description, rates, balances, codes and stock levels are blanked,
                        // and the purchase-tax and unit combos lose their selection. txtICode is
                        // not cleared here; it is passed to the series call below.
                        txtDescription.Text = "";
                        txtSCode.Text = "";
                        cmbIGroup.Text = "";
                        cmbUOM.SelectedIndex = -1;
                        txtAName.Text = "";
                        cmbICategory.Text = "";
                        cmbBrand.Text = "";
                        txtBARCode.Text = "";
                        txtEANCode.Text = "";
                        txtOpnBal.Text = "";
                        txtMRP.Text = "";
                        cmbPurcTax.SelectedIndex = -1;
                        txtPCost.Text = "";
                        txtLPCost.Text = "";
                        txtRQty.Text = "";
                        txtRate.Text = "";
                        txtMANUFACT.Text = "";
                        // Active and inventory tracking go back to checked; the other flags go
                        // back to unchecked.
                        chkActive.Checked = true;
                        txtHSN.Text = "";
                        txtMinLevel.Text = "";
                        txtRLevel.Text = "";
                        txtMaxLevel.Text = "";
                        txtSecondRate.Text = "";
                        txtThirdRate.Text = "";
                        txtCESS.Text = "";

                        // The supplier fields are kept from one item to the next unless clearsupp
                        // is "Y".
                        if (clearsupp == "Y")
                        {
                            txtSUPPCODE.Text = "";
                            txtSUPPNAME.Text = "";
                        }

                        cmbRackLocation.Text = "";

                        chkORate.Checked = false;
                        chkQSItem.Checked = false;
                        chkPOSBalance.Checked = false;
                        chkSerialNo.Checked = false;
                        chkSerialNoGrp.Checked = false;
                        chkTRACKINVENTORY.Checked = true;
                        PRODUCTPIC.Image = null;
                        cmbSize.Text = "";
                        cmbColor.Text = "";
                        // These helpers reapply the open-rate and expiry states and rebind the
                        // lists after the fields above have changed.
                        OPENRATECHECKED();
                        EXPIRECHECKED();
                        POSBIND();
                        DEFPOS();
                        txtICode.Focus();
                        DGVITEMBIND();
                        ALIASBIND();
                        MANUFACTBIND();

                        // After the rebinding above, columns 1 and 2 of each dgvPOSACTIVE row are
                        // blanked and column 3 is unchecked.
                        for (int k = 0; k < dgvPOSACTIVE.Rows.Count; k++)
                        {
                            dgvPOSACTIVE[1, k].Value = "";
                            dgvPOSACTIVE[2, k].Value = "";
                            dgvPOSACTIVE[3, k].Value = false;
                        }

                        if (Convert.ToInt32(txtICode.Text.Trim()) <= 100)
                            GETITEMSERIES();
                        else if (Convert.ToInt32(txtICode.Text.Trim()) < Convert.ToInt32(itemcode))
                            GETITEMSERIES();
                        else
                            GETITEMSERIES();

                        // Puts the caret at the end of the item code box, so typing continues
                        // after its current text.
                        txtICode.SelectionStart = txtICode.Text.Length;
                    }
                    // Cancel only moves focus. The form keeps all values for a save to another
                    // POS.
                    if (result == DialogResult.Cancel)
                        cmbPOS.Focus();      
                }
                // Every path through the try ends here or at an earlier return, including a failed
                // validation.
                return; 
            }
            catch (SqlException se)
            {
                // Database errors show their message under the title "Error 4559". No transaction
                // wraps these steps, so writes finished before the error remain.
                MessageBox.Show(se.Message, "Error 4559", MessageBoxButtons.OK, MessageBoxIcon.Error);
                
            }

            catch (Exception ex)
            {
                // Other errors, such as FormatException from a Convert call, show their message
                // under "Error 4563".
                MessageBox.Show(ex.Message, "Error 4563", MessageBoxButtons.OK, MessageBoxIcon.Error);
                
            }
            finally
            {
                // Makes sure con ends closed whether the method returned, failed or finished.
                // Closing a SqlConnection that is already closed does nothing.
                con.Close();
            }
        }
    
    }
}
