/*
 * Saves the item being edited on the form to the database through two stored procedures,
 * ITEMRECORD for the item record and PURCHASEMASTERRECORD for the purchase master record. Each
 * method builds its parameters from the form's controls and from string fields that other code
 * fills in, then opens the shared connection, runs one command and closes it again. Any exception
 * is caught, its message shown in a message box, and a finally block closes the connection.
 * PURCHASEMASTERINSERT writes either one purchase master row for the default location or one row
 * for each location stored for the firm, depending on the dlcpos flag.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.Data.SqlClient;

namespace POS
{
    public partial class ItemMaster:Form
    {
        #region VariableDec
        /// <summary>
        /// Form controls whose trimmed Text or Checked value is copied straight into the stored
        /// procedure parameters; nothing here checks them before a save.
        /// </summary>
        public TextBox txtICode;
        public System.Windows.Forms.ComboBox cmbICategory;
        private TextBox txtMaxLevel;
        private TextBox txtRLevel;
        private TextBox txtMinLevel;
        private TextBox txtRQty;
        private TextBox txtEANCode;
       
        private ComboBox cmbColor;
        private ComboBox cmbSize;
        private ComboBox txtAName;
        private ComboBox cmbDiscount;
        
        private ComboBox cmbITYPE;
        private TextBox txtHSN;
        private TextBox txtMANUFACT;
        public TextBox txtSUPPCODE;
        private TextBox txtMRD;
        private TextBox txtLPCost;
        private ComboBox cmbPurDisc;
        private TextBox txtPMRD;
        private ComboBox cmbRackLocation;
        private CheckBox chkTRACKINVENTORY;
        private CheckBox chkSerialNoGrp;
        private CheckBox chkSerialNo;
        public TextBox txtSCode;
        private CheckBox chkAltUnit;
        private TextBox txtConversion;
        private ComboBox cmbAlterUOM;

        /// <summary>
        /// Values prepared outside these methods and passed to the procedures unchanged, so they
        /// must already hold the text the procedures expect when a save method runs.
        /// </summary>
        public string chk1, chk2, chk3, chk4, chk5, cmb1, TaxType, poscode, active, expire, secondrate;
        public string mrp, cessper, opnbal, grate, gtax, barcode, pcost, FQOH, prdctprntnm, date;
        /// <summary>
        /// defloc is the single location used by the item record and by the one-location purchase
        /// branch; dlcpos chooses between that branch and the per-location loop.
        /// </summary>
        public string defloc, dlcpos;
        public string firm, mrddisc;
        public string sname; public string suid;
        /// <summary>
        /// con is shared by all three methods and must be assigned before any of them is called;
        /// cmd is replaced by a new command on each call or loop pass.
        /// </summary>
        SqlConnection con;
        SqlCommand cmd;
        SqlDataAdapter da;
        /// <summary>
        /// Holds the location rows read in the per-location branch and keeps them after the method
        /// returns.
        /// </summary>
        DataTable dtTOTLOC;
        TextBox txtDescription;
        TextBox txtMRP;
        ComboBox cmbUOM;
        ComboBox cmbIGroup;
        TextBox txtNDays;
        DateTimePicker dateMFG;
        ComboBox cmbPurcTax;
        ComboBox cmbBrand;
        DateTimePicker dateExpiry;

        #endregion

        #region ItemMasterInsert
       
        /// <summary>
        /// Inserts a new item through ITEMRECORD with the action ITEMINSERT; on failure the user
        /// sees the message and the method returns normally, so callers cannot tell whether the row
        /// was written.
        /// </summary>
        private void ITEMMASTERINSERT()
        {
            try
            {
                // Parameters are sent by name, so their order here does not have to match the
                // order in the procedure.
                cmd = new SqlCommand("ITEMRECORD", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Action", "ITEMINSERT");
                cmd.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                cmd.Parameters.AddWithValue("@Short_Code", txtSCode.Text.Trim());
                cmd.Parameters.AddWithValue("@Item_Group", cmbIGroup.Text.Trim());
                cmd.Parameters.AddWithValue("@Description", txtDescription.Text.Trim());
                cmd.Parameters.AddWithValue("@Purchase_Tax", cmbPurcTax.Text.Trim());
                // Tax type comes from the TaxType field, not from a control, unlike the purchase
                // tax selected in cmbPurcTax just above.
                cmd.Parameters.AddWithValue("@Tax_Type", TaxType);
                cmd.Parameters.AddWithValue("@Alias_Name", txtAName.Text.Trim());
                cmd.Parameters.AddWithValue("@Item_Category", cmbICategory.Text.Trim());
                cmd.Parameters.AddWithValue("@Purchase_Cost", pcost);
                cmd.Parameters.AddWithValue("@MRP", txtMRP.Text.Trim());
                cmd.Parameters.AddWithValue("@Brand", cmbBrand.Text.Trim());
                cmd.Parameters.AddWithValue("@UOM", cmbUOM.Text.Trim());
                // Sends the check box state as a bool rather than as text.
                cmd.Parameters.AddWithValue("@IMActAltUOM", chkAltUnit.Checked);
                cmd.Parameters.AddWithValue("@IMAlterUOM", cmbAlterUOM.Text.Trim());
                // Parsed here, before the connection opens, so empty or non-numeric text throws
                // FormatException, reaches the general catch, and nothing is written.
                cmd.Parameters.AddWithValue("@IMUnitConversion", Convert.ToDecimal(txtConversion.Text.Trim()));
                cmd.Parameters.AddWithValue("@BarCode", barcode);
                // The print form is the barcode framed by asterisks, for example "12345" becomes
                // "*12345*".
                cmd.Parameters.AddWithValue("@BarCode_Print", "*" + barcode + "*");
                cmd.Parameters.AddWithValue("@EANCode", txtEANCode.Text.Trim());
                cmd.Parameters.AddWithValue("@ReOrder_Qty", txtRQty.Text.Trim());
                cmd.Parameters.AddWithValue("@ReOrder_Level", txtRLevel.Text.Trim());
                cmd.Parameters.AddWithValue("@Minimum_Level", txtMinLevel.Text.Trim());
                cmd.Parameters.AddWithValue("@Maximum_Level", txtMaxLevel.Text.Trim());
                cmd.Parameters.AddWithValue("@Qty_SubItem", chk1);
                cmd.Parameters.AddWithValue("@POS_Balance", chk2);
                cmd.Parameters.AddWithValue("@Open_Rate", chk3);
                // Quantity on hand and opening balance both take the opnbal value, so a new item
                // starts with stock equal to its opening balance.
                cmd.Parameters.AddWithValue("@QOH", opnbal);
                cmd.Parameters.AddWithValue("@Opening_Balance", opnbal);
                cmd.Parameters.AddWithValue("@Combo_Item", chk4);
                cmd.Parameters.AddWithValue("@Pershiable_Item", chk5);
                cmd.Parameters.AddWithValue("@No_Days", txtNDays.Text.Trim());
                cmd.Parameters.AddWithValue("@Combo_Type", cmb1);
                // Reads the picker's display text and parses it with the current culture; the
                // expiry date below is handled the same way.
                cmd.Parameters.AddWithValue("@MFG_Date", Convert.ToDateTime(dateMFG.Text));
                cmd.Parameters.AddWithValue("@Active", active);
                cmd.Parameters.AddWithValue("@POS_Code", poscode);
                cmd.Parameters.AddWithValue("@Tax", gtax);
                cmd.Parameters.AddWithValue("@Rate", grate);
                cmd.Parameters.AddWithValue("@Expiry_Date", Convert.ToDateTime(dateExpiry.Text));
                cmd.Parameters.AddWithValue("@Expire", expire);
                // Free quantity is always sent as the literal "0", while the separate FQOH value
                // comes from its field.
                cmd.Parameters.AddWithValue("@Free_Qty", "0");
                cmd.Parameters.AddWithValue("@Size", cmbSize.Text.Trim());
                cmd.Parameters.AddWithValue("@Color", cmbColor.Text.Trim());
                cmd.Parameters.AddWithValue("@FQOH", FQOH);
                cmd.Parameters.AddWithValue("@Second_Rate", secondrate);
                cmd.Parameters.AddWithValue("@HSN", txtHSN.Text.Trim());
                cmd.Parameters.AddWithValue("@Location", defloc);
                cmd.Parameters.AddWithValue("@Firm", firm);

                // Open, execute and close happen only after every parameter is built, so a
                // conversion error above never opens the connection.
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();


            }
            catch (SqlException q)
            {
                // Database errors, such as a rejected or duplicate item, are shown to the user and
                // not rethrown.
                MessageBox.Show(q.Message.ToString());
            }
            catch (Exception q)
            {
                // Catches everything else, including format errors from the conversions above.
                MessageBox.Show(q.Message.ToString());
            }
            finally
            {
                // Closes the connection when ExecuteNonQuery threw after Open; closing an already
                // closed SqlConnection has no effect.
                con.Close();
            }
        }

       

        #endregion
        #region ItemMasterUpdate
                  
        /// <summary>
        /// Sends the same parameter set as the insert to ITEMRECORD but with the action ITEMUPDATE,
        /// so any change to one parameter list must be repeated here.
        /// </summary>
        private void ITEMMASTERUPDATE()
        {
            try
            {
  
                cmd = new SqlCommand("ITEMRECORD", con);
                cmd.CommandType = CommandType.StoredProcedure;
                // Only this action value differs from ITEMMASTERINSERT; the procedure is expected
                // to find the row by the values passed, such as the item code.
                cmd.Parameters.AddWithValue("@Action", "ITEMUPDATE");
                cmd.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                cmd.Parameters.AddWithValue("@Short_Code", txtSCode.Text.Trim());
                cmd.Parameters.AddWithValue("@Item_Group", cmbIGroup.Text.Trim());
                cmd.Parameters.AddWithValue("@Description", txtDescription.Text.Trim());
                cmd.Parameters.AddWithValue("@Purchase_Tax", cmbPurcTax.Text.Trim());
                cmd.Parameters.AddWithValue("@Tax_Type", TaxType);
                cmd.Parameters.AddWithValue("@Alias_Name", txtAName.Text.Trim());
                cmd.Parameters.AddWithValue("@Item_Category", cmbICategory.Text.Trim());
                cmd.Parameters.AddWithValue("@Purchase_Cost", pcost);
                cmd.Parameters.AddWithValue("@MRP", txtMRP.Text.Trim());
                cmd.Parameters.AddWithValue("@Brand", cmbBrand.Text.Trim());
                cmd.Parameters.AddWithValue("@UOM", cmbUOM.Text.Trim());
                cmd.Parameters.AddWithValue("@IMActAltUOM", chkAltUnit.Checked);
                cmd.Parameters.AddWithValue("@IMAlterUOM", cmbAlterUOM.Text.Trim());
                // As in the insert, an empty or non-numeric conversion text aborts the update
                // before the connection opens.
                cmd.Parameters.AddWithValue("@IMUnitConversion", Convert.ToDecimal(txtConversion.Text.Trim()));
                cmd.Parameters.AddWithValue("@BarCode", barcode);
                cmd.Parameters.AddWithValue("@BarCode_Print", "*" + barcode + "*");
                cmd.Parameters.AddWithValue("@EANCode", txtEANCode.Text.Trim());
                cmd.Parameters.AddWithValue("@ReOrder_Qty", txtRQty.Text.Trim());
                cmd.Parameters.AddWithValue("@ReOrder_Level", txtRLevel.Text.Trim());
                cmd.Parameters.AddWithValue("@Minimum_Level", txtMinLevel.Text.Trim());
                cmd.Parameters.AddWithValue("@Maximum_Level", txtMaxLevel.Text.Trim());
                cmd.Parameters.AddWithValue("@Qty_SubItem", chk1);
                cmd.Parameters.AddWithValue("@POS_Balance", chk2);
                cmd.Parameters.AddWithValue("@Open_Rate", chk3);
                // The update also sends opnbal for both quantity on hand and opening balance.
                cmd.Parameters.AddWithValue("@QOH", opnbal);
                cmd.Parameters.AddWithValue("@Opening_Balance", opnbal);
                cmd.Parameters.AddWithValue("@Combo_Item", chk4);
                cmd.Parameters.AddWithValue("@Pershiable_Item", chk5);
                cmd.Parameters.AddWithValue("@No_Days", txtNDays.Text.Trim());
                cmd.Parameters.AddWithValue("@Combo_Type", cmb1);
                cmd.Parameters.AddWithValue("@MFG_Date", Convert.ToDateTime(dateMFG.Text));
                cmd.Parameters.AddWithValue("@Active", active);
                cmd.Parameters.AddWithValue("@POS_Code", poscode);
                cmd.Parameters.AddWithValue("@Tax", gtax);
                cmd.Parameters.AddWithValue("@Rate", grate);
                cmd.Parameters.AddWithValue("@Expiry_Date", Convert.ToDateTime(dateExpiry.Text));
                cmd.Parameters.AddWithValue("@Expire", expire);
                cmd.Parameters.AddWithValue("@Free_Qty", "0");
                cmd.Parameters.AddWithValue("@Size", cmbSize.Text.Trim());
                cmd.Parameters.AddWithValue("@Color", cmbColor.Text.Trim());
                cmd.Parameters.AddWithValue("@FQOH", FQOH);
                cmd.Parameters.AddWithValue("@Second_Rate", secondrate);
                cmd.Parameters.AddWithValue("@HSN", txtHSN.Text.Trim());
                cmd.Parameters.AddWithValue("@Location", defloc);
                cmd.Parameters.AddWithValue("@Firm", firm);

                // The connection stays closed between calls and is opened just for this command.
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();

            }
            catch (SqlException q)
            {
                MessageBox.Show(q.Message.ToString());
            }
            catch (Exception q)
            {
                MessageBox.Show(q.Message.ToString());
            }

            finally
            {
                // Ensures the shared connection is not left open after a failed update.
                con.Close();
            }
        }

        #endregion

        #region PurchaseMasterInsert

        /// <summary>
        /// Writes the item's purchase master record through PURCHASEMASTERRECORD with the action
        /// PMINSERT, either once for defloc or once per stored location of the firm.
        /// </summary>
        private void PURCHASEMASTERINSERT()
        {
            try
            {
                

                // Exact, case-sensitive string comparison: only "True" takes the single-location
                // path, and any other value, including null or "true", takes the per-location
                // loop.
                if (dlcpos == "True")
                {
                    cmd = new SqlCommand("PURCHASEMASTERRECORD", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Action", "PMINSERT");
                    cmd.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                    cmd.Parameters.AddWithValue("@Item_Description", txtDescription.Text.Trim());
                    // The print name comes from the prdctprntnm field, not from the description
                    // box.
                    cmd.Parameters.AddWithValue("@Item_PrintName", prdctprntnm);
                    cmd.Parameters.AddWithValue("@Short_Code", txtSCode.Text.Trim());
                    cmd.Parameters.AddWithValue("@Alias_Name", txtAName.Text.Trim());
                    cmd.Parameters.AddWithValue("@Brand", cmbBrand.Text.Trim());
                    cmd.Parameters.AddWithValue("@Category", cmbICategory.Text.Trim());
                    cmd.Parameters.AddWithValue("@Item_Group", cmbIGroup.Text.Trim());
                    cmd.Parameters.AddWithValue("@HSN", txtHSN.Text.Trim());
                    cmd.Parameters.AddWithValue("@UOM", cmbUOM.Text.Trim());
                    cmd.Parameters.AddWithValue("@ActAltUOM", chkAltUnit.Checked);
                    cmd.Parameters.AddWithValue("@AlterUOM", cmbAlterUOM.Text.Trim());
                    cmd.Parameters.AddWithValue("@UnitConversion", Convert.ToDecimal(txtConversion.Text.Trim()));
                    cmd.Parameters.AddWithValue("@BarCode", barcode);
                    cmd.Parameters.AddWithValue("@BarCode_Print", "*" + barcode + "*");
                    cmd.Parameters.AddWithValue("@Manufacturer", txtMANUFACT.Text.Trim());
                    cmd.Parameters.AddWithValue("@Tax", gtax);
                    cmd.Parameters.AddWithValue("@Purchase_Cost", pcost);
                    // The LP cost is sent as raw text, while @Purchase_Cost uses the pcost field.
                    cmd.Parameters.AddWithValue("@Purchase_CostLP", txtLPCost.Text.Trim());
                    cmd.Parameters.AddWithValue("@Opening_Balance", opnbal);
                    cmd.Parameters.AddWithValue("@QOH", opnbal);
                    cmd.Parameters.AddWithValue("@Free_Qty", "0");
                    cmd.Parameters.AddWithValue("@FQOH", FQOH);
                    cmd.Parameters.AddWithValue("@Expire", expire);
                    // These three check boxes are sent as bools and appear only in the purchase
                    // master parameters, not in the item record.
                    cmd.Parameters.AddWithValue("@SerialNo", chkSerialNo.Checked);
                    cmd.Parameters.AddWithValue("@SerialNoGrp", chkSerialNoGrp.Checked);
                    cmd.Parameters.AddWithValue("@TrackInv", chkTRACKINVENTORY.Checked);
                    cmd.Parameters.AddWithValue("@MFG_Date", Convert.ToDateTime(dateMFG.Text));
                    cmd.Parameters.AddWithValue("@Expiry_Date", Convert.ToDateTime(dateExpiry.Text));
                    cmd.Parameters.AddWithValue("@ReOrder_Qty", txtRQty.Text.Trim());
                    cmd.Parameters.AddWithValue("@ReOrder_Level", txtRLevel.Text.Trim());
                    cmd.Parameters.AddWithValue("@Minimum_Level", txtMinLevel.Text.Trim());
                    cmd.Parameters.AddWithValue("@Maximum_Level", txtMaxLevel.Text.Trim());
                    // MRP here comes from the mrp field, whereas the item record methods send
                    // txtMRP.Text.
                    cmd.Parameters.AddWithValue("@MRP", mrp);
                    cmd.Parameters.AddWithValue("@Active", active);
                    cmd.Parameters.AddWithValue("@OpnRate", chk3);
                    cmd.Parameters.AddWithValue("@CessPer", cessper);
                    cmd.Parameters.AddWithValue("@Disc_Type", cmbDiscount.Text.Trim());
                    cmd.Parameters.AddWithValue("@IType", cmbITYPE.Text.Trim());
                    cmd.Parameters.AddWithValue("@RackLocation", cmbRackLocation.Text.Trim());
                    cmd.Parameters.AddWithValue("@Supplier_Code", txtSUPPCODE.Text.Trim());
                    cmd.Parameters.AddWithValue("@MRDDISC", mrddisc);
                    cmd.Parameters.AddWithValue("@MRD", txtMRD.Text.Trim());
                    cmd.Parameters.AddWithValue("@PMRDDISC", cmbPurDisc.Text.Trim());
                    cmd.Parameters.AddWithValue("@PMRD", txtPMRD.Text.Trim());
                    // The creation date string is parsed here; text that is not a valid date
                    // throws before anything is written.
                    cmd.Parameters.AddWithValue("@Create_Date", Convert.ToDateTime(date));
                    cmd.Parameters.AddWithValue("@CreateId", suid);
                    cmd.Parameters.AddWithValue("@CreateName", sname);
                    // In this branch the row goes only to the default location held in defloc.
                    cmd.Parameters.AddWithValue("@Location", defloc);
                    cmd.Parameters.AddWithValue("@Firm", firm);
                    // Called after every parameter is added and before the connection opens, while
                    // cmd already holds the finished command.
                    conv_photo();
                    con.Open();
                    cmd.ExecuteNonQuery();



                    con.Close();

                }
                else
                {

                    // Reads every location stored for the firm; the firm value is passed as a
                    // parameter rather than joined into the SQL text.
                    string selectcmd = "select Location from APOS_DefaultLocation where Firm=@Firm";
                    da = new SqlDataAdapter(selectcmd, con);
                    da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                    dtTOTLOC = new DataTable();
                    // Fill opens the closed connection itself and closes it again afterwards, so
                    // the loop below starts with it closed.
                    da.Fill(dtTOTLOC);
                    // One insert per location row; an empty result writes nothing and shows no
                    // message. Each pass commits on its own, so if one pass fails, the rows
                    // written by earlier passes remain and the rest are skipped.
                    foreach (DataRow dr in dtTOTLOC.AsEnumerable())
                    {
                        // A new command is built on each pass so parameters from the previous
                        // location are not carried over.
                        cmd = new SqlCommand("PURCHASEMASTERRECORD", con);
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@Action", "PMINSERT");
                        cmd.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                        cmd.Parameters.AddWithValue("@Item_Description", txtDescription.Text.Trim());
                        cmd.Parameters.AddWithValue("@Item_PrintName", prdctprntnm);
                        cmd.Parameters.AddWithValue("@Short_Code", txtSCode.Text.Trim());
                        cmd.Parameters.AddWithValue("@Alias_Name", txtAName.Text.Trim());
                        cmd.Parameters.AddWithValue("@Brand", cmbBrand.Text.Trim());
                        cmd.Parameters.AddWithValue("@Category", cmbICategory.Text.Trim());
                        cmd.Parameters.AddWithValue("@Item_Group", cmbIGroup.Text.Trim());
                        cmd.Parameters.AddWithValue("@HSN", txtHSN.Text.Trim());
                        cmd.Parameters.AddWithValue("@UOM", cmbUOM.Text.Trim());
                        cmd.Parameters.AddWithValue("@ActAltUOM", chkAltUnit.Checked);
                        cmd.Parameters.AddWithValue("@AlterUOM", cmbAlterUOM.Text.Trim());
                        cmd.Parameters.AddWithValue("@UnitConversion", Convert.ToDecimal(txtConversion.Text.Trim()));
                        cmd.Parameters.AddWithValue("@BarCode", barcode);
                        cmd.Parameters.AddWithValue("@BarCode_Print", "*" + barcode + "*");
                        cmd.Parameters.AddWithValue("@Manufacturer", txtMANUFACT.Text.Trim());
                        cmd.Parameters.AddWithValue("@Tax", gtax);
                        cmd.Parameters.AddWithValue("@Purchase_Cost", pcost);
                        cmd.Parameters.AddWithValue("@Purchase_CostLP", txtLPCost.Text.Trim());
                        cmd.Parameters.AddWithValue("@Opening_Balance", opnbal);
                        cmd.Parameters.AddWithValue("@QOH", opnbal);
                        cmd.Parameters.AddWithValue("@Free_Qty", "0");
                        cmd.Parameters.AddWithValue("@FQOH", FQOH);
                        cmd.Parameters.AddWithValue("@Expire", expire);
                        cmd.Parameters.AddWithValue("@SerialNo", chkSerialNo.Checked);
                        cmd.Parameters.AddWithValue("@SerialNoGrp", chkSerialNoGrp.Checked);
                        cmd.Parameters.AddWithValue("@TrackInv", chkTRACKINVENTORY.Checked);
                        cmd.Parameters.AddWithValue("@MFG_Date", Convert.ToDateTime(dateMFG.Text));
                        cmd.Parameters.AddWithValue("@Expiry_Date", Convert.ToDateTime(dateExpiry.Text));
                        cmd.Parameters.AddWithValue("@ReOrder_Qty", txtRQty.Text.Trim());
                        cmd.Parameters.AddWithValue("@ReOrder_Level", txtRLevel.Text.Trim());
                        cmd.Parameters.AddWithValue("@Minimum_Level", txtMinLevel.Text.Trim());
                        cmd.Parameters.AddWithValue("@Maximum_Level", txtMaxLevel.Text.Trim());
                        cmd.Parameters.AddWithValue("@MRP", mrp);
                        cmd.Parameters.AddWithValue("@Active", active);
                        cmd.Parameters.AddWithValue("@OpnRate", chk3);
                        cmd.Parameters.AddWithValue("@CessPer", cessper);
                        cmd.Parameters.AddWithValue("@Disc_Type", cmbDiscount.Text.Trim());
                        cmd.Parameters.AddWithValue("@IType", cmbITYPE.Text.Trim());
                        cmd.Parameters.AddWithValue("@RackLocation", cmbRackLocation.Text.Trim());
                        cmd.Parameters.AddWithValue("@Supplier_Code", txtSUPPCODE.Text.Trim());
                        cmd.Parameters.AddWithValue("@MRDDISC", mrddisc);
                        cmd.Parameters.AddWithValue("@MRD", txtMRD.Text.Trim());
                        cmd.Parameters.AddWithValue("@PMRDDISC", cmbPurDisc.Text.Trim());
                        cmd.Parameters.AddWithValue("@PMRD", txtPMRD.Text.Trim());
                        cmd.Parameters.AddWithValue("@Create_Date", Convert.ToDateTime(date));
                        cmd.Parameters.AddWithValue("@CreateId", suid);
                        cmd.Parameters.AddWithValue("@CreateName", sname);
                        // The only value that changes between passes, for example two stored
                        // locations produce two rows that differ only in @Location.
                        cmd.Parameters.AddWithValue("@Location", dr["Location"].ToString());
                        cmd.Parameters.AddWithValue("@Firm", firm);
                        // Runs on every pass, after the parameters for that location are added.
                        conv_photo();
                        con.Open();
                        cmd.ExecuteNonQuery();
                        // Closing after each pass lets the next pass call Open again without an
                        // error for an already open connection.
                        con.Close();
                    }
                }
            }
            catch (SqlException q)
            {
                // Database errors end the whole method, including any remaining locations in the
                // loop.
                MessageBox.Show(q.Message.ToString());
            }
            catch (Exception q)
            {
                // Format errors from the decimal and date conversions arrive here, and so do
                // errors raised by conv_photo.
                MessageBox.Show(q.Message.ToString());
            }
            finally
            {
                // Closes the connection if an exception left it open partway through a pass.
                con.Close();
            }
        }

        #endregion
    }
}
