/*
 * Builds an item-entry window in code, fills its lists and settings from SQL Server when it is
 * shown, and writes an item's purchase record through a stored procedure. The constructor prepares
 * the connection con, InitializeComponent places the controls and wires their events, and
 * ItemMaster_Load reads the session from the MDI parent's title, calls SP_DBCONFIGCHECK, reads the
 * APOS_Attributes settings, fills the combo boxes and the location grid, and offers the next item
 * code. Every query shares con and the fields cmd and da. Each step opens con only around its own
 * execution and closes it again, so the next step finds it closed. Choosing a discount code caches
 * that scheme's columns in fields.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace POS
{
    public partial class ItemMaster : Form
    {
        /// <summary>
        /// Used only to build the connection: the constructor asks it for a connection and copies
        /// that connection's string into con.
        /// </summary>
        DataLAccess dlac = new DataLAccess();
        DataSet ds, dsTAXSTRUC;
        Regex rhsnlen;
        ToolTip tooltip = new ToolTip();
        /// <summary>
        /// Settings read from APOS_Attributes as the raw text of the Active column; when a setting
        /// row is missing, Attr returns the defaults passed at load, such as 8 for the HSN length
        /// and False or N for the switches.
        /// </summary>
        string itemcode, hsnlen, hsnmandatory, hsnlencmp, amrpprice, bcprice, savemrp, clearsupp, assignloc, scode, gsize, gcolor, rate1, rate2;
        /// <summary>
        /// tn, plantype and df come from the output parameters of SP_DBCONFIGCHECK, with tn passed
        /// through Decrypt; session is the digits-dash-digits part of the parent window's title.
        /// </summary>
        string tn, plantype, df, session;
        // The discount scheme chosen in cmbDisc, copied as read into the item's discount rows.
        string ddiscper, ddiscamt, dappon;
        /// <summary>
        /// Raw column values of the chosen APOS_Discount_Master row, kept as object so that a
        /// database NULL stays DBNull.Value instead of turning into text.
        /// </summary>
        object dpos, ddesc, dtype, ddisctype, drangefrm, dtofrm, dfrmdate, dtodate, dfrmtime, dtotime, ddiscflag, dstatus, ddays;
        TextBox txtRate, txtOpnBal, txtSecondRate, txtThirdRate, txtCESS, txtBARCode, txtPCost, txtDisc, txtSUPPNAME;
        CheckBox chkQSItem, chkPOSBalance, chkORate, chkCItem, chkPItem, chkExpire, chkActive;
        ComboBox cmbPOS, cmbType, cmbSTCODE, cmbDisc;
        RadioButton rbtnP;
        PictureBox PRODUCTPIC;
        DataGridView dgvPOSACTIVE;
        Button btnSave;

        public ItemMaster()
        {
            // CreateConnection must run first because the connection string is read from
            // dlac.SqlCon; con is a separate SqlConnection object built from that string.
            dlac.CreateConnection();
            con = new SqlConnection(dlac.SqlCon.ConnectionString);
            // No database work happens during construction; all reading waits for the Load event,
            // which is hooked at the end of InitializeComponent.
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            int n = 0;
            Text = "Item Master";
            Size = new Size(1360, 640);
            cmbPOS = FormLayout.Add<ComboBox>(this, ref n, "POS");
            txtICode = FormLayout.Add<TextBox>(this, ref n, "Item Code");
            txtDescription = FormLayout.Add<TextBox>(this, ref n, "Description");
            txtSCode = FormLayout.Add<TextBox>(this, ref n, "Short Code");
            txtAName = FormLayout.Add<ComboBox>(this, ref n, "Alias Name");
            cmbIGroup = FormLayout.Add<ComboBox>(this, ref n, "Item Group");
            cmbICategory = FormLayout.Add<ComboBox>(this, ref n, "Category");
            cmbBrand = FormLayout.Add<ComboBox>(this, ref n, "Brand");
            cmbUOM = FormLayout.Add<ComboBox>(this, ref n, "UOM");
            chkAltUnit = FormLayout.Add<CheckBox>(this, ref n, "Alternate Unit");
            cmbAlterUOM = FormLayout.Add<ComboBox>(this, ref n, "Alternate UOM");
            txtConversion = FormLayout.Add<TextBox>(this, ref n, "Conversion");
            txtHSN = FormLayout.Add<TextBox>(this, ref n, "HSN");
            cmbSize = FormLayout.Add<ComboBox>(this, ref n, "Size");
            cmbColor = FormLayout.Add<ComboBox>(this, ref n, "Color");
            txtBARCode = FormLayout.Add<TextBox>(this, ref n, "Barcode");
            txtEANCode = FormLayout.Add<TextBox>(this, ref n, "EAN Code");
            txtMANUFACT = FormLayout.Add<TextBox>(this, ref n, "Manufacturer");
            txtMRP = FormLayout.Add<TextBox>(this, ref n, "MRP");
            txtRate = FormLayout.Add<TextBox>(this, ref n, "Rate");
            txtSecondRate = FormLayout.Add<TextBox>(this, ref n, "Second Rate");
            txtThirdRate = FormLayout.Add<TextBox>(this, ref n, "Third Rate");
            cmbSTCODE = FormLayout.Add<ComboBox>(this, ref n, "Sale Tax");
            cmbPurcTax = FormLayout.Add<ComboBox>(this, ref n, "Purchase Tax");
            txtPCost = FormLayout.Add<TextBox>(this, ref n, "Purchase Cost");
            txtLPCost = FormLayout.Add<TextBox>(this, ref n, "LP Cost");
            txtCESS = FormLayout.Add<TextBox>(this, ref n, "CESS %");
            txtOpnBal = FormLayout.Add<TextBox>(this, ref n, "Opening Balance");
            rbtnP = FormLayout.Add<RadioButton>(this, ref n, "MRD in %");
            txtMRD = FormLayout.Add<TextBox>(this, ref n, "MRD");
            cmbPurDisc = FormLayout.Add<ComboBox>(this, ref n, "Purchase MRD Type");
            txtPMRD = FormLayout.Add<TextBox>(this, ref n, "Purchase MRD");
            cmbDisc = FormLayout.Add<ComboBox>(this, ref n, "Discount Code");
            cmbDiscount = FormLayout.Add<ComboBox>(this, ref n, "Discount Type");
            txtDisc = FormLayout.Add<TextBox>(this, ref n, "Discount");
            cmbITYPE = FormLayout.Add<ComboBox>(this, ref n, "Item Type");
            txtRQty = FormLayout.Add<TextBox>(this, ref n, "Reorder Qty");
            txtRLevel = FormLayout.Add<TextBox>(this, ref n, "Reorder Level");
            txtMinLevel = FormLayout.Add<TextBox>(this, ref n, "Minimum Level");
            txtMaxLevel = FormLayout.Add<TextBox>(this, ref n, "Maximum Level");
            cmbRackLocation = FormLayout.Add<ComboBox>(this, ref n, "Rack Location");
            txtSUPPCODE = FormLayout.Add<TextBox>(this, ref n, "Supplier Code");
            txtSUPPNAME = FormLayout.Add<TextBox>(this, ref n, "Supplier Name");
            cmbType = FormLayout.Add<ComboBox>(this, ref n, "Combo Type");
            txtNDays = FormLayout.Add<TextBox>(this, ref n, "No. of Days");
            dateMFG = FormLayout.Add<DateTimePicker>(this, ref n, "MFG Date");
            dateExpiry = FormLayout.Add<DateTimePicker>(this, ref n, "Expiry Date");
            chkExpire = FormLayout.Add<CheckBox>(this, ref n, "Expire");
            chkActive = FormLayout.Add<CheckBox>(this, ref n, "Active");
            chkQSItem = FormLayout.Add<CheckBox>(this, ref n, "QS Item");
            chkPOSBalance = FormLayout.Add<CheckBox>(this, ref n, "Balance in POS");
            chkORate = FormLayout.Add<CheckBox>(this, ref n, "Open Rate");
            chkCItem = FormLayout.Add<CheckBox>(this, ref n, "Composite Item");
            chkPItem = FormLayout.Add<CheckBox>(this, ref n, "Pack Item");
            chkSerialNo = FormLayout.Add<CheckBox>(this, ref n, "Serial No");
            chkSerialNoGrp = FormLayout.Add<CheckBox>(this, ref n, "Serial No Group");
            chkTRACKINVENTORY = FormLayout.Add<CheckBox>(this, ref n, "Track Inventory");
            PRODUCTPIC = FormLayout.Add<PictureBox>(this, ref n, "Picture");
            btnSave = FormLayout.Add<Button>(this, ref n, "");
            btnSave.Text = "Save";
            btnSave.Click += new EventHandler(btnSave_Click);
            dateMFG.Format = dateExpiry.Format = DateTimePickerFormat.Custom;
            dateMFG.CustomFormat = dateExpiry.CustomFormat = "dd/MM/yyyy";
            txtConversion.Text = "1";
            chkActive.Checked = chkTRACKINVENTORY.Checked = true;
            cmbType.Items.AddRange(new object[] { "F - Fixed", "O - Optional" });
            cmbDiscount.Items.AddRange(new object[] { "P - Percent", "A - Amount" });
            dgvPOSACTIVE = new DataGridView { Location = new Point(1000, 10), Size = new Size(330, 400), AllowUserToAddRows = false };
            dgvPOSACTIVE.Columns.Add("Location", "Location");
            dgvPOSACTIVE.Columns.Add("Rate", "Rate");
            dgvPOSACTIVE.Columns.Add("MRP", "MRP");
            dgvPOSACTIVE.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "Active" });
            Controls.Add(dgvPOSACTIVE);
            chkORate.CheckedChanged += (s, e) => OPENRATECHECKED();
            chkExpire.CheckedChanged += (s, e) => EXPIRECHECKED();
            cmbDisc.SelectedIndexChanged += new EventHandler(cmbDisc_SelectedIndexChanged);
            Load += new EventHandler(ItemMaster_Load);
        }

        /// <summary>
        /// Takes the session from the main window's title, the licence values, the settings and the
        /// lists, and offers the next item code.
        /// </summary>
        private void ItemMaster_Load(object sender, EventArgs e)
        {
            // Any failure here, including a form opened without an MdiParent, is shown as Error
            // 4551 and the remaining loading steps are skipped; the finally block closes con in
            // case a step left it open.
            try
            {
                string fname = MdiParent.Text;
                // Example: for the title "Shop --12-13", IndexOf gives 5, Substring(6) is
                // "-12-13", and the regex takes "12-13". Without "--", IndexOf returns -1 and the
                // whole title is searched.
                session = new Regex(@"(\d+)[-](\d+)").Match(fname.Substring(fname.IndexOf("--") + 1)).Value;
                cmd = new SqlCommand("SP_DBCONFIGCHECK", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Action", "Item");
                cmd.Parameters.AddWithValue("@Session", session);
                cmd.Parameters.AddWithValue("@Firm", firm);
                cmd.Parameters.Add("@TN", SqlDbType.VarChar, 120).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@PLANTYPE", SqlDbType.VarChar, 120).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@DF", SqlDbType.VarChar, 120).Direction = ParameterDirection.Output;
                con.Open();
                // The output parameters are read after ExecuteNonQuery returns; closing con first
                // does not clear their values.
                cmd.ExecuteNonQuery();
                con.Close();
                tn = POS.Class.EDLicense.Decrypt(cmd.Parameters["@TN"].Value.ToString());
                plantype = cmd.Parameters["@PLANTYPE"].Value.ToString();
                df = cmd.Parameters["@DF"].Value.ToString();

                // Each Attr call runs its own query; the second argument is returned when the
                // setting row is absent.
                hsnlen = Attr("HSN Length", "8");
                hsnmandatory = Attr("HSN Mandatory", "False");
                hsnlencmp = Attr("HSN Length Compulsory", "N");
                amrpprice = Attr("Item Rate Not Above MRP", "False");
                bcprice = Attr("Item Rate Not Below Purchase Cost", "False");
                savemrp = Attr("Single Rate Per Location", "False");
                clearsupp = Attr("Clear Supplier After Item Save", "N");
                // When several locations are marked Default_Set, the first row returned is the one
                // used.
                DataTable t = Table("select Location from APOS_DefaultLocation where Default_Set='True' and Firm=@Firm");
                assignloc = t.Rows.Count > 0 ? t.Rows[0]["Location"].ToString() : "";

                // Fill replaces each list's items; cmbUOM and cmbAlterUOM, like the two tax boxes,
                // read the same table but get separate item lists.
                Fill(cmbICategory, "select Item_Code from APOS_Item_Category_Master where Firm=@Firm order by Item_Code");
                Fill(cmbIGroup, "select distinct GroupCode from APOS_Group_Master where Firm=@Firm");
                Fill(cmbUOM, "select UOM_Code from AUTO_UOM order by UOM_Code");
                Fill(cmbAlterUOM, "select UOM_Code from AUTO_UOM order by UOM_Code");
                Fill(cmbSTCODE, "select Tax_Structure_Code from APOS_Tax_Structure");
                Fill(cmbPurcTax, "select Tax_Structure_Code from APOS_Tax_Structure");
                Fill(cmbDisc, "select distinct Discount_Code from APOS_Discount_Master where Firm=@Firm");
                POSBIND();
                // DEFPOS uses assignloc, so it has to run after the default-location query above.
                DEFPOS();
                DGVITEMBIND();
                ALIASBIND();
                MANUFACTBIND();
                // Run once here so that the enabled state matches the boxes' starting values
                // before any CheckedChanged event fires.
                OPENRATECHECKED();
                EXPIRECHECKED();
                GETITEMSERIES();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error 4551", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                con.Close();
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The button does nothing but call MandatoryAll.
            MandatoryAll();
        }

        /// <summary>Reads the chosen discount scheme's values, which the save copies to the item.</summary>
        private void cmbDisc_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The chosen code goes in as @Code, and Table adds the firm filter.
            DataTable t = Table("select POS_Code,Description,Type,Discount_Type,DiscRange_From,DiscRange_To,From_Date,To_Date,From_Time,To_Time,Discount_Flag,Discount_Status,Days,Applicable_On from APOS_Discount_Master where Discount_Code=@Code and Firm=@Firm", cmbDisc.Text.Trim());
            // With no matching row, the fields keep the values of the previously chosen scheme.
            if (t.Rows.Count == 0) return;
            DataRow r = t.Rows[0];
            dpos = r["POS_Code"]; ddesc = r["Description"]; dtype = r["Type"]; ddisctype = r["Discount_Type"];
            drangefrm = r["DiscRange_From"]; dtofrm = r["DiscRange_To"]; dfrmdate = r["From_Date"]; dtodate = r["To_Date"];
            dfrmtime = r["From_Time"]; dtotime = r["To_Time"]; ddiscflag = r["Discount_Flag"]; dstatus = r["Discount_Status"];
            // Applicable_On is turned into text, so a NULL there becomes an empty string; ddiscper
            // and ddiscamt are not set in this handler.
            ddays = r["Days"]; dappon = r["Applicable_On"].ToString();
        }

        /// <summary>A setting from APOS_Attributes, or the given value when it is not set.</summary>
        private string Attr(string name, string none)
        {
            // SqlDataAdapter.Fill opens con itself when it is closed and closes it again
            // afterwards, which is why neither this method nor Table calls Open.
            da = new SqlDataAdapter("select Active from APOS_Attributes where Attributes=@Attributes", con);
            da.SelectCommand.Parameters.AddWithValue("@Attributes", name);
            DataTable t = new DataTable();
            da.Fill(t);
            // Only the first row counts, and its Active text is returned exactly as stored.
            return t.Rows.Count > 0 ? t.Rows[0]["Active"].ToString() : none;
        }

        private DataTable Table(string sql, string code = "")
        {
            da = new SqlDataAdapter(sql, con);
            // Both parameters are always added, even when the SQL does not use them. A null firm
            // is sent as an empty string because a parameter whose value is null counts as not
            // supplied.
            da.SelectCommand.Parameters.AddWithValue("@Firm", firm ?? "");
            da.SelectCommand.Parameters.AddWithValue("@Code", code);
            DataTable t = new DataTable();
            da.Fill(t);
            return t;
        }

        private void Fill(ComboBox c, string sql)
        {
            // Clearing first lets a list be reloaded without stacking an earlier fill's items;
            // duplicates within one result stay unless the query uses distinct.
            c.Items.Clear();
            foreach (DataRow r in Table(sql).Rows)
                c.Items.Add(r[0].ToString());
        }

        private void POSBIND()
        {
            Fill(cmbPOS, "select POS_Code from APOS_SaleInfo where Firm=@Firm order by POS_Code");
        }

        /// <summary>Puts the POS of the default location into cmbPOS.</summary>
        private void DEFPOS()
        {
            // Only the first assigned POS is used; when none is found, cmbPOS keeps its current
            // text.
            DataTable t = Table("select POS_Code from APOS_LocationAssign where Location=@Code and Firm=@Firm", assignloc);
            if (t.Rows.Count > 0)
                cmbPOS.Text = t.Rows[0]["POS_Code"].ToString();
        }

        /// <summary>One row per location of the firm.</summary>
        private void DGVITEMBIND()
        {
            // Clearing before adding keeps a reload from doubling the location rows.
            dgvPOSACTIVE.Rows.Clear();
            foreach (DataRow r in Table("select Location from APOS_DefaultLocation where Firm=@Firm order by Location").Rows)
                dgvPOSACTIVE.Rows.Add(r["Location"].ToString(), "", "", false);
        }

        private void ALIASBIND()
        {
            Fill(txtAName, "select distinct Alias_Name from APOS_PurchaseMaster where Firm=@Firm and Alias_Name<>''");
        }

        private void MANUFACTBIND()
        {
            // Clearing before adding keeps repeated calls from stacking names; suggestions come
            // only from manufacturers already stored in the purchase master.
            txtMANUFACT.AutoCompleteCustomSource.Clear();
            foreach (DataRow r in Table("select distinct Manufacturer from APOS_PurchaseMaster where Firm=@Firm and Manufacturer<>''").Rows)
                txtMANUFACT.AutoCompleteCustomSource.Add(r[0].ToString());
            txtMANUFACT.AutoCompleteMode = AutoCompleteMode.Suggest;
            txtMANUFACT.AutoCompleteSource = AutoCompleteSource.CustomSource;
        }

        /// <summary>An open-rate item takes its rate at billing.</summary>
        private void OPENRATECHECKED()
        {
            // Example: checking Open Rate disables txtRate and unchecking enables it again; the
            // typed rate is kept either way.
            txtRate.Enabled = !chkORate.Checked;
        }

        private void EXPIRECHECKED()
        {
            // The MFG date, the expiry date and the number of days are editable only while Expire
            // is checked.
            dateMFG.Enabled = dateExpiry.Enabled = txtNDays.Enabled = chkExpire.Checked;
        }

        /// <summary>Offers the next item code of the series; it is also the highest code allowed.</summary>
        private void GETITEMSERIES()
        {
            // The same value goes both into the box and into itemcode.
            txtICode.Text = itemcode = Series("GETITEMSERIES", "@CurrSeries");
        }

        /// <summary>Takes the series' next code for the item about to be inserted.</summary>
        private void GETITEMCURRSERIES()
        {
            txtICode.Text = Series("GETITEMCURRSERIES", "@CurrNo");
        }

        private string Series(string procedure, string output)
        {
            // Shared by both series lookups, which differ only in the procedure name and the name
            // of the 30-character output parameter; that output comes back as text.
            cmd = new SqlCommand(procedure, con);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@Transaction_Description", "Item");
            cmd.Parameters.AddWithValue("@Firm", firm);
            cmd.Parameters.Add(output, SqlDbType.VarChar, 30).Direction = ParameterDirection.Output;
            con.Open();
            cmd.ExecuteNonQuery();
            con.Close();
            return cmd.Parameters[output].Value.ToString();
        }

        /// <summary>
        /// After a new MRP rate row, the item's quantity on hand in the purchase master becomes the
        /// sum over its rate rows at each location.
        /// </summary>
        private void PMQOHCHANGE()
        {
            // Example: APOS_TempRate rows for the item at one location with QOH 5 and 3 set that
            // location's QOH to 8. Locations with no TempRate row for the item are left untouched
            // because of the Location in (...) filter.
            cmd = new SqlCommand("update APOS_PurchaseMaster set QOH=(select sum(QOH) from APOS_TempRate where APOS_TempRate.Item_Code=APOS_PurchaseMaster.Item_Code and APOS_TempRate.Location=APOS_PurchaseMaster.Location and APOS_TempRate.Firm=APOS_PurchaseMaster.Firm) where Item_Code=@Item_Code and Firm=@Firm and Location in (select Location from APOS_TempRate where Item_Code=@Item_Code and Firm=@Firm)", con);
            cmd.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
            cmd.Parameters.AddWithValue("@Firm", firm);
            con.Open();
            cmd.ExecuteNonQuery();
            con.Close();
        }

        /// <summary>Adds the item picture (or null) to the purchase-master command as @Item_Image.</summary>
        private void conv_photo()
        {
            // photo stays null when there is no picture, so the parameter carries DBNull.Value.
            byte[] photo = null;
            if (PRODUCTPIC.Image != null)
            {
                MemoryStream ms = new MemoryStream();
                // The image is re-encoded as PNG whatever format it was loaded from.
                PRODUCTPIC.Image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                photo = ms.ToArray();
            }
            // The parameter is added to whatever cmd currently holds, so this must be called after
            // the command is built and before it runs; size -1 is varbinary(max).
            cmd.Parameters.Add("@Item_Image", SqlDbType.VarBinary, -1).Value = (object)photo ?? DBNull.Value;
        }

        /// <summary>
        /// Rewrites the purchase record at defloc through PURCHASEMASTERRECORD with the action
        /// PMUPDATE. Stock figures (QOH, opening balance) are left to the stock movements.
        /// </summary>
        private void PURCHASEMASTERUPDATE()
        {
            // Both catch blocks only show the message, and the finally block closes con even when
            // Open or the execution failed.
            try
            {
                cmd = new SqlCommand("PURCHASEMASTERRECORD", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Action", "PMUPDATE");
                cmd.Parameters.AddWithValue("@Item_Code", txtICode.Text.Trim());
                cmd.Parameters.AddWithValue("@Item_Description", txtDescription.Text.Trim());
                cmd.Parameters.AddWithValue("@Short_Code", txtSCode.Text.Trim());
                cmd.Parameters.AddWithValue("@Alias_Name", txtAName.Text.Trim());
                cmd.Parameters.AddWithValue("@Brand", cmbBrand.Text.Trim());
                cmd.Parameters.AddWithValue("@Category", cmbICategory.Text.Trim());
                cmd.Parameters.AddWithValue("@Item_Group", cmbIGroup.Text.Trim());
                cmd.Parameters.AddWithValue("@HSN", txtHSN.Text.Trim());
                cmd.Parameters.AddWithValue("@UOM", cmbUOM.Text.Trim());
                cmd.Parameters.AddWithValue("@ActAltUOM", chkAltUnit.Checked);
                cmd.Parameters.AddWithValue("@AlterUOM", cmbAlterUOM.Text.Trim());
                // Non-numeric conversion text throws FormatException here, and the general catch
                // shows that message.
                cmd.Parameters.AddWithValue("@UnitConversion", Convert.ToDecimal(txtConversion.Text.Trim()));
                cmd.Parameters.AddWithValue("@BarCode", barcode);
                // Example: the barcode ABC is stored for printing as *ABC*.
                cmd.Parameters.AddWithValue("@BarCode_Print", "*" + barcode + "*");
                cmd.Parameters.AddWithValue("@Manufacturer", txtMANUFACT.Text.Trim());
                cmd.Parameters.AddWithValue("@Tax", gtax);
                cmd.Parameters.AddWithValue("@Purchase_Cost", pcost);
                cmd.Parameters.AddWithValue("@Purchase_CostLP", txtLPCost.Text.Trim());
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
                cmd.Parameters.AddWithValue("@Location", defloc);
                cmd.Parameters.AddWithValue("@Firm", firm);
                // Called after all other parameters have been set so that @Item_Image joins this
                // command.
                conv_photo();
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
                con.Close();
            }
        }
    }
}
