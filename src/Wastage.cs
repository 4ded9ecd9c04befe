/*
 * Adds an item line to a wastage entry grid, or rewrites the line already there for the same item
 * code and description, and prices it from the APOS_Tax_Structure table. PassEntry scans
 * dgvWASTAGE for a matching line, then asks APOS_Wastage whether a record already exists for the
 * reference number, POS code, session and firm. If such a record exists, the grid is treated as
 * bound to a DataTable and edited through it; if not, its cells and rows are written directly.
 * Every path runs the same chain: read the tax structure and any base structure it builds on, copy
 * the passed strings and the discount box into shared form fields, call StaxStructure, then fill
 * the line from fields such as calamt, subvalue and tax1, clear the entry boxes, propose the next
 * serial number and recompute the quantity, tax and bill totals from every row. Results move only
 * through form fields and controls, so the order of lookup, field setup, StaxStructure and write
 * must be kept.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using ClosedXML.Excel;
using System.Xml.XPath;
using Microsoft.VisualBasic;
using System.Management;
using ExcelDataReader;
using System.Windows.Automation;

namespace POS
{
    public partial class Wastage : Form
    {
        /// <summary>
        /// All seven arguments arrive as strings. iqoh is parsed into quantity and written to
        /// Quantity. ipur is parsed into rate1 and written to Pur_Cost, and also to Rate unless an
        /// inclusive rate is derived. iamt is parsed into getamt, amt and total. itax is the
        /// Tax_Structure_Code used by every tax lookup and is stored in the Tax column; a null itax
        /// is sent to the queries as an empty string. Nothing is returned: the results land in the
        /// grid, in the total boxes and in many form fields.
        /// </summary>
        public void PassEntry(string iqoh, string ipur, string fulldesc, string icode, string iamt, string iuom, string itax)
        {
            try
            {
                // Every row is checked and the loop never breaks, so when two lines share the code
                // in column 1 and the description in column 2, the last one wins. A null cell in
                // either column makes ToString throw, and the call then ends in the general catch
                // with nothing written.
                foreach (DataGridViewRow row in dgvWASTAGE.Rows)
                {
                    if (row.Cells[1].Value.ToString().Equals(icode) && row.Cells[2].Value.ToString().Equals(fulldesc))
                    {
                        // rowindex, code, idesc and getQty are form fields, not locals. The test
                        // below reads code and idesc from them, and the write paths read rowindex.
                        rowindex = row.Index;
                        code = dgvWASTAGE.Rows[rowindex].Cells[1].Value.ToString();
                        idesc = dgvWASTAGE.Rows[rowindex].Cells[2].Value.ToString();
                        // getQty is parsed from the Quantity cell's text of the matched line. It
                        // is only compared with iqoh and is never written back.
                        getQty = Convert.ToDouble(dgvWASTAGE.Rows[rowindex].Cells[5].Value.ToString());
                    }
                }
                // Both the item code and the description must match exactly, using ordinal,
                // case-sensitive string equality. A hit rewrites the line at rowindex; otherwise
                // the else branch at the bottom appends a new line.
                if (code == icode && idesc == fulldesc)
                {
                    // The connection is opened by hand here because ExecuteReader needs an open
                    // connection, unlike the adapter fills below. Only whether any row exists for
                    // this reference number, POS, session and firm is used; no column of the
                    // result is read.
                    con.Open();
                    bool checkrec = false;
                    string sql = "select Reference_No from APOS_Wastage where Reference_No=@Reference_No and POS_Code=@POS_Code and Session=@Session and Firm=@Firm";
                    cmd = new SqlCommand(sql, con);
                    cmd.Parameters.AddWithValue("@Reference_No", txtRefNo.Text.Trim());
                    cmd.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                    // A null session is sent as an empty string. AddWithValue with a null value
                    // leaves the parameter without a value, and SQL Server then rejects the
                    // command as missing it.
                    cmd.Parameters.AddWithValue("@Session", session ?? "");
                    cmd.Parameters.AddWithValue("@Firm", firm);
                    SqlDataReader dr = null;
                    // checkrec picks the write style for the rest of the call. True means
                    // dgvWASTAGE is treated as bound to a DataTable and edited through it. False
                    // means cells are written through the grid indexer and new lines are added as
                    // unbound rows.
                    dr = cmd.ExecuteReader(); checkrec = dr != null && dr.HasRows;
                    // Closing here, before the tax lookups, puts the connection back in the closed
                    // state, so each later Fill can open and close it by itself.
                    con.Close();
                    // Saved record and matched line: both arms below rewrite the same DataTable
                    // row. They differ only in the Rate stored for a discounted non-taxable line
                    // under an Inclusive structure: this first arm derives it from calamt, and the
                    // second keeps ipur.
                    if (checkrec == true)
                    {
                        // The stored quantity is compared with the new one as text. getQty goes
                        // through double.ToString, so a stored 5 matches "5" but not "5.0" or
                        // "5.00", and those inputs take the else arm.
                        if (getQty.ToString().Equals(iqoh))
                        {
                            // First lookup: the TaxOn flag of the structure named by itax. No row
                            // means the code is unknown, and the line is priced as non-taxable
                            // with factor 0 in the outer else.
                            string cal = "select TaxOn from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                            da = new SqlDataAdapter(cal, con);
                            da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                            ds = new DataSet();
                            // Fill opens a closed connection for the query and closes it again
                            // afterwards, so these reads need no explicit Open. Where the code
                            // calls Open first, Fill leaves the connection open and the Close that
                            // follows releases it.
                            da.Fill(ds);
                            // A fresh DataSet per query keeps each result apart. An unnamed Fill
                            // puts its rows in the first table, reached as Tables[0], while the
                            // fills below pass the name APOS_Tax_Structure and look the table up
                            // by that name.
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                taxon = ds.Tables[0].Rows[0]["TaxOn"].ToString();
                                // The comparison is exact and case-sensitive, so any other TaxOn
                                // text, including one with a trailing space, takes the
                                // single-structure path in the else. An On Tax structure may build
                                // on a base structure named by its Tax_Serial_No; its factor is
                                // then the sum of both.
                                if (taxon == "On Tax")
                                {
                                    string xn = "select Tax_Serial_No from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                                    da = new SqlDataAdapter(xn, con);
                                    da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                                    ds = new DataSet();
                                    da.Fill(ds);
                                    // Row 0 exists here because the TaxOn lookup just returned a
                                    // row for the same code.
                                    tsn = ds.Tables[0].Rows[0]["Tax_Serial_No"].ToString();
                                    // "0" or an empty value means there is no base structure; a
                                    // DBNull column also turns into an empty string. Any other
                                    // value is used as the S_No of the base structure's row.
                                    if (tsn != "0" && tsn != "")
                                    {
                                        // The base structure supplies stax, cumtype and
                                        // Structaxtype, so the later Inclusive and non-taxable
                                        // tests follow the base structure, not the one passed in.
                                        // Its Factor becomes vat1 and its TaxOn goes to taxon1. If
                                        // no base row is found, these fields are not assigned on
                                        // this path.
                                        string mn = "select Status,Factor,STax,TaxOn,Cummulative_Type,Tax_Type from APOS_Tax_Structure where S_No=@S_No";
                                        da = new SqlDataAdapter(mn, con);
                                        da.SelectCommand.Parameters.AddWithValue("@S_No", tsn);
                                        ds = new DataSet();
                                        da.Fill(ds);
                                        if (ds.Tables[0].Rows.Count > 0)
                                        {
                                            taxon1 = ds.Tables[0].Rows[0]["TaxOn"].ToString();
                                            stax = ds.Tables[0].Rows[0]["STax"].ToString();
                                            cumtype = ds.Tables[0].Rows[0]["Cummulative_Type"].ToString();
                                            Structaxtype = ds.Tables[0].Rows[0]["Tax_Type"].ToString();
                                            string factor1 = ds.Tables[0].Rows[0]["Factor"].ToString();
                                            if (factor1 == "")
                                            {
                                                vat1 = 0;
                                            }
                                            else
                                            {
                                                vat1 = Convert.ToDouble(factor1);
                                            }
                                        }

                                        // Second read, of the structure passed in. Its own STax,
                                        // Cummulative_Type and Tax_Type go to stax1, cumtype1 and
                                        // Structaxtype1, so they do not overwrite the base values
                                        // read above. Its TaxOn overwrites taxon, and
                                        // TaxOnDiscount is read into taxod only on this path.
                                        string cal1 = "select Factor,TaxOn,STax,Cummulative_Type,Tax_Type,Tax_Code,TaxOnDiscount from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                                        da = new SqlDataAdapter(cal1, con);
                                        da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                                        ds = new DataSet();
                                        con.Open();
                                        da.Fill(ds, "APOS_Tax_Structure");
                                        con.Close();
                                        if (ds.Tables["APOS_Tax_Structure"].Rows.Count > 0)
                                        {
                                            // Only row 0 is used, so if more than one row carries
                                            // this code, the first one the query returns decides.
                                            DataRow r1 = ds.Tables["APOS_Tax_Structure"].Rows[0];
                                            taxon = r1["TaxOn"].ToString();
                                            stax1 = r1["STax"].ToString();
                                            cumtype1 = r1["Cummulative_Type"].ToString();
                                            Structaxtype1 = r1["Tax_Type"].ToString();
                                            taxod = r1["TaxOnDiscount"].ToString();
                                            string factor2 = r1["Factor"].ToString();
                                            if (factor2 == "")
                                            {
                                                vat2 = 0;
                                            }
                                            else
                                            {
                                                vat2 = Convert.ToDouble(factor2);
                                            }
                                        }
                                        // Worked example: a base Factor of 5 and an own Factor of
                                        // 2.5 give vat1 = 5, vat2 = 2.5 and sfact = "7.5". VT and
                                        // ST later store 5 and 2.5 separately.
                                        sfact = Convert.ToString(vat1 + vat2);
                                    }
                                    else
                                    {
                                        // Without a base structure, the factor and flags all come
                                        // from the structure itself: vat1 (the base) is 0 and vat2
                                        // is the structure's own factor.
                                        string cal1 = "select Factor,TaxOn,STax,Cummulative_Type,Tax_Type from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                                        da = new SqlDataAdapter(cal1, con);
                                        da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                                        ds = new DataSet();
                                        con.Open();
                                        da.Fill(ds, "APOS_Tax_Structure");
                                        con.Close();
                                        if (ds.Tables["APOS_Tax_Structure"].Rows.Count > 0)
                                        {
                                            DataRow r = ds.Tables["APOS_Tax_Structure"].Rows[0];
                                            taxon = r["TaxOn"].ToString();
                                            stax = r["STax"].ToString();
                                            cumtype = r["Cummulative_Type"].ToString();
                                            Structaxtype = r["Tax_Type"].ToString();
                                            string factor = r["Factor"].ToString();
                                            if (factor == "")
                                            {
                                                sfact = "0";
                                            }
                                            else
                                            {
                                                sfact = factor;
                                            }
                                            // Zeroing vat1 matters: otherwise the VT column of
                                            // this line would show a base factor left in the field
                                            // by an earlier line.
                                            vat1 = 0;
                                            vat2 = Convert.ToDouble(sfact);
                                        }
                                    }
                                }
                                else
                                {
                                    // Not On Tax: one read of the structure supplies every flag
                                    // and the factor, and sfact is simply its Factor. vat1 and
                                    // vat2 are not assigned on this path; the line later stores
                                    // "NT" in VT and ST instead of them.
                                    string cal1 = "select Factor,TaxOn,STax,Cummulative_Type,Tax_Type from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                                    da = new SqlDataAdapter(cal1, con);
                                    da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                                    ds = new DataSet();
                                    con.Open();
                                    da.Fill(ds, "APOS_Tax_Structure");
                                    con.Close();
                                    if (ds.Tables["APOS_Tax_Structure"].Rows.Count > 0)
                                    {
                                        DataRow r = ds.Tables["APOS_Tax_Structure"].Rows[0];
                                        taxon = r["TaxOn"].ToString();
                                        stax = r["STax"].ToString();
                                        cumtype = r["Cummulative_Type"].ToString();
                                        Structaxtype = r["Tax_Type"].ToString();
                                        string factor = r["Factor"].ToString();
                                        if (factor == "")
                                        {
                                            sfact = "0";
                                        }
                                        else
                                        {
                                            sfact = factor;
                                        }
                                    }
                                    else
                                    {
                                        // If this read returns no row, the line is priced with
                                        // factor 0 and treated as non-taxable.
                                        sfact = "0";
                                        Structaxtype = "N-NonTaxable";
                                    }
                                }
                            }
                            else
                            {
                                // Unknown tax code: factor 0 and Structaxtype "N-NonTaxable",
                                // which makes an Inclusive line store total as Cal_Amt below. stax
                                // and taxon are left as they are on this path.
                                sfact = "0";
                                Structaxtype = "N-NonTaxable";
                            }
                            // The passed strings are parsed into shared fields before
                            // StaxStructure runs: iamt into getamt, amt and total, iqoh into
                            // quantity, ipur into rate1, and sfact into vat. An empty or
                            // non-numeric string throws FormatException and ends the entry in the
                            // general catch, before anything in the grid is changed.
                            getamt = Convert.ToDouble(iamt);
                            amt = Convert.ToDouble(iamt);
                            total = Convert.ToDouble(iamt);
                            quantity = Convert.ToDouble(iqoh);
                            rate1 = Convert.ToDouble(ipur);
                            vat = Convert.ToDouble(sfact);
                            // An empty discount box counts as 0; any other text must be numeric.
                            // discount1 selects between the Rate branches below and is stored as
                            // DiscPer.
                            if (string.IsNullOrEmpty(txtPDisc.Text.Trim()))
                            {
                                discount1 = 0;
                            }
                            else
                            {
                                discount1 = Convert.ToDouble(txtPDisc.Text.Trim());
                            }

                            // StaxStructure takes no arguments, so the values set above reach it
                            // only through shared state. The line is then filled from calamt,
                            // subvalue, tax1, ctaxamt, caldiscount, nontax, tax2 and tax3 as they
                            // stand after it returns. The call must therefore stay after the field
                            // setup and before the writes.
                            StaxStructure();
                            // DataSource is expected to be a DataTable here. If it is not, table
                            // is null, the next line throws, and the catch at the end ends the
                            // entry. rowindex is first mapped from the grid row to the table row
                            // that the grid row shows, so a sorted or filtered grid still edits
                            // the matched line.
                            DataTable table = dgvWASTAGE.DataSource as DataTable;
                            rowindex = table.Rows.IndexOf(((DataRowView)dgvWASTAGE.Rows[rowindex].DataBoundItem).Row);
                            table.NewRow();
                            // In the bound edit paths, S_No is overwritten with the number
                            // currently in txtSNo. The direct-cell edit paths further down leave
                            // column 0 unchanged.
                            table.Rows[rowindex]["S_No"] = txtSNo.Text.Trim();
                            table.Rows[rowindex]["Item_Code"] = icode;
                            table.Rows[rowindex]["Item_Description"] = fulldesc;
                            table.Rows[rowindex]["Unit"] = iuom;
                            // Rate rule for this arm: under an Inclusive structure with no
                            // discount, a non-taxable line keeps ipur and a taxable one gets
                            // calamt over the quantity, rounded to a whole number. With a
                            // discount, the rate is always derived from calamt. Math.Round rounds
                            // halves to even, so calamt 250 over "3" gives 83.33 and stores 83,
                            // and 82.5 stores 82. A zero quantity divides a double by zero, giving
                            // infinity or NaN rather than an exception. Any other STax stores
                            // ipur.
                            if (stax == "Inclusive")
                            {
                                if (discount1 == 0)
                                {
                                    if (Structaxtype.Equals("N-NonTaxable"))
                                    {
                                        table.Rows[rowindex]["Rate"] = ipur;
                                    }
                                    else
                                    {
                                        table.Rows[rowindex]["Rate"] = Math.Round(calamt / Convert.ToDouble(iqoh));
                                    }
                                }
                                else
                                {
                                    table.Rows[rowindex]["Rate"] = Math.Round(calamt / Convert.ToDouble(iqoh));
                                }
                            }
                            else
                            {
                                table.Rows[rowindex]["Rate"] = ipur;
                            }
                            // Quantity, Tax and Pur_Cost receive the passed strings unchanged.
                            // Amount, Cal_Vat, Tax_Amt and DiscAmt are written as text with two
                            // decimals, so 12.5 becomes "12.50".
                            table.Rows[rowindex]["Quantity"] = iqoh;
                            table.Rows[rowindex]["Amount"] = subvalue.ToString("0.00");
                            table.Rows[rowindex]["Tax"] = itax;
                            table.Rows[rowindex]["Remark"] = txtRemark.Text.Trim();
                            table.Rows[rowindex]["Cal_Vat"] = tax1.ToString("0.00");
                            // Cal_Amt is calamt only for a taxable line under an Inclusive
                            // structure; every other line stores total, the parsed iamt. The
                            // discount test changes nothing here because both of its arms choose
                            // the same way.
                            if (stax == "Inclusive")
                            {
                                if (discount1 == 0)
                                {
                                    if (Structaxtype.Equals("N-NonTaxable"))
                                    {
                                        table.Rows[rowindex]["Cal_Amt"] = total.ToString("0.00");
                                    }
                                    else
                                    {
                                        table.Rows[rowindex]["Cal_Amt"] = calamt.ToString("0.00");
                                    }
                                }
                                else if (Structaxtype.Equals("N-NonTaxable"))
                                {
                                    table.Rows[rowindex]["Cal_Amt"] = total.ToString("0.00");
                                }
                                else
                                {
                                    table.Rows[rowindex]["Cal_Amt"] = calamt.ToString("0.00");
                                }
                            }
                            else
                            {
                                table.Rows[rowindex]["Cal_Amt"] = total.ToString("0.00");
                            }
                            table.Rows[rowindex]["Pur_Cost"] = ipur;
                            // Tax_Amt and NonTax_Amt sit in grid columns 12 and 15 and are summed
                            // into the bill total below; Cal_Vat in column 9 is summed into the
                            // tax total. The totals loop reads by index, so the table's columns
                            // must keep this order.
                            table.Rows[rowindex]["Tax_Amt"] = ctaxamt.ToString("0.00");
                            table.Rows[rowindex]["DiscPer"] = discount1;
                            table.Rows[rowindex]["DiscAmt"] = caldiscount.ToString("0.00");
                            table.Rows[rowindex]["NonTax_Amt"] = nontax;
                            // When the structure was found, taxon holds its own TaxOn at this
                            // point, because every path that reads the structure writes taxon from
                            // that row. For On Tax, VT and ST store the base and own factors with
                            // their tax values tax2 and tax3; otherwise both show "NT" with
                            // "0.00".
                            if (taxon == "On Tax")
                            {
                                table.Rows[rowindex]["VT"] = vat1;
                                table.Rows[rowindex]["VT_Value"] = tax2.ToString("0.00");
                                table.Rows[rowindex]["ST"] = vat2;
                                table.Rows[rowindex]["ST_Value"] = tax3.ToString("0.00");
                            }
                            else
                            {
                                table.Rows[rowindex]["VT"] = "NT";
                                table.Rows[rowindex]["VT_Value"] = "0.00";
                                table.Rows[rowindex]["ST"] = "NT";
                                table.Rows[rowindex]["ST_Value"] = "0.00";
                            }

                            // The entry boxes are reset for the next item, with the quantity back
                            // to 1. txtRemark is not cleared, so the remark carries over to the
                            // next line. Every edit path sets modrowIndex to -1; the append paths
                            // leave it unchanged.
                            txtCode.Text = "";
                            txtIDesc.Text = "";
                            txtUnit.Text = "";
                            txtRate.Text = "";
                            numericUpDown1.Value = 1;
                            txtAmt.Text = "";
                            cmbTax.Text = "";
                            txtPDisc.Text = "";
                            modrowIndex = -1;
                            txtCode.Focus();
                            // The next serial number is one more than the largest value in column
                            // 0 across all rows: rows numbered 1, 2 and 5 propose 6. A null cell
                            // converts to 0. A non-numeric cell throws into the catch after the
                            // line has already been written.
                            int val = dgvWASTAGE.Rows.Cast<DataGridViewRow>().Max(r => Convert.ToInt32(r.Cells[0].Value)); val++; txtSNo.Text = val.ToString();
                            // Totals are rebuilt from zero over every row, so an edited line
                            // replaces its old figures instead of adding to them. Example: Tax_Amt
                            // 105.00 with NonTax_Amt 0 on one line and 0.00 with 50 on another
                            // give a bill total of 155.00. Cal_Vat values of 5.00 and 0.00 give a
                            // tax total of 5.00.
                            totalQty = 0; TBillAmnt = 0; totaltax = 0;
                            for (int irow = 0; irow < dgvWASTAGE.Rows.Count; irow++)
                            {
                                totalQty = totalQty + Convert.ToDouble(dgvWASTAGE.Rows[irow].Cells[5].Value);
                                TBillAmnt = TBillAmnt + Convert.ToDouble(dgvWASTAGE.Rows[irow].Cells[12].Value) + Convert.ToDouble(dgvWASTAGE.Rows[irow].Cells[15].Value);
                                totaltax = totaltax + Convert.ToDouble(dgvWASTAGE.Rows[irow].Cells[9].Value);
                            }
                            txtTQty.Text = totalQty.ToString("0.00"); txtTTax.Text = totaltax.ToString("0.00"); txtBTotal.Text = TBillAmnt.ToString("0.00");
                            // Clearing the selection leaves no row highlighted after the write.
                            dgvWASTAGE.ClearSelection();
                        }
                        else
                        {
                            // Quantity changed: this arm uses the same tax lookup chain as the
                            // first arm, the same field setup and StaxStructure call, and the same
                            // DataTable row rewrite. Only the Rate chosen for a discounted
                            // non-taxable line differs.
                            string cal = "select TaxOn from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                            da = new SqlDataAdapter(cal, con);
                            da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                            ds = new DataSet();
                            da.Fill(ds);
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                taxon = ds.Tables[0].Rows[0]["TaxOn"].ToString();
                                if (taxon == "On Tax")
                                {
                                    string xn = "select Tax_Serial_No from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                                    da = new SqlDataAdapter(xn, con);
                                    da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                                    ds = new DataSet();
                                    da.Fill(ds);
                                    // Row 0 exists here because the TaxOn lookup just returned a
                                    // row for this code.
                                    tsn = ds.Tables[0].Rows[0]["Tax_Serial_No"].ToString();
                                    if (tsn != "0" && tsn != "")
                                    {
                                        string mn = "select Status,Factor,STax,TaxOn,Cummulative_Type,Tax_Type from APOS_Tax_Structure where S_No=@S_No";
                                        da = new SqlDataAdapter(mn, con);
                                        da.SelectCommand.Parameters.AddWithValue("@S_No", tsn);
                                        ds = new DataSet();
                                        da.Fill(ds);
                                        if (ds.Tables[0].Rows.Count > 0)
                                        {
                                            // Base structure fields: stax and Structaxtype come
                                            // from this row, not from the structure passed in, and
                                            // they decide the Inclusive and non-taxable tests
                                            // later in this arm.
                                            taxon1 = ds.Tables[0].Rows[0]["TaxOn"].ToString();
                                            stax = ds.Tables[0].Rows[0]["STax"].ToString();
                                            cumtype = ds.Tables[0].Rows[0]["Cummulative_Type"].ToString();
                                            Structaxtype = ds.Tables[0].Rows[0]["Tax_Type"].ToString();
                                            string factor1 = ds.Tables[0].Rows[0]["Factor"].ToString();
                                            if (factor1 == "")
                                            {
                                                vat1 = 0;
                                            }
                                            else
                                            {
                                                vat1 = Convert.ToDouble(factor1);
                                            }
                                        }

                                        // The structure's own row fills stax1, cumtype1,
                                        // Structaxtype1 and taxod and replaces taxon. Its Factor
                                        // becomes vat2.
                                        string cal1 = "select Factor,TaxOn,STax,Cummulative_Type,Tax_Type,Tax_Code,TaxOnDiscount from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                                        da = new SqlDataAdapter(cal1, con);
                                        da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                                        ds = new DataSet();
                                        con.Open();
                                        da.Fill(ds, "APOS_Tax_Structure");
                                        con.Close();
                                        if (ds.Tables["APOS_Tax_Structure"].Rows.Count > 0)
                                        {
                                            DataRow r1 = ds.Tables["APOS_Tax_Structure"].Rows[0];
                                            taxon = r1["TaxOn"].ToString();
                                            stax1 = r1["STax"].ToString();
                                            cumtype1 = r1["Cummulative_Type"].ToString();
                                            Structaxtype1 = r1["Tax_Type"].ToString();
                                            taxod = r1["TaxOnDiscount"].ToString();
                                            string factor2 = r1["Factor"].ToString();
                                            if (factor2 == "")
                                            {
                                                vat2 = 0;
                                            }
                                            else
                                            {
                                                vat2 = Convert.ToDouble(factor2);
                                            }
                                        }
                                        sfact = Convert.ToString(vat1 + vat2);
                                    }
                                    else
                                    {
                                        string cal1 = "select Factor,TaxOn,STax,Cummulative_Type,Tax_Type from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                                        da = new SqlDataAdapter(cal1, con);
                                        da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                                        ds = new DataSet();
                                        con.Open();
                                        da.Fill(ds, "APOS_Tax_Structure");
                                        con.Close();
                                        if (ds.Tables["APOS_Tax_Structure"].Rows.Count > 0)
                                        {
                                            DataRow r = ds.Tables["APOS_Tax_Structure"].Rows[0];
                                            taxon = r["TaxOn"].ToString();
                                            stax = r["STax"].ToString();
                                            cumtype = r["Cummulative_Type"].ToString();
                                            Structaxtype = r["Tax_Type"].ToString();
                                            string factor = r["Factor"].ToString();
                                            if (factor == "")
                                            {
                                                sfact = "0";
                                            }
                                            else
                                            {
                                                sfact = factor;
                                            }
                                            vat1 = 0;
                                            vat2 = Convert.ToDouble(sfact);
                                        }
                                    }
                                }
                                else
                                {
                                    // Any TaxOn other than On Tax: sfact is the structure's own
                                    // Factor, or "0" when that is empty.
                                    string cal1 = "select Factor,TaxOn,STax,Cummulative_Type,Tax_Type from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                                    da = new SqlDataAdapter(cal1, con);
                                    da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                                    ds = new DataSet();
                                    con.Open();
                                    da.Fill(ds, "APOS_Tax_Structure");
                                    con.Close();
                                    if (ds.Tables["APOS_Tax_Structure"].Rows.Count > 0)
                                    {
                                        DataRow r = ds.Tables["APOS_Tax_Structure"].Rows[0];
                                        taxon = r["TaxOn"].ToString();
                                        stax = r["STax"].ToString();
                                        cumtype = r["Cummulative_Type"].ToString();
                                        Structaxtype = r["Tax_Type"].ToString();
                                        string factor = r["Factor"].ToString();
                                        if (factor == "")
                                        {
                                            sfact = "0";
                                        }
                                        else
                                        {
                                            sfact = factor;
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
                                // Unknown tax code: factor 0 and non-taxable, as in the first arm.
                                sfact = "0";
                                Structaxtype = "N-NonTaxable";
                            }
                            // The parsing is the same as in the first arm. A non-numeric quantity
                            // fails here, before any write.
                            getamt = Convert.ToDouble(iamt);
                            amt = Convert.ToDouble(iamt);
                            total = Convert.ToDouble(iamt);
                            quantity = Convert.ToDouble(iqoh);
                            rate1 = Convert.ToDouble(ipur);
                            vat = Convert.ToDouble(sfact);
                            if (string.IsNullOrEmpty(txtPDisc.Text.Trim()))
                            {
                                discount1 = 0;
                            }
                            else
                            {
                                discount1 = Convert.ToDouble(txtPDisc.Text.Trim());
                            }

                            // As in the first arm, the writes below read calamt, subvalue and the
                            // tax fields only after this call.
                            StaxStructure();
                            DataTable table = dgvWASTAGE.DataSource as DataTable;
                            // The grid row is mapped to its table row in the same way as in the
                            // first arm, so sorting the grid does not redirect the edit.
                            rowindex = table.Rows.IndexOf(((DataRowView)dgvWASTAGE.Rows[rowindex].DataBoundItem).Row);
                            table.NewRow();
                            table.Rows[rowindex]["S_No"] = txtSNo.Text.Trim();
                            table.Rows[rowindex]["Item_Code"] = icode;
                            table.Rows[rowindex]["Item_Description"] = fulldesc;
                            table.Rows[rowindex]["Unit"] = iuom;
                            // Rate rule for this arm: under an Inclusive structure, a non-taxable
                            // line keeps ipur whether or not a discount is set. A taxable line
                            // gets calamt over the quantity, rounded to a whole number; for
                            // example, calamt 99 over "4" gives 24.75 and stores 25. Any other
                            // STax stores ipur.
                            if (stax == "Inclusive")
                            {
                                if (discount1 == 0)
                                {
                                    if (Structaxtype.Equals("N-NonTaxable"))
                                    {
                                        table.Rows[rowindex]["Rate"] = ipur;
                                    }
                                    else
                                    {
                                        table.Rows[rowindex]["Rate"] = Math.Round(calamt / Convert.ToDouble(iqoh));
                                    }
                                }
                                else if (Structaxtype.Equals("N-NonTaxable"))
                                {
                                    table.Rows[rowindex]["Rate"] = ipur;
                                }
                                else
                                {
                                    table.Rows[rowindex]["Rate"] = Math.Round(calamt / Convert.ToDouble(iqoh));
                                }
                            }
                            else
                            {
                                table.Rows[rowindex]["Rate"] = ipur;
                            }
                            table.Rows[rowindex]["Quantity"] = iqoh;
                            // Amount holds subvalue and Cal_Vat holds tax1, both with two
                            // decimals.
                            table.Rows[rowindex]["Amount"] = subvalue.ToString("0.00");
                            table.Rows[rowindex]["Tax"] = itax;
                            table.Rows[rowindex]["Remark"] = txtRemark.Text.Trim();
                            table.Rows[rowindex]["Cal_Vat"] = tax1.ToString("0.00");
                            // Cal_Amt follows the same rule as in the first arm: calamt only for a
                            // taxable Inclusive line, otherwise total.
                            if (stax == "Inclusive")
                            {
                                if (discount1 == 0)
                                {
                                    if (Structaxtype.Equals("N-NonTaxable"))
                                    {
                                        table.Rows[rowindex]["Cal_Amt"] = total.ToString("0.00");
                                    }
                                    else
                                    {
                                        table.Rows[rowindex]["Cal_Amt"] = calamt.ToString("0.00");
                                    }
                                }
                                else if (Structaxtype.Equals("N-NonTaxable"))
                                {
                                    table.Rows[rowindex]["Cal_Amt"] = total.ToString("0.00");
                                }
                                else
                                {
                                    table.Rows[rowindex]["Cal_Amt"] = calamt.ToString("0.00");
                                }
                            }
                            else
                            {
                                table.Rows[rowindex]["Cal_Amt"] = total.ToString("0.00");
                            }
                            table.Rows[rowindex]["Pur_Cost"] = ipur;
                            table.Rows[rowindex]["Tax_Amt"] = ctaxamt.ToString("0.00");
                            table.Rows[rowindex]["DiscPer"] = discount1;
                            table.Rows[rowindex]["DiscAmt"] = caldiscount.ToString("0.00");
                            table.Rows[rowindex]["NonTax_Amt"] = nontax;
                            // VT and ST carry the factors only for an On Tax structure; others
                            // store the text "NT" with "0.00". These columns can therefore hold
                            // either a number or text.
                            if (taxon == "On Tax")
                            {
                                table.Rows[rowindex]["VT"] = vat1;
                                table.Rows[rowindex]["VT_Value"] = tax2.ToString("0.00");
                                table.Rows[rowindex]["ST"] = vat2;
                                table.Rows[rowindex]["ST_Value"] = tax3.ToString("0.00");
                            }
                            else
                            {
                                table.Rows[rowindex]["VT"] = "NT";
                                table.Rows[rowindex]["VT_Value"] = "0.00";
                                table.Rows[rowindex]["ST"] = "NT";
                                table.Rows[rowindex]["ST_Value"] = "0.00";
                            }

                            // The entry boxes are reset for the next item; the quantity returns to
                            // 1 and txtRemark keeps its text.
                            txtCode.Text = "";
                            txtIDesc.Text = "";
                            txtUnit.Text = "";
                            txtRate.Text = "";
                            numericUpDown1.Value = 1;
                            txtAmt.Text = "";
                            cmbTax.Text = "";
                            txtPDisc.Text = "";
                            modrowIndex = -1;
                            txtCode.Focus();
                            // The rewritten row has already taken the old txtSNo value as its
                            // S_No, so that value counts in the maximum used for the next serial
                            // number.
                            int val = dgvWASTAGE.Rows.Cast<DataGridViewRow>().Max(r => Convert.ToInt32(r.Cells[0].Value)); val++; txtSNo.Text = val.ToString();
                            totalQty = 0; TBillAmnt = 0; totaltax = 0;
                            for (int irow = 0; irow < dgvWASTAGE.Rows.Count; irow++)
                            {
                                totalQty = totalQty + Convert.ToDouble(dgvWASTAGE.Rows[irow].Cells[5].Value);
                                TBillAmnt = TBillAmnt + Convert.ToDouble(dgvWASTAGE.Rows[irow].Cells[12].Value) + Convert.ToDouble(dgvWASTAGE.Rows[irow].Cells[15].Value);
                                totaltax = totaltax + Convert.ToDouble(dgvWASTAGE.Rows[irow].Cells[9].Value);
                            }
                            txtTQty.Text = totalQty.ToString("0.00"); txtTTax.Text = totaltax.ToString("0.00"); txtBTotal.Text = TBillAmnt.ToString("0.00");
                            dgvWASTAGE.ClearSelection();
                        }
                    }
                    // No saved record: cells are written through the grid indexer, and rowindex is
                    // used as is, as the grid index found by the scan. The column numbers match
                    // the table columns named in the bound path: 1 Item_Code, 2 Item_Description,
                    // 3 Unit, 4 Rate, 5 Quantity, 6 Amount, 7 Tax, 8 Remark, 9 Cal_Vat, 10
                    // Cal_Amt, 11 Pur_Cost, 12 Tax_Amt, 13 DiscPer, 14 DiscAmt, 15 NonTax_Amt, 16
                    // VT, 17 VT_Value, 18 ST, 19 ST_Value.
                    if (checkrec == false)
                    {
                        if (getQty.Equals(iqoh))
                        {
                            // The tax lookup chain is the same as in the saved-record arms: TaxOn
                            // first, then an optional base structure, then the structure's own
                            // row.
                            string cal = "select TaxOn from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                            da = new SqlDataAdapter(cal, con);
                            da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                            ds = new DataSet();
                            da.Fill(ds);
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                taxon = ds.Tables[0].Rows[0]["TaxOn"].ToString();
                                if (taxon == "On Tax")
                                {
                                    string xn = "select Tax_Serial_No from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                                    da = new SqlDataAdapter(xn, con);
                                    da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                                    ds = new DataSet();
                                    da.Fill(ds);
                                    // Tax_Serial_No links this structure to the S_No of a base
                                    // structure; "0" or an empty value means there is none.
                                    tsn = ds.Tables[0].Rows[0]["Tax_Serial_No"].ToString();
                                    if (tsn != "0" && tsn != "")
                                    {
                                        string mn = "select Status,Factor,STax,TaxOn,Cummulative_Type,Tax_Type from APOS_Tax_Structure where S_No=@S_No";
                                        da = new SqlDataAdapter(mn, con);
                                        da.SelectCommand.Parameters.AddWithValue("@S_No", tsn);
                                        ds = new DataSet();
                                        da.Fill(ds);
                                        if (ds.Tables[0].Rows.Count > 0)
                                        {
                                            taxon1 = ds.Tables[0].Rows[0]["TaxOn"].ToString();
                                            stax = ds.Tables[0].Rows[0]["STax"].ToString();
                                            cumtype = ds.Tables[0].Rows[0]["Cummulative_Type"].ToString();
                                            Structaxtype = ds.Tables[0].Rows[0]["Tax_Type"].ToString();
                                            string factor1 = ds.Tables[0].Rows[0]["Factor"].ToString();
                                            if (factor1 == "")
                                            {
                                                vat1 = 0;
                                            }
                                            else
                                            {
                                                vat1 = Convert.ToDouble(factor1);
                                            }
                                        }

                                        // The structure's own row sends its flags into stax1,
                                        // cumtype1 and Structaxtype1, TaxOnDiscount into taxod,
                                        // TaxOn into taxon and Factor into vat2.
                                        string cal1 = "select Factor,TaxOn,STax,Cummulative_Type,Tax_Type,Tax_Code,TaxOnDiscount from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                                        da = new SqlDataAdapter(cal1, con);
                                        da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                                        ds = new DataSet();
                                        con.Open();
                                        da.Fill(ds, "APOS_Tax_Structure");
                                        con.Close();
                                        if (ds.Tables["APOS_Tax_Structure"].Rows.Count > 0)
                                        {
                                            DataRow r1 = ds.Tables["APOS_Tax_Structure"].Rows[0];
                                            taxon = r1["TaxOn"].ToString();
                                            stax1 = r1["STax"].ToString();
                                            cumtype1 = r1["Cummulative_Type"].ToString();
                                            Structaxtype1 = r1["Tax_Type"].ToString();
                                            taxod = r1["TaxOnDiscount"].ToString();
                                            string factor2 = r1["Factor"].ToString();
                                            if (factor2 == "")
                                            {
                                                vat2 = 0;
                                            }
                                            else
                                            {
                                                vat2 = Convert.ToDouble(factor2);
                                            }
                                        }
                                        // The combined factor is the base factor plus the
                                        // structure's own factor, kept as text in sfact.
                                        sfact = Convert.ToString(vat1 + vat2);
                                    }
                                    else
                                    {
                                        string cal1 = "select Factor,TaxOn,STax,Cummulative_Type,Tax_Type from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                                        da = new SqlDataAdapter(cal1, con);
                                        da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                                        ds = new DataSet();
                                        con.Open();
                                        da.Fill(ds, "APOS_Tax_Structure");
                                        con.Close();
                                        if (ds.Tables["APOS_Tax_Structure"].Rows.Count > 0)
                                        {
                                            DataRow r = ds.Tables["APOS_Tax_Structure"].Rows[0];
                                            taxon = r["TaxOn"].ToString();
                                            stax = r["STax"].ToString();
                                            cumtype = r["Cummulative_Type"].ToString();
                                            Structaxtype = r["Tax_Type"].ToString();
                                            string factor = r["Factor"].ToString();
                                            if (factor == "")
                                            {
                                                sfact = "0";
                                            }
                                            else
                                            {
                                                sfact = factor;
                                            }
                                            vat1 = 0;
                                            vat2 = Convert.ToDouble(sfact);
                                        }
                                    }
                                }
                                else
                                {
                                    // Not On Tax: the structure's own Factor alone becomes sfact.
                                    string cal1 = "select Factor,TaxOn,STax,Cummulative_Type,Tax_Type from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                                    da = new SqlDataAdapter(cal1, con);
                                    da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                                    ds = new DataSet();
                                    con.Open();
                                    da.Fill(ds, "APOS_Tax_Structure");
                                    con.Close();
                                    if (ds.Tables["APOS_Tax_Structure"].Rows.Count > 0)
                                    {
                                        DataRow r = ds.Tables["APOS_Tax_Structure"].Rows[0];
                                        taxon = r["TaxOn"].ToString();
                                        stax = r["STax"].ToString();
                                        cumtype = r["Cummulative_Type"].ToString();
                                        Structaxtype = r["Tax_Type"].ToString();
                                        string factor = r["Factor"].ToString();
                                        if (factor == "")
                                        {
                                            sfact = "0";
                                        }
                                        else
                                        {
                                            sfact = factor;
                                        }
                                    }
                                    else
                                    {
                                        sfact =
                                        "0";
                                        Structaxtype = "N-NonTaxable";
                                    }
                                }
                            }
                            else
                            {
                                // Unknown tax code: the line is priced with factor 0 and treated
                                // as non-taxable.
                                sfact = "0";
                                Structaxtype = "N-NonTaxable";
                            }
                            // The inputs are parsed into the shared fields read around
                            // StaxStructure. A bad number throws here, before any cell is written.
                            getamt = Convert.ToDouble(iamt);
                            amt = Convert.ToDouble(iamt);
                            total = Convert.ToDouble(iamt);
                            quantity = Convert.ToDouble(iqoh);
                            rate1 = Convert.ToDouble(ipur);
                            vat = Convert.ToDouble(sfact);
                            if (string.IsNullOrEmpty(txtPDisc.Text.Trim()))
                            {
                                discount1 = 0;
                            }
                            else
                            {
                                discount1 = Convert.ToDouble(txtPDisc.Text.Trim());
                            }
                            // StaxStructure is called after every input field is set and before
                            // any cell is written, as in the other paths.
                            StaxStructure();
                            // The direct-cell edit paths do not write column 0, so the line keeps
                            // its serial number. No DataTable mapping is needed because the grid
                            // index is used directly.
                            dgvWASTAGE[1, rowindex].Value = icode;
                            dgvWASTAGE[2, rowindex].Value = fulldesc;
                            dgvWASTAGE[3, rowindex].Value = iuom;
                            // Same Rate rule as the second arm: under Inclusive, a non-taxable
                            // line keeps ipur and a taxable one stores calamt over the quantity,
                            // rounded to a whole number. Any other STax stores ipur.
                            if (stax == "Inclusive")
                            {
                                if (discount1 == 0)
                                {
                                    if (Structaxtype.Equals("N-NonTaxable"))
                                    {
                                        dgvWASTAGE[4, rowindex].Value = ipur;
                                    }
                                    else
                                    {
                                        dgvWASTAGE[4, rowindex].Value = Math.Round(calamt / Convert.ToDouble(iqoh));
                                    }
                                }
                                else if (Structaxtype.Equals("N-NonTaxable"))
                                {
                                    dgvWASTAGE[4, rowindex].Value = ipur;
                                }
                                else
                                {
                                    dgvWASTAGE[4, rowindex].Value = Math.Round(calamt / Convert.ToDouble(iqoh));
                                }
                            }
                            else
                            {
                                dgvWASTAGE[4, rowindex].Value = ipur;
                            }
                            // Quantity stays as the passed text; Amount and Cal_Vat are
                            // two-decimal text.
                            dgvWASTAGE[5, rowindex].Value = iqoh;
                            dgvWASTAGE[6, rowindex].Value = subvalue.ToString("0.00");
                            dgvWASTAGE[7, rowindex].Value = itax;
                            dgvWASTAGE[8, rowindex].Value = txtRemark.Text.Trim();
                            dgvWASTAGE[9, rowindex].Value = tax1.ToString("0.00");
                            if (stax == "Inclusive")
                            {
                                if (discount1 == 0)
                                {
                                    if (Structaxtype.Equals("N-NonTaxable"))
                                    {
                                        dgvWASTAGE[10, rowindex].Value = total.ToString("0.00");
                                    }
                                    else
                                    {
                                        dgvWASTAGE[10, rowindex].Value = calamt.ToString("0.00");
                                    }
                                }
                                else if (Structaxtype.Equals("N-NonTaxable"))
                                {
                                    dgvWASTAGE[10, rowindex].Value = total.ToString("0.00");
                                }
                                else
                                {
                                    dgvWASTAGE[10, rowindex].Value = calamt.ToString("0.00");
                                }
                            }
                            else
                            {
                                dgvWASTAGE[10, rowindex].Value = total.ToString("0.00");
                            }
                            dgvWASTAGE[11, rowindex].Value = ipur;
                            // Column 12 (Tax_Amt) and column 15 (NonTax_Amt) are the two cells the
                            // bill total adds. Column 15 gets nontax as a value, not as formatted
                            // text.
                            dgvWASTAGE[12, rowindex].Value = ctaxamt.ToString("0.00");
                            dgvWASTAGE[13, rowindex].Value = discount1;
                            dgvWASTAGE[14, rowindex].Value = caldiscount.ToString("0.00");
                            dgvWASTAGE[15, rowindex].Value = nontax;
                            // Columns 16 to 19 hold the factors and tax values for an On Tax
                            // structure, and "NT" with "0.00" otherwise.
                            if (taxon == "On Tax")
                            {
                                dgvWASTAGE[16, rowindex].Value = vat1;
                                dgvWASTAGE[17, rowindex].Value = tax2.ToString("0.00");
                                dgvWASTAGE[18, rowindex].Value = vat2;
                                dgvWASTAGE[19, rowindex].Value = tax3.ToString("0.00");
                            }
                            else
                            {
                                dgvWASTAGE[16, rowindex].Value = "NT";
                                dgvWASTAGE[17, rowindex].Value = "0.00";
                                dgvWASTAGE[18, rowindex].Value = "NT";
                                dgvWASTAGE[19, rowindex].Value = "0.00";
                            }

                            // The entry boxes are cleared and modrowIndex is set to -1, as in
                            // every edit path.
                            txtCode.Text = "";
                            txtIDesc.Text = "";
                            txtUnit.Text = "";
                            txtRate.Text = "";
                            numericUpDown1.Value = 1;
                            txtAmt.Text = "";
                            cmbTax.Text = "";
                            txtPDisc.Text = "";
                            modrowIndex = -1;
                            txtCode.Focus();
                            // The next serial number is the highest column 0 value plus one. This
                            // path did not change column 0, so only the existing serial numbers
                            // count.
                            int val = dgvWASTAGE.Rows.Cast<DataGridViewRow>().Max(r => Convert.ToInt32(r.Cells[0].Value)); val++; txtSNo.Text = val.ToString();
                            // The totals are recomputed over all rows after the edit.
                            totalQty = 0; TBillAmnt = 0; totaltax = 0;
                            for (int irow = 0; irow < dgvWASTAGE.Rows.Count; irow++)
                            {
                                totalQty = totalQty + Convert.ToDouble(dgvWASTAGE.Rows[irow].Cells[5].Value);
                                TBillAmnt = TBillAmnt + Convert.ToDouble(dgvWASTAGE.Rows[irow].Cells[12].Value) + Convert.ToDouble(dgvWASTAGE.Rows[irow].Cells[15].Value);
                                totaltax = totaltax + Convert.ToDouble(dgvWASTAGE.Rows[irow].Cells[9].Value);
                            }
                            txtTQty.Text = totalQty.ToString("0.00"); txtTTax.Text = totaltax.ToString("0.00"); txtBTotal.Text = TBillAmnt.ToString("0.00");
                            dgvWASTAGE.ClearSelection();
                        }
                        else
                        {
                            // Quantity differs and there is no saved record: this arm runs the
                            // same lookup, setup and direct-cell rewrite as the arm above, with
                            // the same Rate rule.
                            string cal = "select TaxOn from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                            da = new SqlDataAdapter(cal, con);
                            da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                            ds = new DataSet();
                            da.Fill(ds);
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                taxon = ds.Tables[0].Rows[0]["TaxOn"].ToString();
                                if (taxon == "On Tax")
                                {
                                    string xn = "select Tax_Serial_No from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                                    da = new SqlDataAdapter(xn, con);
                                    da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                                    ds = new DataSet();
                                    da.Fill(ds);
                                    // Tax_Serial_No comes from row 0, which the TaxOn lookup for
                                    // this code already returned.
                                    tsn = ds.Tables[0].Rows[0]["Tax_Serial_No"].ToString();
                                    if (tsn != "0" && tsn != "")
                                    {
                                        string mn = "select Status,Factor,STax,TaxOn,Cummulative_Type,Tax_Type from APOS_Tax_Structure where S_No=@S_No";
                                        da = new SqlDataAdapter(mn, con);
                                        da.SelectCommand.Parameters.AddWithValue("@S_No", tsn);
                                        ds = new DataSet();
                                        da.Fill(ds);
                                        if (ds.Tables[0].Rows.Count > 0)
                                        {
                                            // The base structure's fields feed stax and
                                            // Structaxtype, which the Rate and Cal_Amt rules below
                                            // test.
                                            taxon1 = ds.Tables[0].Rows[0]["TaxOn"].ToString();
                                            stax = ds.Tables[0].Rows[0]["STax"].ToString();
                                            cumtype = ds.Tables[0].Rows[0]["Cummulative_Type"].ToString();
                                            Structaxtype = ds.Tables[0].Rows[0]["Tax_Type"].ToString();
                                            string factor1 = ds.Tables[0].Rows[0]["Factor"].ToString();
                                            if (factor1 == "")
                                            {
                                                vat1 = 0;
                                            }
                                            else
                                            {
                                                vat1 = Convert.ToDouble(factor1);
                                            }
                                        }
                                        // The structure's own row: its Factor becomes vat2 and its
                                        // STax goes to stax1, so stax keeps the base structure's
                                        // value.
                                        string cal1 = "select Factor,TaxOn,STax,Cummulative_Type,Tax_Type,Tax_Code,TaxOnDiscount from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                                        da = new SqlDataAdapter(cal1, con);
                                        da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                                        ds = new DataSet();
                                        con.Open();
                                        da.Fill(ds, "APOS_Tax_Structure");
                                        con.Close();
                                        if (ds.Tables["APOS_Tax_Structure"].Rows.Count > 0)
                                        {
                                            DataRow r1 = ds.Tables["APOS_Tax_Structure"].Rows[0];
                                            taxon = r1["TaxOn"].ToString();
                                            stax1 = r1["STax"].ToString();
                                            cumtype1 = r1["Cummulative_Type"].ToString();
                                            Structaxtype1 = r1["Tax_Type"].ToString();
                                            taxod = r1["TaxOnDiscount"].ToString();
                                            string factor2 = r1["Factor"].ToString();
                                            if (factor2 == "")
                                            {
                                                vat2 = 0;
                                            }
                                            else
                                            {
                                                vat2 = Convert.ToDouble(factor2);
                                            }
                                        }
                                        // Example: vat1 0.5 and vat2 12 give sfact "12.5".
                                        sfact = Convert.ToString(vat1 + vat2);
                                    }
                                    else
                                    {
                                        string cal1 = "select Factor,TaxOn,STax,Cummulative_Type,Tax_Type from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                                        da = new SqlDataAdapter(cal1, con);
                                        da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                                        ds = new DataSet();
                                        con.Open();
                                        da.Fill(ds, "APOS_Tax_Structure");
                                        con.Close();
                                        if (ds.Tables["APOS_Tax_Structure"].Rows.Count > 0)
                                        {
                                            DataRow r = ds.Tables["APOS_Tax_Structure"].Rows[0];
                                            taxon = r["TaxOn"].ToString();
                                            stax = r["STax"].ToString();
                                            cumtype = r["Cummulative_Type"].ToString();
                                            Structaxtype = r["Tax_Type"].ToString();
                                            string factor = r["Factor"].ToString();
                                            if (factor == "")
                                            {
                                                sfact = "0";
                                            }
                                            else
                                            {
                                                sfact = factor;
                                            }
                                            vat1 = 0;
                                            vat2 = Convert.ToDouble(sfact);
                                        }
                                    }
                                }
                                else
                                {
                                    // Structures that are not On Tax take their own Factor and
                                    // flags.
                                    string cal1 = "select Factor,TaxOn,STax,Cummulative_Type,Tax_Type from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                                    da = new SqlDataAdapter(cal1, con);
                                    da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                                    ds = new DataSet();
                                    con.Open();
                                    da.Fill(ds, "APOS_Tax_Structure");
                                    con.Close();
                                    if (ds.Tables["APOS_Tax_Structure"].Rows.Count > 0)
                                    {
                                        DataRow r = ds.Tables["APOS_Tax_Structure"].Rows[0];
                                        taxon = r["TaxOn"].ToString();
                                        stax = r["STax"].ToString();
                                        cumtype = r["Cummulative_Type"].ToString();
                                        Structaxtype = r["Tax_Type"].ToString();
                                        string factor = r["Factor"].ToString();
                                        if (factor == "")
                                        {
                                            sfact = "0";
                                        }
                                        else
                                        {
                                            sfact = factor;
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
                                // No row for this code: factor 0, non-taxable.
                                sfact = "0";
                                Structaxtype = "N-NonTaxable";
                            }
                            // The inputs are parsed into shared fields; a bad number stops the
                            // entry here, before any cell changes.
                            getamt = Convert.ToDouble(iamt);
                            amt = Convert.ToDouble(iamt);
                            total = Convert.ToDouble(iamt);
                            quantity = Convert.ToDouble(iqoh);
                            rate1 = Convert.ToDouble(ipur);
                            vat = Convert.ToDouble(sfact);
                            if (string.IsNullOrEmpty(txtPDisc.Text.Trim()))
                            {
                                discount1 = 0;
                            }
                            else
                            {
                                discount1 = Convert.ToDouble(txtPDisc.Text.Trim());
                            }
                            // StaxStructure must run before the writes that read calamt, subvalue
                            // and the tax fields.
                            StaxStructure();
                            // The matched grid row is rewritten column by column; column 0 keeps
                            // its serial number.
                            dgvWASTAGE[1, rowindex].Value = icode;
                            dgvWASTAGE[2, rowindex].Value = fulldesc;
                            dgvWASTAGE[3, rowindex].Value = iuom;
                            // Rate: under Inclusive, a non-taxable line keeps ipur and a taxable
                            // line stores Math.Round(calamt / quantity). For example, calamt 10
                            // over "4" gives 2.5 and stores 2, because halves round to even.
                            if (stax == "Inclusive")
                            {
                                if (discount1 == 0)
                                {
                                    if (Structaxtype.Equals("N-NonTaxable"))
                                    {
                                        dgvWASTAGE[4, rowindex].Value = ipur;
                                    }
                                    else
                                    {
                                        dgvWASTAGE[4, rowindex].Value = Math.Round(calamt / Convert.ToDouble(iqoh));
                                    }
                                }
                                else if (Structaxtype.Equals("N-NonTaxable"))
                                {
                                    dgvWASTAGE[4, rowindex].Value = ipur;
                                }
                                else
                                {
                                    dgvWASTAGE[4, rowindex].Value = Math.Round(calamt / Convert.ToDouble(iqoh));
                                }
                            }
                            else
                            {
                                dgvWASTAGE[4, rowindex].Value = ipur;
                            }
                            // Quantity stays as the passed text. Amount holds subvalue and column
                            // 9 holds tax1, both with two decimals.
                            dgvWASTAGE[5, rowindex].Value = iqoh;
                            dgvWASTAGE[6, rowindex].Value = subvalue.ToString("0.00");
                            dgvWASTAGE[7, rowindex].Value = itax;
                            dgvWASTAGE[8, rowindex].Value = txtRemark.Text.Trim();
                            dgvWASTAGE[9, rowindex].Value = tax1.ToString("0.00");
                            if (stax == "Inclusive")
                            {
                                if (discount1 == 0)
                                {
                                    if (Structaxtype.Equals("N-NonTaxable"))
                                    {
                                        dgvWASTAGE[10, rowindex].Value = total.ToString("0.00");
                                    }
                                    else
                                    {
                                        dgvWASTAGE[10, rowindex].Value = calamt.ToString("0.00");
                                    }
                                }
                                else if (Structaxtype.Equals("N-NonTaxable"))
                                {
                                    dgvWASTAGE[10, rowindex].Value = total.ToString("0.00");
                                }
                                else
                                {
                                    dgvWASTAGE[10, rowindex].Value = calamt.ToString("0.00");
                                }
                            }
                            else
                            {
                                dgvWASTAGE[10, rowindex].Value = total.ToString("0.00");
                            }
                            dgvWASTAGE[11, rowindex].Value = ipur;
                            // Tax_Amt and NonTax_Amt, in columns 12 and 15, feed the bill total
                            // below.
                            dgvWASTAGE[12, rowindex].Value = ctaxamt.ToString("0.00");
                            dgvWASTAGE[13, rowindex].Value = discount1;
                            dgvWASTAGE[14, rowindex].Value = caldiscount.ToString("0.00");
                            dgvWASTAGE[15, rowindex].Value = nontax;
                            // The VT and ST columns get factors only for On Tax structures.
                            if (taxon == "On Tax")
                            {
                                dgvWASTAGE[16, rowindex].Value = vat1;
                                dgvWASTAGE[17, rowindex].Value = tax2.ToString("0.00");
                                dgvWASTAGE[18, rowindex].Value = vat2;
                                dgvWASTAGE[19, rowindex].Value = tax3.ToString("0.00");
                            }
                            else
                            {
                                dgvWASTAGE[16, rowindex].Value = "NT";
                                dgvWASTAGE[17, rowindex].Value = "0.00";
                                dgvWASTAGE[18, rowindex].Value = "NT";
                                dgvWASTAGE[19, rowindex].Value = "0.00";
                            }

                            txtCode.Text = "";
                            txtIDesc.Text = "";
                            txtUnit.Text = "";
                            txtRate.Text = "";
                            numericUpDown1.Value = 1;
                            txtAmt.Text = "";
                            cmbTax.Text = "";
                            modrowIndex = -1;
                            txtPDisc.Text = "";
                            txtCode.Focus();
                            // The next serial number is the column 0 maximum plus one.
                            int val = dgvWASTAGE.Rows.Cast<DataGridViewRow>().Max(r => Convert.ToInt32(r.Cells[0].Value)); val++; txtSNo.Text = val.ToString();
                            // The quantity, tax and bill totals are summed again over every row.
                            totalQty = 0; TBillAmnt = 0; totaltax = 0;
                            for (int irow = 0; irow < dgvWASTAGE.Rows.Count; irow++)
                            {
                                totalQty = totalQty + Convert.ToDouble(dgvWASTAGE.Rows[irow].Cells[5].Value);
                                TBillAmnt = TBillAmnt + Convert.ToDouble(dgvWASTAGE.Rows[irow].Cells[12].Value) + Convert.ToDouble(dgvWASTAGE.Rows[irow].Cells[15].Value);
                                totaltax = totaltax + Convert.ToDouble(dgvWASTAGE.Rows[irow].Cells[9].Value);
                            }
                            txtTQty.Text = totalQty.ToString("0.00"); txtTTax.Text = totaltax.ToString("0.00"); txtBTotal.Text = TBillAmnt.ToString("0.00");
                            dgvWASTAGE.ClearSelection();
                        }
                    }
                }
                else
                {
                    // No existing line for this item: the same saved-record query decides whether
                    // the new line goes into the bound DataTable or is added as an unbound grid
                    // row.
                    con.Open();
                    bool checkrec = false;
                    string sql = "select Reference_No from APOS_Wastage where Reference_No=@Reference_No and POS_Code=@POS_Code and Session=@Session and Firm=@Firm";
                    cmd = new SqlCommand(sql, con);
                    cmd.Parameters.AddWithValue("@Reference_No", txtRefNo.Text.Trim());
                    cmd.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                    cmd.Parameters.AddWithValue("@Session", session ?? "");
                    cmd.Parameters.AddWithValue("@Firm", firm);
                    SqlDataReader dr = null;
                    // checkrec again records only whether the saved-record query returned any row.
                    dr = cmd.ExecuteReader(); checkrec = dr != null && dr.HasRows;
                    con.Close();
                    // Saved record: the new line is built as a DataRow and appended to the grid's
                    // DataTable.
                    if (checkrec == true)
                    {
                        // The tax lookup chain is as above: TaxOn, then for On Tax the base
                        // structure via Tax_Serial_No, then the structure's own row.
                        string cal = "select TaxOn from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                        da = new SqlDataAdapter(cal, con);
                        da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                        ds = new DataSet();
                        da.Fill(ds);
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            taxon = ds.Tables[0].Rows[0]["TaxOn"].ToString();
                            if (taxon == "On Tax")
                            {
                                string xn = "select Tax_Serial_No from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                                da = new SqlDataAdapter(xn, con);
                                da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                                ds = new DataSet();
                                da.Fill(ds);
                                // Row 0 exists because the TaxOn lookup found this code.
                                tsn = ds.Tables[0].Rows[0]["Tax_Serial_No"].ToString();
                                if (tsn != "0" && tsn != "")
                                {
                                    string mn = "select Status,Factor,STax,TaxOn,Cummulative_Type,Tax_Type from APOS_Tax_Structure where S_No=@S_No";
                                    da = new SqlDataAdapter(mn, con);
                                    da.SelectCommand.Parameters.AddWithValue("@S_No", tsn);
                                    ds = new DataSet();
                                    da.Fill(ds);
                                    if (ds.Tables[0].Rows.Count > 0)
                                    {
                                        // The base structure's flags become stax, cumtype and
                                        // Structaxtype for the rules below.
                                        taxon1 = ds.Tables[0].Rows[0]["TaxOn"].ToString();
                                        stax = ds.Tables[0].Rows[0]["STax"].ToString();
                                        cumtype = ds.Tables[0].Rows[0]["Cummulative_Type"].ToString();
                                        Structaxtype = ds.Tables[0].Rows[0]["Tax_Type"].ToString();
                                        string factor1 = ds.Tables[0].Rows[0]["Factor"].ToString();
                                        if (factor1 == "")
                                        {
                                            vat1 = 0;
                                        }
                                        else
                                        {
                                            vat1 = Convert.ToDouble(factor1);
                                        }
                                    }

                                    // The structure's own values go to stax1, cumtype1,
                                    // Structaxtype1, taxod and vat2, leaving the base flags in
                                    // place.
                                    string cal1 = "select Factor,TaxOn,STax,Cummulative_Type,Tax_Type,Tax_Code,TaxOnDiscount from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                                    da = new SqlDataAdapter(cal1, con);
                                    da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                                    ds = new DataSet();
                                    con.Open();
                                    da.Fill(ds, "APOS_Tax_Structure");
                                    con.Close();
                                    if (ds.Tables["APOS_Tax_Structure"].Rows.Count > 0)
                                    {
                                        DataRow r1 = ds.Tables["APOS_Tax_Structure"].Rows[0];
                                        taxon = r1["TaxOn"].ToString();
                                        stax1 = r1["STax"].ToString();
                                        cumtype1 = r1["Cummulative_Type"].ToString();
                                        Structaxtype1 = r1["Tax_Type"].ToString();
                                        taxod = r1["TaxOnDiscount"].ToString();
                                        string factor2 = r1["Factor"].ToString();
                                        if (factor2 == "")
                                        {
                                            vat2 = 0;
                                        }
                                        else
                                        {
                                            vat2 = Convert.ToDouble(factor2);
                                        }
                                    }
                                    // sfact holds vat1 + vat2 as text.
                                    sfact = Convert.ToString(vat1 + vat2);
                                }
                                else
                                {
                                    string cal1 = "select Factor,TaxOn,STax,Cummulative_Type,Tax_Type from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                                    da = new SqlDataAdapter(cal1, con);
                                    da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                                    ds = new DataSet();
                                    con.Open();
                                    da.Fill(ds, "APOS_Tax_Structure");
                                    con.Close();
                                    if (ds.Tables["APOS_Tax_Structure"].Rows.Count > 0)
                                    {
                                        DataRow r = ds.Tables["APOS_Tax_Structure"].Rows[0];
                                        taxon = r["TaxOn"].ToString();
                                        stax = r["STax"].ToString();
                                        cumtype = r["Cummulative_Type"].ToString();
                                        Structaxtype = r["Tax_Type"].ToString();
                                        string factor = r["Factor"].ToString();
                                        if (factor == "")
                                        {
                                            sfact = "0";
                                        }
                                        else
                                        {
                                            sfact = factor;
                                        }
                                        vat1 = 0;
                                        vat2 = Convert.ToDouble(sfact);
                                    }
                                }
                            }
                            else
                            {
                                // Not On Tax: the structure's own Factor, or "0" when that is
                                // empty.
                                string cal1 = "select Factor,TaxOn,STax,Cummulative_Type,Tax_Type from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                                da = new SqlDataAdapter(cal1, con);
                                da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                                ds = new DataSet();
                                con.Open();
                                da.Fill(ds, "APOS_Tax_Structure");
                                con.Close();
                                if (ds.Tables["APOS_Tax_Structure"].Rows.Count > 0)
                                {
                                    DataRow r = ds.Tables["APOS_Tax_Structure"].Rows[0];
                                    taxon = r["TaxOn"].ToString();
                                    stax = r["STax"].ToString();
                                    cumtype = r["Cummulative_Type"].ToString();
                                    Structaxtype = r["Tax_Type"].ToString();
                                    string factor = r["Factor"].ToString();
                                    if (factor == "")
                                    {
                                        sfact = "0";
                                    }
                                    else
                                    {
                                        sfact = factor;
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
                            // Unknown code: factor 0, non-taxable.
                            sfact = "0";
                            Structaxtype = "N-NonTaxable";
                        }
                        // Parsing happens before NewRow, so a bad number leaves the table
                        // untouched.
                        getamt = Convert.ToDouble(iamt);
                        amt = Convert.ToDouble(iamt);
                        total = Convert.ToDouble(iamt);
                        quantity = Convert.ToDouble(iqoh);
                        rate1 = Convert.ToDouble(ipur);
                        vat = Convert.ToDouble(sfact);
                        if (string.IsNullOrEmpty(txtPDisc.Text.Trim()))
                        {
                            discount1 = 0;
                        }
                        else
                        {
                            discount1 = Convert.ToDouble(txtPDisc.Text.Trim());
                        }

                        // The DataRow below is filled from calamt, subvalue and the tax fields,
                        // which are read only after this call.
                        StaxStructure();
                        // NewRow gives a detached row with this table's columns. The row joins the
                        // table only at table.Rows.Add, so a failure while filling it leaves the
                        // table unchanged.
                        DataTable table = dgvWASTAGE.DataSource as DataTable;
                        DataRow row1 = table.NewRow();
                        // For a fresh line, only the append paths take S_No from txtSNo; that
                        // value is the number proposed after the previous entry.
                        row1["S_No"] = txtSNo.Text.Trim();
                        row1["Item_Code"] = icode;
                        row1["Item_Description"] = fulldesc;
                        row1["Unit"] = iuom;
                        // Same Rate rule as the later arms: under Inclusive, ipur for a
                        // non-taxable line, and calamt over the quantity rounded to a whole number
                        // for a taxable one.
                        if (stax == "Inclusive")
                        {
                            if (discount1 == 0)
                            {
                                if (Structaxtype.Equals("N-NonTaxable"))
                                {
                                    row1["Rate"] = ipur;
                                }
                                else
                                {
                                    row1["Rate"] = Math.Round(calamt / Convert.ToDouble(iqoh));
                                }
                            }
                            else if (Structaxtype.Equals("N-NonTaxable"))
                            {
                                row1["Rate"] = ipur;
                            }
                            else
                            {
                                row1["Rate"] = Math.Round(calamt / Convert.ToDouble(iqoh));
                            }
                        }
                        else
                        {
                            row1["Rate"] = ipur;
                        }
                        // Quantity keeps the passed text; Amount and Cal_Vat are two-decimal text.
                        row1["Quantity"] = iqoh;
                        row1["Amount"] = subvalue.ToString("0.00");
                        row1["Tax"] = itax;
                        row1["Remark"] = txtRemark.Text.Trim();
                        row1["Cal_Vat"] = tax1.ToString("0.00");
                        // Cal_Amt is calamt for a taxable Inclusive line and total otherwise.
                        if (stax == "Inclusive")
                        {
                            if (discount1 == 0)
                            {
                                if (Structaxtype.Equals("N-NonTaxable"))
                                {
                                    row1["Cal_Amt"] = total.ToString("0.00");
                                }
                                else
                                {
                                    row1["Cal_Amt"] = calamt.ToString("0.00");
                                }
                            }
                            else if (Structaxtype.Equals("N-NonTaxable"))
                            {
                                row1["Cal_Amt"] = total.ToString("0.00");
                            }
                            else
                            {
                                row1["Cal_Amt"] = calamt.ToString("0.00");
                            }
                        }
                        else
                        {
                            row1["Cal_Amt"] = total.ToString("0.00");
                        }
                        row1["Pur_Cost"] = ipur;
                        row1["Tax_Amt"] = ctaxamt.ToString("0.00");
                        row1["DiscPer"] = discount1;
                        row1["DiscAmt"] = caldiscount.ToString("0.00");
                        row1["NonTax_Amt"] = nontax;
                        // VT and ST get vat1 and vat2 only for On Tax structures, and "NT"
                        // otherwise.
                        if (taxon == "On Tax")
                        {
                            row1["VT"] = vat1;
                            row1["VT_Value"] = tax2.ToString("0.00");
                            row1["ST"] = vat2;
                            row1["ST_Value"] = tax3.ToString("0.00");
                        }
                        else
                        {
                            row1["VT"] = "NT";
                            row1["VT_Value"] = "0.00";
                            row1["ST"] = "NT";
                            row1["ST_Value"] = "0.00";
                        }
                        // Adding the row to the bound table is what makes the new line appear in
                        // dgvWASTAGE. This must happen before the serial number and totals below,
                        // which read the grid rows.
                        table.Rows.Add(row1);
                        // The entry boxes are reset; unlike the edit paths, this one leaves
                        // modrowIndex as it is.
                        txtCode.Text = "";
                        txtIDesc.Text = "";
                        txtUnit.Text = "";
                        txtRate.Text = "";
                        numericUpDown1.Value = 1;
                        txtAmt.Text = "";
                        cmbTax.Text = "";
                        txtPDisc.Text = "";
                        txtCode.Focus();
                        // With the added line in the grid, Max has at least one value to compare,
                        // and the result is one more than the highest serial number.
                        int val = dgvWASTAGE.Rows.Cast<DataGridViewRow>().Max(r => Convert.ToInt32(r.Cells[0].Value)); val++; txtSNo.Text = val.ToString();
                        // The totals are summed over every row, now including the added line.
                        totalQty = 0; TBillAmnt = 0; totaltax = 0;
                        for (int irow = 0; irow < dgvWASTAGE.Rows.Count; irow++)
                        {
                            totalQty = totalQty + Convert.ToDouble(dgvWASTAGE.Rows[irow].Cells[5].Value);
                            TBillAmnt = TBillAmnt + Convert.ToDouble(dgvWASTAGE.Rows[irow].Cells[12].Value) + Convert.ToDouble(dgvWASTAGE.Rows[irow].Cells[15].Value);
                            totaltax = totaltax + Convert.ToDouble(dgvWASTAGE.Rows[irow].Cells[9].Value);
                        }
                        txtTQty.Text = totalQty.ToString("0.00"); txtTTax.Text = totaltax.ToString("0.00"); txtBTotal.Text = TBillAmnt.ToString("0.00");
                        dgvWASTAGE.ClearSelection();
                    }
                    // No saved record: a new unbound grid row is added and filled cell by cell.
                    if (checkrec == false)
                    {
                        // Same tax lookup chain as the other paths.
                        string cal = "select TaxOn from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                        da = new SqlDataAdapter(cal, con);
                        da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                        ds = new DataSet();
                        da.Fill(ds);
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            taxon = ds.Tables[0].Rows[0]["TaxOn"].ToString();
                            if (taxon == "On Tax")
                            {
                                string xn = "select Tax_Serial_No from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                                da = new SqlDataAdapter(xn, con);
                                da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                                ds = new DataSet();
                                da.Fill(ds);
                                // Tax_Serial_No of this code, read from the row the TaxOn lookup
                                // already found.
                                tsn = ds.Tables[0].Rows[0]["Tax_Serial_No"].ToString();
                                if (tsn != "0" && tsn != "")
                                {
                                    string mn = "select Status,Factor,STax,TaxOn,Cummulative_Type,Tax_Type from APOS_Tax_Structure where S_No=@S_No";
                                    da = new SqlDataAdapter(mn, con);
                                    da.SelectCommand.Parameters.AddWithValue("@S_No", tsn);
                                    ds = new DataSet();
                                    da.Fill(ds);
                                    if (ds.Tables[0].Rows.Count > 0)
                                    {
                                        taxon1 = ds.Tables[0].Rows[0]["TaxOn"].ToString();
                                        stax = ds.Tables[0].Rows[0]["STax"].ToString();
                                        cumtype = ds.Tables[0].Rows[0]["Cummulative_Type"].ToString();
                                        Structaxtype = ds.Tables[0].Rows[0]["Tax_Type"].ToString();
                                        string factor1 = ds.Tables[0].Rows[0]["Factor"].ToString();
                                        if (factor1 == "")
                                        {
                                            vat1 = 0;
                                        }
                                        else
                                        {
                                            vat1 = Convert.ToDouble(factor1);
                                        }
                                    }

                                    // The structure's own row sends its factor into vat2 and its
                                    // flags into stax1, cumtype1, Structaxtype1 and taxod.
                                    string cal1 = "select Factor,TaxOn,STax,Cummulative_Type,Tax_Type,Tax_Code,TaxOnDiscount from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                                    da = new SqlDataAdapter(cal1, con);
                                    da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                                    ds = new DataSet();
                                    con.Open();
                                    da.Fill(ds, "APOS_Tax_Structure");
                                    con.Close();
                                    if (ds.Tables["APOS_Tax_Structure"].Rows.Count > 0)
                                    {
                                        DataRow r1 = ds.Tables["APOS_Tax_Structure"].Rows[0];
                                        taxon = r1["TaxOn"].ToString();
                                        stax1 = r1["STax"].ToString();
                                        cumtype1 = r1["Cummulative_Type"].ToString();
                                        Structaxtype1 = r1["Tax_Type"].ToString();
                                        taxod = r1["TaxOnDiscount"].ToString();
                                        string factor2 = r1["Factor"].ToString();
                                        if (factor2 == "")
                                        {
                                            vat2 = 0;
                                        }
                                        else
                                        {
                                            vat2 = Convert.ToDouble(factor2);
                                        }
                                    }
                                    // Combined factor of the base and own structures.
                                    sfact = Convert.ToString(vat1 + vat2);
                                }
                                else
                                {
                                    string cal1 = "select Factor,TaxOn,STax,Cummulative_Type,Tax_Type from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                                    da = new SqlDataAdapter(cal1, con);
                                    da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                                    ds = new DataSet();
                                    con.Open();
                                    da.Fill(ds, "APOS_Tax_Structure");
                                    con.Close();
                                    if (ds.Tables["APOS_Tax_Structure"].Rows.Count > 0)
                                    {
                                        DataRow r = ds.Tables["APOS_Tax_Structure"].Rows[0];
                                        taxon = r["TaxOn"].ToString();
                                        stax = r["STax"].ToString();
                                        cumtype = r["Cummulative_Type"].ToString();
                                        Structaxtype = r["Tax_Type"].ToString();
                                        string factor = r["Factor"].ToString();
                                        if (factor == "")
                                        {
                                            sfact = "0";
                                        }
                                        else
                                        {
                                            sfact = factor;
                                        }
                                        vat1 = 0;
                                        vat2 = Convert.ToDouble(sfact);
                                    }
                                }
                            }
                            else
                            {
                                // Single-structure case for a TaxOn other than On Tax.
                                string cal1 = "select Factor,TaxOn,STax,Cummulative_Type,Tax_Type from APOS_Tax_Structure where Tax_Structure_Code=@Tax_Structure_Code";
                                da = new SqlDataAdapter(cal1, con);
                                da.SelectCommand.Parameters.AddWithValue("@Tax_Structure_Code", itax ?? "");
                                ds = new DataSet();
                                con.Open();
                                da.Fill(ds, "APOS_Tax_Structure");
                                con.Close();
                                if (ds.Tables["APOS_Tax_Structure"].Rows.Count > 0)
                                {
                                    DataRow r = ds.Tables["APOS_Tax_Structure"].Rows[0];
                                    taxon = r["TaxOn"].ToString();
                                    stax = r["STax"].ToString();
                                    cumtype = r["Cummulative_Type"].ToString();
                                    Structaxtype = r["Tax_Type"].ToString();
                                    string factor = r["Factor"].ToString();
                                    if (factor == "")
                                    {
                                        sfact = "0";
                                    }
                                    else
                                    {
                                        sfact = factor;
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
                            // Unknown code: zero factor, non-taxable.
                            sfact = "0";
                            Structaxtype = "N-NonTaxable";
                        }
                        // The inputs are parsed before the grid row is added, so a bad number adds
                        // nothing.
                        getamt = Convert.ToDouble(iamt);
                        amt = Convert.ToDouble(iamt);
                        total = Convert.ToDouble(iamt);
                        quantity = Convert.ToDouble(iqoh);
                        rate1 = Convert.ToDouble(ipur);
                        vat = Convert.ToDouble(sfact);
                        if (string.IsNullOrEmpty(txtPDisc.Text.Trim()))
                        {
                            discount1 = 0;
                        }
                        else
                        {
                            discount1 = Convert.ToDouble(txtPDisc.Text.Trim());
                        }
                        // StaxStructure runs before Rows.Add and the cell writes.
                        StaxStructure();
                        Row = 0;
                        // Rows.Add on a data-bound DataGridView throws InvalidOperationException,
                        // so this path relies on the grid being unbound whenever no saved record
                        // exists.
                        dgvWASTAGE.Rows.Add();
                        // The added row is taken to be the last one in the grid, and Row keeps
                        // that index for every cell write below.
                        Row = dgvWASTAGE.Rows.Count - 1;
                        // Column 0 gets the serial number from txtSNo, as in the bound append
                        // path.
                        dgvWASTAGE[0, Row].Value = txtSNo.Text.Trim();
                        dgvWASTAGE[1, Row].Value = icode;
                        dgvWASTAGE[2, Row].Value = fulldesc;
                        dgvWASTAGE[3, Row].Value = iuom;
                        // Rate under an Inclusive structure: ipur for a non-taxable line,
                        // otherwise calamt divided by the quantity and rounded to a whole number.
                        // Any other STax stores ipur.
                        if (stax == "Inclusive")
                        {
                            if (discount1 == 0)
                            {
                                if (Structaxtype.Equals("N-NonTaxable"))
                                {
                                    dgvWASTAGE[4, Row].Value = ipur;
                                }
                                else
                                {
                                    dgvWASTAGE[4, Row].Value = Math.Round(calamt / Convert.ToDouble(iqoh));
                                }
                            }
                            else if (Structaxtype.Equals("N-NonTaxable"))
                            {
                                dgvWASTAGE[4, Row].Value = ipur;
                            }
                            else
                            {
                                dgvWASTAGE[4, Row].Value = Math.Round(calamt / Convert.ToDouble(iqoh));
                            }
                        }
                        else
                        {
                            dgvWASTAGE[4, Row].Value = ipur;
                        }
                        // Quantity keeps the passed text; Amount and Cal_Vat are two-decimal text.
                        dgvWASTAGE[5, Row].Value = iqoh;
                        dgvWASTAGE[6, Row].Value = subvalue.ToString("0.00");
                        dgvWASTAGE[7, Row].Value = itax;
                        dgvWASTAGE[8, Row].Value = txtRemark.Text.Trim();
                        dgvWASTAGE[9, Row].Value = tax1.ToString("0.00");
                        if (stax == "Inclusive")
                        {
                            if (discount1 == 0)
                            {
                                if (Structaxtype.Equals("N-NonTaxable"))
                                {
                                    dgvWASTAGE[10, Row].Value = total.ToString("0.00");
                                }
                                else
                                {
                                    dgvWASTAGE[10, Row].Value = calamt.ToString("0.00");
                                }
                            }
                            else if (Structaxtype.Equals("N-NonTaxable"))
                            {
                                dgvWASTAGE[10, Row].Value = total.ToString("0.00");
                            }
                            else
                            {
                                dgvWASTAGE[10, Row].Value = calamt.ToString("0.00");
                            }
                        }
                        else
                        {
                            dgvWASTAGE[10, Row].Value = total.ToString("0.00");
                        }
                        dgvWASTAGE[11, Row].Value = ipur;
                        // Columns 12 and 15 feed the bill total below.
                        dgvWASTAGE[12, Row].Value = ctaxamt.ToString("0.00");
                        dgvWASTAGE[13, Row].Value = discount1;
                        dgvWASTAGE[14, Row].Value = caldiscount.ToString("0.00");
                        dgvWASTAGE[15, Row].Value = nontax;
                        // Factors and tax values go into columns 16 to 19 only for On Tax.
                        if (taxon == "On Tax")
                        {
                            dgvWASTAGE[16, Row].Value = vat1;
                            dgvWASTAGE[17, Row].Value = tax2.ToString("0.00");
                            dgvWASTAGE[18, Row].Value = vat2;
                            dgvWASTAGE[19, Row].Value = tax3.ToString("0.00");
                        }
                        else
                        {
                            dgvWASTAGE[16, Row].Value = "NT";
                            dgvWASTAGE[17, Row].Value = "0.00";
                            dgvWASTAGE[18, Row].Value = "NT";
                            dgvWASTAGE[19, Row].Value = "0.00";
                        }

                        // The entry boxes are reset; this append path leaves modrowIndex
                        // unchanged.
                        txtCode.Text = "";
                        txtIDesc.Text = "";
                        txtUnit.Text = "";
                        txtRate.Text = "";
                        numericUpDown1.Value = 1;
                        txtAmt.Text = "";
                        cmbTax.Text = "";
                        txtPDisc.Text = "";
                        txtCode.Focus();
                        // At least one row exists after Rows.Add, so Max has values to compare;
                        // the next serial number is that maximum plus one.
                        int val = dgvWASTAGE.Rows.Cast<DataGridViewRow>().Max(r => Convert.ToInt32(r.Cells[0].Value)); val++; txtSNo.Text = val.ToString();
                        // The totals are rebuilt over all rows, including the new one.
                        totalQty = 0; TBillAmnt = 0; totaltax = 0;
                        for (int irow = 0; irow < dgvWASTAGE.Rows.Count; irow++)
                        {
                            totalQty = totalQty + Convert.ToDouble(dgvWASTAGE.Rows[irow].Cells[5].Value);
                            TBillAmnt = TBillAmnt + Convert.ToDouble(dgvWASTAGE.Rows[irow].Cells[12].Value) + Convert.ToDouble(dgvWASTAGE.Rows[irow].Cells[15].Value);
                            totaltax = totaltax + Convert.ToDouble(dgvWASTAGE.Rows[irow].Cells[9].Value);
                        }
                        txtTQty.Text = totalQty.ToString("0.00"); txtTTax.Text = totaltax.ToString("0.00"); txtBTotal.Text = TBillAmnt.ToString("0.00");
                        dgvWASTAGE.ClearSelection();
                    }
                }
            }
            catch (SqlException ex)
            {
                // Any failure ends the entry and is shown in a message. Cells written before the
                // failure stay as written, and the input boxes keep their text.
                MessageBox.Show(ex.Message);
            }
            catch (Exception ex)
            {
                // All other exceptions end up here. These include FormatException from the numeric
                // conversions and NullReferenceException from a null grid cell or a DataSource
                // that is not a DataTable. They also include InvalidCastException from a
                // DataBoundItem that is not a DataRowView, and InvalidOperationException from
                // Rows.Add on a bound grid or from opening a connection that is already open.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // This runs on every exit, so a connection left open by an exception between an
                // explicit Open and its Close is released. Closing an already closed SqlConnection
                // does nothing, so the normal path is unaffected.
                con.Close();
            }
        }
    }
}
