/*
 * Refreshes the help grid on the ListofUser lookup form from SQL Server whenever the search box
 * text is handled. The form's caption (Text) picks which table is searched: customers, items,
 * categories, settlement modes, units, suppliers, employees or reference numbers of stored
 * transactions. The radio buttons pick the column that the trimmed search text is matched against
 * as a substring. The form fields con, da, cmd and dt are overwritten by each query, and the
 * values pos, session, firm, dbtype and searchcustid narrow some of the searches. Errors from the
 * database are caught inside the handler, and the connection is closed at the end of every call.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace POS
{
    public partial class ListofUser : Form
    {
        /// <summary>
        /// Runs one query per call and rebinds dgvHELP to a new DataTable. Each caption block below
        /// is a separate if rather than an else-if, so every block's caption list is tested in
        /// turn. A caption that appears in none of the lists runs no query and leaves the grid as
        /// it was.
        /// </summary>
        private void txtSearch_TextChanged(object sender, System.EventArgs e)
        {
            // The try covers every query so that a database or binding error is caught in this
            // handler. The finally below closes the connection whichever path is taken.
            try
            {
                // Customer lookups for billing, ledger and report screens. These show only rows
                // whose Cust_Status equals "Active", and show code and name but never the
                // identifier column.
                if (Text == "Order Booking" || Text == "Customer Code for Bill Modify" || Text == "Customer Code for Bill Operation" || Text == "Customer Code for Bill Cancellation" || Text == "Customer Code help for Undo Bill" || Text == "From Customer Help" || Text == "To Customer Help" || Text == "Customer Ledger Help" || Text == "Cust Code Help For GC" || Text == "Cust Code Help For ToGC" || Text == "From Customer Help For CPBW" || Text == "To Customer Help For CPBW" || Text == "Cust Code Help For FCUSTAMT" || Text == "Cust Code Help For TCUSTAMT")
                {
                    // Code is tested before Description, so if both radio buttons were somehow
                    // checked the code search would win. When neither is checked, the final else
                    // falls back to the code search.
                    if (rbtnCode.Checked)
                    {
                        // The pattern '%' + @Search + '%' makes this a contains match rather than
                        // a prefix match. Typing "10" matches codes such as "10", "A10" and
                        // "2100". An empty or all-blank box trims to "", giving '%%', which
                        // matches every non-null code.
                        string a = "select Cust_Code,Cust_Name from APOS_Customer where Cust_Code like '%' + @Search + '%' and Cust_Status=@Cust_Status Order By Cust_Code";
                        da = new SqlDataAdapter(a, con);
                        // Status is passed as a parameter and not written into the SQL. With
                        // AddWithValue, the string values are sent as nvarchar parameters whose
                        // types are inferred from the .NET values.
                        da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Active");
                        // Trim removes leading and trailing spaces only. A search of "  ab "
                        // becomes "ab". Characters that LIKE treats as wildcards, such as % and _,
                        // keep that meaning inside the parameter, so typing "_" matches any single
                        // character.
                        da.SelectCommand.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        dt = new DataTable();
                        // Fill opens the connection if it is closed, runs the select and adds one
                        // row per result to dt. A new DataTable is made on each call, so earlier
                        // results are never merged with the new ones.
                        da.Fill(dt);
                        // With generated columns, the grid takes its columns from dt, in the order
                        // of the select list. That is why each description query lists the
                        // searched column first.
                        dgvHELP.DataSource = dt;
                        // Binding can leave a cell selected. Clearing the selection means no row
                        // is highlighted until the user picks one.
                        dgvHELP.ClearSelection();
                    }
                    else if (rbtnDesc.Checked)
                    {
                        // Same search, but on Cust_Name and sorted by name. Name is placed first
                        // so that it becomes the grid's leading column.
                        string b = "select Cust_Name,Cust_Code from APOS_Customer where Cust_Name like '%' + @Search + '%' and Cust_Status=@Cust_Status Order By Cust_Name";
                        da = new SqlDataAdapter(b, con);
                        da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Active");
                        da.SelectCommand.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    else
                    {
                        // Fallback used when neither radio button is checked. It repeats the code
                        // search so that the grid still filters on the text typed.
                        string c = "select Cust_Code,Cust_Name from APOS_Customer where Cust_Code like '%' + @Search + '%' and Cust_Status=@Cust_Status Order By Cust_Code";
                        da = new SqlDataAdapter(c, con);
                        da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Active");
                        da.SelectCommand.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                }

                // The customer profile screen uses a wider filter than billing. It excludes only
                // rows whose status is "Delete", so inactive customers still appear. Rows with a
                // NULL Cust_Status also drop out, because a <> comparison with NULL is not true in
                // SQL.
                if (Text == "Customer Profile")
                {
                    // searchcustid is compared to the exact string "True". Values such as "true"
                    // or "TRUE" fail the test and give the two-column searches below, which leave
                    // out Cust_Identifier.
                    if (searchcustid == "True")
                    {
                        if (rbtnCode.Checked)
                        {
                            // With the identifier option on, the code search adds Cust_Identifier
                            // as a third grid column. The filter and the sort are still on
                            // Cust_Code.
                            string d = "select Cust_Code,Cust_Name,Cust_Identifier from APOS_Customer where Cust_Code like '%' + @Search + '%' and Cust_Status<>@Cust_Status Order By Cust_Code";
                            da = new SqlDataAdapter(d, con);
                            // The bound value "Delete" is the one status that is excluded here.
                            // Every other status value, including "Active", passes.
                            da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Delete");
                            da.SelectCommand.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                            dt = new DataTable();
                            da.Fill(dt);
                            dgvHELP.DataSource = dt;
                            dgvHELP.ClearSelection();
                        }
                        else if (rbtnDesc.Checked)
                        {
                            // Name search with the identifier shown. Name comes first so that it
                            // leads the grid, then code, then identifier.
                            string f = "select Cust_Name,Cust_Code,Cust_Identifier from APOS_Customer where Cust_Name like '%' + @Search + '%' and Cust_Status<>@Cust_Status Order By Cust_Name";
                            da = new SqlDataAdapter(f, con);
                            da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Delete");
                            da.SelectCommand.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                            dt = new DataTable();
                            da.Fill(dt);
                            dgvHELP.DataSource = dt;
                            dgvHELP.ClearSelection();
                        }
                        else if (rbtnCustId.Checked)
                        {
                            // The third radio button, rbtnCustId, is consulted only inside the
                            // searchcustid branches. The text is matched against Cust_Identifier,
                            // which is also the sort key, so for example "98" finds identifiers
                            // that contain 98 anywhere.
                            string h = "select Cust_Identifier,Cust_Code,Cust_Name from APOS_Customer where Cust_Identifier like '%' + @Search + '%' and Cust_Status<>@Cust_Status Order By Cust_Identifier";
                            da = new SqlDataAdapter(h, con);
                            da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Delete");
                            da.SelectCommand.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                            dt = new DataTable();
                            da.Fill(dt);
                            dgvHELP.DataSource = dt;
                            dgvHELP.ClearSelection();
                        }
                        else
                        {
                            // Fallback for the identifier-enabled case when no radio button is
                            // checked. It searches by code and still shows the identifier column.
                            string i = "select Cust_Code,Cust_Name,Cust_Identifier from APOS_Customer where Cust_Code like '%' + @Search + '%' and Cust_Status<>@Cust_Status Order By Cust_Code";
                            da = new SqlDataAdapter(i, con);
                            da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Delete");
                            da.SelectCommand.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                            dt = new DataTable();
                            da.Fill(dt);
                            dgvHELP.DataSource = dt;
                            dgvHELP.ClearSelection();
                        }
                    }
                    else if (rbtnCode.Checked)
                    {
                        // Reached when searchcustid is not "True". Even if rbtnCustId is checked,
                        // it is ignored on this path, because only the code and name tests are
                        // made.
                        string j = "select Cust_Code,Cust_Name from APOS_Customer where Cust_Code like '%' + @Search + '%' and Cust_Status<>@Cust_Status Order By Cust_Code";
                        da = new SqlDataAdapter(j, con);
                        da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Delete");
                        da.SelectCommand.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    else if (rbtnDesc.Checked)
                    {
                        // Name search without the identifier, using the same "not Delete" status
                        // rule as the other profile queries.
                        string l = "select Cust_Name,Cust_Code from APOS_Customer where Cust_Name like '%' + @Search + '%' and Cust_Status<>@Cust_Status Order By Cust_Name";
                        da = new SqlDataAdapter(l, con);
                        da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Delete");
                        da.SelectCommand.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    else
                    {
                        // Fallback without the identifier. It behaves like the code search at the
                        // top of this path.
                        string m = "select Cust_Code,Cust_Name from APOS_Customer where Cust_Code like '%' + @Search + '%' and Cust_Status<>@Cust_Status Order By Cust_Code";
                        da = new SqlDataAdapter(m, con);
                        da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Delete");
                        da.SelectCommand.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                }

                // Billing, appointment, job and AR settlement customer lookups. The optional
                // identifier column is handled as on the profile screen, but only customers whose
                // status is exactly "Active" are shown.
                if (Text == "POS Billing" || Text == "APPOINTMENT" || Text == "JOB" || Text == "Customer Code Help for AR Settlement")
                {
                    // Same exact-string test of searchcustid as the profile block. The identifier
                    // column and the rbtnCustId search are offered only when it holds "True".
                    if (searchcustid == "True")
                    {
                        if (rbtnCode.Checked)
                        {
                            // Active customers searched by code, with the identifier shown as a
                            // third column.
                            string n = "select Cust_Code,Cust_Name,Cust_Identifier from APOS_Customer where Cust_Code like '%' + @Search + '%' and Cust_Status=@Cust_Status Order By Cust_Code";
                            da = new SqlDataAdapter(n, con);
                            da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Active");
                            da.SelectCommand.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                            dt = new DataTable();
                            da.Fill(dt);
                            dgvHELP.DataSource = dt;
                            dgvHELP.ClearSelection();
                        }
                        else if (rbtnDesc.Checked)
                        {
                            string p = "select Cust_Name,Cust_Code,Cust_Identifier from APOS_Customer where Cust_Name like '%' + @Search + '%' and Cust_Status=@Cust_Status Order By Cust_Name";
                            da = new SqlDataAdapter(p, con);
                            da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Active");
                            da.SelectCommand.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                            dt = new DataTable();
                            da.Fill(dt);
                            dgvHELP.DataSource = dt;
                            dgvHELP.ClearSelection();
                        }
                        else if (rbtnCustId.Checked)
                        {
                            // Identifier search over active customers only. A customer whose
                            // status is not "Active" cannot be found this way even if the
                            // identifier matches exactly.
                            string r = "select Cust_Identifier,Cust_Code,Cust_Name from APOS_Customer where Cust_Identifier like '%' + @Search + '%' and Cust_Status=@Cust_Status Order By Cust_Identifier";
                            da = new SqlDataAdapter(r, con);
                            da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Active");
                            da.SelectCommand.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                            dt = new DataTable();
                            da.Fill(dt);
                            dgvHELP.DataSource = dt;
                            dgvHELP.ClearSelection();
                        }
                        else
                        {
                            string s = "select Cust_Code,Cust_Name,Cust_Identifier from APOS_Customer where Cust_Code like '%' + @Search + '%' and Cust_Status=@Cust_Status Order By Cust_Code";
                            da = new SqlDataAdapter(s, con);
                            da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Active");
                            da.SelectCommand.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                            dt = new DataTable();
                            da.Fill(dt);
                            dgvHELP.DataSource = dt;
                            dgvHELP.ClearSelection();
                        }
                    }
                    else if (rbtnCode.Checked)
                    {
                        // Without the identifier option, this matches the first customer block:
                        // code and name of active customers, filtered and sorted by code.
                        string x = "select Cust_Code,Cust_Name from APOS_Customer where Cust_Code like '%' + @Search + '%' and Cust_Status=@Cust_Status Order By Cust_Code";
                        da = new SqlDataAdapter(x, con);
                        da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Active");
                        da.SelectCommand.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    else if (rbtnDesc.Checked)
                    {
                        string y = "select Cust_Name,Cust_Code from APOS_Customer where Cust_Name like '%' + @Search + '%' and Cust_Status=@Cust_Status Order By Cust_Name";
                        da = new SqlDataAdapter(y, con);
                        da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Active");
                        da.SelectCommand.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    else
                    {
                        string ac = "select Cust_Code,Cust_Name from APOS_Customer where Cust_Code like '%' + @Search + '%' and Cust_Status=@Cust_Status Order By Cust_Code";
                        da = new SqlDataAdapter(ac, con);
                        da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Active");
                        da.SelectCommand.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                }

                // Item lookups for stock, purchase, transfer, report and barcode screens. These
                // read APOS_Item_Master with no POS_Code and no Active filter, so items from every
                // location and inactive items are all listed.
                if (Text == "Item Code Help" || Text == "Help on From Item Supplier Wise Code" || Text == "Help on To Item Supplier Wise Code" || Text == "Item Code Help Combo" || Text == "Help for Change Item Code" || Text == "Help for Physical Stock" || Text == "Help for MRN" || Text == "Help for Gate Entry" || Text == "Help for Wastage" || Text == "Help for Return" || Text == "Help for From Item Code" || Text == "Help for To Item Code" || Text == "Help for From Item Service Use Code" || Text == "Help for To Item Service Use Code" || Text == "Help Purchase From Item Code" || Text == "Help Purchase To Item Code" || Text == "Help RI From Item Code" || Text == "Help RI To Item Code" || Text == "Help for Bar Printing" || Text == "Help for Transfer Internal" || Text == "Help for Transfer Receipt" || Text == "Help for Transfer Issue" || Text == "Item Help for Purchase Order" || Text == "Item Help for Purchase Entry" || Text == "From Item Help for Stock Status" || Text == "To Item Help for Stock Status" || Text == "From Code Help for Quantity on Hand" || Text == "To Code Help for Quantity on Hand" || Text == "From Code Help for Stock Status" || Text == "To Code Help for Stock Status" || Text == "From Code Help for Stock Register" || Text == "To Code Help for Stock Register" || Text == "From Item Help for Item Quantity" || Text == "To Item Help for Item Quantity" || Text == "Help BH From Item Code" || Text == "Help BH To Item Code" || Text == "Help SH From Item Code Use Service" || Text == "Help SH To Item Code Use Service")
                {
                    // Code search over every item row. SqlCommand is built first and then wrapped
                    // by the adapter, which has the same effect as passing the SQL text to the
                    // adapter directly.
                    if (rbtnCode.Checked)
                    {
                        // distinct collapses rows whose code and description are both the same,
                        // for example when one item is stored once per POS_Code. An item whose
                        // description differs between rows still appears once for each
                        // description.
                        string ae = "select distinct Item_Code,Description from APOS_Item_Master where Item_Code like '%' + @Search + '%' order by Item_Code";
                        cmd = new SqlCommand(ae, con);
                        cmd.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    if (rbtnDesc.Checked)
                    {
                        // Description search, with description placed first and used for sorting.
                        // The match is a contains match on Description.
                        string af = "select distinct Description, Item_Code from APOS_Item_Master where Description like '%' + @Search + '%' order by Description";
                        cmd = new SqlCommand(af, con);
                        cmd.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    else
                    {
                        string av = "select distinct Item_Code,Description from APOS_Item_Master where Item_Code like '%' + @Search + '%' order by Item_Code";
                        cmd = new SqlCommand(av, con);
                        cmd.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                }

                // Item lookups for billing, bill modify, refund and SR screens. Unlike the item
                // block above, these show only active items ('Y') that belong to the current
                // POS_Code held in pos.
                if (Text == "Code" || Text == "Item Code" || Text == "Item Code for Bill Modify" || Text == "Item Code for Bill Refund" || Text == "SR Code")
                {
                    if (rbtnCode.Checked)
                    {
                        // Three conditions must all hold: POS_Code equals pos, Active is 'Y', and
                        // the code contains the search text. For example, with pos "P1", an active
                        // item "IT05" stored under "P2" is not returned.
                        string bh = "select Item_Code,Description from APOS_Item_Master where POS_Code=@POS_Code and Active='Y' and Item_Code like '%' + @Search + '%' order by Item_Code";

                        cmd = new SqlCommand(bh, con);
                        // pos is bound as the POS_Code value. The search therefore depends on pos
                        // being set before text is typed. A value that matches no rows gives an
                        // empty grid rather than an error.
                        cmd.Parameters.AddWithValue("@POS_Code", pos);
                        cmd.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    else if (rbtnDesc.Checked)
                    {
                        // Description search over the same active, per-location item set, sorted
                        // by description.
                        string bt = "select Description, Item_Code from APOS_Item_Master where POS_Code=@POS_Code and Active='Y' and Description like '%' + @Search + '%' order by Description";
                        cmd = new SqlCommand(bt, con);
                        cmd.Parameters.AddWithValue("@POS_Code", pos);
                        cmd.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    else
                    {
                        string bw = "select Item_Code,Description from APOS_Item_Master where POS_Code=@POS_Code and Active='Y' and Item_Code like '%' + @Search + '%' order by Item_Code";
                        cmd = new SqlCommand(bw, con);
                        cmd.Parameters.AddWithValue("@POS_Code", pos);
                        cmd.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                }

                // Category lookups read APOS_Item_Category_Master. Its code and text columns are
                // named Item_Code and Item_Description.
                if (Text == "Category" || Text == "Help on Category Code" || Text == "Help for Category Code")
                {
                    if (rbtnCode.Checked)
                    {
                        // Code search over all categories. No status or location filter is
                        // applied.
                        string by = "select Item_Code,Item_Description from APOS_Item_Category_Master where Item_Code like '%' + @Search + '%' order by Item_Code";
                        cmd = new SqlCommand(by, con);
                        cmd.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    else if (rbtnDesc.Checked)
                    {
                        // Category description search. The description column leads the grid and
                        // sets the sort order.
                        string cc = "select Item_Description,Item_Code from APOS_Item_Category_Master where Item_Description like '%' + @Search + '%' order by Item_Description";
                        cmd = new SqlCommand(cc, con);
                        cmd.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    else
                    {
                        string cg = "select Item_Code,Item_Description from APOS_Item_Category_Master where Item_Code like '%' + @Search + '%' order by Item_Code";
                        cmd = new SqlCommand(cg, con);
                        cmd.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                }

                // Settlement-mode lookup over APOS_Settlement_Master, with no further filters.
                if (Text == "Help on Settlement Mode")
                {
                    if (rbtnCode.Checked)
                    {
                        // Contains match on Settlement_Code, sorted by code.
                        string ch = "select Settlement_Code,Description from APOS_Settlement_Master where Settlement_Code like '%' + @Search + '%' order by Settlement_Code";
                        cmd = new SqlCommand(ch, con);
                        cmd.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    else if (rbtnDesc.Checked)
                    {
                        // Contains match on the settlement description, which is listed first.
                        string cx = "select Description, Settlement_Code from APOS_Settlement_Master where Description like '%' + @Search + '%' order by Description";
                        cmd = new SqlCommand(cx, con);
                        cmd.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    else
                    {
                        string cy = "select Settlement_Code,Description from APOS_Settlement_Master where Settlement_Code like '%' + @Search + '%' order by Settlement_Code";
                        cmd = new SqlCommand(cy, con);
                        cmd.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                }

                // Unit-of-measure lookup over AUTO_UOM. It pairs UOM_Code with Description.
                if (Text == "Help on UOM Code")
                {
                    if (rbtnCode.Checked)
                    {
                        // Code search over every unit row, sorted by code.
                        string db = "select UOM_Code,Description from AUTO_UOM where UOM_Code like '%' + @Search + '%' order by UOM_Code";
                        cmd = new SqlCommand(db, con);
                        cmd.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    else if (rbtnDesc.Checked)
                    {
                        // Description search over units, with Description shown first.
                        string de = "select Description, UOM_Code from AUTO_UOM where Description like '%' + @Search + '%' order by Description";
                        cmd = new SqlCommand(de, con);
                        cmd.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    else
                    {
                        string df = "select UOM_Code,Description from AUTO_UOM where UOM_Code like '%' + @Search + '%' order by UOM_Code";
                        cmd = new SqlCommand(df, con);
                        cmd.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                }

                // Supplier lookups for item master, purchase and AR settlement screens. These read
                // APOS_Supplier_Master without a status filter, so every supplier row can be
                // found.
                if (Text == "Help on Supplier Code" || Text == "Supplier Code Help for AR Settlement" || Text == "Help for Supplier" || Text == "Supplier Help for Purchase Order" || Text == "Supplier Help for Purchase Entry" || Text == "Supplier Code on Item Master")
                {
                    if (rbtnCode.Checked)
                    {
                        // Supplier code search, sorted by code.
                        string di = "select Supplier_Code,Supplier_Name from APOS_Supplier_Master where Supplier_Code like '%' + @Search + '%' order by Supplier_Code";
                        cmd = new SqlCommand(di, con);
                        cmd.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    else if (rbtnDesc.Checked)
                    {
                        // The variable name is written @do because do is a C# keyword, and the @
                        // prefix lets a keyword be used as an identifier. The query searches and
                        // sorts by Supplier_Name.
                        string @do = "select Supplier_Name,Supplier_Code from APOS_Supplier_Master where Supplier_Name like '%' + @Search + '%' order by Supplier_Name";
                        cmd = new SqlCommand(@do, con);
                        cmd.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    else
                    {
                        string dr = "select Supplier_Code,Supplier_Name from APOS_Supplier_Master where Supplier_Code like '%' + @Search + '%' order by Supplier_Code";
                        cmd = new SqlCommand(dr, con);
                        cmd.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                }

                // The party ledger lookup lists customers from settlement records in
                // APOS_AR_CustSettlement rather than from the customer master. Only customers that
                // have at least one settlement row can appear.
                if (Text == "PARTY LEDGER HELP")
                {
                    if (rbtnCode.Checked)
                    {
                        // distinct turns many settlement rows per customer into one grid row. If
                        // the same code is stored with two different names, it shows twice.
                        string dw = "select distinct Cust_Code,Cust_Name from APOS_AR_CustSettlement where Cust_Code like '%' + @Search + '%' Order By Cust_Code";
                        da = new SqlDataAdapter(dw, con);
                        da.SelectCommand.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    else if (rbtnDesc.Checked)
                    {
                        // Name search over the same settlement-derived customer list, sorted by
                        // name.
                        string ed = "select distinct Cust_Name,Cust_Code from APOS_AR_CustSettlement where Cust_Name like '%' + @Search + '%' Order By Cust_Name";
                        da = new SqlDataAdapter(ed, con);
                        da.SelectCommand.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    else
                    {
                        string fm = "select distinct Cust_Code,Cust_Name from APOS_AR_CustSettlement where Cust_Code like '%' + @Search + '%' Order By Cust_Code";
                        da = new SqlDataAdapter(fm, con);
                        da.SelectCommand.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                }

                // Lists completed day-book entries for the current POS, day-book type, session and
                // firm. pos, dbtype, session and firm must all match a row for it to appear.
                if (Text == "Help for Reference No")
                {
                    if (rbtnCode.Checked)
                    {
                        // Status is fixed to 'Completed' inside the SQL. Reference_No is the
                        // searched and sorted column.
                        string gc = "select Reference_No, DayBook_Type from APOS_DayBook_Management where Status='Completed' and POS_Code=@POS_Code and DayBook_Type=@DayBook_Type and Session=@Session and Firm=@Firm and Reference_No like '%' + @Search + '%' order by Reference_No";
                        cmd = new SqlCommand(gc, con);
                        cmd.Parameters.AddWithValue("@POS_Code", pos);
                        // dbtype pins every result to one DayBook_Type. For example, with dbtype
                        // "Sales" every row shown has DayBook_Type "Sales".
                        cmd.Parameters.AddWithValue("@DayBook_Type", dbtype);
                        cmd.Parameters.AddWithValue("@Session", session);
                        cmd.Parameters.AddWithValue("@Firm", firm);
                        cmd.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    else if (rbtnDesc.Checked)
                    {
                        // The description option searches DayBook_Type even though the type is
                        // already fixed to @DayBook_Type. Rows appear only if the search text is
                        // part of that one type value: with dbtype "Sales", typing "al" lists all
                        // matching references and typing "xyz" gives an empty grid.
                        string gm = "select DayBook_Type, Reference_No from APOS_DayBook_Management where Status='Completed' and POS_Code=@POS_Code and DayBook_Type=@DayBook_Type and Session=@Session and Firm=@Firm and  DayBook_Type like '%' + @Search + '%' order by DayBook_Type";
                        cmd = new SqlCommand(gm, con);
                        cmd.Parameters.AddWithValue("@POS_Code", pos);
                        cmd.Parameters.AddWithValue("@DayBook_Type", dbtype);
                        cmd.Parameters.AddWithValue("@Session", session);
                        cmd.Parameters.AddWithValue("@Firm", firm);
                        cmd.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    else
                    {
                        string hd = "select Reference_No, DayBook_Type from APOS_DayBook_Management where Status='Completed' and POS_Code=@POS_Code and DayBook_Type=@DayBook_Type and Session=@Session and Firm=@Firm and Reference_No like '%' + @Search + '%' order by Reference_No";
                        cmd = new SqlCommand(hd, con);
                        cmd.Parameters.AddWithValue("@POS_Code", pos);
                        cmd.Parameters.AddWithValue("@DayBook_Type", dbtype);
                        cmd.Parameters.AddWithValue("@Session", session);
                        cmd.Parameters.AddWithValue("@Firm", firm);
                        cmd.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                }

                // Employee master lookup over AUTO_Employee. Only rows whose Status equals
                // "Active" are shown, and that value is sent as a parameter.
                if (Text == "Help for Employee Master")
                {
                    if (rbtnCode.Checked)
                    {
                        // Employee id search, sorted by id.
                        string hr = "select Employee_Id, Employee_Name from AUTO_Employee where Status=@Status and Employee_Id like '%' + @Search + '%' order by Employee_Id";
                        da = new SqlDataAdapter(hr, con);
                        da.SelectCommand.Parameters.AddWithValue("@Status", "Active");
                        da.SelectCommand.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    else if (rbtnDesc.Checked)
                    {
                        // Name is matched and shown first, but the rows are sorted by Employee_Id
                        // rather than by name, so the grid's leading column is not in alphabetical
                        // order.
                        string ic = "select Employee_Name, Employee_Id from AUTO_Employee where Status=@Status and Employee_Name like '%' + @Search + '%' order by Employee_Id";
                        da = new SqlDataAdapter(ic, con);
                        da.SelectCommand.Parameters.AddWithValue("@Status", "Active");
                        da.SelectCommand.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    else
                    {
                        string id = "select Employee_Id, Employee_Name from AUTO_Employee where Status=@Status and Employee_Id like '%' + @Search + '%' order by Employee_Id";
                        da = new SqlDataAdapter(id, con);
                        da.SelectCommand.Parameters.AddWithValue("@Status", "Active");
                        da.SelectCommand.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                }

                // Employee lookups for ledger, salary, attendance, job-service, purchase and
                // transfer screens. The result is the same as the employee master block, but the
                // 'Active' status is written into the SQL text instead of being bound.
                if (Text == "Help for Employee" || Text == "Employee Id help for EmpISLedger" || Text == "Employee Id help for From EmpSalary" || Text == "Employee Id help for To EmpSalary" || Text == "Employee Id help for From EmpAtt" || Text == "Employee Id help for To EmpAtt" || Text == "Employee Id help for From EmpJobService" || Text == "Employee Id help for To EmpJobService" || Text == "Employee Id help for EmpAtt" || Text == "Employee Help for Purchase Order" || Text == "Employee Help for Purchase Entry" || Text == "Received Help for Transfer Internal")
                {
                    if (rbtnCode.Checked)
                    {
                        // Id search over active employees, sorted by id.
                        string ig = "select Employee_Id, Employee_Name from AUTO_Employee where Employee_Id like '%' + @Search + '%' and Status='Active' order by Employee_Id";
                        cmd = new SqlCommand(ig, con);
                        cmd.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    else if (rbtnDesc.Checked)
                    {
                        // @in escapes the C# keyword in. As in the master block, the search is on
                        // name and the sort is by Employee_Id.
                        string @in = "select Employee_Name, Employee_Id from AUTO_Employee where Employee_Name like '%' + @Search + '%' and Status='Active' order by Employee_Id";
                        cmd = new SqlCommand(@in, con);
                        cmd.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    else
                    {
                        string id = "select Employee_Id, Employee_Name from AUTO_Employee where Employee_Id like '%' + @Search + '%' and Status='Active' order by Employee_Id";
                        cmd = new SqlCommand(id, con);
                        cmd.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                }

                // Lists transfer issues from the current location in the current session and firm,
                // skipping rows whose TISTATUS is 'Cancelled'.
                if (Text == "Help Ref No for Transfer Issue")
                {
                    if (rbtnCode.Checked)
                    {
                        // The shown Reference_No is one comma-joined string. For example,
                        // reference "TI5", Turn_UOM "KG" and Remark "urgent" give "TI5,KG,urgent".
                        // The filter still uses the raw reference column. If any of the three
                        // parts is NULL, the joined value is NULL under SQL Server's default
                        // concatenation rule.
                        string jc = "select distinct Reference_No+','+Turn_UOM+','+Remark as Reference_No, Date from APOS_Transfer_Issue where Location=@Location and Reference_No like '%' + @Search + '%' and TISTATUS<>'Cancelled' and Session=@Session and Firm=@Firm order by Reference_No";
                        da = new SqlDataAdapter(jc, con);
                        // pos is bound to the Location column here, while other blocks bind it to
                        // POS_Code.
                        da.SelectCommand.Parameters.AddWithValue("@Location", pos);
                        da.SelectCommand.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    else if (rbtnDesc.Checked)
                    {
                        // The date option matches on the Date column's text form, so part of a
                        // date can be typed. The joined reference string is placed after the date.
                        string lv = "select distinct Date,Reference_No+','+Turn_UOM+','+Remark as Reference_No from APOS_Transfer_Issue where Location=@Location and Date like '%' + @Search + '%' and TISTATUS<>'Cancelled' and Session=@Session and Firm=@Firm order by Date";
                        da = new SqlDataAdapter(lv, con);
                        da.SelectCommand.Parameters.AddWithValue("@Location", pos);
                        da.SelectCommand.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    else
                    {
                        string mr = "select distinct Reference_No+','+Turn_UOM+','+Remark as Reference_No, Date from APOS_Transfer_Issue where Location=@Location and Reference_No like '%' + @Search + '%' and TISTATUS<>'Cancelled' and Session=@Session and Firm=@Firm order by Reference_No";
                        da = new SqlDataAdapter(mr, con);
                        da.SelectCommand.Parameters.AddWithValue("@Location", pos);
                        da.SelectCommand.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                }

                // Lists transfer receipts for the current location. Unlike the issue lookup, it
                // has no session, firm or status filter.
                if (Text == "Help Ref No for Transfer Receipt")
                {
                    if (rbtnCode.Checked)
                    {
                        // The reference is shown plain, not joined with other fields. distinct
                        // removes repeated reference/date pairs, such as one row per received
                        // item.
                        string ms = "select distinct Reference_No, Date from APOS_Transfer_Receipt where Location=@Location and Reference_No like '%' + @Search + '%' order by Reference_No";
                        cmd = new SqlCommand(ms, con);
                        cmd.Parameters.AddWithValue("@Location", pos);
                        cmd.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    else if (rbtnDesc.Checked)
                    {
                        // Date text search over receipts, sorted by date.
                        string no = "select distinct Date, Reference_No from APOS_Transfer_Receipt where Location=@Location and Date like '%' + @Search + '%' order by Date";
                        cmd = new SqlCommand(no, con);
                        cmd.Parameters.AddWithValue("@Location", pos);
                        cmd.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    else
                    {
                        string nt = "select distinct Reference_No, Date from APOS_Transfer_Receipt where Location=@Location and Reference_No like '%' + @Search + '%' order by Reference_No";
                        cmd = new SqlCommand(nt, con);
                        cmd.Parameters.AddWithValue("@Location", pos);
                        cmd.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                }

                // Lists internal transfers sent from the current location that are not cancelled,
                // within the current session and firm.
                if (Text == "Reference No Help for Transfer Internal")
                {
                    if (rbtnCode.Checked)
                    {
                        // Each shown value joins reference, destination location and remark with
                        // commas. For example, "IT3", "Store2" and "ok" give "IT3,Store2,ok". The
                        // search is still made on the raw Reference_No.
                        string ok = "select distinct Reference_No+','+To_Location+','+Remark as Reference_No, Date from APOS_Transfer_Internal where From_Lcoation=@From_Lcoation and Reference_No like '%' + @Search + '%' and TISTATUS<>'Cancelled' and Session=@Session and Firm=@Firm order by Reference_No";
                        da = new SqlDataAdapter(ok, con);
                        // The parameter name @From_Lcoation matches the spelling of the column and
                        // parameter in the SQL text. Both must be changed together, or the query
                        // fails to bind.
                        da.SelectCommand.Parameters.AddWithValue("@From_Lcoation", pos);
                        da.SelectCommand.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    else if (rbtnDesc.Checked)
                    {
                        // Date text search for internal transfers. It uses an explicit SqlCommand,
                        // but the filters are the same as in the reference search.
                        string on = "select distinct Date, Reference_No+','+To_Location+','+Remark as Reference_No from APOS_Transfer_Internal where From_Lcoation=@From_Lcoation and Date like '%' + @Search + '%' and TISTATUS<>'Cancelled' and Session=@Session and Firm=@Firm order by Date";
                        cmd = new SqlCommand(on, con);
                        cmd.Parameters.AddWithValue("@From_Lcoation", pos);
                        cmd.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        cmd.Parameters.AddWithValue("@Session", session);
                        cmd.Parameters.AddWithValue("@Firm", firm);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    else
                    {
                        string or = "select distinct Reference_No+','+To_Location+','+Remark as Reference_No, Date from APOS_Transfer_Internal where From_Lcoation=@From_Lcoation and Reference_No like '%' + @Search + '%' and TISTATUS<>'Cancelled' and Session=@Session and Firm=@Firm order by Reference_No";
                        cmd = new SqlCommand(or, con);
                        cmd.Parameters.AddWithValue("@From_Lcoation", pos);
                        cmd.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        cmd.Parameters.AddWithValue("@Session", session);
                        cmd.Parameters.AddWithValue("@Firm", firm);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                }

                // Lists completed purchase entries for the current location, session and firm.
                // PESTATUS is bound to "Completed".
                if (Text == "Reference No Help for Purchase Entry" || Text == "Reference No Help for Purchase Entry Report")
                {
                    if (rbtnCode.Checked)
                    {
                        // The second column joins the entry number and supplier name. For example,
                        // "PE12" and "Acme" give "PE12,Acme". The filter and the sort use
                        // Reference_No.
                        string pd = "select distinct Reference_No, Pur_EntryNo+','+Supplier_Name as Pur_EntryNo from APOS_PurchaseEntry where Location=@Location and PESTATUS=@PESTATUS and Session=@Session and Firm=@Firm and Reference_No like '%' + @Search + '%' order by Reference_No";
                        cmd = new SqlCommand(pd, con);
                        cmd.Parameters.AddWithValue("@Location", pos);
                        // Only rows whose PESTATUS equals "Completed" are returned. Entries in any
                        // other status never show here.
                        cmd.Parameters.AddWithValue("@PESTATUS", "Completed");
                        cmd.Parameters.AddWithValue("@Session", session);
                        cmd.Parameters.AddWithValue("@Firm", firm);
                        cmd.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    else if (rbtnDesc.Checked)
                    {
                        // The description option matches the raw Pur_EntryNo column while showing
                        // the joined entry-and-supplier value first. Typing a supplier name
                        // therefore finds nothing unless it also appears in the entry number.
                        string pl = "select distinct Pur_EntryNo+','+Supplier_Name as Pur_EntryNo, Reference_No from APOS_PurchaseEntry where Location=@Location and PESTATUS=@PESTATUS and Session=@Session and Firm=@Firm and Pur_EntryNo like '%' + @Search + '%' order by Pur_EntryNo";
                        cmd = new SqlCommand(pl, con);
                        cmd.Parameters.AddWithValue("@Location", pos);
                        cmd.Parameters.AddWithValue("@PESTATUS", "Completed");
                        cmd.Parameters.AddWithValue("@Session", session);
                        cmd.Parameters.AddWithValue("@Firm", firm);
                        cmd.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    else
                    {
                        string po = "select distinct Reference_No, Pur_EntryNo+','+Supplier_Name as Pur_EntryNo from APOS_PurchaseEntry where Location=@Location and PESTATUS=@PESTATUS and Session=@Session and Firm=@Firm and Reference_No like '%' + @Search + '%' order by Reference_No";
                        cmd = new SqlCommand(po, con);
                        cmd.Parameters.AddWithValue("@Location", pos);
                        cmd.Parameters.AddWithValue("@PESTATUS", "Completed");
                        cmd.Parameters.AddWithValue("@Session", session);
                        cmd.Parameters.AddWithValue("@Firm", firm);
                        cmd.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                }

                // Lists wastage references for the current POS. No session or firm filter is
                // applied.
                if (Text == "Reference No Help for Wastage")
                {
                    if (rbtnCode.Checked)
                    {
                        // Reference search over APOS_Wastage. distinct keeps one row per
                        // reference/date pair.
                        string pt = "select distinct Reference_No, Date from APOS_Wastage where POS_Code=@POS_Code and Reference_No like '%' + @Search + '%' order by Reference_No";
                        cmd = new SqlCommand(pt, con);
                        cmd.Parameters.AddWithValue("@POS_Code", pos);
                        cmd.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    else if (rbtnDesc.Checked)
                    {
                        // Date text search over wastage records, with the date shown first.
                        string rb = "select distinct Date,Reference_No from APOS_Wastage where POS_Code=@POS_Code and Date like '%' + @Search + '%' order by Date";
                        cmd = new SqlCommand(rb, con);
                        cmd.Parameters.AddWithValue("@POS_Code", pos);
                        cmd.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    else
                    {
                        string rd = "select distinct Reference_No, Date from APOS_Wastage where POS_Code=@POS_Code and Reference_No like '%' + @Search + '%' order by Reference_No";
                        cmd = new SqlCommand(rd, con);
                        cmd.Parameters.AddWithValue("@POS_Code", pos);
                        cmd.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                }

                // Purchase-order lookup for the order screen and for picking an order inside
                // purchase entry. It is filtered only by location.
                if (Text == "Reference No Help for Purchase Order" || Text == "Reference No Help for Purchase Order in Purchase Entry")
                {
                    if (rbtnCode.Checked)
                    {
                        // Reference search showing each reference with its purchase order number.
                        // distinct collapses repeated pairs, such as one row per order line.
                        string rf = "select distinct Reference_No,Pur_OrderNo from APOS_PurchaseOrder where Location=@Location and Reference_No like '%' + @Search + '%' order by Reference_No";
                        cmd = new SqlCommand(rf, con);
                        cmd.Parameters.AddWithValue("@Location", pos);
                        cmd.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    else if (rbtnDesc.Checked)
                    {
                        // The description option searches Pur_OrderNo and sorts by it, with the
                        // order number first.
                        string rs = "select distinct Pur_OrderNo,Reference_No from APOS_PurchaseOrder where Location=@Location and Pur_OrderNo like '%' + @Search + '%' order by Pur_OrderNo";
                        cmd = new SqlCommand(rs, con);
                        cmd.Parameters.AddWithValue("@Location", pos);
                        cmd.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    else
                    {
                        string rt = "select distinct Reference_No,Pur_OrderNo from APOS_PurchaseOrder where Location=@Location and Reference_No like '%' + @Search + '%' order by Reference_No";
                        cmd = new SqlCommand(rt, con);
                        cmd.Parameters.AddWithValue("@Location", pos);
                        cmd.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                }

                // Lists return references for the current POS, firm and session.
                if (Text == "Reference No Help for Return")
                {
                    if (rbtnCode.Checked)
                    {
                        // The shown reference joins Reference_No and Remark with a comma. For
                        // example, "R7" and "damaged" give "R7,damaged". A NULL remark makes the
                        // whole shown value NULL under SQL Server's default concatenation rule.
                        string sm = "select distinct Reference_No+','+Remark as Reference_No,Date from APOS_Return where POS_Code=@POS_Code and Reference_No like '%' + @Search + '%' and Firm=@Firm and Session=@Session order by Reference_No";
                        da = new SqlDataAdapter(sm, con);
                        da.SelectCommand.Parameters.AddWithValue("@POS_Code", pos);
                        da.SelectCommand.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    else if (rbtnDesc.Checked)
                    {
                        // Date text search over returns, with the joined reference shown after the
                        // date.
                        string sp = "select distinct Date,Reference_No+','+Remark as Reference_No from APOS_Return where POS_Code=@POS_Code and Date like '%' + @Search + '%' and Firm=@Firm and Session=@Session order by Date";
                        da = new SqlDataAdapter(sp, con);
                        da.SelectCommand.Parameters.AddWithValue("@POS_Code", pos);
                        da.SelectCommand.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    else
                    {
                        string sr = "select distinct Reference_No+','+Remark as Reference_No,Date from APOS_Return where POS_Code=@POS_Code and Reference_No like '%' + @Search + '%' and Firm=@Firm and Session=@Session order by Reference_No";
                        da = new SqlDataAdapter(sr, con);
                        da.SelectCommand.Parameters.AddWithValue("@POS_Code", pos);
                        da.SelectCommand.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                }
            }
            catch (SqlException st)
            {
                // A database error ends the handler here without rethrowing or showing a message.
                // Any query blocks after the failing one are not run, and the grid keeps whatever
                // it was last bound to.
                st.ToString();
            }
            catch (Exception tb)
            {
                // Any other exception, such as one from binding or from an unset field, is also
                // caught and ends the handler silently in the same way.
                tb.ToString();
            }
            finally
            {
                // Runs after every outcome. Closing a connection that is already closed does
                // nothing, so it is harmless when Fill has already opened and closed the
                // connection itself.
                con.Close();
            }

        }
    }
}
