using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace POS
{
    public partial class ListofUser : Form
    {
        #region Event

        private void rbtnDesc_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbtnDesc.Checked)
                {
                    ActiveControl = txtSearch;
                    if (Text == "Order Booking" || Text == "Customer Code for Bill Modify" || Text == "Customer Code for Bill Operation" || Text == "Customer Code for Bill Cancellation" || Text == "Customer Code help for Undo Bill" || Text == "From Customer Help" || Text == "To Customer Help" || Text == "Customer Ledger Help" || Text == "Cust Code Help For GC" || Text == "Cust Code Help For ToGC" || Text == "From Customer Help For CPBW" || Text == "To Customer Help For CPBW" || Text == "Cust Code Help For FCUSTAMT" || Text == "Cust Code Help For TCUSTAMT")
                    {
                        txtSearch.Text = "";
                        string sqlcmd = "select Cust_Name,Cust_Code from APOS_Customer where Cust_Status=@Cust_Status order by Cust_Name ";
                        da = new SqlDataAdapter(sqlcmd, con);
                        da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Active");
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Description";
                        dgvHELP.Columns[0].DataPropertyName = "Cust_Name";
                        dgvHELP.Columns[1].HeaderText = "Code";
                        dgvHELP.Columns[1].DataPropertyName = "Cust_Code";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    if (Text == "Customer Profile")
                    {
                        if (searchcustid == "True")
                        {
                            string sqlcmd = "select Cust_Name,Cust_Code,Cust_Identifier from APOS_Customer where Cust_Status<>@Cust_Status order By Cust_Name";
                            da = new SqlDataAdapter(sqlcmd, con);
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
                            dgvHELP.ClearSelection();
                        }
                        else
                        {
                            string sqlcmd = "select Cust_Name,Cust_Code from APOS_Customer where Cust_Status<>@Cust_Status order By Cust_Name";
                            da = new SqlDataAdapter(sqlcmd, con);
                            da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Delete");
                            dt = new DataTable();
                            da.Fill(dt);
                            dgvHELP.Columns[0].HeaderText = "Description";
                            dgvHELP.Columns[0].DataPropertyName = "Cust_Name";
                            dgvHELP.Columns[1].HeaderText = "Code";
                            dgvHELP.Columns[1].DataPropertyName = "Cust_Code";
                            dgvHELP.DataSource = dt;
                            dgvHELP.ClearSelection();
                        }
                    }
                    if (Text == "POS Billing" || Text == "APPOINTMENT" || Text == "JOB" || Text == "Customer Code Help for AR Settlement")
                    {
                        if (searchcustid == "True")
                        {
                            string sqlcmd = "select Cust_Name,Cust_Code,Cust_Identifier from APOS_Customer where Cust_Status=@Cust_Status order By Cust_Name";
                            da = new SqlDataAdapter(sqlcmd, con);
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
                            dgvHELP.ClearSelection();
                        }
                        else
                        {
                            string sqlcmd = "select Cust_Name,Cust_Code from APOS_Customer where Cust_Status=@Cust_Status order By Cust_Name";
                            da = new SqlDataAdapter(sqlcmd, con);
                            da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Active");
                            dt = new DataTable();
                            da.Fill(dt);
                            dgvHELP.Columns[0].HeaderText = "Description";
                            dgvHELP.Columns[0].DataPropertyName = "Cust_Name";
                            dgvHELP.Columns[1].HeaderText = "Code";
                            dgvHELP.Columns[1].DataPropertyName = "Cust_Code";
                            dgvHELP.DataSource = dt;
                            dgvHELP.ClearSelection();
                        }
                    }

                    if (Text == "Item Code Help" || Text == "Help on From Item Supplier Wise Code" || Text == "Help on To Item Supplier Wise Code" || Text == "Item Code Help Combo" || Text == "Help for Change Item Code" || Text == "Help for From Item" || Text == "Help for To Item" || Text == "Help for Physical Stock" || Text == "Help for MRN" || Text == "Help for Gate Entry" || Text == "Help for Wastage" || Text == "Help for Return" || Text == "Help for From Item Code" || Text == "Help for To Item Code" || Text == "Help for From Item Service Use Code" || Text == "Help for To Item Service Use Code" || Text == "Help Purchase From Item Code" || Text == "Help Purchase To Item Code" || Text == "Help RI From Item Code" || Text == "Help RI To Item Code" || Text == "Help for Bar Printing" || Text == "Help for Transfer Internal" || Text == "Help for Transfer Receipt" || Text == "Help for Transfer Issue" || Text == "Item Help for Purchase Order" || Text == "Item Help for Purchase Entry" || Text == "Employee Help for Purchase Entry" || Text == "From Item Help for Stock Status" || Text == "To Item Help for Stock Status" || Text == "From Code Help for Quantity on Hand" || Text == "To Code Help for Quantity on Hand" || Text == "From Code Help for Stock Status" || Text == "To Code Help for Stock Status" || Text == "From Code Help for Stock Register" || Text == "To Code Help for Stock Register" || Text == "From Item Help for Item Quantity" || Text == "To Item Help for Item Quantity" || Text == "Help BH From Item Code" || Text == "Help BH To Item Code" || Text == "Help SH From Item Code Use Service" || Text == "Help SH To Item Code Use Service")
                    {
                        txtSearch.Text = "";
                        string sqlcmd = "select distinct Description,Item_Code from APOS_Item_Master order by Description";
                        cmd = new SqlCommand(sqlcmd, con);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Description";
                        dgvHELP.Columns[0].DataPropertyName = "Description";
                        dgvHELP.Columns[1].HeaderText = "Code";
                        dgvHELP.Columns[1].DataPropertyName = "Item_Code";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    if (Text == "Code" || Text == "Item Code" || Text == "Item Code for Bill Modify" || Text == "Item Code for Bill Refund" || Text=="SR Code")
                    {
                        txtSearch.Text = "";
                        string sqlcmd = "select distinct Description,Item_Code from APOS_Item_Master where POS_Code=@POS_Code and Active='Y' order by Description";
                        cmd = new SqlCommand(sqlcmd, con);
                        cmd.Parameters.AddWithValue("@POS_Code", pos ?? "");
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Description";
                        dgvHELP.Columns[0].DataPropertyName = "Description";
                        dgvHELP.Columns[1].HeaderText = "Code";
                        dgvHELP.Columns[1].DataPropertyName = "Item_Code";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    if (Text == "Category" || Text == "Help on Category Code" || Text == "Help for Category Code")
                    {
                        txtSearch.Text = "";
                        string sqlcmd = "select distinct Item_Description,Item_Code from APOS_Item_Category_Master order by Item_Description";
                        cmd = new SqlCommand(sqlcmd, con);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Description";
                        dgvHELP.Columns[0].DataPropertyName = "Item_Description";
                        dgvHELP.Columns[1].HeaderText = "Code";
                        dgvHELP.Columns[1].DataPropertyName = "Item_Code";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    if (Text == "Help on Settlement Mode")
                    {
                        txtSearch.Text = "";
                        string sqlcmd = "select Description,Settlement_Code from APOS_Settlement_Master order by Description ";
                        cmd = new SqlCommand(sqlcmd, con);
                        da = new SqlDataAdapter(cmd);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Description";
                        dgvHELP.Columns[0].DataPropertyName = "Description";
                        dgvHELP.Columns[1].HeaderText = "Code";
                        dgvHELP.Columns[1].DataPropertyName = "Settlement_Code";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    if (Text == "Help on UOM Code")
                    {
                        txtSearch.Text = "";
                        string sqlcmd = "select Description,UOM_Code from AUTO_UOM order by Description";
                        cmd = new SqlCommand(sqlcmd, con);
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
                    if (Text == "Help on Supplier Code" || Text == "Supplier Code Help for AR Settlement" || Text == "Help for Supplier" || Text == "Supplier Help for Purchase Order" || Text == "Supplier Help for Purchase Entry" || Text == "Supplier Code on Item Master")
                    {
                        txtSearch.Text = "";
                        string sqlcmd = "select Supplier_Name,Supplier_Code from APOS_Supplier_Master order by Supplier_Name ";
                        cmd = new SqlCommand(sqlcmd, con);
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
                    if (Text == "PARTY LEDGER HELP")
                    {
                        txtSearch.Text = "";
                        string sqlcmd = "select distinct Cust_Name,Cust_Code from APOS_AR_CustSettlement order By Cust_Name";
                        da = new SqlDataAdapter(sqlcmd, con);
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].HeaderText = "Description";
                        dgvHELP.Columns[0].DataPropertyName = "Cust_Name";
                        dgvHELP.Columns[1].HeaderText = "Code";
                        dgvHELP.Columns[1].DataPropertyName = "Cust_Code";
                        dgvHELP.DataSource = dt;
                    }
                    if (Text == "Help for Reference No")
                    {
                        txtSearch.Text = "";
                        string sqlcmd = "select DayBook_Type,Reference_No from APOS_DayBook_Management where Status='Completed' and POS_Code=@POS_Code and DayBook_Type=@DayBook_Type and Session=@Session and Firm=@Firm order by DayBook_Type";
                        cmd = new SqlCommand(sqlcmd, con);
                        cmd.Parameters.AddWithValue("@POS_Code", pos ?? "");
                        cmd.Parameters.AddWithValue("@DayBook_Type", dbtype ?? "");
                        cmd.Parameters.AddWithValue("@Session", session ?? "");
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
                    if (Text == "Help for Employee Master")
                    {
                        txtSearch.Text = "";
                        string sqlcmd = "select Employee_Name,Employee_Id from AUTO_Employee where Status=@Status order by Employee_Name";
                        da = new SqlDataAdapter(sqlcmd, con);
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
                    if (Text == "Help for Employee" || Text == "Employee Id help for EmpISLedger" || Text == "Employee Id help for From EmpSalary" || Text == "Employee Id help for To EmpSalary" || Text == "Employee Id help for From EmpAtt" || Text == "Employee Id help for To EmpAtt" || Text == "Employee Id help for From EmpJobService" || Text == "Employee Id help for To EmpJobService" || Text == "Employee Id help for EmpAtt" || Text == "Employee Help for Purchase Order" || Text == "Employee Help for Purchase Entry" || Text =="Received Help for Transfer Internal")
                    {
                        txtSearch.Text = "";
                        string sqlcmd = "select Employee_Name,Employee_Id from AUTO_Employee order by Employee_Name";
                        cmd = new SqlCommand(sqlcmd, con);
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
                    if (Text == "Help Ref No for Transfer Issue")
                    {
                        txtSearch.Text = "";
                        string sqlcmd = "select distinct Date,Reference_No+','+Turn_UOM+','+Remark as Reference_No from APOS_Transfer_Issue where Location=@Location and TISTATUS<>'Cancelled' and Session=@Session and Firm=@Firm order by Date";
                        da = new SqlDataAdapter(sqlcmd, con);
                        da.SelectCommand.Parameters.AddWithValue("@Location", pos ?? "");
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
                    if (Text == "Help Ref No for Transfer Receipt")
                    {
                        txtSearch.Text = "";
                        string sqlcmd = "select distinct Date,Reference_No from APOS_Transfer_Receipt where Location=@Location order by Date";
                        cmd = new SqlCommand(sqlcmd, con);
                        cmd.Parameters.AddWithValue("@Location", pos ?? "");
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
                    if (Text == "Reference No Help for Transfer Internal")
                    {
                        txtSearch.Text = "";
                        string sqlcmd = "select distinct Date,Reference_No+','+To_Location+','+Remark as Reference_No from APOS_Transfer_Internal where From_Location=@From_Location and TISTATUS<>'Cancelled' and Session=@Session and Firm=@Firm order by Date";
                        da = new SqlDataAdapter(sqlcmd, con);
                        da.SelectCommand.Parameters.AddWithValue("@From_Location", pos ?? "");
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
                    if (Text == "Reference No Help for Purchase Entry" || Text == "Reference No Help for Purchase Entry Report")
                    {
                        txtSearch.Text = "";
                        string sqlcmd = "select distinct Pur_EntryNo+','+Supplier_Name as Pur_EntryNo,Reference_No from APOS_PurchaseEntry where Location=@Location and PESTATUS=@PESTATUS and Session=@Session and Firm=@Firm order by Pur_EntryNo";
                        cmd = new SqlCommand(sqlcmd, con);
                        cmd.Parameters.AddWithValue("@Location", pos ?? "");
                        cmd.Parameters.AddWithValue("@PESTATUS", "Completed");
                        cmd.Parameters.AddWithValue("@Session", session ?? "");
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
                    if (Text == "Reference No Help for Wastage")
                    {
                        txtSearch.Text = "";
                        string sqlcmd = "select distinct Date,Reference_No from APOS_Wastage where POS_Code=@POS_Code order by Date";
                        cmd = new SqlCommand(sqlcmd, con);
                        cmd.Parameters.AddWithValue("@POS_Code", pos ?? "");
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
                    if (Text == "Reference No Help for Purchase Order" || Text == "Reference No Help for Purchase Order in Purchase Entry")
                    {
                        txtSearch.Text = "";
                        string sqlcmd = "select distinct Pur_OrderNo,Reference_No from APOS_PurchaseOrder where Location=@Location order by Pur_OrderNo";
                        cmd = new SqlCommand(sqlcmd, con);
                        cmd.Parameters.AddWithValue("@Location", pos ?? "");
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
                    if (Text == "Reference No Help for Return")
                    {
                        txtSearch.Text = "";
                        string sqlcmd = "select distinct Date,Reference_No+','+Remark as Reference_No from APOS_Return where POS_Code=@POS_Code and Firm=@Firm and Session=@Session order by Date";
                        da = new SqlDataAdapter(sqlcmd, con);
                        da.SelectCommand.Parameters.AddWithValue("@POS_Code", pos ?? "");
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
            }
            catch (SqlException ex)
            {
                ex.ToString();
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        private void rbtnCustId_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                ActiveControl = txtSearch;
                if (rbtnCustId.Checked)
                {
                    if (Text == "Customer Profile")
                    {
                        string sqlcmd = "select Cust_Identifier,Cust_Code,Cust_Name from APOS_Customer where Cust_Status<>@Cust_Status order By Cust_Identifier";
                        da = new SqlDataAdapter(sqlcmd, con);
                        da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Delete");
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].Name = "Cust_ID";
                        dgvHELP.Columns[0].HeaderText = "Cust. ID.";
                        dgvHELP.Columns[0].DataPropertyName = "Cust_Identifier";
                        dgvHELP.Columns[1].Name = "Code";
                        dgvHELP.Columns[1].HeaderText = "Code";
                        dgvHELP.Columns[1].DataPropertyName ="Cust_Code";
                        dgvHELP.Columns[2].Name = "Description";
                        dgvHELP.Columns[2].HeaderText = "Description";
                        dgvHELP.Columns[2].DataPropertyName = "Cust_Name";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                    if (Text == "POS Billing" || Text == "APPOINTMENT" || Text == "JOB" || Text == "Customer Code Help for AR Settlement")
                    {
                        string sqlcmd = "select Cust_Identifier,Cust_Code,Cust_Name from APOS_Customer where Cust_Status=@Cust_Status order By Cust_Identifier";
                        da = new SqlDataAdapter(sqlcmd, con);
                        da.SelectCommand.Parameters.AddWithValue("@Cust_Status", "Active");
                        dt = new DataTable();
                        da.Fill(dt);
                        dgvHELP.Columns[0].Name = "Cust_ID";
                        dgvHELP.Columns[0].HeaderText = "Cust. ID.";
                        dgvHELP.Columns[0].DataPropertyName = "Cust_Identifier";
                        dgvHELP.Columns[1].Name = "Code";
                        dgvHELP.Columns[1].HeaderText = "Code";
                        dgvHELP.Columns[1].DataPropertyName ="Cust_Code";
                        dgvHELP.Columns[2].Name = "Description";
                        dgvHELP.Columns[2].HeaderText = "Description";
                        dgvHELP.Columns[2].DataPropertyName = "Cust_Name";
                        dgvHELP.DataSource = dt;
                        dgvHELP.ClearSelection();
                    }
                }
            }
            catch (SqlException ex)
            {
                ex.ToString();
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }
        #endregion

    }
}
