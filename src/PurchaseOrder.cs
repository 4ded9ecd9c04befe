/*
 * Adds one item line to a purchase-order grid, or rewrites the line that already holds the same
 * item code and description. PassEntry first scans the grid for such a line and, if it finds one,
 * recomputes that row in place. Otherwise it checks APOS_PurchaseOrder for the order's reference
 * number, location, session and firm. If the order exists it appends a DataRow to the grid's bound
 * DataTable, and if not it adds an unbound grid row. Each path resolves the item's tax structure
 * from APOS_Tax_Structure into form fields, calls StaxStructure, writes the row from calamt,
 * subvalue, tax1 and other fields this method reads but never sets, clears the entry controls and
 * rebuilds the quantity and tax totals.
 */
using ClosedXML.Excel;
using ExcelDataReader;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Speech.Synthesis;
using System.Speech.Synthesis.TtsEngine;
using System.Windows.Forms;

namespace POS
{
    public partial class PurchaseOrder : Form
    {
        public void PassEntry(string iqoh, string ipur, string fulldesc, string icode, string iamt, string iuom, string itax)
        {
            try
            {
                string icode1 = icode;
                string idesc1 = fulldesc;

                foreach (DataGridViewRow row in dgvPRORDER.Rows) //to detect duplicate entry and redirect to correct entry
                {
                    // Cells[1] and Cells[2] hold the item code and description. Equals is an
                    // exact, case-sensitive match, so "ab01" and "AB01" count as different items.
                    if (row.Cells[1].Value.ToString().Equals(icode1) && row.Cells[2].Value.ToString().Equals(idesc1))
                    {
                        // Each matching row overwrites rowIndex, code and idesc. If several rows
                        // carry the same code and description, the last one in grid order is the
                        // one updated.
                        rowIndex = row.Index;
                        code = dgvPRORDER[1, rowIndex].Value.ToString();
                        idesc = dgvPRORDER[2, rowIndex].Value.ToString();
                    }
                }
                // The update path. The grid writes below use rowIndex for columns 1 to 3 and
                // modrowIndex for the rest, so modrowIndex is pointed at the matched row first.
                if (code == icode && idesc == fulldesc)
                {
                    modrowIndex = rowIndex;
                    // This is the first step of the tax resolution, and both insert paths below
                    // repeat it unchanged. The TaxOn value of the item's structure chooses between
                    // a stacked rate ("On Tax") and a single rate. If no structure has this code,
                    // control falls to the non-taxable defaults further down.
                    string sqlq = "select TaxOn from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                    da = new SqlDataAdapter(sqlq, con);
                    // itax ?? "" turns a null code into an empty string, so the parameter always
                    // carries a value.
                    da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                    ds = new DataSet();
                    // Fill opens a closed connection itself and closes it again, so this query
                    // needs no explicit Open. The later Open/Close pairs around Fill give the same
                    // result.
                    da.Fill(ds);
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        taxon = ds.Tables[0].Rows[0]["TaxOn"].ToString();
                        if (taxon == "On Tax")
                        {
                            string sqlq1 = "select Tax_Serial_No from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                            da = new SqlDataAdapter(sqlq1, con);
                            da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                            ds = new DataSet();
                            da.Fill(ds);
                            // Rows[0] is read without a count check. It relies on the TaxOn query
                            // above having found a row for the same code. Tax_Serial_No is used as
                            // an S_No of another structure, and "0" or an empty value means this
                            // structure stands alone.
                            tsn = ds.Tables[0].Rows[0]["Tax_Serial_No"].ToString();
                            if (tsn != "0" && tsn != "")
                            {
                                // This loads the referenced base structure. Its STax,
                                // Cummulative_Type and Tax_Type land in stax, cumtype and
                                // Structaxtype, which drive the Inclusive and non-taxable checks
                                // below, and its Factor becomes vat1. If no row has this S_No,
                                // these fields keep their earlier values.
                                string sqlq2 = "select Status,Factor,STax,TaxOn,Cummulative_Type,Tax_Type from APOS_Tax_Structure where S_No=@S_No";
                                da = new SqlDataAdapter(sqlq2, con);
                                da.SelectCommand.Parameters.AddWithValue("@S_No", tsn);
                                ds = new DataSet();
                                da.Fill(ds);
                                if (ds.Tables[0].Rows.Count > 0)
                                {
                                    taxon1 = ds.Tables[0].Rows[0]["TaxOn"].ToString();
                                    stax = ds.Tables[0].Rows[0]["STax"].ToString();
                                    cumtype = ds.Tables[0].Rows[0]["Cummulative_Type"].ToString();
                                    Structaxtype = ds.Tables[0].Rows[0]["Tax_Type"].ToString();
                                    string tax1 = ds.Tables[0].Rows[0]["Factor"].ToString();
                                    if (tax1 == "")
                                    { vat1 = 0; }
                                    else
                                    {
                                        vat1 = Convert.ToDouble((ds.Tables[0].Rows[0]["Factor"].ToString()));
                                    }
                                }
                                // This reloads the item's own structure. Its STax,
                                // Cummulative_Type and Tax_Type go to the separate stax1, cumtype1
                                // and Structaxtype1 fields, so the base structure's stax and
                                // Structaxtype stay in force for the row. Only taxon is
                                // overwritten, TaxOnDiscount goes to taxod, and the Factor becomes
                                // vat2.
                                string sqlq3 = "select Factor,TaxOn,STax,Cummulative_Type,Tax_Type,Tax_Code,TaxOnDiscount from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                                da = new SqlDataAdapter(sqlq3, con);
                                da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                                ds = new DataSet();
                                con.Open();
                                da.Fill(ds, "APOS_Tax_Structure");
                                con.Close();
                                if (ds.Tables["APOS_Tax_Structure"].Rows.Count > 0)
                                {
                                    DataRow dr2 = ds.Tables["APOS_Tax_Structure"].Rows[0];
                                    taxon = dr2["TaxOn"].ToString();
                                    stax1 = dr2["STax"].ToString();
                                    cumtype1 = dr2["Cummulative_Type"].ToString();
                                    Structaxtype1 = dr2["Tax_Type"].ToString();
                                    taxod = dr2["TaxOnDiscount"].ToString();
                                    string vat = dr2["Factor"].ToString();
                                    if (vat == "")
                                    { vat2 = 0; }
                                    else
                                    {
                                        vat2 = Convert.ToDouble((dr2["Factor"].ToString()));
                                    }
                                }
                                // The stacked factor is the plain sum of both rates: a base Factor
                                // of 5 and an own Factor of 2 give sfact "7". vat1 and vat2 are
                                // also kept apart, and they show in columns 16 and 18 when taxon
                                // is "On Tax".
                                sfact = (vat1 + vat2).ToString();
                            }
                            // The non-stacked case inside "On Tax". Only the item's own structure
                            // counts, and its factor is used as is (vat2, with a base vat1 of 0).
                            // If this lookup finds no row, sfact and Structaxtype keep their
                            // earlier values.
                            if (tsn == "0" || tsn == "")
                            {
                                string sqlq4 = "select Factor,TaxOn,STax,Cummulative_Type,Tax_Type from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                                da = new SqlDataAdapter(sqlq4, con);
                                da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                                ds = new DataSet();
                                con.Open();
                                da.Fill(ds, "APOS_Tax_Structure");
                                con.Close();
                                if (ds.Tables["APOS_Tax_Structure"].Rows.Count > 0)
                                {
                                    DataRow dr1 = ds.Tables["APOS_Tax_Structure"].Rows[0];
                                    taxon = dr1["TaxOn"].ToString();
                                    stax = dr1["STax"].ToString();
                                    cumtype = dr1["Cummulative_Type"].ToString();
                                    Structaxtype = dr1["Tax_Type"].ToString();
                                    string vat = dr1["Factor"].ToString();
                                    if (vat == "")
                                    { sfact = "0"; }
                                    else
                                    {
                                        sfact = vat;
                                    }
                                    vat1 = 0;
                                    vat2 = Convert.ToDouble(sfact);
                                }
                            }
                        }
                        else
                        {
                            // Any TaxOn value other than "On Tax" takes the single-rate route,
                            // where the structure's own Factor becomes sfact. vat1 and vat2 are
                            // not set here. The grid does not need them, because columns 16 to 19
                            // get "NT" and "0.00" whenever taxon is not "On Tax".
                            string sqlq1 = "select Factor,TaxOn,STax,Cummulative_Type,Tax_Type from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                            da = new SqlDataAdapter(sqlq1, con);
                            da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                            ds = new DataSet();
                            con.Open();
                            da.Fill(ds, "APOS_Tax_Structure");
                            con.Close();
                            if (ds.Tables["APOS_Tax_Structure"].Rows.Count > 0)
                            {
                                DataRow dr1 = ds.Tables["APOS_Tax_Structure"].Rows[0];
                                taxon = dr1["TaxOn"].ToString();
                                stax = dr1["STax"].ToString();
                                cumtype = dr1["Cummulative_Type"].ToString();
                                Structaxtype = dr1["Tax_Type"].ToString();
                                string vat = dr1["Factor"].ToString();
                                if (vat == "")
                                { sfact = "0"; }
                                else
                                {
                                    sfact = vat;
                                }
                            }
                            else
                            {
                                // This runs only when the second query for the code finds no row.
                                // The line is then treated as non-taxable at a zero rate.
                                sfact = "0";
                                Structaxtype = "N-NonTaxable";

                            }
                        }
                    }
                    else
                    {
                        // No structure has this code, so the rate is zero and Structaxtype is
                        // forced to "N-NonTaxable". That makes the Rate and Cal_Amt columns take
                        // the entered values. stax and taxon are not reset on this branch.
                        sfact = "0";
                        Structaxtype = "N-NonTaxable";
                    }

                    // The entered strings are parsed into form fields before StaxStructure is
                    // called. getamt, amt and total all start as the same line amount, and sfact,
                    // built as text above, becomes the numeric rate vat.
                    getamt = Convert.ToDouble(iamt);
                    amt = Convert.ToDouble(iamt);
                    total = Convert.ToDouble(iamt);
                    quantity = Convert.ToDouble(iqoh);
                    rate1 = Convert.ToDouble(ipur);
                    vat = Convert.ToDouble(sfact);
                    // A blank discount box counts as zero. Any other text must parse as a number,
                    // or the call ends in the catch blocks before the row is written. The value is
                    // stored as is in column 13.
                    if (string.IsNullOrEmpty(txtPAmount.Text.Trim()))
                    { discount1 = 0; }
                    else
                    {
                        discount1 = Convert.ToDouble(txtPAmount.Text.Trim());
                    }
                    // StaxStructure must run after every field above is set and before the writes
                    // below. Those writes read calamt, subvalue, tax1, ctaxamt, caldiscount,
                    // nontax, tax2 and tax3, and PassEntry assigns none of them itself.
                    StaxStructure();
                    dgvPRORDER[1, rowIndex].Value = icode;
                    dgvPRORDER[2, rowIndex].Value = fulldesc;
                    dgvPRORDER[3, rowIndex].Value = iuom;
                    // This sets the rate column. For an Inclusive structure that is taxable, the
                    // rate is calamt divided by the quantity, rounded to a whole number with
                    // Math.Round's default to-even rule: calamt 250.50 over quantity 2 gives
                    // 125.25, shown as 125. Both discount branches choose the same way, so only
                    // stax and Structaxtype decide. Every other case shows ipur as entered.
                    if (stax == "Inclusive")
                    {
                        if (discount1 == 0)
                        {
                            if (Structaxtype.Equals("N-NonTaxable"))
                            {
                                dgvPRORDER[4, modrowIndex].Value = ipur;
                            }
                            else
                            {
                                dgvPRORDER[4, modrowIndex].Value = Math.Round(Convert.ToDouble(calamt / Convert.ToDouble(iqoh)));
                            }
                        }
                        else if (Structaxtype.Equals("N-NonTaxable"))
                        {
                            dgvPRORDER[4, modrowIndex].Value = ipur;
                        }
                        else
                        {
                            dgvPRORDER[4, modrowIndex].Value = Math.Round(Convert.ToDouble(calamt / Convert.ToDouble(iqoh)));
                        }
                    }
                    else
                    {
                        dgvPRORDER[4, modrowIndex].Value = ipur;
                    }
                    // Columns 5, 6, 7 and 9 take the quantity, the amount, the tax code and the
                    // calculated tax. Column 8 is not written on this path.
                    dgvPRORDER[5, modrowIndex].Value = iqoh;
                    dgvPRORDER[6, modrowIndex].Value = subvalue.ToString("0.00");
                    dgvPRORDER[7, modrowIndex].Value = itax;
                    dgvPRORDER[9, modrowIndex].Value = tax1.ToString("0.00");
                    // Column 10 follows the same choice as the rate: calamt for a taxable
                    // Inclusive structure, otherwise the entered line amount total. Both are
                    // formatted with two decimals.
                    if (stax == "Inclusive")
                    {
                        if (discount1 == 0)
                        {
                            if (Structaxtype.Equals("N-NonTaxable"))
                            {
                                dgvPRORDER[10, modrowIndex].Value = total.ToString("0.00");
                            }
                            else
                            {
                                dgvPRORDER[10, modrowIndex].Value = calamt.ToString("0.00");
                            }
                        }
                        else if (Structaxtype.Equals("N-NonTaxable"))
                        {
                            dgvPRORDER[10, modrowIndex].Value = total.ToString("0.00");
                        }
                        else
                        {
                            dgvPRORDER[10, modrowIndex].Value = calamt.ToString("0.00");
                        }
                    }
                    else
                    {
                        dgvPRORDER[10, modrowIndex].Value = total.ToString("0.00");
                    }
                    // Column 11 keeps the purchase rate as entered, even when column 4 shows a
                    // derived rate. Column 12 is the tax amount that the totals loop adds into
                    // txtCESS.
                    dgvPRORDER[11, modrowIndex].Value = ipur;
                    dgvPRORDER[12, modrowIndex].Value = ctaxamt.ToString("0.00");
                    dgvPRORDER[13, modrowIndex].Value = discount1;
                    dgvPRORDER[14, modrowIndex].Value = caldiscount.ToString("0.00"); ;
                    dgvPRORDER[15, modrowIndex].Value = nontax;
                    // Columns 16 to 19 are filled only when taxon, which at this point is the
                    // item's own TaxOn, equals "On Tax". They show vat1 beside tax2 and vat2
                    // beside tax3. Otherwise they show "NT" and "0.00".
                    if (taxon == "On Tax")
                    {
                        dgvPRORDER[16, modrowIndex].Value = vat1;
                        dgvPRORDER[17, modrowIndex].Value = tax2.ToString("0.00");
                        dgvPRORDER[18, modrowIndex].Value = vat2;
                        dgvPRORDER[19, modrowIndex].Value = tax3.ToString("0.00");
                    }
                    else
                    {
                        dgvPRORDER[16, modrowIndex].Value = "NT";
                        dgvPRORDER[17, modrowIndex].Value = "0.00";
                        dgvPRORDER[18, modrowIndex].Value = "NT";
                        dgvPRORDER[19, modrowIndex].Value = "0.00";
                    }

                    // The entry controls are cleared and the quantity is reset to 1, ready for the
                    // next item. modrowIndex goes back to -1 once the edited row has been written.
                    txtCode.Text = "";
                    txtIDesc.Text = "";
                    txtUOM.Text = "";
                    txtRate.Text = "";
                    numericUpDown1.Value = 1;
                    txtAmt.Text = "";
                    cmbTax.Text = "";
                    txtPAmount.Text = "";
                    tqty = 0;
                    btotal = 0;
                    totalTax = 0;
                    modrowIndex = -1;
                    tooltip.Hide(this.numericUpDown1);
                    txtCode.Focus();
                    for (int i = 0; i < dgvPRORDER.Rows.Count; i++)
                    {
                        tqty += Convert.ToDouble(dgvPRORDER.Rows[i].Cells[5].Value);
                        btotal += (Convert.ToDouble(dgvPRORDER.Rows[i].Cells[12].Value) + Convert.ToDouble(dgvPRORDER.Rows[i].Cells[15].Value));
                        totalTax += Convert.ToDouble(dgvPRORDER.Rows[i].Cells[9].Value);
                    }
                    txtTQty.Text = tqty.ToString("0.00");
                    txtTTax.Text = totalTax.ToString("0.00");
                    txtCESS.Text = btotal.ToString("0.00");
                    dgvPRORDER.ClearSelection();
                   
                }
                else
                {
                    #region Availabe Entry

                    #region Insert

                    // This adds a new line for the item. Whether APOS_PurchaseOrder already holds
                    // this reference number, location, session and firm decides how the row is
                    // added. A saved order appends to the grid's bound DataTable, and a new order
                    // adds an unbound grid row.
                    con.Open();
                    bool found = false;
                    string sql = "select Reference_No from APOS_PurchaseOrder where Reference_No=@Reference_No and Location=@Location and Session=@Session and Firm=@Firm";
                    cmd = new SqlCommand(sql, con);
                    cmd.Parameters.AddWithValue("@Reference_No", txtRefNo.Text.Trim());
                    cmd.Parameters.AddWithValue("@Location", cmbPOS.Text.Trim());
                    cmd.Parameters.AddWithValue("@Session", Convert.ToString(session) ?? "");
                    cmd.Parameters.AddWithValue("@Firm", firm);
                    SqlDataReader reader = null;
                    // HasRows is read before con is closed, so found keeps the answer. Only
                    // whether a row exists matters, not its content.
                    reader = cmd.ExecuteReader();
                    found = (reader != null && reader.HasRows);
                    con.Close();
                    if (found == true)
                    {
                        // For a saved order, the tax resolution is the same chain as on the update
                        // path, with the same fallbacks when a structure or its base is missing.
                        string sql2 = "select TaxOn from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                        da = new SqlDataAdapter(sql2, con);
                        da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                        ds = new DataSet();
                        da.Fill(ds);
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            taxon = ds.Tables[0].Rows[0]["TaxOn"].ToString();
                            if (taxon == "On Tax")
                            {
                                string ssql2 = "select Tax_Serial_No from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                                da = new SqlDataAdapter(ssql2, con);
                                da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                                ds = new DataSet();
                                da.Fill(ds);
                                // As above, Rows[0] relies on the TaxOn query having found a row
                                // for this code. A non-zero serial selects the stacked
                                // calculation.
                                tsn = ds.Tables[0].Rows[0]["Tax_Serial_No"].ToString();
                                if (tsn != "0" && tsn != "")
                                {
                                    string ssql3 = "select Status,Factor,STax,TaxOn,Cummulative_Type,Tax_Type from APOS_Tax_Structure where S_No=@S_No";
                                    da = new SqlDataAdapter(ssql3, con);
                                    da.SelectCommand.Parameters.AddWithValue("@S_No", tsn);
                                    ds = new DataSet();
                                    da.Fill(ds);
                                    if (ds.Tables[0].Rows.Count > 0)
                                    {
                                        taxon1 = ds.Tables[0].Rows[0]["TaxOn"].ToString();
                                        stax = ds.Tables[0].Rows[0]["STax"].ToString();
                                        cumtype = ds.Tables[0].Rows[0]["Cummulative_Type"].ToString();
                                        Structaxtype = ds.Tables[0].Rows[0]["Tax_Type"].ToString();
                                        string tax1 = ds.Tables[0].Rows[0]["Factor"].ToString();
                                        if (tax1 == "")
                                        { vat1 = 0; }
                                        else
                                        {
                                            vat1 = Convert.ToDouble((ds.Tables[0].Rows[0]["Factor"].ToString()));
                                        }
                                    }
                                    // The item's own structure fills stax1, cumtype1,
                                    // Structaxtype1 and taxod, and its Factor becomes vat2. The
                                    // base structure's stax and Structaxtype stay in force.
                                    string ssql1 = "select Factor,TaxOn,STax,Cummulative_Type,Tax_Type,Tax_Code,TaxOnDiscount from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                                    da = new SqlDataAdapter(ssql1, con);
                                    da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                                    ds = new DataSet();
                                    con.Open();
                                    da.Fill(ds, "APOS_Tax_Structure");
                                    con.Close();
                                    if (ds.Tables["APOS_Tax_Structure"].Rows.Count > 0)
                                    {
                                        DataRow sr1 = ds.Tables["APOS_Tax_Structure"].Rows[0];
                                        taxon = sr1["TaxOn"].ToString();
                                        stax1 = sr1["STax"].ToString();
                                        cumtype1 = sr1["Cummulative_Type"].ToString();
                                        Structaxtype1 = sr1["Tax_Type"].ToString();
                                        taxod = sr1["TaxOnDiscount"].ToString();
                                        string vat = sr1["Factor"].ToString();
                                        if (vat == "")
                                        { vat2 = 0; }
                                        else
                                        {
                                            vat2 = Convert.ToDouble((sr1["Factor"].ToString()));
                                        }
                                    }
                                    // The stacked rate is vat1 plus vat2, for example 5 and 2
                                    // giving "7".
                                    sfact = (vat1 + vat2).ToString();
                                }
                                // For a stand-alone structure, vat1 is zeroed and vat2 carries the
                                // structure's own factor, so columns 16 and 18 show 0 and that
                                // factor.
                                if (tsn == "0" || tsn == "")
                                {
                                    string sqlq1 = "select Factor,TaxOn,STax,Cummulative_Type,Tax_Type from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                                    da = new SqlDataAdapter(sqlq1, con);
                                    da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                                    ds = new DataSet();
                                    con.Open();
                                    da.Fill(ds, "APOS_Tax_Structure");
                                    con.Close();
                                    if (ds.Tables["APOS_Tax_Structure"].Rows.Count > 0)
                                    {
                                        DataRow dr1 = ds.Tables["APOS_Tax_Structure"].Rows[0];
                                        taxon = dr1["TaxOn"].ToString();
                                        stax = dr1["STax"].ToString();
                                        cumtype = dr1["Cummulative_Type"].ToString();
                                        Structaxtype = dr1["Tax_Type"].ToString();
                                        string vat = dr1["Factor"].ToString();
                                        if (vat == "")
                                        { sfact = "0"; }
                                        else
                                        {
                                            sfact = vat;
                                        }
                                        vat1 = 0;
                                        vat2 = Convert.ToDouble(sfact);
                                    }
                                }
                            }
                            else
                            {
                                // For the single-rate case, vat1 and vat2 are not set, because the
                                // VT and ST columns show "NT" here.
                                string sqlq1 = "select Factor,TaxOn,STax,Cummulative_Type,Tax_Type from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                                da = new SqlDataAdapter(sqlq1, con);
                                da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                                ds = new DataSet();
                                con.Open();
                                da.Fill(ds, "APOS_Tax_Structure");
                                con.Close();
                                if (ds.Tables["APOS_Tax_Structure"].Rows.Count > 0)
                                {
                                    DataRow dr1 = ds.Tables["APOS_Tax_Structure"].Rows[0];
                                    taxon = dr1["TaxOn"].ToString();
                                    stax = dr1["STax"].ToString();
                                    cumtype = dr1["Cummulative_Type"].ToString();
                                    Structaxtype = dr1["Tax_Type"].ToString();
                                    string vat = dr1["Factor"].ToString();
                                    if (vat == "")
                                    { sfact = "0"; }
                                    else
                                    {
                                        sfact = vat;
                                    }
                                }
                                else
                                {
                                    sfact = "0";
                                    Structaxtype = "N-NonTaxable";
                                }
                            }
                        }
                        else
                        {
                            sfact = "0";
                            Structaxtype = "N-NonTaxable";
                        }

                        // This parses the same inputs as the update path, and its rules for blank
                        // or non-numeric text are the same.
                        getamt = Convert.ToDouble(iamt);
                        amt = Convert.ToDouble(iamt);
                        total = Convert.ToDouble(iamt);
                        quantity = Convert.ToDouble(iqoh);
                        rate1 = Convert.ToDouble(ipur);
                        vat = Convert.ToDouble(sfact);
                        if (string.IsNullOrEmpty(txtPAmount.Text.Trim()))
                        { discount1 = 0; }
                        else
                        {
                            discount1 = Convert.ToDouble(txtPAmount.Text.Trim());
                        }
                        // StaxStructure must run before the DataRow is filled from calamt,
                        // subvalue, tax1, ctaxamt, caldiscount, nontax, tax2 and tax3.
                        StaxStructure();
                        // For a saved order, the grid must be bound to a DataTable. For any other
                        // DataSource the as-cast gives null, NewRow throws, and the call ends in
                        // the catch blocks without a new row.
                        DataTable table = dgvPRORDER.DataSource as DataTable;

                        // Values go into named DataTable columns and reach the grid through the
                        // binding. The totals loop below reads Quantity, Cal_Vat, Tax_Amt and
                        // NonTax_Amt by indexes 5, 9, 12 and 15, so the bound columns must keep
                        // those positions.
                        DataRow _ravi = table.NewRow();
                        // S_No comes from txtSNo, which the previous entry set to one more than
                        // the largest serial in the grid.
                        _ravi["S_No"] = txtSNo.Text.Trim();
                        _ravi["Item_Code"] = icode;
                        _ravi["Item_Description"] = fulldesc;
                        _ravi["UOM"] = iuom;
                        // Rate and Cal_Amt follow the same choice as on the update path. A taxable
                        // Inclusive structure gets calamt divided by the quantity, rounded to a
                        // whole number, and calamt. Every other case gets ipur and the entered
                        // amount.
                        if (stax == "Inclusive")
                        {
                            if (discount1 == 0)
                            {
                                if (Structaxtype.Equals("N-NonTaxable"))
                                {
                                    _ravi["Rate"] = ipur;
                                }
                                else
                                {
                                    _ravi["Rate"] = Math.Round(Convert.ToDouble(calamt / Convert.ToDouble(iqoh)));
                                }
                            }
                            else if (Structaxtype.Equals("N-NonTaxable"))
                            {
                                _ravi["Rate"] = ipur;
                            }
                            else
                            {
                                _ravi["Rate"] = Math.Round(Convert.ToDouble(calamt / Convert.ToDouble(iqoh)));
                            }
                        }
                        else
                        {
                            _ravi["Rate"] = ipur;
                        }
                        _ravi["Quantity"] = iqoh;
                        _ravi["Amount"] = subvalue.ToString("0.00");
                        _ravi["Tax"] = itax;
                        _ravi["Cal_Vat"] = tax1.ToString("0.00");
                        if (stax == "Inclusive")
                        {
                            if (discount1 == 0)
                            {
                                if (Structaxtype.Equals("N-NonTaxable"))
                                {
                                    _ravi["Cal_Amt"] = total.ToString("0.00");
                                }
                                else
                                {
                                    _ravi["Cal_Amt"] = calamt.ToString("0.00");
                                }
                            }
                            else if (Structaxtype.Equals("N-NonTaxable"))
                            {
                                _ravi["Cal_Amt"] = total.ToString("0.00");
                            }
                            else
                            {
                                _ravi["Cal_Amt"] = calamt.ToString("0.00");
                            }
                        }
                        else
                        {
                            _ravi["Cal_Amt"] = total.ToString("0.00");
                        }
                        _ravi["Pur_Cost"] = ipur;
                        _ravi["Tax_Amt"] = ctaxamt.ToString("0.00");
                        _ravi["DiscPer"] = discount1;
                        _ravi["DiscAmt"] = caldiscount.ToString("0.00"); ;
                        _ravi["NonTax_Amt"] = nontax;
                        // VT, VT_Value, ST and ST_Value take the split rates and amounts only for
                        // "On Tax". Otherwise they take "NT" and "0.00".
                        if (taxon == "On Tax")
                        {
                            _ravi["VT"] = vat1;
                            _ravi["VT_Value"] = tax2.ToString("0.00");
                            _ravi["ST"] = vat2;
                            _ravi["ST_Value"] = tax3.ToString("0.00");
                        }
                        else
                        {
                            _ravi["VT"] = "NT";
                            _ravi["VT_Value"] = "0.00";
                            _ravi["ST"] = "NT";
                            _ravi["ST_Value"] = "0.00";
                        }
                        // Adding the row to the bound table makes it appear in the grid, so the
                        // serial and totals computed next already include it.
                        table.Rows.Add(_ravi);
                        txtIDesc.Text = "";
                        txtUOM.Text = "";
                        txtRate.Text = "";
                        txtCode.Text = "";
                        numericUpDown1.Value = 1;
                        txtAmt.Text = "";
                        cmbTax.Text = "";
                        txtPAmount.Text = "";
                        txtCode.Focus();
                        tooltip.Hide(this.numericUpDown1);
                        ///for incrementing serial number
                        int i = dgvPRORDER.Rows.Cast<DataGridViewRow>().Max(r => Convert.ToInt32(r.Cells[0].Value));
                        // The Max above reads column 0 of every row as an integer, where
                        // Convert.ToInt32 turns a null into 0. The next serial is the highest
                        // value plus one, not the row count, so gaps are kept: serials 1, 2 and 5
                        // give 6.
                        i = i + 1;
                        txtSNo.Text = i.ToString();
                        tqty = 0;
                        btotal = 0;
                        totalTax = 0;
                        // The totals are recomputed over all rows, including the one just added,
                        // from columns 5, 9, 12 and 15.
                        for (int i1 = 0; i1 < dgvPRORDER.Rows.Count; i1++)
                        {
                            tqty += Convert.ToDouble(dgvPRORDER.Rows[i1].Cells[5].Value);
                            btotal += (Convert.ToDouble(dgvPRORDER.Rows[i1].Cells[12].Value) + Convert.ToDouble(dgvPRORDER.Rows[i1].Cells[15].Value));
                            totalTax += Convert.ToDouble(dgvPRORDER.Rows[i1].Cells[9].Value);
                        }
                        txtTQty.Text = tqty.ToString("0.00");
                        txtTTax.Text = totalTax.ToString("0.00");
                        txtCESS.Text = btotal.ToString("0.00");
                        dgvPRORDER.ClearSelection();
                       

                    }
                    
                    #endregion
                    #region New Entry

                    // found does not change after the check, so only one of the two blocks runs
                    // for each call.
                    if (found == false)
                    {
                        // For an order not yet saved, the tax resolution is the same as for a
                        // saved one. Only the way the row reaches the grid differs.
                        string sqlq = "select TaxOn from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                        da = new SqlDataAdapter(sqlq, con);
                        da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                        ds = new DataSet();
                        da.Fill(ds);
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            taxon = ds.Tables[0].Rows[0]["TaxOn"].ToString();
                            if (taxon == "On Tax")
                            {
                                string sqlq1 = "select Tax_Serial_No from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                                da = new SqlDataAdapter(sqlq1, con);
                                da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                                ds = new DataSet();
                                da.Fill(ds);
                                tsn = ds.Tables[0].Rows[0]["Tax_Serial_No"].ToString();
                                // A non-zero, non-empty serial stacks the base structure's factor
                                // under the item's own factor.
                                if (tsn != "0" && tsn != "")
                                {
                                    string sqlq2 = "select Status,Factor,STax,TaxOn,Cummulative_Type,Tax_Type from APOS_Tax_Structure where S_No=@S_No";
                                    da = new SqlDataAdapter(sqlq2, con);
                                    da.SelectCommand.Parameters.AddWithValue("@S_No", tsn);
                                    ds = new DataSet();
                                    da.Fill(ds);
                                    if (ds.Tables[0].Rows.Count > 0)
                                    {
                                        taxon1 = ds.Tables[0].Rows[0]["TaxOn"].ToString();
                                        stax = ds.Tables[0].Rows[0]["STax"].ToString();
                                        cumtype = ds.Tables[0].Rows[0]["Cummulative_Type"].ToString();
                                        Structaxtype = ds.Tables[0].Rows[0]["Tax_Type"].ToString();
                                        string tax1 = ds.Tables[0].Rows[0]["Factor"].ToString();
                                        if (tax1 == "")
                                        { vat1 = 0; }
                                        else
                                        {
                                            vat1 = Convert.ToDouble((ds.Tables[0].Rows[0]["Factor"].ToString()));
                                        }
                                    }
                                    string sqlq3 = "select Factor,TaxOn,STax,Cummulative_Type,Tax_Type,Tax_Code,TaxOnDiscount from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                                    da = new SqlDataAdapter(sqlq3, con);
                                    da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                                    ds = new DataSet();
                                    con.Open();
                                    da.Fill(ds, "APOS_Tax_Structure");
                                    con.Close();
                                    if (ds.Tables["APOS_Tax_Structure"].Rows.Count > 0)
                                    {
                                        DataRow dr2 = ds.Tables["APOS_Tax_Structure"].Rows[0];
                                        taxon = dr2["TaxOn"].ToString();
                                        stax1 = dr2["STax"].ToString();
                                        cumtype1 = dr2["Cummulative_Type"].ToString();
                                        Structaxtype1 = dr2["Tax_Type"].ToString();
                                        taxod = dr2["TaxOnDiscount"].ToString();
                                        string vat = dr2["Factor"].ToString();
                                        if (vat == "")
                                        { vat2 = 0; }
                                        else
                                        {
                                            vat2 = Convert.ToDouble((dr2["Factor"].ToString()));
                                        }
                                    }
                                    // The result is the sum of the base and own factors, kept as
                                    // text and parsed into vat a few steps later.
                                    sfact = (vat1 + vat2).ToString();
                                }
                                if (tsn == "0" || tsn == "")
                                {
                                    string sqlq4 = "select Factor,TaxOn,STax,Cummulative_Type,Tax_Type from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                                    da = new SqlDataAdapter(sqlq4, con);
                                    da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                                    ds = new DataSet();
                                    con.Open();
                                    da.Fill(ds, "APOS_Tax_Structure");
                                    con.Close();
                                    if (ds.Tables["APOS_Tax_Structure"].Rows.Count > 0)
                                    {
                                        DataRow dr1 = ds.Tables["APOS_Tax_Structure"].Rows[0];
                                        taxon = dr1["TaxOn"].ToString();
                                        stax = dr1["STax"].ToString();
                                        cumtype = dr1["Cummulative_Type"].ToString();
                                        Structaxtype = dr1["Tax_Type"].ToString();
                                        string vat = dr1["Factor"].ToString();
                                        if (vat == "")
                                        { sfact = "0"; }
                                        else
                                        {
                                            sfact = vat;
                                        }
                                        vat1 = 0;
                                        vat2 = Convert.ToDouble(sfact);
                                    }
                                }
                            }
                            else
                            {
                                // For the single-rate case, the own Factor becomes sfact. A
                                // missing row gives a zero rate and "N-NonTaxable".
                                string sqlq1 = "select Factor,TaxOn,STax,Cummulative_Type,Tax_Type from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                                da = new SqlDataAdapter(sqlq1, con);
                                da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                                ds = new DataSet();
                                con.Open();
                                da.Fill(ds, "APOS_Tax_Structure");
                                con.Close();
                                if (ds.Tables["APOS_Tax_Structure"].Rows.Count > 0)
                                {
                                    DataRow dr1 = ds.Tables["APOS_Tax_Structure"].Rows[0];
                                    taxon = dr1["TaxOn"].ToString();
                                    stax = dr1["STax"].ToString();
                                    cumtype = dr1["Cummulative_Type"].ToString();
                                    Structaxtype = dr1["Tax_Type"].ToString();
                                    string vat = dr1["Factor"].ToString();
                                    if (vat == "")
                                    { sfact = "0"; }
                                    else
                                    {
                                        sfact = vat;
                                    }
                                }
                                else
                                {
                                    sfact = "0";
                                    Structaxtype = "N-NonTaxable";
                                }
                            }
                        }
                        else
                        {
                            sfact = "0";
                            Structaxtype = "N-NonTaxable";
                        }
                        // The inputs are parsed into form fields and the discount is read, as on
                        // the other paths, before StaxStructure is called.
                        getamt = Convert.ToDouble(iamt);
                        amt = Convert.ToDouble(iamt);
                        total = Convert.ToDouble(iamt);
                        quantity = Convert.ToDouble(iqoh);
                        rate1 = Convert.ToDouble(ipur);
                        vat = Convert.ToDouble(sfact);
                        if (string.IsNullOrEmpty(txtPAmount.Text.Trim()))
                        { discount1 = 0; }
                        else
                        {
                            discount1 = Convert.ToDouble(txtPAmount.Text.Trim());
                        }
                        StaxStructure();
                        // Rows.Add appends an empty row, and row is then set to the last index so
                        // the writes below land in it. A DataGridView accepts Rows.Add only while
                        // it has no DataSource, which is why a new order relies on an unbound
                        // grid.
                        row = 0;
                        dgvPRORDER.Rows.Add();
                        row = (dgvPRORDER.Rows.Count) - 1;
                        // Cells are written by index rather than by column name: 0 serial, 1 code,
                        // 2 description, 3 unit, 4 rate, 5 quantity, 6 amount, 7 tax code and 9
                        // calculated tax.
                        dgvPRORDER[0, row].Value = txtSNo.Text.Trim();
                        dgvPRORDER[1, row].Value = icode;
                        dgvPRORDER[2, row].Value = fulldesc;
                        dgvPRORDER[3, row].Value = iuom;
                        // The rate is calamt divided by the quantity and rounded for a taxable
                        // Inclusive structure. Otherwise it is ipur.
                        if (stax == "Inclusive")
                        {
                            if (discount1 == 0)
                            {
                                if (Structaxtype.Equals("N-NonTaxable"))
                                {
                                    dgvPRORDER[4, row].Value = ipur;
                                }
                                else
                                {
                                    dgvPRORDER[4, row].Value = Math.Round(Convert.ToDouble(calamt / Convert.ToDouble(iqoh)));
                                }
                            }
                            else if (Structaxtype.Equals("N-NonTaxable"))
                            {
                                dgvPRORDER[4, row].Value = ipur;
                            }
                            else
                            {
                                dgvPRORDER[4, row].Value = Math.Round(Convert.ToDouble(calamt / Convert.ToDouble(iqoh)));
                            }
                        }
                        else
                        {
                            dgvPRORDER[4, row].Value = ipur;
                        }
                        dgvPRORDER[5, row].Value = iqoh;
                        dgvPRORDER[6, row].Value = subvalue.ToString("0.00");
                        dgvPRORDER[7, row].Value = itax;
                        dgvPRORDER[9, row].Value = tax1.ToString("0.00");
                        // Column 10 takes calamt for a taxable Inclusive structure, otherwise the
                        // entered amount total.
                        if(stax == "Inclusive")
                        {
                            if (discount1 == 0)
                            {
                                if (Structaxtype.Equals("N-NonTaxable"))
                                {
                                    dgvPRORDER[10, row].Value = total.ToString("0.00");
                                }
                                else
                                {
                                    dgvPRORDER[10, row].Value = calamt.ToString("0.00");
                                }
                            }
                            else if (Structaxtype.Equals("N-NonTaxable"))
                            {
                                dgvPRORDER[10, row].Value = total.ToString("0.00");
                            }
                            else
                            {
                                dgvPRORDER[10, row].Value = calamt.ToString("0.00");
                            }
                        }
                        else
                        {
                            dgvPRORDER[10, row].Value = total.ToString("0.00");
                        }
                        dgvPRORDER[11, row].Value = ipur;
                        dgvPRORDER[12, row].Value = ctaxamt.ToString("0.00");
                        dgvPRORDER[13, row].Value = discount1;
                        dgvPRORDER[14, row].Value = caldiscount.ToString("0.00"); ;
                        dgvPRORDER[15, row].Value = nontax;
                        // Columns 16 to 19 take vat1 and tax2, then vat2 and tax3, for "On Tax".
                        // Otherwise they take "NT" and "0.00".
                        if (taxon == "On Tax")
                        {
                            dgvPRORDER[16, row].Value = vat1;
                            dgvPRORDER[17, row].Value = tax2.ToString("0.00");
                            dgvPRORDER[18, row].Value = vat2;
                            dgvPRORDER[19, row].Value = tax3.ToString("0.00");
                        }
                        else
                        {
                            dgvPRORDER[16, row].Value = "NT";
                            dgvPRORDER[17, row].Value = "0.00";
                            dgvPRORDER[18, row].Value = "NT";
                            dgvPRORDER[19, row].Value = "0.00";
                        }
                        txtIDesc.Text = "";
                        txtUOM.Text = "";
                        txtRate.Text = "";
                        numericUpDown1.Value = 1;
                        txtAmt.Text = "";
                        cmbTax.Text = "";
                        txtPAmount.Text = "";
                        txtCode.Text = "";
                        txtCode.Focus();
                        tooltip.Hide(this.numericUpDown1);
                        // The next serial is the largest integer in column 0 plus one, for example
                        // 3 after rows numbered 1 and 2.
                        int i = dgvPRORDER.Rows.Cast<DataGridViewRow>().Max(r => Convert.ToInt32(r.Cells[0].Value));
                        i = i + 1;
                        txtSNo.Text = i.ToString();
                        tqty = 0;
                        btotal = 0;
                        totalTax = 0;
                        // The totals are rebuilt from all rows, now including the new one.
                        for (int i1 = 0; i1 < dgvPRORDER.Rows.Count; i1++)
                        {
                            tqty += Convert.ToDouble(dgvPRORDER.Rows[i1].Cells[5].Value);
                            btotal += (Convert.ToDouble(dgvPRORDER.Rows[i1].Cells[12].Value) + Convert.ToDouble(dgvPRORDER.Rows[i1].Cells[15].Value));
                            totalTax += Convert.ToDouble(dgvPRORDER.Rows[i1].Cells[9].Value);
                        }
                        txtTQty.Text = tqty.ToString("0.00");
                        txtTTax.Text = totalTax.ToString("0.00");
                        txtCESS.Text = btotal.ToString("0.00");
                        txtCode.Text = "";
                        dgvPRORDER.ClearSelection();
                    }

                    #endregion

                    #endregion

                }

            }
            catch (SqlException ex3)
            {
                ex3.ToString();

            }
            catch (Exception ex1)
            {
                ex1.ToString();
            }
            finally
            {
                // This closes con on every exit. That includes an exception raised between the
                // APOS_PurchaseOrder check's Open and Close, or during a Fill that was given an
                // explicitly opened connection.
                con.Close();
            }
        }
    }
}
