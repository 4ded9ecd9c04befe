/*
 * Fills a lookup grid when the form loads, and picks the data by the exact caption string. It
 * first reads two database settings: whether customers can also be searched by identifier, and
 * whether the default search is by description or by code. The caption then selects table-specific
 * blocks. Each block writes a row count to txtCountRecord and binds a freshly filled DataTable to
 * dgvHELP. Description mode orders rows by name and puts the name in grid column 0; the other mode
 * orders by code and puts the code first. The fields q, da, ds, dt and cmd are shared scratch
 * state that each query reuses.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace POS
{
    public partial class ListofUser : Form
    {
        /// <summary>
        /// Reads the settings, then dispatches on this.Text. The caption tests are separate ifs,
        /// not an else-if chain, so a caption listed in several blocks runs each of them in order,
        /// and the grid keeps the last binding. Any exception stops the remaining steps and shows a
        /// message box. The finally block then closes con.
        /// </summary>
        private void ListofUser_Load(object sender, EventArgs e)
        {
            // The caption copied from set is the dispatch key for everything below. The
            // comparisons are exact and case-sensitive. A caption that differs by one character,
            // by case or by spacing matches no block, so the grid stays unbound and txtCountRecord
            // keeps its old text.
            this.Text = set;
            // Focus moves to the search box before any query runs. Even if a query throws and the
            // handler returns early, keystrokes still go to txtSearch. Each block below sets the
            // same focus again, so the final focus does not depend on which block ran.
            this.ActiveControl = txtSearch;
            try
            {
                // The identifier radio button starts hidden. Only the customer blocks below show
                // it, and only when the identifier setting reads exactly "True". Item, supplier,
                // employee and reference lookups therefore leave it hidden.
                rbtnCustId.Visible = false;
                // Reads the on/off flag for identifier search by the exact attribute name. If
                // several rows match, the first row returned is used, and without an order by that
                // row is whatever the server returns first.
                q = "select Active from APOS_Attributes where Attributes='Search Cust. Identifier Wise'";
                da = new SqlDataAdapter(q, con);
                ds = new DataSet();
                da.Fill(ds, "APOS_Attributes");
                // With no matching attribute row, the flag falls back to "False". The tests below
                // compare against the exact string "True". If Active is a SQL bit, DataRow
                // ToString yields "True" or "False": a stored 1 becomes "True" and enables the
                // identifier column, while 0 gives "False" and NULL gives an empty string, and
                // both leave it off.
                if (ds.Tables["APOS_Attributes"].Rows.Count > 0)
                {
                    searchcustid = ds.Tables["APOS_Attributes"].Rows[0]["Active"].ToString();
                }
                else
                {
                    searchcustid = "False";
                }
                // Reads the preferred search mode from APOS_UserHelp. The query has no filter or
                // order, so with several rows the first one the server returns wins. An empty
                // table falls back to "Code".
                q = "select User_Help from APOS_UserHelp ";
                da = new SqlDataAdapter(q, con);
                ds = new DataSet();
                da.Fill(ds, "APOS_UserHelp");
                if (ds.Tables["APOS_UserHelp"].Rows.Count > 0)
                {
                    usersrch = ds.Tables["APOS_UserHelp"].Rows[0]["User_Help"].ToString();
                }
                else
                {
                    usersrch = "Code";
                }
                // Only the exact value "Description" changes the radio buttons. "Code", or any
                // other text, leaves rbtnDesc in whatever state it already had, so the branch
                // taken below then depends on that existing state rather than on the setting.
                if (usersrch == "Description")
                {
                    rbtnDesc.Checked = true;
                }
                // This branch lists rows ordered by their descriptive text. It binds that text to
                // grid column 0 and the code to column 1, under the headers "Description" and
                // "Code". The REFRESH branch below swaps both the order and the column roles. A
                // new caption has to be added to both branches for it to work in either search
                // mode.
                if (rbtnDesc.Checked)
                {
                    this.ActiveControl = txtSearch;
                    // Lists active customers for the order, bill, ledger and range captions. Two
                    // queries run in sequence. The first fills dt ordered by code and binds code
                    // to column 0. The second replaces dt, rebinds the columns the other way round
                    // and resets DataSource. The grid therefore ends up with the name-ordered list
                    // and names in column 0.
                    if (this.Text == "Order Booking" || this.Text == "Customer Code for Bill Modify" || this.Text == "Customer Code for Bill Operation" || this.Text == "Customer Code for Bill Cancellation" || this.Text == "Customer Code help for Undo Bill" || this.Text == "From Customer Help" || this.Text == "To Customer Help" || this.Text == "Customer Ledger Help" || this.Text == "Cust Code Help For GC" || this.Text == "Cust Code Help For ToGC" || this.Text == "From Customer Help For CPBW" || this.Text == "To Customer Help For CPBW" || this.Text == "Cust Code Help For FCUSTAMT" || this.Text == "Cust Code Help For TCUSTAMT")
                    {
                        this.ActiveControl = txtSearch;
                        // Counts customers whose status is exactly "Active", the same filter the
                        // list uses below. Neither query uses distinct, so the figure in
                        // txtCountRecord equals the number of rows the grid receives.
                        // Convert.ToInt32 accepts the boxed int that count(*) returns.
                        q = "select count(*) from APOS_Customer where Cust_Status=@Cust_Status";
                        cmd = new SqlCommand(q, con);
                        cmd.Parameters.AddWithValue("@Cust_Status", "Active");
                        // Opens the connection only for ExecuteScalar and closes it straight
                        // after. The Fill calls need no explicit Open because a data adapter opens
                        // a closed connection itself and closes it again when done. If
                        // ExecuteScalar throws before Close, the finally block closes con instead.
                        con.Open(); int i = Convert.ToInt32(cmd.ExecuteScalar()); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        q = "select Cust_Code,Cust_Name from APOS_Customer where Cust_Status=@Cust_Status order by Cust_Code";
                        da = new SqlDataAdapter(q, con);
                        da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Active");
                        dt = new DataTable();
                        da.Fill(dt);
                        // Setting DataPropertyName ties each existing designer column to a
                        // DataTable column by name, so the fetched values land in the grid's own
                        // two columns. The setting is overwritten a few lines below, before the
                        // second binding.
                        dgvHELP.Columns[0].DataPropertyName = "Cust_Code";
                        dgvHELP.Columns[1].DataPropertyName = "Cust_Name";
                        dgvHELP.DataSource = dt;
                        // The second query for the same caption sorts by Cust_Name, which matches
                        // names shown in column 0. For example, customers C002 "Alpha" and C001
                        // "Zeta" appear as Alpha then Zeta, the reverse of the code order used
                        // just above.
                        q = "select Cust_Name,Cust_Code from APOS_Customer where Cust_Status=@Cust_Status order by Cust_Name ";
                        da = new SqlDataAdapter(q, con);
                        da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Active");
                        dt = new DataTable();
                        da.Fill(dt);
                        // Sets the headers explicitly because other blocks relabel the same
                        // designer columns, for example to "Date" or "Purchase EntryNo.". Without
                        // these lines, column 0 would keep whatever header it already had.
                        dgvHELP.Columns[0].HeaderText = "Description";
                        dgvHELP.Columns[0].DataPropertyName = "Cust_Name";
                        dgvHELP.Columns[1].HeaderText = "Code";
                        dgvHELP.Columns[1].DataPropertyName = "Cust_Code";
                        dgvHELP.DataSource = dt;
                    }

                    // Customer Profile lists every customer whose status is anything except
                    // "Delete", so inactive customers are included, unlike the "Active"-only
                    // lookups. A NULL status fails the SQL <> test, so such customers are left out
                    // of both the count and the list.
                    if (this.Text == "Customer Profile")
                    {
                        // With identifier search switched on, a third grid column is created and
                        // bound to Cust_Identifier, and the hidden identifier radio button is
                        // revealed. With it off, the grid stays at its designer columns.
                        if (searchcustid == "True")
                        {
                            // Columns.Add with a name and a header creates an unbound text column
                            // keyed "Cust_ID". The lines that set its header and DataPropertyName
                            // below find it by that name, not by position.
                            dgvHELP.Columns.Add("Cust_ID", "Cust. ID.");
                            rbtnCustId.Visible = true;
                            this.ActiveControl = txtSearch;
                            // The count uses the same "Delete" exclusion as the list, so
                            // txtCountRecord matches the number of rows the grid receives.
                            q = "select count(*) from APOS_Customer where Cust_Status<>@Cust_Status";
                            cmd = new SqlCommand(q, con);
                            cmd.Parameters.AddWithValue("@Cust_Status", "Delete");
                            con.Open(); int i = Convert.ToInt32(cmd.ExecuteScalar()); con.Close();
                            txtCountRecord.Text = i.ToString();
                            txtSearch.Text.Trim();
                            // Returns three columns. Cust_Identifier goes to the added column,
                            // while name and code go to the designer columns, and rows are ordered
                            // by name.
                            q = "select Cust_Name,Cust_Code,Cust_Identifier from APOS_Customer where Cust_Status<>@Cust_Status order By Cust_Name";
                            da = new SqlDataAdapter(q, con);
                            da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Delete");
                            dt = new DataTable();
                            da.Fill(dt);
                            dgvHELP.Columns[0].HeaderText = "Description";
                            dgvHELP.Columns[0].DataPropertyName = "Cust_Name";
                            dgvHELP.Columns[1].HeaderText = "Code";
                            dgvHELP.Columns[1].DataPropertyName = "Cust_Code";
                            dgvHELP.Columns["Cust_ID"].HeaderText = "Cust. ID.";
                            dgvHELP.Columns["Cust_ID"].DataPropertyName = "Cust_Identifier";
                            dgvHELP.DataSource = dt;
                        }
                        else
                        {
                            // Same listing without the identifier. The grid keeps only its two
                            // designer columns, and rbtnCustId stays hidden because the flag is
                            // not "True".
                            this.ActiveControl = txtSearch;
                            q = "select count(*) from APOS_Customer where Cust_Status<>@Cust_Status";
                            cmd = new SqlCommand(q, con);
                            cmd.Parameters.AddWithValue("@Cust_Status", "Delete");
                            con.Open(); int i = Convert.ToInt32(cmd.ExecuteScalar()); con.Close();
                            txtCountRecord.Text = i.ToString();
                            txtSearch.Text.Trim();
                            q = "select Cust_Name,Cust_Code from APOS_Customer where Cust_Status<>@Cust_Status order By Cust_Name";
                            da = new SqlDataAdapter(q, con);
                            da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Delete");
                            dt = new DataTable();
                            da.Fill(dt);
                            dgvHELP.Columns[0].HeaderText = "Description";
                            dgvHELP.Columns[0].DataPropertyName = "Cust_Name";
                            dgvHELP.Columns[1].HeaderText = "Code";
                            dgvHELP.Columns[1].DataPropertyName = "Cust_Code";
                            dgvHELP.DataSource = dt;
                        }
                    }
                    // The billing, appointment, job and AR-settlement captions read only "Active"
                    // customers. They use the same identifier switch as the profile lookup, and
                    // apart from the status filter the two paths are built the same way.
                    if (this.Text == "POS Billing" || this.Text == "APPOINTMENT" || this.Text == "JOB" || this.Text == "Customer Code Help for AR Settlement")
                    {
                        if (searchcustid == "True")
                        {
                            dgvHELP.Columns.Add("Cust_ID", "Cust. ID.");
                            rbtnCustId.Visible = true;
                            this.ActiveControl = txtSearch;
                            // Counts with the same "Active" filter as the list below, so the count
                            // and the grid agree.
                            q = "select count(*) from APOS_Customer where Cust_Status=@Cust_Status";
                            cmd = new SqlCommand(q, con);
                            cmd.Parameters.AddWithValue("@Cust_Status", "Active");
                            con.Open(); int i = Convert.ToInt32(cmd.ExecuteScalar()); con.Close();
                            txtCountRecord.Text = i.ToString();
                            txtSearch.Text.Trim();
                            // Cust_Identifier is fetched only in this switched-on path, because
                            // otherwise the grid has no column to bind it to. Ordering by
                            // Cust_Name matches the names shown in column 0.
                            q = "select Cust_Name,Cust_Code,Cust_Identifier from APOS_Customer where Cust_Status=@Cust_Status order By Cust_Name";
                            da = new SqlDataAdapter(q, con);
                            da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Active");
                            dt = new DataTable();
                            da.Fill(dt);
                            dgvHELP.Columns[0].HeaderText = "Description";
                            dgvHELP.Columns[0].DataPropertyName = "Cust_Name";
                            dgvHELP.Columns[1].HeaderText = "Code";
                            dgvHELP.Columns[1].DataPropertyName = "Cust_Code";
                            dgvHELP.Columns["Cust_ID"].HeaderText = "Cust. ID.";
                            dgvHELP.Columns["Cust_ID"].DataPropertyName = "Cust_Identifier";
                            dgvHELP.DataSource = dt;
                        }
                        else
                        {
                            this.ActiveControl = txtSearch;
                            q = "select count(*) from APOS_Customer where Cust_Status=@Cust_Status";
                            cmd = new SqlCommand(q, con);
                            cmd.Parameters.AddWithValue("@Cust_Status", "Active");
                            con.Open(); int i = Convert.ToInt32(cmd.ExecuteScalar()); con.Close();
                            txtCountRecord.Text = i.ToString();
                            txtSearch.Text.Trim();
                            q = "select Cust_Name,Cust_Code from APOS_Customer where Cust_Status=@Cust_Status order By Cust_Name";
                            da = new SqlDataAdapter(q, con);
                            da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Active");
                            dt = new DataTable();
                            da.Fill(dt);
                            dgvHELP.Columns[0].HeaderText = "Description";
                            dgvHELP.Columns[0].DataPropertyName = "Cust_Name";
                            dgvHELP.Columns[1].HeaderText = "Code";
                            dgvHELP.Columns[1].DataPropertyName = "Cust_Code";
                            dgvHELP.DataSource = dt;
                        }
                    }
                    // Item lookups for the many range, stock and transaction captions read the
                    // whole item master, with no Active or POS filter in this branch. "Employee
                    // Help for Purchase Entry" appears here and also in the employee block further
                    // down. Both blocks run, the employee block runs last, and so its list is what
                    // the grid finally shows.
                    if (this.Text == "Item Code Help" || this.Text == "Help on From Item Supplier Wise Code" || this.Text == "Help on To Item Supplier Wise Code" || this.Text == "Item Code Help Combo" || this.Text == "Help for Change Item Code" || this.Text == "Help for From Item" || this.Text == "Help for To Item" || this.Text == "Help for Physical Stock" || this.Text == "Help for MRN" || this.Text == "Help for Gate Entry" || this.Text == "Help for Wastage" || this.Text == "Help for Return" || this.Text == "Help for From Item Code" || this.Text == "Help for To Item Code" || this.Text == "Help for From Item Service Use Code" || this.Text == "Help for To Item Service Use Code" || this.Text == "Help Purchase From Item Code" || this.Text == "Help Purchase To Item Code" || this.Text == "Help RI From Item Code" || this.Text == "Help RI To Item Code" || this.Text == "Help for Bar Printing" || this.Text == "Help for Transfer Internal" || this.Text == "Help for Transfer Receipt" || this.Text == "Help for Transfer Issue" || this.Text == "Item Help for Purchase Order" || this.Text == "Item Help for Purchase Entry" || this.Text == "Employee Help for Purchase Entry" || this.Text == "From Item Help for Stock Status" || this.Text == "To Item Help for Stock Status" || this.Text == "From Code Help for Quantity on Hand" || this.Text == "To Code Help for Quantity on Hand" || this.Text == "From Code Help for Stock Status" || this.Text == "To Code Help for Stock Status" || this.Text == "From Code Help for Stock Register" || this.Text == "To Code Help for Stock Register" || this.Text == "From Item Help for Item Quantity" || this.Text == "To Item Help for Item Quantity" || Text == "Help BH From Item Code" || Text == "Help BH To Item Code" || Text == "Help SH From Item Code Use Service" || Text == "Help SH To Item Code Use Service")
                    {
                        this.ActiveControl = txtSearch;
                        q = "select count(*) from APOS_Item_Master";
                        cmd = new SqlCommand(q, con);
                        // The direct (int) cast unboxes the scalar. It works because SQL Server
                        // returns count(*) as int. A bigint result would make the cast throw
                        // InvalidCastException, and the general catch at the end would report it.
                        con.Open(); int i = (int)cmd.ExecuteScalar(); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        // distinct merges rows that share both Description and Item_Code, while
                        // the count covers raw rows. For example, 10 item-master rows that include
                        // one repeated code and description pair give a count of 10 but only 9
                        // grid rows.
                        q = "select distinct Description,Item_Code from APOS_Item_Master order by Description ";
                        cmd = new SqlCommand(q, con);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);

                        dgvHELP.Columns[0].HeaderText = "Description";
                        dgvHELP.Columns[0].DataPropertyName = "Description";
                        dgvHELP.Columns[1].HeaderText = "Code";
                        dgvHELP.Columns[1].DataPropertyName = "Item_Code";
                        dgvHELP.DataSource = dt;
                    }

                    // The sale, bill-modify and refund item captions narrow the list to active
                    // items of the current point of sale (pos). The count still covers the whole
                    // item master, so txtCountRecord can exceed the rows shown. For example, 500
                    // items in total with 120 active at this POS show 500 above a 120-row grid.
                    if (this.Text == "Code" || this.Text == "Item Code" || this.Text == "Item Code for Bill Modify" || this.Text == "Item Code for Bill Refund" || this.Text == "SR Code")
                    {
                        this.ActiveControl = txtSearch;
                        q = "select count(*) from APOS_Item_Master";
                        cmd = new SqlCommand(q, con);
                        con.Open(); int i = (int)cmd.ExecuteScalar(); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        // AddWithValue infers the parameter type from pos. Only rows whose
                        // POS_Code equals it exactly, and whose Active is 'Y', are returned.
                        q = "select distinct Description,Item_Code from APOS_Item_Master where POS_Code=@POS_Code and Active='Y' order by Description ";
                        cmd = new SqlCommand(q, con);
                        cmd.Parameters.AddWithValue("@POS_Code", pos);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);

                        dgvHELP.Columns[0].HeaderText = "Description";
                        dgvHELP.Columns[0].DataPropertyName = "Description";
                        dgvHELP.Columns[1].HeaderText = "Code";
                        dgvHELP.Columns[1].DataPropertyName = "Item_Code";
                        dgvHELP.DataSource = dt;
                    }

                    // The three category captions share one unfiltered query. Neither the count
                    // nor the list uses a filter or distinct, so the two numbers agree.
                    if (this.Text == "Category" || this.Text == "Help on Category Code" || this.Text == "Help for Category Code")
                    {
                        this.ActiveControl = txtSearch;
                        q = "select count(*) from APOS_Item_Category_Master";
                        cmd = new SqlCommand(q, con);
                        con.Open(); int i = (int)cmd.ExecuteScalar(); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        q = "select Item_Description,Item_Code from APOS_Item_Category_Master order by Item_Description";
                        cmd = new SqlCommand(q, con);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);

                        dgvHELP.Columns[0].HeaderText = "Description";
                        dgvHELP.Columns[0].DataPropertyName = "Item_Description";
                        dgvHELP.Columns[1].HeaderText = "Code";
                        dgvHELP.Columns[1].DataPropertyName = "Item_Code";
                        dgvHELP.DataSource = dt;
                    }

                    // Settlement modes are listed unfiltered and ordered by description. Unlike
                    // the customer blocks above, this block clears the grid selection after
                    // binding.
                    if (this.Text == "Help on Settlement Mode")
                    {
                        this.ActiveControl = txtSearch;
                        q = "select count(*) from APOS_Settlement_Master";
                        cmd = new SqlCommand(q, con);
                        con.Open(); int i = (int)cmd.ExecuteScalar(); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        q = "select Description,Settlement_Code from APOS_Settlement_Master order by Description ";
                        cmd = new SqlCommand(q, con);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Description";
                        dgvHELP.Columns[0].DataPropertyName = "Description";
                        dgvHELP.Columns[1].HeaderText = "Code";
                        dgvHELP.Columns[1].DataPropertyName = "Settlement_Code";
                        dgvHELP.DataSource = dt;
                        // DataGridView selects its first cell when a data source is bound.
                        // Clearing it stops the first row from looking chosen before the user
                        // picks one.
                        dgvHELP.ClearSelection();
                    }

                    // UOM codes come from AUTO_UOM in the same shape as the settlement lookup: a
                    // full-table count and a description-ordered list.
                    if (this.Text == "Help on UOM Code")
                    {
                        this.ActiveControl = txtSearch;
                        q = "select count(*) from AUTO_UOM";
                        cmd = new SqlCommand(q, con);
                        con.Open(); int i = (int)cmd.ExecuteScalar(); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        q = "select Description,UOM_Code from AUTO_UOM order by Description";
                        cmd = new SqlCommand(q, con);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Description";
                        dgvHELP.Columns[0].DataPropertyName = "Description";
                        dgvHELP.Columns[1].HeaderText = "Code";
                        dgvHELP.Columns[1].DataPropertyName = "UOM_Code";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                    // Supplier lookups, unfiltered.
                    if (this.Text == "Help on Supplier Code" || this.Text == "Supplier Code Help for AR Settlement" || this.Text == "Help for Supplier" || this.Text == "Supplier Help for Purchase Order" || this.Text == "Supplier Help for Purchase Entry" || this.Text == "Supplier Code on Item Master" || this.Text == "From Supplier Code Help For CheckList" || this.Text == "To Supplier Code Help For CheckList" || this.Text == "Help on From Supplier Code" || this.Text == "Help on To Supplier Code" || this.Text == "Help on From Supplier Wise Code" || this.Text == "Help on To Supplier Wise Code")
                    {
                        // Supplier_Name is bound under the shared "Description" header and
                        // Supplier_Code under "Code", the same two-column layout the item lookups
                        // use. The count covers the whole supplier table, matching the list.
                        this.ActiveControl = txtSearch;
                        q = "select count(*) from APOS_Supplier_Master";
                        cmd = new SqlCommand(q, con);
                        con.Open(); int i = (int)cmd.ExecuteScalar(); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        q = "select Supplier_Name,Supplier_Code from APOS_Supplier_Master order by Supplier_Name ";
                        cmd = new SqlCommand(q, con);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);

                        dgvHELP.Columns[0].HeaderText = "Description";
                        dgvHELP.Columns[0].DataPropertyName = "Supplier_Name";
                        dgvHELP.Columns[1].HeaderText = "Code";
                        dgvHELP.Columns[1].DataPropertyName = "Supplier_Code";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                    // Builds the list from settlement records, not from the customer table, so
                    // only customers with at least one settlement row appear. No ClearSelection
                    // follows the binding, so the first row stays selected.
                    if (this.Text == "PARTY LEDGER HELP")
                    {
                        this.ActiveControl = txtSearch;
                        // Counts distinct codes, while the list below is distinct name-code pairs.
                        // If code C001 is stored under the names "Name A" and "Name B", it counts
                        // as 1 but shows 2 rows.
                        q = "select count(Distinct Cust_Code ) as CC from APOS_AR_CustSettlement";
                        cmd = new SqlCommand(q, con);
                        con.Open(); int i = (int)cmd.ExecuteScalar(); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        q = "select distinct Cust_Name,Cust_Code from APOS_AR_CustSettlement order By Cust_Name";
                        da = new SqlDataAdapter(q, con);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Description";
                        dgvHELP.Columns[0].DataPropertyName = "Cust_Name";
                        dgvHELP.Columns[1].HeaderText = "Code";
                        dgvHELP.Columns[1].DataPropertyName = "Cust_Code";
                        dgvHELP.DataSource = dt;
                    }

                    // Day-book reference numbers are scoped by four field values: pos, dbtype,
                    // session and firm. Only rows whose Status is exactly 'Completed' qualify, and
                    // the count and the list use the same filter.
                    if (this.Text == "Help for Reference No")
                    {
                        this.ActiveControl = txtSearch;
                        q = "select count(*) from APOS_DayBook_Management where Status='Completed' and POS_Code=@POS_Code and DayBook_Type=@DayBook_Type and Session=@Session and Firm=@Firm";
                        cmd = new SqlCommand(q, con);
                        cmd.Parameters.AddWithValue("@POS_Code", pos);
                        cmd.Parameters.AddWithValue("@DayBook_Type", dbtype);
                        cmd.Parameters.AddWithValue("@Session", session);
                        cmd.Parameters.AddWithValue("@Firm", firm);
                        con.Open(); int i = (int)cmd.ExecuteScalar(); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        // A new SqlCommand starts with an empty parameter collection, so all four
                        // values are added again. Leaving one out would make the server reject the
                        // query for an undeclared variable. Every row shares the same
                        // DayBook_Type, so ordering by it leaves the row order to the server.
                        q = "select DayBook_Type,Reference_No from APOS_DayBook_Management where Status='Completed' and POS_Code=@POS_Code and DayBook_Type=@DayBook_Type and Session=@Session and Firm=@Firm order by DayBook_Type";
                        cmd = new SqlCommand(q, con);
                        cmd.Parameters.AddWithValue("@POS_Code", pos);
                        cmd.Parameters.AddWithValue("@DayBook_Type", dbtype);
                        cmd.Parameters.AddWithValue("@Session", session);
                        cmd.Parameters.AddWithValue("@Firm", firm);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Description";
                        dgvHELP.Columns[0].DataPropertyName = "DayBook_Type";
                        dgvHELP.Columns[1].HeaderText = "Code";
                        dgvHELP.Columns[1].DataPropertyName = "Reference_No";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                    // Employee Master help passes "Active" as a parameter, while the next employee
                    // block writes 'Active' into the SQL text. Both select the same rows, ordered
                    // here by Employee_Name.
                    if (this.Text == "Help for Employee Master")
                    {
                        this.ActiveControl = txtSearch;
                        q = "select count(*) from AUTO_Employee where Status=@Status";
                        cmd = new SqlCommand(q, con);
                        cmd.Parameters.AddWithValue("@Status", "Active");
                        con.Open(); int i = (int)cmd.ExecuteScalar(); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        q = "select Employee_Name,Employee_Id from AUTO_Employee where Status=@Status order by Employee_Name";
                        da = new SqlDataAdapter(q, con);
                        da.SelectCommand.Parameters.AddWithValue("@Status", "Active");
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Description";
                        dgvHELP.Columns[0].DataPropertyName = "Employee_Name";
                        dgvHELP.Columns[1].HeaderText = "Code";
                        dgvHELP.Columns[1].DataPropertyName = "Employee_Id";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();

                    }

                    // This employee caption group also takes several purchase and transfer
                    // captions. For "Employee Help for Purchase Entry", this block runs after the
                    // item block has already bound the grid, and its binding replaces that item
                    // list.
                    if (this.Text == "Help for Employee" || this.Text == "Employee Id help for EmpISLedger" || this.Text == "Employee Id help for From EmpSalary" || this.Text == "Employee Id help for To EmpSalary" || this.Text == "Employee Id help for From EmpAtt" || this.Text == "Employee Id help for To EmpAtt" || this.Text == "Employee Id help for From EmpJobService" || this.Text == "Employee Id help for To EmpJobService" || this.Text == "Employee Id help for EmpAtt" || this.Text == "Employee Help for Purchase Order" || this.Text == "Employee Help for Purchase Entry" || this.Text == "Received Help for Transfer Internal")
                    {
                        this.ActiveControl = txtSearch;
                        q = "select count(*) from AUTO_Employee where Status='Active'";
                        cmd = new SqlCommand(q, con);
                        con.Open(); int i = (int)cmd.ExecuteScalar(); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        q = "select Employee_Name,Employee_Id from AUTO_Employee where Status='Active' order by Employee_Name";
                        cmd = new SqlCommand(q, con);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Description";
                        dgvHELP.Columns[0].DataPropertyName = "Employee_Name";
                        dgvHELP.Columns[1].HeaderText = "Code";
                        dgvHELP.Columns[1].DataPropertyName = "Employee_Id";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                    // Transfer-issue references are limited to the current location (pos), session
                    // and firm, and issues with TISTATUS 'Cancelled' are excluded.
                    if (this.Text == "Help Ref No for Transfer Issue")
                    {
                        this.ActiveControl = txtSearch;
                        q = "select count(*) from APOS_Transfer_Issue where Location=@Location and TISTATUS<>'Cancelled' and Session=@Session and Firm=@Firm";
                        cmd = new SqlCommand(q, con);
                        cmd.Parameters.AddWithValue("@Location", pos);
                        cmd.Parameters.AddWithValue("@Session", session);
                        cmd.Parameters.AddWithValue("@Firm", firm);
                        con.Open(); int i = (int)cmd.ExecuteScalar(); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        // Relabels the radio buttons so the code option reads "Reference No" and
                        // the description option reads "Date", matching the two columns bound
                        // below. These labels stay on the controls for the life of the form.
                        rbtnCode.Text = "Reference No";
                        rbtnDesc.Text = "Date";
                        // Column 1 is a composite string built in SQL from reference, Turn_UOM and
                        // remark, joined by commas. For example, "TI/5", "BOX" and "urgent" give
                        // "TI/5,BOX,urgent". Under SQL Server's default null handling, a NULL in
                        // any part makes the whole value NULL. distinct applies to the date plus
                        // this text, so the raw count can exceed the grid rows.
                        q = "select distinct Date,Reference_No+','+Turn_UOM+','+Remark as Reference_No from APOS_Transfer_Issue where Location=@Location and TISTATUS<>'Cancelled' and Session=@Session and Firm=@Firm order by Date";
                        da = new SqlDataAdapter(q, con);
                        da.SelectCommand.Parameters.AddWithValue("@Location", pos);
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Date";
                        dgvHELP.Columns[0].DataPropertyName = "Date";
                        dgvHELP.Columns[1].HeaderText = "Reference No.";
                        dgvHELP.Columns[1].DataPropertyName = "Reference_No";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                    // Transfer receipts are filtered only by location, with no session, firm or
                    // status condition. Receipts from every session therefore appear, and the
                    // count and list share that single filter.
                    if (this.Text == "Help Ref No for Transfer Receipt")
                    {
                        this.ActiveControl = txtSearch;
                        q = "select count(*) from APOS_Transfer_Receipt where Location=@Location";
                        cmd = new SqlCommand(q, con);
                        cmd.Parameters.AddWithValue("@Location", pos);
                        con.Open(); int i = (int)cmd.ExecuteScalar(); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        rbtnCode.Text = "Reference No";
                        rbtnDesc.Text = "Date";
                        // distinct applies to the date-reference pair. One reference recorded on
                        // two dates gives two rows, and rows are ordered by Date.
                        q = "select distinct Date,Reference_No from APOS_Transfer_Receipt where Location=@Location order by Date";
                        cmd = new SqlCommand(q, con);
                        cmd.Parameters.AddWithValue("@Location", pos);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Date";
                        dgvHELP.Columns[0].DataPropertyName = "Date";
                        dgvHELP.Columns[1].HeaderText = "Reference No.";
                        dgvHELP.Columns[1].DataPropertyName = "Reference_No";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                    // Internal transfers are matched on From_Location, so the list shows transfers
                    // sent from the current pos location. Those with TISTATUS 'Cancelled' are
                    // excluded.
                    if (this.Text == "Reference No Help for Transfer Internal")
                    {
                        this.ActiveControl = txtSearch;
                        q = "select count(*) from APOS_Transfer_Internal where From_Location=@From_Location and TISTATUS<>'Cancelled' and Session=@Session and Firm=@Firm";
                        cmd = new SqlCommand(q, con);
                        cmd.Parameters.AddWithValue("@From_Location", pos);
                        cmd.Parameters.AddWithValue("@Session", session);
                        cmd.Parameters.AddWithValue("@Firm", firm);
                        con.Open(); int i = (int)cmd.ExecuteScalar(); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        rbtnCode.Text = "Reference No";
                        rbtnDesc.Text = "Date";
                        // Column 1 joins the reference, destination and remark with commas. For
                        // example, "IT/3", "STORE2" and "ok" give "IT/3,STORE2,ok". A NULL in any
                        // of the three parts yields a NULL cell under default settings.
                        q = "select distinct Date,Reference_No+','+To_Location+','+Remark as Reference_No from APOS_Transfer_Internal where From_Location=@From_Location and TISTATUS<>'Cancelled' and Session=@Session and Firm=@Firm order by Date";
                        da = new SqlDataAdapter(q, con);
                        da.SelectCommand.Parameters.AddWithValue("@From_Location", pos);
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Date";
                        dgvHELP.Columns[0].DataPropertyName = "Date";
                        dgvHELP.Columns[1].HeaderText = "Reference No.";
                        dgvHELP.Columns[1].DataPropertyName = "Reference_No";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                    // Both purchase-entry captions share this block. They require PESTATUS
                    // "Completed" for the current location, session and firm, and the radio labels
                    // are changed to "Reference No" and "Pur. Entry No".
                    if (this.Text == "Reference No Help for Purchase Entry" || this.Text == "Reference No Help for Purchase Entry Report")
                    {
                        this.ActiveControl = txtSearch;
                        q = "select count(*) from APOS_PurchaseEntry where Location=@Location and PESTATUS=@PESTATUS and Session=@Session and Firm=@Firm";
                        cmd = new SqlCommand(q, con);
                        cmd.Parameters.AddWithValue("@Location", pos);
                        // The same four parameters are repeated for the list command below. The
                        // count and the list must filter identically for txtCountRecord to
                        // describe the grid.
                        cmd.Parameters.AddWithValue("@PESTATUS", "Completed");
                        cmd.Parameters.AddWithValue("@Session", session);
                        cmd.Parameters.AddWithValue("@Firm", firm);
                        con.Open(); int i = (int)cmd.ExecuteScalar(); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        rbtnCode.Text = "Reference No";
                        rbtnDesc.Text = "Pur. Entry No";
                        // Column 0 joins the entry number and supplier name, for example "PE/12"
                        // and "Alpha" give "PE/12,Alpha". Rows sort by that combined text, so
                        // entry numbers compare as strings: "PE/100" sorts before "PE/12".
                        q = "select distinct Pur_EntryNo+','+Supplier_Name as Pur_EntryNo,Reference_No from APOS_PurchaseEntry where Location=@Location and PESTATUS=@PESTATUS and Session=@Session and Firm=@Firm order by Pur_EntryNo";
                        cmd = new SqlCommand(q, con);
                        cmd.Parameters.AddWithValue("@Location", pos);
                        cmd.Parameters.AddWithValue("@PESTATUS", "Completed");
                        cmd.Parameters.AddWithValue("@Session", session);
                        cmd.Parameters.AddWithValue("@Firm", firm);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Purchase EntryNo.";
                        dgvHELP.Columns[0].DataPropertyName = "Pur_EntryNo";
                        dgvHELP.Columns[1].HeaderText = "Reference No.";
                        dgvHELP.Columns[1].DataPropertyName = "Reference_No";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                    // Wastage references are filtered by POS only and ordered by date. distinct
                    // applies to the date-reference pair, so one reference on two dates gives two
                    // rows.
                    if (this.Text == "Reference No Help for Wastage")
                    {
                        this.ActiveControl = txtSearch;
                        q = "select count(*) from APOS_Wastage where POS_Code=@POS_Code";
                        cmd = new SqlCommand(q, con);
                        cmd.Parameters.AddWithValue("@POS_Code", pos);
                        con.Open(); int i = (int)cmd.ExecuteScalar(); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        rbtnCode.Text = "Reference No";
                        rbtnDesc.Text = "Date";
                        q = "select distinct Date,Reference_No from APOS_Wastage where POS_Code=@POS_Code order by Date";
                        cmd = new SqlCommand(q, con);
                        cmd.Parameters.AddWithValue("@POS_Code", pos);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Date";
                        dgvHELP.Columns[0].DataPropertyName = "Date";
                        dgvHELP.Columns[1].HeaderText = "Reference No.";
                        dgvHELP.Columns[1].DataPropertyName = "Reference_No";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                    // Purchase orders are filtered by location only. The grid shows the order
                    // number under "Purchase OrderNo." and the reference under "Reference No.".
                    // The radio labels change to match, and both listed captions share this block.
                    if (this.Text == "Reference No Help for Purchase Order" || this.Text == "Reference No Help for Purchase Order in Purchase Entry")
                    {
                        this.ActiveControl = txtSearch;
                        q = "select count(*) from APOS_PurchaseOrder where Location=@Location";
                        cmd = new SqlCommand(q, con);
                        cmd.Parameters.AddWithValue("@Location", pos);
                        con.Open(); int i = (int)cmd.ExecuteScalar(); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        rbtnCode.Text = "Reference No.";
                        rbtnDesc.Text = "Pur. OrderNo";
                        q = "select distinct Pur_OrderNo,Reference_No from APOS_PurchaseOrder where Location=@Location order by Pur_OrderNo";
                        cmd = new SqlCommand(q, con);
                        cmd.Parameters.AddWithValue("@Location", pos);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Purchase OrderNo.";
                        dgvHELP.Columns[0].DataPropertyName = "Pur_OrderNo";
                        dgvHELP.Columns[1].HeaderText = "Reference No.";
                        dgvHELP.Columns[1].DataPropertyName = "Reference_No";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                    // Returns are scoped by POS, firm and session, and the count uses the same
                    // three parameters as the list.
                    if (this.Text == "Reference No Help for Return")
                    {
                        this.ActiveControl = txtSearch;
                        q = "select count(*) from APOS_Return where POS_Code=@POS_Code and Firm=@Firm and Session=@Session";
                        cmd = new SqlCommand(q, con);
                        cmd.Parameters.AddWithValue("@POS_Code", pos);
                        cmd.Parameters.AddWithValue("@Firm", firm);
                        cmd.Parameters.AddWithValue("@Session", session);
                        con.Open(); int i = (int)cmd.ExecuteScalar(); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        rbtnCode.Text = "Reference No";
                        rbtnDesc.Text = "Date";
                        // Column 1 joins the reference and remark with a comma. For example,
                        // "RT/7" and "damaged" give "RT/7,damaged", while a NULL remark gives NULL
                        // under default settings. Rows are ordered by Date.
                        q = "select distinct Date,Reference_No+','+Remark as Reference_No from APOS_Return where POS_Code=@POS_Code and Firm=@Firm and Session=@Session order by Date";
                        da = new SqlDataAdapter(q, con);
                        da.SelectCommand.Parameters.AddWithValue("@POS_Code", pos);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Date";
                        dgvHELP.Columns[0].DataPropertyName = "Date";
                        dgvHELP.Columns[1].HeaderText = "Reference No.";
                        dgvHELP.Columns[1].DataPropertyName = "Reference_No";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                }
                else
                {
                    #region REFRESH

                    // Code-ordered customer list for the order, cancellation and range captions.
                    // The two bill modify and operation captions that shared this block in
                    // description mode have their own block further down. Headers are not set
                    // here, so column 0 keeps the header it already had while it shows Cust_Code.
                    if (this.Text == "Order Booking" || this.Text == "Customer Code for Bill Cancellation" || this.Text == "Customer Code help for Undo Bill" || this.Text == "From Customer Help" || this.Text == "To Customer Help" || this.Text == "Customer Ledger Help" || this.Text == "Cust Code Help For GC" || this.Text == "Cust Code Help For ToGC" || this.Text == "From Customer Help For CPBW" || this.Text == "To Customer Help For CPBW" || this.Text == "Cust Code Help For FCUSTAMT" || this.Text == "Cust Code Help For TCUSTAMT")
                    {
                        this.ActiveControl = txtSearch;
                        q = "select count(*) from APOS_Customer where Cust_Status=@Cust_Status";
                        cmd = new SqlCommand(q, con);
                        cmd.Parameters.AddWithValue("@Cust_Status", "Active");
                        con.Open(); int i = Convert.ToInt32(cmd.ExecuteScalar()); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        // One query runs in this branch, ordered by Cust_Code to match the code in
                        // column 0. For example, C001 "Zeta" comes before C002 "Alpha".
                        q = "select Cust_Code,Cust_Name from APOS_Customer where Cust_Status=@Cust_Status order by Cust_Code";
                        da = new SqlDataAdapter(q, con);
                        da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Active");
                        dt = new DataTable();
                        da.Fill(dt);
                        // Only the bindings change here. The header texts the grid already carries
                        // are reused as they are.
                        dgvHELP.Columns[0].DataPropertyName = "Cust_Code";
                        dgvHELP.Columns[1].DataPropertyName = "Cust_Name";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                    // Uses the same "Delete" exclusion as the description-mode profile lookup, now
                    // ordered by code.
                    if (this.Text == "Customer Profile")
                    {
                        if (searchcustid == "True")
                        {
                            // The added column is bound below through Columns[2], by position
                            // rather than by the "Cust_ID" name. That index reaches the new column
                            // only when the grid held exactly two columns before this Add.
                            dgvHELP.Columns.Add("Cust_ID", "Cust. ID.");
                            rbtnCustId.Visible = true;
                            this.ActiveControl = txtSearch;
                            q = "select count(*) from APOS_Customer where Cust_Status<>@Cust_Status";
                            cmd = new SqlCommand(q, con);
                            cmd.Parameters.AddWithValue("@Cust_Status", "Delete");
                            con.Open(); int i = Convert.ToInt32(cmd.ExecuteScalar()); con.Close();
                            txtCountRecord.Text = i.ToString();
                            txtSearch.Text.Trim();
                            // The third result column, Cust_Identifier, is the one the index-2
                            // column displays.
                            q = "select Cust_Code,Cust_Name,Cust_Identifier from APOS_Customer where Cust_Status<>@Cust_Status order by Cust_Code";
                            da = new SqlDataAdapter(q, con);
                            da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Delete");
                            dt = new DataTable();
                            da.Fill(dt);
                            dgvHELP.Columns[0].DataPropertyName = "Cust_Code";
                            dgvHELP.Columns[1].DataPropertyName = "Cust_Name";
                            dgvHELP.Columns[2].DataPropertyName = "Cust_Identifier";
                            dgvHELP.DataSource = dt;
                            dgvHELP.ClearSelection();
                        }
                        else
                        {
                            this.ActiveControl = txtSearch;
                            q = "select count(*) from APOS_Customer where Cust_Status<>@Cust_Status";
                            cmd = new SqlCommand(q, con);
                            cmd.Parameters.AddWithValue("@Cust_Status", "Delete");
                            con.Open(); int i = Convert.ToInt32(cmd.ExecuteScalar()); con.Close();
                            txtCountRecord.Text = i.ToString();
                            txtSearch.Text.Trim();
                            q = "select Cust_Code,Cust_Name from APOS_Customer where Cust_Status<>@Cust_Status order by Cust_Code";
                            da = new SqlDataAdapter(q, con);
                            da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Delete");
                            dt = new DataTable();
                            da.Fill(dt);
                            dgvHELP.Columns[0].DataPropertyName = "Cust_Code";
                            dgvHELP.Columns[1].DataPropertyName = "Cust_Name";
                            dgvHELP.DataSource = dt;
                            dgvHELP.ClearSelection();
                        }
                    }
                    // The billing, appointment, job and AR-settlement captions in code order. Only
                    // "Active" customers appear, and the identifier column is added under the same
                    // flag.
                    if (this.Text == "APPOINTMENT" || this.Text == "JOB" || this.Text == "POS Billing" || this.Text == "Customer Code Help for AR Settlement")
                    {
                        if (searchcustid == "True")
                        {
                            dgvHELP.Columns.Add("Cust_ID", "Cust. ID.");
                            rbtnCustId.Visible = true;
                            this.ActiveControl = txtSearch;
                            q = "select count(*) from APOS_Customer where Cust_Status=@Cust_Status";
                            cmd = new SqlCommand(q, con);
                            cmd.Parameters.AddWithValue("@Cust_Status", "Active");
                            con.Open(); int i = Convert.ToInt32(cmd.ExecuteScalar()); con.Close();
                            txtCountRecord.Text = i.ToString();
                            txtSearch.Text.Trim();
                            q = "select Cust_Code,Cust_Name,Cust_Identifier from APOS_Customer where Cust_Status=@Cust_Status order by Cust_Code";
                            da = new SqlDataAdapter(q, con);
                            da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Active");
                            dt = new DataTable();
                            da.Fill(dt);
                            dgvHELP.Columns[0].DataPropertyName = "Cust_Code";
                            dgvHELP.Columns[1].DataPropertyName = "Cust_Name";
                            dgvHELP.Columns[2].DataPropertyName = "Cust_Identifier";
                            dgvHELP.DataSource = dt;
                            dgvHELP.ClearSelection();
                        }
                        else
                        {
                            this.ActiveControl = txtSearch;
                            q = "select count(*) from APOS_Customer where Cust_Status=@Cust_Status";
                            cmd = new SqlCommand(q, con);
                            cmd.Parameters.AddWithValue("@Cust_Status", "Active");
                            con.Open(); int i = Convert.ToInt32(cmd.ExecuteScalar()); con.Close();
                            txtCountRecord.Text = i.ToString();
                            txtSearch.Text.Trim();
                            q = "select Cust_Code,Cust_Name from APOS_Customer where Cust_Status=@Cust_Status order by Cust_Code";
                            da = new SqlDataAdapter(q, con);
                            da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Active");
                            dt = new DataTable();
                            da.Fill(dt);
                            dgvHELP.Columns[0].DataPropertyName = "Cust_Code";
                            dgvHELP.Columns[1].DataPropertyName = "Cust_Name";
                            dgvHELP.DataSource = dt;
                            dgvHELP.ClearSelection();
                        }
                    }
                    // The bill modify and bill operation captions get the same active,
                    // code-ordered customer list without the identifier option.
                    if (this.Text == "Customer Code for Bill Modify" || this.Text == "Customer Code for Bill Operation")
                    {
                        this.ActiveControl = txtSearch;
                        q = "select count(*) from APOS_Customer where Cust_Status=@Cust_Status";
                        cmd = new SqlCommand(q, con);
                        cmd.Parameters.AddWithValue("@Cust_Status", "Active");
                        con.Open(); int i = Convert.ToInt32(cmd.ExecuteScalar()); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        q = "select Cust_Code,Cust_Name from APOS_Customer where Cust_Status=@Cust_Status order by Cust_Code";
                        da = new SqlDataAdapter(q, con);
                        da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Active");
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].DataPropertyName = "Cust_Code";
                        dgvHELP.Columns[1].DataPropertyName = "Cust_Name";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    // Lists items in code order. This branch shows only items with Active='Y',
                    // while the count still covers the whole item master. For example, 300 rows
                    // with 20 inactive show 300 above up to 280 grid rows. Captions such as "From
                    // Item Code Help For Sale/Purchase" appear only here, so in description mode
                    // they match no block.
                    if (this.Text == "Help for Change Item Code" || this.Text == "Help for Physical Stock" || this.Text == "Help for MRN" || this.Text == "Help for Gate Entry" || this.Text == "Help for Wastage" || this.Text == "Help for Return" || this.Text == "From Code Help for Stock Register" || this.Text == "To Code Help for Stock Register" || this.Text == "From Item Code Help For Sale/Purchase" || this.Text == "To Item Code Help For Sale/Purchase" || this.Text == "From Item Code Help For CheckList" || this.Text == "To Item Code Help For CheckList" || this.Text == "From Code Help for Item Wise Ledger" || this.Text == "To Code Help for Item Wise Ledger" || this.Text == "From Code Help for Stock Status on Date" || this.Text == "To Code Help for Stock Status on Date" || this.Text == "From Item Help for Item Quantity" || this.Text == "To Item Help for Item Quantity" || Text == "Help BH From Item Code" || Text == "Help BH To Item Code" || Text == "Help SH From Item Code Use Service" || Text == "Help SH To Item Code Use Service")
                    {
                        this.ActiveControl = txtSearch;
                        q = "select count(*) from APOS_Item_Master";
                        cmd = new SqlCommand(q, con);
                        con.Open(); int i = (int)cmd.ExecuteScalar(); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        // distinct over code and description merges exact duplicate pairs before
                        // the code ordering applies.
                        q = "select distinct Item_Code,Description from APOS_Item_Master where Active='Y' order by Item_Code ";
                        cmd = new SqlCommand(q, con);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].DataPropertyName = "Item_Code";
                        dgvHELP.Columns[1].DataPropertyName = "Description";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    // This block and the next two run the same active-items query and the same
                    // binding. They differ only in the captions they accept, so a change to the
                    // item list has to be repeated in each.
                    if (this.Text == "Help for From Item Code" || this.Text == "Help for To Item Code" || this.Text == "Help for From Item Service Use Code" || this.Text == "Help for To Item Service Use Code" || this.Text == "Help Purchase From Item Code" || this.Text == "Help Purchase To Item Code" || this.Text == "Help RI From Item Code" || this.Text == "Help RI To Item Code" || this.Text == "Help for Bar Printing" || this.Text == "Help for Transfer Internal" || this.Text == "From Code Help for Quantity on Hand" || this.Text == "To Code Help for Quantity on Hand" || this.Text == "From Code Help for Stock Item" || this.Text == "To Code Help for Stock Item")
                    {
                        this.ActiveControl = txtSearch;
                        q = "select count(*) from APOS_Item_Master";
                        cmd = new SqlCommand(q, con);
                        con.Open(); int i = (int)cmd.ExecuteScalar(); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        q = "select distinct Item_Code,Description from APOS_Item_Master where Active='Y' order by Item_Code";
                        cmd = new SqlCommand(q, con);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].DataPropertyName = "Item_Code";
                        dgvHELP.Columns[1].DataPropertyName = "Description";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                    // Same active item list in code order as the block above, for the item-code,
                    // supplier-wise, transfer and purchase captions.
                    if (this.Text == "Item Code Help" || this.Text == "Help on From Item Supplier Wise Code" || this.Text == "Help on To Item Supplier Wise Code" || this.Text == "Help for Transfer Receipt" || this.Text == "Help for Transfer Issue" || this.Text == "Item Help for Purchase Order" || this.Text == "Item Help for Purchase Entry" || this.Text == "From Item Help for Stock Status" || this.Text == "To Item Help for Stock Status")
                    {
                        this.ActiveControl = txtSearch;
                        q = "select count(*) from APOS_Item_Master";
                        cmd = new SqlCommand(q, con);
                        con.Open(); int i = (int)cmd.ExecuteScalar(); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        q = "select distinct Item_Code,Description from APOS_Item_Master where Active='Y' order by Item_Code";
                        cmd = new SqlCommand(q, con);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].DataPropertyName = "Item_Code";
                        dgvHELP.Columns[1].DataPropertyName = "Description";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    // The combo-box item caption gets the identical active, code-ordered list.
                    if (this.Text == "Item Code Help Combo")
                    {
                        this.ActiveControl = txtSearch;
                        q = "select count(*) from APOS_Item_Master";
                        cmd = new SqlCommand(q, con);
                        con.Open(); int i = (int)cmd.ExecuteScalar(); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        q = "select distinct Item_Code,Description from APOS_Item_Master where Active='Y' order by Item_Code";
                        cmd = new SqlCommand(q, con);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].DataPropertyName = "Item_Code";
                        dgvHELP.Columns[1].DataPropertyName = "Description";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    // Items for sale and bill captions in code order, limited to active items of
                    // the current pos. The count is still taken from the whole table.
                    if (this.Text == "Item Code for Bill Modify" || this.Text == "Code" || this.Text == "Item Code" || this.Text == "Item Code for Bill Refund" || this.Text == "SR Code")
                    {
                        this.ActiveControl = txtSearch;
                        q = "select count(*) from APOS_Item_Master";
                        cmd = new SqlCommand(q, con);
                        con.Open(); int i = (int)cmd.ExecuteScalar(); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        // Both conditions must hold: an item active elsewhere, or inactive at this
                        // POS, is left out.
                        q = "select distinct Item_Code,Description from APOS_Item_Master where Active='Y' and POS_Code=@POS_Code order by Item_Code";
                        cmd = new SqlCommand(q, con);
                        cmd.Parameters.AddWithValue("@POS_Code", pos);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].DataPropertyName = "Item_Code";
                        dgvHELP.Columns[1].DataPropertyName = "Description";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    // This block and the two after it run the same category query for "Category",
                    // "Help on Category Code" and "Help for Category Code"; in description mode
                    // one block covers all three. The count and the list agree because neither
                    // query uses a filter.
                    if (this.Text == "Category")
                    {
                        this.ActiveControl = txtSearch;
                        q = "select count(*) from APOS_Item_Category_Master";
                        cmd = new SqlCommand(q, con);
                        con.Open(); int i = (int)cmd.ExecuteScalar(); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        q = "select Item_Code,Item_Description from APOS_Item_Category_Master order by Item_Code";
                        cmd = new SqlCommand(q, con);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].DataPropertyName = "Item_Code";
                        dgvHELP.Columns[1].DataPropertyName = "Item_Description";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    if (this.Text == "Help on Category Code")
                    {
                        this.ActiveControl = txtSearch;
                        q = "select count(*) from APOS_Item_Category_Master";
                        cmd = new SqlCommand(q, con);
                        con.Open(); int i = (int)cmd.ExecuteScalar(); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        q = "select Item_Code,Item_Description from APOS_Item_Category_Master order by Item_Code";
                        cmd = new SqlCommand(q, con);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].DataPropertyName = "Item_Code";
                        dgvHELP.Columns[1].DataPropertyName = "Item_Description";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    if (this.Text == "Help for Category Code")
                    {
                        this.ActiveControl = txtSearch;
                        q = "select count(*) from APOS_Item_Category_Master";
                        cmd = new SqlCommand(q, con);
                        con.Open(); int i = (int)cmd.ExecuteScalar(); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        q = "select Item_Code,Item_Description from APOS_Item_Category_Master order by Item_Code";
                        cmd = new SqlCommand(q, con);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].DataPropertyName = "Item_Code";
                        dgvHELP.Columns[1].DataPropertyName = "Item_Description";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                    // Suppliers in code order, with the code in column 0. The count and the list
                    // both span the whole supplier table.
                    if (this.Text == "Help on Supplier Code" || this.Text == "Supplier Code Help for AR Settlement" || this.Text == "Help for Supplier" || this.Text == "Supplier Help for Purchase Order" || this.Text == "Supplier Help for Purchase Entry" || this.Text == "Supplier Code on Item Master" || this.Text == "From Supplier Code Help For CheckList" || this.Text == "To Supplier Code Help For CheckList" || this.Text == "Help on From Supplier Code" || this.Text == "Help on To Supplier Code" || this.Text == "Help on From Supplier Wise Code" || this.Text == "Help on To Supplier Wise Code")
                    {
                        this.ActiveControl = txtSearch;
                        q = "select count(*) from APOS_Supplier_Master";
                        cmd = new SqlCommand(q, con);
                        con.Open(); int i = (int)cmd.ExecuteScalar(); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        q = "select Supplier_Code,Supplier_Name from APOS_Supplier_Master order by Supplier_Code";
                        cmd = new SqlCommand(q, con);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].DataPropertyName = "Supplier_Code";
                        dgvHELP.Columns[1].DataPropertyName = "Supplier_Name";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                    // Party ledger in code mode puts Cust_Code in column 0 but still sorts by
                    // Cust_Name. C009 "Alpha" therefore appears above C001 "Zeta". No
                    // ClearSelection follows, so the first row stays selected.
                    if (this.Text == "PARTY LEDGER HELP")
                    {
                        this.ActiveControl = txtSearch;
                        q = "select count(Distinct Cust_Code ) as CC from APOS_AR_CustSettlement";
                        cmd = new SqlCommand(q, con);
                        con.Open(); int i = (int)cmd.ExecuteScalar(); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        q = "select distinct Cust_Code,Cust_Name from APOS_AR_CustSettlement order By Cust_Name";
                        da = new SqlDataAdapter(q, con);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].DataPropertyName = "Cust_Code";
                        dgvHELP.Columns[1].DataPropertyName = "Cust_Name";
                        dgvHELP.DataSource = dt;
                    }

                    // Settlement modes are ordered by Settlement_Code, with the code in column 0.
                    if (this.Text == "Help on Settlement Mode")
                    {
                        this.ActiveControl = txtSearch;
                        q = "select count(*) from APOS_Settlement_Master";
                        cmd = new SqlCommand(q, con);
                        con.Open(); int i = (int)cmd.ExecuteScalar(); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        q = "select Settlement_Code,Description from APOS_Settlement_Master order by Settlement_Code";
                        cmd = new SqlCommand(q, con);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].DataPropertyName = "Settlement_Code";
                        dgvHELP.Columns[1].DataPropertyName = "Description";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                    // UOM codes are ordered by UOM_Code, with the code in column 0.
                    if (this.Text == "Help on UOM Code")
                    {
                        this.ActiveControl = txtSearch;
                        q = "select count(*) from AUTO_UOM";
                        cmd = new SqlCommand(q, con);
                        con.Open(); int i = (int)cmd.ExecuteScalar(); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        q = "select UOM_Code,Description from AUTO_UOM order by UOM_Code";
                        cmd = new SqlCommand(q, con);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].DataPropertyName = "UOM_Code";
                        dgvHELP.Columns[1].DataPropertyName = "Description";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                    // Day-book references are filtered by the same four values and the 'Completed'
                    // status as in description mode.
                    if (this.Text == "Help for Reference No")
                    {
                        this.ActiveControl = txtSearch;
                        q = "select count(*) from APOS_DayBook_Management where Status='Completed' and POS_Code=@POS_Code and DayBook_Type=@DayBook_Type and Session=@Session and Firm=@Firm";
                        cmd = new SqlCommand(q, con);
                        cmd.Parameters.AddWithValue("@POS_Code", pos);
                        cmd.Parameters.AddWithValue("@DayBook_Type", dbtype);
                        cmd.Parameters.AddWithValue("@Session", session);
                        cmd.Parameters.AddWithValue("@Firm", firm);
                        con.Open(); int i = (int)cmd.ExecuteScalar(); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        // This query has no order by, so rows come in whatever order the server
                        // returns. The reference number is in column 0.
                        q = "select Reference_No,DayBook_Type from APOS_DayBook_Management where Status='Completed' and POS_Code=@POS_Code and DayBook_Type=@DayBook_Type and Session=@Session and Firm=@Firm";
                        cmd = new SqlCommand(q, con);
                        cmd.Parameters.AddWithValue("@POS_Code", pos);
                        cmd.Parameters.AddWithValue("@DayBook_Type", dbtype);
                        cmd.Parameters.AddWithValue("@Session", session);
                        cmd.Parameters.AddWithValue("@Firm", firm);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].DataPropertyName = "Reference_No";
                        dgvHELP.Columns[1].DataPropertyName = "DayBook_Type";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                    // Employee Master help in code mode is ordered by Employee_Id, and only
                    // "Active" employees are counted and listed.
                    if (this.Text == "Help for Employee Master")
                    {
                        this.ActiveControl = txtSearch;
                        q = "select count(*) from AUTO_Employee where Status=@Status";
                        cmd = new SqlCommand(q, con);
                        cmd.Parameters.AddWithValue("@Status", "Active");
                        con.Open(); int i = (int)cmd.ExecuteScalar(); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        q = "select Employee_Id,Employee_Name from AUTO_Employee where Status=@Status order by Employee_Id";
                        da = new SqlDataAdapter(q, con);
                        da.SelectCommand.Parameters.AddWithValue("@Status", "Active");
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].DataPropertyName = "Employee_Id";
                        dgvHELP.Columns[1].DataPropertyName = "Employee_Name";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                    // The same employee caption group as in description mode, ordered by
                    // Employee_Id with the id in column 0.
                    if (this.Text == "Help for Employee" || this.Text == "Employee Id help for EmpISLedger" || this.Text == "Employee Id help for From EmpSalary" || this.Text == "Employee Id help for To EmpSalary" || this.Text == "Employee Id help for From EmpAtt" || this.Text == "Employee Id help for To EmpAtt" || this.Text == "Employee Id help for From EmpJobService" || this.Text == "Employee Id help for To EmpJobService" || this.Text == "Employee Id help for EmpAtt" || this.Text == "Employee Help for Purchase Order" || this.Text == "Employee Help for Purchase Entry" || this.Text == "Received Help for Transfer Internal")
                    {
                        this.ActiveControl = txtSearch;
                        q = "select count(*) from AUTO_Employee where Status='Active'";
                        cmd = new SqlCommand(q, con);
                        con.Open(); int i = (int)cmd.ExecuteScalar(); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        q = "select Employee_Id,Employee_Name from AUTO_Employee where Status='Active' order by Employee_Id";
                        cmd = new SqlCommand(q, con);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].DataPropertyName = "Employee_Id";
                        dgvHELP.Columns[1].DataPropertyName = "Employee_Name";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    // The code-mode reference lookups set their headers explicitly, "Reference No"
                    // then "Date" or an entry number. This reverses the column order used in
                    // description mode.
                    if (this.Text == "Help Ref No for Transfer Issue")
                    {
                        this.ActiveControl = txtSearch;
                        q = "select count(*) from APOS_Transfer_Issue where Location=@Location and TISTATUS<>'Cancelled' and Session=@Session and Firm=@Firm";
                        cmd = new SqlCommand(q, con);
                        cmd.Parameters.AddWithValue("@Location", pos);
                        cmd.Parameters.AddWithValue("@Session", session);
                        cmd.Parameters.AddWithValue("@Firm", firm);
                        con.Open(); int i = (int)cmd.ExecuteScalar(); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        rbtnCode.Text = "Reference No";
                        rbtnDesc.Text = "Date";
                        // The combined reference text moves to column 0. There is no order by, so
                        // row order is left to the server. distinct still applies to the text-date
                        // pair.
                        q = "select distinct Reference_No+','+Turn_UOM+','+Remark as Reference_No,Date from APOS_Transfer_Issue where Location=@Location and TISTATUS<>'Cancelled' and Session=@Session and Firm=@Firm";
                        da = new SqlDataAdapter(q, con);
                        da.SelectCommand.Parameters.AddWithValue("@Location", pos);
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Reference No";
                        dgvHELP.Columns[0].DataPropertyName = "Reference_No";
                        dgvHELP.Columns[1].HeaderText = "Date";
                        dgvHELP.Columns[1].DataPropertyName = "Date";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    // Receipts keep the location-only filter. Reference_No and Date are swapped
                    // into code-first order, with no sorting.
                    if (this.Text == "Help Ref No for Transfer Receipt")
                    {
                        this.ActiveControl = txtSearch;
                        q = "select count(*) from APOS_Transfer_Receipt where Location=@Location";
                        cmd = new SqlCommand(q, con);
                        cmd.Parameters.AddWithValue("@Location", pos);
                        con.Open(); int i = (int)cmd.ExecuteScalar(); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        rbtnCode.Text = "Reference No";
                        rbtnDesc.Text = "Date";
                        q = "select distinct Reference_No,Date from APOS_Transfer_Receipt where Location=@Location";
                        cmd = new SqlCommand(q, con);
                        cmd.Parameters.AddWithValue("@Location", pos);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Reference No";
                        dgvHELP.Columns[0].DataPropertyName = "Reference_No";
                        dgvHELP.Columns[1].HeaderText = "Date";
                        dgvHELP.Columns[1].DataPropertyName = "Date";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    // Internal transfers from the current location, with the comma-joined
                    // reference text first. There is no order by, and rows with TISTATUS
                    // 'Cancelled' are excluded.
                    if (this.Text == "Reference No Help for Transfer Internal")
                    {
                        this.ActiveControl = txtSearch;
                        q = "select count(*) from APOS_Transfer_Internal where From_Location=@From_Location and TISTATUS<>'Cancelled' and Session=@Session and Firm=@Firm";
                        cmd = new SqlCommand(q, con);
                        cmd.Parameters.AddWithValue("@From_Location", pos);
                        cmd.Parameters.AddWithValue("@Session", session);
                        cmd.Parameters.AddWithValue("@Firm", firm);
                        con.Open(); int i = (int)cmd.ExecuteScalar(); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        rbtnCode.Text = "Reference No";
                        rbtnDesc.Text = "Date";
                        q = "select distinct Reference_No+','+To_Location+','+Remark as Reference_No,Date from APOS_Transfer_Internal where From_Location=@From_Location and TISTATUS<>'Cancelled' and Session=@Session and Firm=@Firm";
                        da = new SqlDataAdapter(q, con);
                        da.SelectCommand.Parameters.AddWithValue("@From_Location", pos);
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Reference No";
                        dgvHELP.Columns[0].DataPropertyName = "Reference_No";
                        dgvHELP.Columns[1].HeaderText = "Date";
                        dgvHELP.Columns[1].DataPropertyName = "Date";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    // Completed purchase entries for the current location, session and firm, with
                    // Reference_No in column 0 and the combined entry-supplier text in column 1.
                    if (this.Text == "Reference No Help for Purchase Entry" || this.Text == "Reference No Help for Purchase Entry Report")
                    {
                        this.ActiveControl = txtSearch;
                        q = "select count(*) from APOS_PurchaseEntry where Location=@Location and PESTATUS=@PESTATUS and Session=@Session and Firm=@Firm";
                        cmd = new SqlCommand(q, con);
                        cmd.Parameters.AddWithValue("@Location", pos);
                        cmd.Parameters.AddWithValue("@PESTATUS", "Completed");
                        cmd.Parameters.AddWithValue("@Session", session);
                        cmd.Parameters.AddWithValue("@Firm", firm);
                        con.Open(); int i = (int)cmd.ExecuteScalar(); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        rbtnCode.Text = "Reference No";
                        rbtnDesc.Text = "Pur. Entry No";
                        // The alias keeps the column name Pur_EntryNo, so column 1 can bind to it
                        // even though its value is the joined text. The query has no order by.
                        q = "select distinct Reference_No,Pur_EntryNo+','+Supplier_Name as Pur_EntryNo from APOS_PurchaseEntry where Location=@Location and PESTATUS=@PESTATUS and Session=@Session and Firm=@Firm";
                        cmd = new SqlCommand(q, con);
                        cmd.Parameters.AddWithValue("@Location", pos);
                        cmd.Parameters.AddWithValue("@PESTATUS", "Completed");
                        cmd.Parameters.AddWithValue("@Session", session);
                        cmd.Parameters.AddWithValue("@Firm", firm);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Reference No";
                        dgvHELP.Columns[0].DataPropertyName = "Reference_No";
                        dgvHELP.Columns[1].HeaderText = "PurchaseEntry No";
                        dgvHELP.Columns[1].DataPropertyName = "Pur_EntryNo";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();

                    }
                    // Wastage references for the current POS, code first and unsorted.
                    if (this.Text == "Reference No Help for Wastage")
                    {
                        this.ActiveControl = txtSearch;
                        q = "select count(*) from APOS_Wastage where POS_Code=@POS_Code";
                        cmd = new SqlCommand(q, con);
                        cmd.Parameters.AddWithValue("@POS_Code", pos);
                        con.Open(); int i = (int)cmd.ExecuteScalar(); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        rbtnCode.Text = "Reference No";
                        rbtnDesc.Text = "Date";
                        q = "select distinct Reference_No,Date from APOS_Wastage where POS_Code=@POS_Code";
                        cmd = new SqlCommand(q, con);
                        cmd.Parameters.AddWithValue("@POS_Code", pos);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Reference No";
                        dgvHELP.Columns[0].DataPropertyName = "Reference_No";
                        dgvHELP.Columns[1].HeaderText = "Date";
                        dgvHELP.Columns[1].DataPropertyName = "Date";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();

                    }
                    // Purchase orders for the current location, with the reference in column 0 and
                    // no sort order.
                    if (this.Text == "Reference No Help for Purchase Order" || this.Text == "Reference No Help for Purchase Order in Purchase Entry")
                    {
                        this.ActiveControl = txtSearch;
                        q = "select count(*) from APOS_PurchaseOrder where Location=@Location";
                        cmd = new SqlCommand(q, con);
                        cmd.Parameters.AddWithValue("@Location", pos);
                        con.Open(); int i = (int)cmd.ExecuteScalar(); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        rbtnCode.Text = "Reference No.";
                        rbtnDesc.Text = "Pur. OrderNo";
                        q = "select distinct Reference_No,Pur_OrderNo from APOS_PurchaseOrder where Location=@Location";
                        cmd = new SqlCommand(q, con);
                        cmd.Parameters.AddWithValue("@Location", pos);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Reference No";
                        dgvHELP.Columns[0].DataPropertyName = "Reference_No";
                        dgvHELP.Columns[1].HeaderText = "PurchaseOrder No";
                        dgvHELP.Columns[1].DataPropertyName = "Pur_OrderNo";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    // Returns for the current POS, firm and session, with the comma-joined
                    // reference and remark first.
                    if (this.Text == "Reference No Help for Return")
                    {
                        this.ActiveControl = txtSearch;
                        q = "select count(*) from APOS_Return where POS_Code=@POS_Code and Firm=@Firm and Session=@Session";
                        cmd = new SqlCommand(q, con);
                        cmd.Parameters.AddWithValue("@POS_Code", pos);
                        cmd.Parameters.AddWithValue("@Firm", firm);
                        cmd.Parameters.AddWithValue("@Session", session);
                        con.Open(); int i = (int)cmd.ExecuteScalar(); con.Close();
                        txtCountRecord.Text = i.ToString();
                        txtSearch.Text.Trim();
                        rbtnCode.Text = "Reference No";
                        rbtnDesc.Text = "Date";
                        // Column 0 holds the joined text, for example "RT/7,damaged". Date is in
                        // column 1, and distinct applies to the pair.
                        q = "select distinct Reference_No+','+Remark as Reference_No,Date from APOS_Return where POS_Code=@POS_Code and Firm=@Firm and Session=@Session";
                        da = new SqlDataAdapter(q, con);
                        da.SelectCommand.Parameters.AddWithValue("@POS_Code", pos);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Reference No";
                        dgvHELP.Columns[0].DataPropertyName = "Reference_No";
                        dgvHELP.Columns[1].HeaderText = "Date";
                        dgvHELP.Columns[1].DataPropertyName = "Date";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                    #endregion
                }
            }
            catch (SqlException se)
            {
                // A SqlException, such as a failed connection or an unknown column, is shown with
                // its server message under the title "Error 2111". The return still passes through
                // the finally block, which closes con if the error came between an Open and its
                // Close.
                MessageBox.Show(se.Message, "Error 2111", MessageBoxButtons.OK, MessageBoxIcon.Error); return;
            }
            catch (Exception ee)
            {
                // Any other exception is shown under "Error 2115", for example an
                // InvalidCastException from an (int) cast or an out-of-range column index. A block
                // that fails partway may have already changed bindings or headers, so the grid can
                // show a mix of states.
                MessageBox.Show(ee.Message, "Error 2115", MessageBoxButtons.OK, MessageBoxIcon.Error); return;
            }
            finally { con.Close(); }
        }
    }
}
