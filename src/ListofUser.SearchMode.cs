/*
 * Fills the dgvHELP lookup grid when the Code radio button is checked, choosing what to list from
 * the form's caption (Text). Each caption group runs its own SELECT through the form's con
 * connection, stores the result in the shared da and dt fields, maps the grid's first two columns
 * to the query's code and description fields through DataPropertyName, and then binds dt as the
 * grid's DataSource. Query parameters come from the form's pos, session, firm, dbtype and
 * searchcustid fields, so these must be set before the radio button is checked. The grid must
 * already hold at least two columns, and customer lookups with searchcustid equal to "True" also
 * need a column named Cust_ID.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;


namespace POS
{
    public partial class ListofUser : Form
    {
        /// <summary>
        /// CheckedChanged fires on every change of state, both checking and unchecking, so this
        /// runs twice when the user moves between radio buttons. Only the checked state does any
        /// work here.
        /// </summary>
        private void rbtnCode_CheckedChanged(object sender, EventArgs e)
        {
            // Any SqlException or other exception from a query or a binding step is caught and
            // discarded by the two handlers at the end. The grid then keeps whatever it held
            // before the failing step.
            try
            {
                // When the button is unchecked, the grid and the search box are left as they are.
                if (rbtnCode.Checked == true)
                {
                    // Focus moves to the search box before any query runs, so this happens even
                    // when the caption matches none of the groups below.
                    this.ActiveControl = txtSearch;
                    #region Customer Info as Code
                    // These captions list only customers whose Cust_Status is exactly "Active". A
                    // customer marked "Inactive" or "Delete" is left out.
                    if (Text == "Order Booking" || Text == "Customer Code for Bill Modify" || Text == "Customer Code for Bill Operation" || Text == "Customer Code for Bill Cancellation" ||
                        Text == "Customer Code help for Undo Bill" || Text == "From Customer Help" || Text == "To Customer Help" || Text == "Customer Ledger Help" || Text == "Cust Code Help For GC" || Text == "Cust Code Help For ToGC" || Text == "From Customer Help For CPBW" || Text == "To Customer Help For CPBW" ||
                        Text == "Cust Code Help For FCUSTAMT" || Text == "Cust Code Help For TCUSTAMT")
                    {
                        String qry = "select Cust_Code,Cust_Name from APOS_Customer where Cust_Status=@Cust_Status Order By Cust_Code";
                        // Each group replaces the shared adapter and table fields, so after this
                        // handler da and dt hold the latest lookup.
                        da = new SqlDataAdapter(qry, con);
                        // The status is passed as a parameter rather than written into the SQL
                        // text. Some blocks below use literals such as Active='Y' for the same
                        // kind of filter.
                        da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Active");
                        // A fresh DataTable is created each time, so rows from a previous
                        // caption's query are not merged into this result.
                        dt = new DataTable();
                        da.Fill(dt);
                        // DataPropertyName binds the grid column to a result column by name, so it
                        // must equal the name in the SELECT list. Renaming a column in the query
                        // means changing it here too.
                        dgvHELP.Columns[0].HeaderText = "Code"; dgvHELP.Columns[0].DataPropertyName = "Cust_Code";
                        dgvHELP.Columns[1].HeaderText = "Description"; dgvHELP.Columns[1].DataPropertyName = "Cust_Name";
                        // The column mapping is set before binding, so the grid uses these names
                        // when it reads dt.
                        dgvHELP.DataSource = dt;
                        // Binding a DataGridView selects its first row by default. Clearing the
                        // selection leaves no row marked until the user picks one.
                        dgvHELP.ClearSelection();
                    }

                    // Customer Profile shows every customer whose status is anything other than
                    // "Delete". Inactive customers therefore appear here, although the booking and
                    // billing groups hide them.
                    if (Text == "Customer Profile")
                    {
                        // searchcustid is a string compared with "True" exactly. A value such as
                        // "true" or "TRUE" takes the else branch, and no identifier column is
                        // filled.
                        if (searchcustid == "True")
                        {
                            // Cust_Identifier is added as a third result column, which only the
                            // Cust_ID grid column displays.
                            String qry = "select Cust_Code,Cust_Name,Cust_Identifier from APOS_Customer where Cust_Status<>@Cust_Status Order By Cust_Code";
                            da = new SqlDataAdapter(qry, con);
                            da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Delete");
                            dt = new DataTable();
                            da.Fill(dt);
                            dgvHELP.Columns[0].HeaderText = "Code"; dgvHELP.Columns[0].DataPropertyName = "Cust_Code";
                            dgvHELP.Columns[1].HeaderText = "Description"; dgvHELP.Columns[1].DataPropertyName = "Cust_Name";
                            // The third column is looked up by its name, Cust_ID, rather than by
                            // index, so the grid must contain a column with that name for this
                            // branch.
                            dgvHELP.Columns["Cust_ID"].HeaderText = "Cust. ID."; dgvHELP.Columns["Cust_ID"].DataPropertyName = "Cust_Identifier";
                            dgvHELP.DataSource = dt;
                            dgvHELP.ClearSelection();
                        }
                        else
                        {
                            // This is the same query without Cust_Identifier. The Cust_ID grid
                            // column is not touched in this branch.
                            String qry = "select Cust_Code,Cust_Name from APOS_Customer where Cust_Status<>@Cust_Status Order By Cust_Code";
                            da = new SqlDataAdapter(qry, con);
                            da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Delete");
                            dt = new DataTable();
                            da.Fill(dt);
                            dgvHELP.Columns[0].HeaderText = "Code"; dgvHELP.Columns[0].DataPropertyName = "Cust_Code";
                            dgvHELP.Columns[1].HeaderText = "Description"; dgvHELP.Columns[1].DataPropertyName = "Cust_Name";
                            dgvHELP.DataSource = dt;
                            dgvHELP.ClearSelection();
                        }
                    }

                    // Billing, appointment, job and AR settlement screens see only "Active"
                    // customers, with the identifier added when searchcustid is "True". For
                    // example, Text "JOB" with searchcustid "True" runs the three-column query and
                    // fills Code, Description and Cust. ID.
                    if (Text == "POS Billing" || Text == "APPOINTMENT" || Text == "JOB" || Text == "Customer Code Help for AR Settlement")
                    {
                        if (searchcustid == "True")
                        {
                            String qry = "select Cust_Code,Cust_Name,Cust_Identifier from APOS_Customer where Cust_Status=@Cust_Status Order By Cust_Code";
                            da = new SqlDataAdapter(qry, con);
                            da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Active");
                            dt = new DataTable();
                            da.Fill(dt);
                            dgvHELP.Columns[0].HeaderText = "Code"; dgvHELP.Columns[0].DataPropertyName = "Cust_Code";
                            dgvHELP.Columns[1].HeaderText = "Description"; dgvHELP.Columns[1].DataPropertyName = "Cust_Name";
                            dgvHELP.Columns["Cust_ID"].HeaderText = "Cust. ID."; dgvHELP.Columns["Cust_ID"].DataPropertyName = "Cust_Identifier";
                            dgvHELP.DataSource = dt;
                            dgvHELP.ClearSelection();
                        }
                        else
                        {
                            String qry = "select Cust_Code,Cust_Name from APOS_Customer where Cust_Status=@Cust_Status Order By Cust_Code";
                            da = new SqlDataAdapter(qry, con);
                            da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Active");
                            dt = new DataTable();
                            da.Fill(dt);
                            dgvHELP.Columns[0].HeaderText = "Code"; dgvHELP.Columns[0].DataPropertyName = "Cust_Code";
                            dgvHELP.Columns[1].HeaderText = "Description"; dgvHELP.Columns[1].DataPropertyName = "Cust_Name";
                            dgvHELP.DataSource = dt;
                            dgvHELP.ClearSelection();
                        }
                    }
                    #endregion

                    #region Service Info as Code
                    // These item captions list every row of APOS_Item_Master, with no POS or
                    // Active filter. DISTINCT removes only rows where both Item_Code and
                    // Description repeat, so an item code stored with two different descriptions
                    // still appears twice.
                    if (Text == "Item Code Help" || Text == "Help on From Item Supplier Wise Code" || Text == "Help on To Item Supplier Wise Code" || Text == "Item Code Help Combo" || Text == "Help for Change Item Code" ||
                        Text == "Help for Physical Stock" || Text == "Help for MRN" || Text == "Help for Gate Entry" || Text == "Help for Wastage" || Text == "Help for Return" ||
                        Text == "Help for From Item Code" || Text == "Help for To Item Code" || Text == "Help for From Item Service Use Code" || Text == "Help for To Item Service Use Code" ||
                        Text == "Help Purchase From Item Code" || Text == "Help Purchase To Item Code" || Text == "Help RI From Item Code" || Text == "Help RI To Item Code" ||
                        Text == "Help for Bar Printing" || Text == "Help for Transfer Internal" || Text == "Help for Transfer Receipt" || Text == "Help for Transfer Issue" ||
                        Text == "Item Help for Purchase Order" || Text == "Item Help for Purchase Entry" || Text == "From Item Help for Stock Status" || Text == "To Item Help for Stock Status" ||
                        Text == "From Code Help for Quantity on Hand" || Text == "To Code Help for Quantity on Hand" || Text == "From Code Help for Stock Status" || Text == "To Code Help for Stock Status" ||
                        Text == "From Code Help for Stock Register" || Text == "To Code Help for Stock Register" || Text == "From Item Help for Item Quantity" || Text == "To Item Help for Item Quantity" ||
                        Text == "Help BH From Item Code" || Text == "Help BH To Item Code" || Text == "Help SH From Item Code Use Service" || Text == "Help SH To Item Code Use Service")
                    {
                        String qry = "select distinct  Item_Code,Description from APOS_Item_Master  order by Item_Code";
                        // The command is built first and handed to the adapter, which uses it as
                        // its SelectCommand. This has the same effect as passing the SQL text
                        // straight to the adapter, as the customer blocks do.
                        cmd = new SqlCommand(qry, con);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Code"; dgvHELP.Columns[0].DataPropertyName = "Item_Code";
                        dgvHELP.Columns[1].HeaderText = "Description"; dgvHELP.Columns[1].DataPropertyName = "Description";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                    // Item captions for billing, bill modify, refund and SR narrow the list to the
                    // current pos and to items marked Active='Y'.
                    if (Text == "Code" || Text == "Item Code" || Text == "Item Code for Bill Modify" || Text == "Item Code for Bill Refund" || Text == "SR Code")
                    {
                        // Only this group empties the search box before loading, so an old filter
                        // text is not left standing against the new item list.
                        txtSearch.Text = "";
                        String qry = "select distinct Item_Code,Description from APOS_Item_Master where POS_Code=@POS_Code and Active='Y' order by Item_Code";
                        cmd = new SqlCommand(qry, con);
                        // A null pos is sent as an empty string, because SqlClient treats a
                        // parameter whose value is null as not supplied and the query would then
                        // fail. With "" the query simply matches items whose POS_Code is empty.
                        cmd.Parameters.AddWithValue("@POS_Code", pos ?? "");
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Code"; dgvHELP.Columns[0].DataPropertyName = "Item_Code";
                        dgvHELP.Columns[1].HeaderText = "Description"; dgvHELP.Columns[1].DataPropertyName = "Description";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                    // Category captions read APOS_Item_Category_Master, whose description column
                    // is Item_Description. The second grid column therefore maps to that name
                    // instead of Description.
                    if (Text == "Category" || Text == "Help on Category Code" || Text == "Help for Category Code" )
                    {
                        String qry = "select distinct Item_Code,Item_Description from APOS_Item_Category_Master order by Item_Code";
                        cmd = new SqlCommand(qry, con);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Code"; dgvHELP.Columns[0].DataPropertyName = "Item_Code";
                        dgvHELP.Columns[1].HeaderText = "Description"; dgvHELP.Columns[1].DataPropertyName = "Item_Description";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                    // Settlement modes are listed in full, sorted by Settlement_Code, with no
                    // status filter.
                    if (Text == "Help on Settlement Mode")
                    {
                        String qry = "select Settlement_Code,Description from APOS_Settlement_Master order by Settlement_Code";
                        cmd = new SqlCommand(qry, con);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Code"; dgvHELP.Columns[0].DataPropertyName = "Settlement_Code";
                        dgvHELP.Columns[1].HeaderText = "Description"; dgvHELP.Columns[1].DataPropertyName = "Description";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                    // Units of measure come from AUTO_UOM and are listed in full.
                    if (Text == "Help on UOM Code")
                    {
                        String qry = "select UOM_Code,Description from AUTO_UOM order by UOM_Code";
                        cmd = new SqlCommand(qry, con);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Code"; dgvHELP.Columns[0].DataPropertyName = "UOM_Code";
                        dgvHELP.Columns[1].HeaderText = "Description"; dgvHELP.Columns[1].DataPropertyName = "Description";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                    // Every supplier caption lists the whole supplier master, showing
                    // Supplier_Name in the Description column.
                    if (Text == "Help on Supplier Code" || Text == "Supplier Code Help for AR Settlement" || Text == "Help for Supplier" || Text == "Supplier Help for Purchase Order" ||
                        Text == "Supplier Help for Purchase Entry" || Text == "Supplier Code on Item Master")
                    {
                        String qry = "select Supplier_Code,Supplier_Name from APOS_Supplier_Master order by Supplier_Code";
                        cmd = new SqlCommand(qry, con);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Code"; dgvHELP.Columns[0].DataPropertyName = "Supplier_Code";
                        dgvHELP.Columns[1].HeaderText = "Description"; dgvHELP.Columns[1].DataPropertyName = "Supplier_Name";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                    // The party ledger takes its customers from settlement rows rather than from
                    // the customer master, and DISTINCT collapses repeats. A customer with five
                    // settlement rows under one name shows once; a customer with no settlement
                    // rows does not show at all.
                    if (Text == "PARTY LEDGER HELP")
                    {
                        String qry = "select distinct Cust_Code,Cust_Name from APOS_AR_CustSettlement order By Cust_Code";
                        da = new SqlDataAdapter(qry, con);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Code"; dgvHELP.Columns[0].DataPropertyName = "Cust_Code";
                        dgvHELP.Columns[1].HeaderText = "Description"; dgvHELP.Columns[1].DataPropertyName = "Cust_Name";
                        dgvHELP.DataSource = dt;
                    }

                    // Reference numbers come from completed day book entries that match all four
                    // of pos, dbtype, session and firm. Because DayBook_Type is filtered to one
                    // value, every row's Description column shows that same dbtype.
                    if (Text == "Help for Reference No")
                    {
                        String qry = "select Reference_No, DayBook_Type from APOS_DayBook_Management where Status='Completed' and POS_Code=@POS_Code and DayBook_Type=@DayBook_Type and Session=@Session and Firm=@Firm order by Reference_No";
                        cmd = new SqlCommand(qry, con);
                        // pos, dbtype and session fall back to "" when null, for the same reason
                        // given for pos in the billing item block.
                        cmd.Parameters.AddWithValue("@POS_Code", pos ?? "");
                        cmd.Parameters.AddWithValue("@DayBook_Type", dbtype ?? "");
                        cmd.Parameters.AddWithValue("@Session", session ?? "");
                        cmd.Parameters.AddWithValue("@Firm", firm);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Code"; dgvHELP.Columns[0].DataPropertyName = "Reference_No";
                        dgvHELP.Columns[1].HeaderText = "Description"; dgvHELP.Columns[1].DataPropertyName = "DayBook_Type";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                    // Employee master help filters Status through a parameter, while the next
                    // group writes 'Active' into the SQL text. Both return the same rows.
                    if (Text == "Help for Employee Master")
                    {
                        String qry = "select Employee_Id, Employee_Name from AUTO_Employee where Status=@Status order by Employee_Id";
                        da = new SqlDataAdapter(qry, con);
                        da.SelectCommand.Parameters.AddWithValue("@Status", "Active");
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Code"; dgvHELP.Columns[0].DataPropertyName = "Employee_Id";
                        dgvHELP.Columns[1].HeaderText = "Description"; dgvHELP.Columns[1].DataPropertyName = "Employee_Name";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                    // Employee lookups for attendance, salary, job service, purchasing and
                    // internal transfer receivers all show active employees by Employee_Id and
                    // Employee_Name.
                    if (Text == "Help for Employee" || Text == "Employee Id help for EmpISLedger" || Text == "Employee Id help for From EmpSalary" || Text == "Employee Id help for To EmpSalary" ||
                        Text == "Employee Id help for From EmpAtt" || Text == "Employee Id help for To EmpAtt" || Text == "Employee Id help for From EmpJobService" ||
                        Text == "Employee Id help for To EmpJobService" || Text == "Employee Id help for EmpAtt" || Text == "Employee Help for Purchase Order" ||
                        Text == "Employee Help for Purchase Entry" || Text == "Received Help for Transfer Internal")
                    {
                        String qry = "select Employee_Id, Employee_Name from AUTO_Employee where Status='Active' order by Employee_Id";
                        cmd = new SqlCommand(qry, con);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Code"; dgvHELP.Columns[0].DataPropertyName = "Employee_Id";
                        dgvHELP.Columns[1].HeaderText = "Description"; dgvHELP.Columns[1].DataPropertyName = "Employee_Name";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                    // This lists transfer issues for the current pos, session and firm, excluding
                    // those whose TISTATUS is 'Cancelled'.
                    if (Text == "Help Ref No for Transfer Issue")
                    {
                        // The first column joins Reference_No, Turn_UOM and Remark with commas
                        // under the alias Reference_No. For reference R1, Turn_UOM U2 and remark
                        // "urgent", the cell reads "R1,U2,urgent". Under SQL Server's default null
                        // handling, a null in any part makes the whole cell null. ORDER BY sorts
                        // on this joined text, and DISTINCT keeps one row per joined text and
                        // date, so a reference with several line rows shows once.
                        String qry = "select distinct Reference_No+','+Turn_UOM+','+Remark as Reference_No, Date from APOS_Transfer_Issue where Location=@Location and TISTATUS<>'Cancelled' and Session=@Session and Firm=@Firm order by Reference_No";
                        da = new SqlDataAdapter(qry, con);
                        da.SelectCommand.Parameters.AddWithValue("@Location", pos ?? "");
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        da.Fill(dt);
                        // Transaction lookups use "Reference No." as the first header, and the
                        // second column holds the Date.
                        dgvHELP.Columns[0].HeaderText = "Reference No."; dgvHELP.Columns[0].DataPropertyName = "Reference_No";
                        dgvHELP.Columns[1].HeaderText = "Date"; dgvHELP.Columns[1].DataPropertyName = "Date";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                    // Transfer receipts are filtered by location only, so entries from every
                    // session and firm at this pos appear.
                    if (Text == "Help Ref No for Transfer Receipt")
                    {
                        String qry = "select distinct Reference_No, Date from APOS_Transfer_Receipt where Location=@Location order by Reference_No";
                        cmd = new SqlCommand(qry, con);
                        cmd.Parameters.AddWithValue("@Location", pos ?? "");
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Reference No."; dgvHELP.Columns[0].DataPropertyName = "Reference_No";
                        dgvHELP.Columns[1].HeaderText = "Date"; dgvHELP.Columns[1].DataPropertyName = "Date";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                    // This lists internal transfers leaving the current pos, matched on the
                    // From_Lcoation column, excluding cancelled ones. The first column joins
                    // Reference_No, To_Location and Remark with commas, for example "R7,L2,stock
                    // move".
                    if (Text == "Reference No Help for Transfer Internal")
                    {
                        String qry = "select distinct Reference_No+','+To_Location+','+Remark as Reference_No, Date from APOS_Transfer_Internal where From_Lcoation=@From_Location and TISTATUS<>'Cancelled' and Session=@Session and Firm=@Firm order by Reference_No";
                        da = new SqlDataAdapter(qry, con);
                        da.SelectCommand.Parameters.AddWithValue("@From_Location", pos ?? "");
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Reference No."; dgvHELP.Columns[0].DataPropertyName = "Reference_No";
                        dgvHELP.Columns[1].HeaderText = "Date"; dgvHELP.Columns[1].DataPropertyName = "Date";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                    // Both purchase entry captions list completed entries for the current pos,
                    // session and firm. The second column joins Pur_EntryNo and Supplier_Name, so
                    // entry PE5 from supplier S1 shows as "PE5,S1".
                    if (Text == "Reference No Help for Purchase Entry" || Text == "Reference No Help for Purchase Entry Report")
                    {
                        String qry = "select distinct Reference_No, Pur_EntryNo+','+Supplier_Name as Pur_EntryNo from APOS_PurchaseEntry where Location=@Location and PESTATUS=@PESTATUS and Session=@Session and Firm=@Firm order by Reference_No";
                        cmd = new SqlCommand(qry, con);
                        cmd.Parameters.AddWithValue("@Location", pos ?? "");
                        cmd.Parameters.AddWithValue("@PESTATUS", "Completed");
                        cmd.Parameters.AddWithValue("@Session", session ?? "");
                        cmd.Parameters.AddWithValue("@Firm", firm);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Reference No."; dgvHELP.Columns[0].DataPropertyName = "Reference_No";
                        dgvHELP.Columns[1].HeaderText = "Purchase EntryNo."; dgvHELP.Columns[1].DataPropertyName = "Pur_EntryNo";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                    // Wastage references are filtered by POS_Code only and shown with their date.
                    if (Text == "Reference No Help for Wastage")
                    {
                        String qry = "select distinct Reference_No,Date from APOS_Wastage where POS_Code=@POS_Code order by Reference_No";
                        cmd = new SqlCommand(qry, con);
                        cmd.Parameters.AddWithValue("@POS_Code", pos ?? "");
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Reference No."; dgvHELP.Columns[0].DataPropertyName = "Reference_No";
                        dgvHELP.Columns[1].HeaderText = "Date"; dgvHELP.Columns[1].DataPropertyName = "Date";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                    // Both purchase order captions get the same list: orders at the current
                    // location, showing Pur_OrderNo under the header "Purchase OrderNo.".
                    if (Text == "Reference No Help for Purchase Order" || Text == "Reference No Help for Purchase Order in Purchase Entry")
                    {
                        String qry = "select distinct Reference_No,Pur_OrderNo from APOS_PurchaseOrder where Location=@Location order by Reference_No";
                        cmd = new SqlCommand(qry, con);
                        cmd.Parameters.AddWithValue("@Location", pos ?? "");
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Reference No."; dgvHELP.Columns[0].DataPropertyName = "Reference_No";
                        dgvHELP.Columns[1].HeaderText = "Purchase OrderNo."; dgvHELP.Columns[1].DataPropertyName = "Pur_OrderNo";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }

                    if (Text == "Reference No Help for Return")
                    {
                        // This lists returns for the current pos, firm and session. Remark is
                        // appended to the reference after a comma, in the same way as the transfer
                        // issue block.
                        String qry = "select distinct Reference_No+','+Remark as Reference_No,Date from APOS_Return where POS_Code=@POS_Code and Firm=@Firm and Session=@Session order by Reference_No";
                        da = new SqlDataAdapter(qry, con);
                        da.SelectCommand.Parameters.AddWithValue("@POS_Code", pos ?? "");
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        da.SelectCommand.Parameters.AddWithValue("@Session", session);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Reference No."; dgvHELP.Columns[0].DataPropertyName = "Reference_No";
                        dgvHELP.Columns[1].HeaderText = "Date"; dgvHELP.Columns[1].DataPropertyName = "Date";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    #endregion
                }
            }
            catch (SqlException se) { se.ToString(); }
            catch (Exception ex) { ex.ToString(); }
        }
    }
}
