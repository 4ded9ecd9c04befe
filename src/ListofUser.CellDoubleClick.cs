/*
 * Handles a double-click on the dgvHELP grid of a lookup window that serves many calling screens,
 * telling them apart only by this window's caption (its Text). The handler reads nothing from the
 * clicked cell's event arguments. It first copies the cell1 and cell2 values into id and nm. It
 * then compares the caption with a long run of literals to pick one owner-form field and one of
 * its Pass methods, which receives id and, for most captions, nm. After that call most branches
 * re-enable the Owner window, focus a control on the target form and close this window; two
 * captions also consult pos to choose between two target forms.
 */
namespace POS
{
    using System;
    using System.Windows.Forms;

    public partial class ListofUser : Form
    {
        #region Click Event
        /// <summary>
        /// Neither sender nor e is read, so the clicked row does not choose the values. Whatever
        /// cell1 and cell2 hold when the double-click arrives is what gets delivered. The work runs
        /// in two phases inside one try block: refresh id and nm, then dispatch on the caption.
        /// </summary>
        private void dgvHELP_CellDoubleClick(object sender, DataGridViewCellEventArgs e) { 
            // One try covers both phases. An exception from a Pass method, a Focus call or the
            // Owner access skips the rest of that branch, including Close, so this window stays
            // open.
            try
            {
                #region Customer
                // id and nm are refreshed only when the caption appears in one of the lists in
                // this first phase. A caption in none of them reaches the dispatch phase with id
                // and nm still holding whatever they held before. The groups are separate if
                // statements with identical bodies, so a caption listed twice would simply assign
                // the same two values again.
                if (Text == "Customer Profile" || Text == "Supplier Code Help for AR Settlement" || Text == "Customer Code Help for AR Settlement" || Text == "Customer Code for Bill Cancellation" || Text == "Customer Code help for Undo Bill" || Text == "From Customer Help" || Text == "To Customer Help" || Text == "Customer Ledger Help" || Text == "Cust Code Help For GC" || Text == "Cust Code Help For ToGC" || Text == "From Customer Help For CPBW" || Text == "To Customer Help For CPBW" || Text == "Cust Code Help For FCUSTAMT" || Text == "Cust Code Help For TCUSTAMT")
                {
                    // Every Pass call in the dispatch phase receives id as its first argument. nm
                    // reaches only the two-argument Pass methods.
                    this.id = cell1;
                    this.nm = cell2;
                }
                #endregion
                // This group includes POS Billing, APPOINTMENT and JOB, whose dispatch branches
                // forward only id. nm is still set here but is not passed on for those captions.
                if (Text == "POS Billing" || Text == "APPOINTMENT" || Text == "JOB" || Text == "Customer Code for Bill Modify" || Text == "Customer Code for Bill Operation" || Text == "Help for Reference No")
                {
                    this.id = cell1;
                    this.nm = cell2;
                }
                // Order Booking has its own test, but the effect is the same as the groups above:
                // cell1 into id and cell2 into nm.
                if (Text == "Order Booking")
                {
                    this.id = cell1;
                    this.nm = cell2;
                }
                #region ITEM
                // This is the widest list and covers item-code lookups for billing, stock,
                // transfer, purchase and report screens. It also covers some captions that are not
                // item lookups, such as "Help on Settlement Mode". Adding a new caption to the
                // dispatch phase without adding it to one of these lists would send stale id and
                // nm values.
                if (Text == "Code" || Text == "Item Code" || Text == "Item Code Help" || Text == "Help on From Item Supplier Wise Code" || Text == "Help on To Item Supplier Wise Code" || Text == "Item Code Help Combo" || Text == "Help on Settlement Mode" || Text == "Item Code for Bill Modify" || Text == "SR Code" || Text == "Item Code for Bill Refund" || Text == "Help for Change Item Code" || Text == "Help for From Item" || Text == "Help for To Item" || Text == "Help for Physical Stock" || Text == "Help for MRN" || Text == "Help for Gate Entry" || Text == "Help for Wastage" || Text == "Help for Return" || Text == "Help for From Item Code" || Text == "Help for To Item Code" || Text == "Help for From Item Service Use Code" || Text == "Help for To Item Service Use Code" || Text == "Help Purchase From Item Code" || Text == "Help Purchase To Item Code" || Text == "Help RI From Item Code" || Text == "Help RI To Item Code" || Text == "Help for Bar Printing" || Text == "Help for Transfer Internal" || Text == "Help for Transfer Receipt" || Text == "Help for Transfer Issue" || Text == "Item Help for Purchase Order" || Text == "Item Help for Purchase Entry" || Text == "From Item Help for Stock Status" || Text == "To Item Help for Stock Status" || Text == "From Code Help for Quantity on Hand" || Text == "To Code Help for Quantity on Hand" || Text == "From Code Help for Stock Item" || Text == "To Code Help for Stock Item" || Text == "From Code Help for Stock Register" || Text == "To Code Help for Stock Register" || Text == "From Item Code Help For Sale/Purchase" || Text == "To Item Code Help For Sale/Purchase" || Text == "From Item Code Help For CheckList" || Text == "To Item Code Help For CheckList" || Text == "From Code Help for Item Wise Ledger" || Text == "To Code Help for Item Wise Ledger" || Text == "From Code Help for Stock Status on Date" || Text == "To Code Help for Stock Status on Date" || Text == "From Item Help for Item Quantity" || Text == "To Item Help for Item Quantity" || Text == "Help BH From Item Code" || Text == "Help BH To Item Code" || Text == "Help SH From Item Code Use Service" || Text == "Help SH To Item Code Use Service")
                {
                    this.id = cell1;
                    this.nm = cell2;
                }
                #endregion
                #region CATEGORY
                // This list mixes category, UOM, supplier and party ledger captions. Each of them
                // later calls a two-argument Pass method, so nm matters here as much as id.
                if (Text == "Category" || Text == "Help on Category Code" || Text == "Help on UOM Code" || Text == "Help for Category Code" || Text == "Help on Supplier Code" || Text == "PARTY LEDGER HELP" || Text == "Help for Supplier" || Text == "Supplier Help for Purchase Order" || Text == "Supplier Help for Purchase Entry" || Text == "Supplier Code on Item Master" || Text == "From Supplier Code Help For CheckList" || Text == "To Supplier Code Help For CheckList" || Text == "Help on From Supplier Code" || Text == "Help on To Supplier Code" || Text == "Help on From Supplier Wise Code" || Text == "Help on To Supplier Wise Code")
                {
                    this.id = cell1;
                    this.nm = cell2;
                }
                #endregion
                #region EMPLOYEE
                // This group covers the employee captions, including the From/To pairs for
                // EmpSalary, EmpAtt and EmpJobService. It also covers "Received Help for Transfer
                // Internal", whose dispatch branch calls PassValue1 on ownerForm22.
                if (Text == "Help for Employee" || Text == "Help for Employee Master" || Text == "Employee Id help for EmpISLedger" || Text == "Employee Id help for From EmpSalary" || Text == "Employee Id help for To EmpSalary" || Text == "Employee Id help for From EmpAtt" || Text == "Employee Id help for To EmpAtt" || Text == "Employee Id help for From EmpJobService" || Text == "Employee Id help for To EmpJobService" || Text == "Employee Id help for EmpAtt" || Text == "Employee Help for Purchase Order" || Text == "Employee Help for Purchase Entry" || Text == "Received Help for Transfer Internal")
                {
                    this.id = cell1;
                    this.nm = cell2;
                }
                // The reference-number captions for transfers, purchases, wastage and return each
                // get their own test from here down. All of them do the same copy as the grouped
                // lists.
                if (Text == "Help Ref No for Transfer Issue")
                {
                    this.id = cell1;
                    this.nm = cell2;
                }
                if (Text == "Help Ref No for Transfer Receipt")
                {
                    this.id = cell1;
                    this.nm = cell2;
                }
                if (Text == "Reference No Help for Transfer Internal")
                {
                    this.id = cell1;
                    this.nm = cell2;
                }
                // This test covers both the Purchase Entry reference lookup and its report
                // variant. These later go to different forms: ownerForm28 and ownerForm45.
                if (Text == "Reference No Help for Purchase Entry" || Text == "Reference No Help for Purchase Entry Report") {
                    this.id = cell1;
                    this.nm = cell2;
                }
                if (Text == "Reference No Help for Wastage")
                {
                    this.id = cell1;
                    this.nm = cell2;
                }
                // Both Purchase Order reference captions are copied here. The plain one later goes
                // to ownerForm27 and the "in Purchase Entry" one to ownerForm28.
                if (Text == "Reference No Help for Purchase Order" || Text == "Reference No Help for Purchase Order in Purchase Entry") {
                    this.id = cell1;
                    this.nm = cell2;
                }
                if (Text == "Reference No Help for Return")
                {
                    this.id = cell1;
                    this.nm = cell2;
                }
                #endregion

                #region POPUP HELP CODE
                // All captions tested from here on are distinct strings, so at most one dispatch
                // block matches a given caption. If none matches, or a matching block throws,
                // nothing is delivered and this window is not closed by this handler.
                if (Text == "Customer Profile")
                {
                    // Only id is forwarded for Customer Profile, through the one-argument
                    // PassValue of ownerForm.
                    this.ownerForm.PassValue(this.id);
                    // Re-enabling the Owner window comes before Focus because WinForms Focus
                    // returns false on a control that cannot take focus, which includes one inside
                    // a disabled window. If Owner is null, this line throws, the catch swallows
                    // it, and this window stays open.
                    Owner.Enabled = true;
                    this.ownerForm.cmbCustCode.Focus();
                    // Close runs last, after the value has been handed over and focus placed.
                    // Because the dispatch tests are separate ifs and not an else-if chain, the
                    // remaining comparisons still run after Close. Text is unchanged, though, and
                    // none of the later captions equals this one.
                    this.Close();
                }
                // ownerForm1 serves two captions. POS Billing uses the one-argument PassValue with
                // id only; "Code" further down uses PassValue1 with both id and nm. Both put focus
                // on numericUpDown1.
                if (Text == "POS Billing")
                {
                    this.ownerForm1.PassValue(this.id);
                    Owner.Enabled = true;
                    this.ownerForm1.numericUpDown1.Focus();
                    this.Close();
                }
                // APPOINTMENT and JOB both forward only id and focus a txtCustCode. They target
                // different fields: ownerForm44 here and ownerForm56 for JOB.
                if (Text == "APPOINTMENT")
                {
                    this.ownerForm44.PassValue(this.id);
                    Owner.Enabled = true;
                    this.ownerForm44.txtCustCode.Focus();
                    this.Close();
                }
                // ownerForm9 is shared with "Item Code for Bill Modify". The customer caption uses
                // the one-argument PassValue and focuses txtCode; the item caption uses PassValue1
                // with nm and focuses numericUpDown3.
                if (Text == "Customer Code for Bill Modify")
                {
                    this.ownerForm9.PassValue(this.id);
                    Owner.Enabled = true;
                    this.ownerForm9.txtCode.Focus();
                    this.Close();
                }
                // ownerForm2 follows the same split as ownerForm9. Order Booking sends id alone to
                // PassValue, and "Item Code" sends id and nm to PassValue1 with focus on
                // numericUpDown3.
                if (Text == "Order Booking")
                {
                    this.ownerForm2.PassValue(this.id);
                    Owner.Enabled = true;
                    this.ownerForm2.txtCode.Focus();
                    this.Close();
                }
                // "Code" reuses ownerForm1, the same target as POS Billing, but sends the item
                // pair through PassValue1 instead of the customer id through PassValue.
                if (Text == "Code")
                {
                    this.ownerForm1.PassValue1(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm1.numericUpDown1.Focus();
                    this.Close();
                }
                // ownerForm12 receives both values through its two-argument PassValue, and focus
                // goes to cmbICode.
                if (Text == "Help for Change Item Code")
                {
                    this.ownerForm12.PassValue(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm12.cmbICode.Focus();
                    this.Close();
                }
                if (Text == "Item Code")
                {
                    this.ownerForm2.PassValue1(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm2.numericUpDown3.Focus();
                    this.Close();
                }
                if (Text == "Item Code for Bill Modify")
                {
                    this.ownerForm9.PassValue1(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm9.numericUpDown3.Focus();
                    this.Close();
                }
                // ownerForm3 is reached by three captions. "Item Code Help" uses PassValue2 with
                // txtICode, "Supplier Code on Item Master" uses PassValue3 with txtSUPPCODE, and
                // "Category" uses PassValue1 with cmbICategory. The caption alone decides which
                // numbered Pass method runs.
                if (Text == "Item Code Help")
                {
                    this.ownerForm3.PassValue2(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm3.txtICode.Focus();
                    this.Close();
                }
                if (Text == "Supplier Code on Item Master")
                {
                    this.ownerForm3.PassValue3(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm3.txtSUPPCODE.Focus();
                    this.Close();
                }
                // ownerForm42 has four captions. The From and To item captions call PassValue2 and
                // PassValue4, and both focus txtFItem. The From and To supplier-wise captions
                // further down call PassValue1 and PassValue5, and both focus cmbFSupp.
                if (Text == "Help on From Item Supplier Wise Code")
                {
                    this.ownerForm42.PassValue2(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm42.txtFItem.Focus();
                    this.Close();
                }
                if (Text == "Help on To Item Supplier Wise Code")
                {
                    this.ownerForm42.PassValue4(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm42.txtFItem.Focus();
                    this.Close();
                }
                // ownerForm4 gets the pair through PassValue, with focus on cmbCCode.
                if (Text == "Item Code Help Combo")
                {
                    this.ownerForm4.PassValue(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm4.cmbCCode.Focus();
                    this.Close();
                }
                if (Text == "Category")
                {
                    this.ownerForm3.PassValue1(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm3.cmbICategory.Focus();
                    this.Close();
                }
                // From here the single-caption targets ownerForm5, ownerForm6 and ownerForm7 each
                // take the pair through PassValue and focus their own code control.
                if (Text == "Help on Settlement Mode")
                {
                    this.ownerForm5.PassValue(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm5.txtSCode.Focus();
                    this.Close();
                }
                if (Text == "Help on Category Code")
                {
                    this.ownerForm6.PassValue(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm6.txtCode.Focus();
                    this.Close();
                }
                if (Text == "Help on UOM Code")
                {
                    this.ownerForm7.PassValue(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm7.cmbUOMCode.Focus();
                    this.Close();
                }
                // ownerForm8 has two captions. The category lookup uses PassValue with
                // txtItemCategory, and "Help on Supplier Code" uses PassValue1 with cmbSCode.
                if (Text == "Help for Category Code")
                {
                    this.ownerForm8.PassValue(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm8.txtItemCategory.Focus();
                    this.Close();
                }
                if (Text == "Help on Supplier Code")
                {
                    this.ownerForm8.PassValue1(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm8.cmbSCode.Focus();
                    this.Close();
                }
                // ownerForm50 receives the party ledger pair through PassValue and focuses
                // txtPARTY.
                if (Text == "PARTY LEDGER HELP")
                {
                    this.ownerForm50.PassValue(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm50.txtPARTY.Focus();
                    this.Close();
                }
                // ownerForm10 is reached by three captions: Bill Operation through PassValue, Bill
                // Cancellation through PassValue1, and Undo Bill through PassCustCode.
                if (Text == "Customer Code for Bill Operation")
                {
                    this.ownerForm10.PassValue(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm10.cmbCCode.Focus();
                    this.Close();
                }
                if (Text == "Customer Code for Bill Cancellation")
                {
                    this.ownerForm10.PassValue1(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm10.txtBCId.Focus();
                    this.Close();
                }
                // This branch calls no Focus, so once this window closes the focus lands wherever
                // WinForms places it by default.
                if (Text == "Customer Code help for Undo Bill")
                {
                    this.ownerForm10.PassCustCode(this.id, this.nm);
                    Owner.Enabled = true;
                    this.Close();
                }
                // ownerForm11 takes the refund item pair through PassValue and focuses txtCode.
                if (Text == "Item Code for Bill Refund")
                {
                    this.ownerForm11.PassValue(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm11.txtCode.Focus();
                    this.Close();
                }
                // ownerForm13 receives the pair for "Help for Reference No" and focuses txtRefNo.
                if (Text == "Help for Reference No")
                {
                    this.ownerForm13.PassValue(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm13.txtRefNo.Focus();
                    this.Close();
                }
                // ownerForm14 distinguishes its supplier and customer lookups by method. The
                // supplier caption uses PassValue with txtSCode, and the customer caption uses
                // PassValue1 with txtCCode.
                if (Text == "Supplier Code Help for AR Settlement")
                {
                    this.ownerForm14.PassValue(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm14.txtSCode.Focus();
                    this.Close();
                }
                if (Text == "Customer Code Help for AR Settlement")
                {
                    this.ownerForm14.PassValue1(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm14.txtCCode.Focus();
                    this.Close();
                }
                // Both ownerForm20 captions deliver the value and move focus without setting
                // Owner.Enabled, so the Owner window keeps whatever enabled state it already had.
                // From uses PassValue with cmbFICode and To uses PassValue1 with cmbTICode.
                if(Text == "Help for From Item Code")
                {
                    this.ownerForm20.PassValue(this.id,this.nm);
                    this.ownerForm20.cmbFICode.Focus();
                    this.Close();
                }
                if(Text == "Help for To Item Code")
                {
                    this.ownerForm20.PassValue1(this.id,this.nm);
                    this.ownerForm20.cmbTICode.Focus();
                    this.Close();
                }
                // ownerForm15 receives the physical stock pair and focuses txtCode.
                if (Text == "Help for Physical Stock")
                {
                    this.ownerForm15.PassValue(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm15.txtCode.Focus();
                    this.Close();
                }
                // The MRN and Gate Entry branches re-enable Owner and close but call no Focus.
                if (Text == "Help for MRN")
                {
                    this.ownerForm16.PassValue(this.id, this.nm);
                    Owner.Enabled = true;
                    this.Close();
                }
                if (Text == "Help for Gate Entry")
                {
                    this.ownerForm17.PassValue(this.id, this.nm);
                    Owner.Enabled = true;
                    this.Close();
                }
                // ownerForm18 is reached by three captions: the wastage item through PassValue,
                // its reference number through PassValue2, and "Help for Employee" through
                // PassValue1. Only the item branch here leaves Owner.Enabled untouched.
                if (Text == "Help for Wastage")
                {
                    this.ownerForm18.PassValue(this.id, this.nm);
                    this.ownerForm18.numericUpDown1.Focus();
                    this.Close();
                }
                if (Text == "Reference No Help for Wastage")
                {
                    this.ownerForm18.PassValue2(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm18.txtRefNo.Focus();
                    this.Close();
                }
                // ownerForm19 has three captions: the return item through PassValue with
                // numericUpDown1, "Help for Supplier" through PassValue1 with cmbSCode, and the
                // return reference number through PassValue2 with txtRefNo.
                if (Text == "Help for Return")
                {
                    this.ownerForm19.PassValue(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm19.numericUpDown1.Focus();
                    this.Close();
                }
                if (Text == "Help for Employee")
                {
                    this.ownerForm18.PassValue1(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm18.cmbECode.Focus();
                    this.Close();
                }
                // ownerForm49 takes the employee master pair through PassValue1 and focuses
                // cmbEID.
                if (Text == "Help for Employee Master")
                {
                    this.ownerForm49.PassValue1(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm49.cmbEID.Focus();
                    this.Close();
                }
                if (Text == "Help for Supplier")
                {
                    this.ownerForm19.PassValue1(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm19.cmbSCode.Focus();
                    this.Close();
                }
                if (Text == "Reference No Help for Return")
                {
                    this.ownerForm19.PassValue2(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm19.txtRefNo.Focus();
                    this.Close();
                }
                // ownerForm21 receives the bar printing item and focuses textBox1.
                if (Text == "Help for Bar Printing")
                {
                    this.ownerForm21.PassValue(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm21.textBox1.Focus();
                    this.Close();
                }
                // ownerForm22 serves three captions. The item caption uses PassValue and the
                // received caption uses PassValue1; both focus txtICode. The reference caption
                // uses PassValue2 with txtRefNo.
                if (Text == "Help for Transfer Internal")
                {
                    this.ownerForm22.PassValue(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm22.txtICode.Focus();
                    this.Close();
                }
                if (Text == "Reference No Help for Transfer Internal")
                {
                    this.ownerForm22.PassValue2(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm22.txtRefNo.Focus();
                    this.Close();
                }
                if (Text == "Received Help for Transfer Internal")
                {
                    this.ownerForm22.PassValue1(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm22.txtICode.Focus();
                    this.Close();
                }
                // ownerForm23 and ownerForm24 follow the same pattern: PassValue for the item,
                // PassValue1 for the reference number focused in txtRefNo. The item focus target
                // differs: txtICode for the receipt form and numericUpDown1 for the issue form.
                if (Text == "Help for Transfer Receipt")
                {
                    this.ownerForm23.PassValue(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm23.txtICode.Focus();
                    this.Close();
                }
                if(Text == "Help Ref No for Transfer Receipt")
                {
                    this.ownerForm23.PassValue1(this.id,this.nm);
                    Owner.Enabled = true;
                    this.ownerForm23.txtRefNo.Focus();
                    this.Close();
                }
                if (Text == "Help for Transfer Issue")
                {
                    this.ownerForm24.PassValue(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm24.numericUpDown1.Focus();
                    this.Close();
                }
                if (Text == "Help Ref No for Transfer Issue")
                {
                    this.ownerForm24.PassValue1(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm24.txtRefNo.Focus();
                    this.Close();
                }
                // ownerForm25 splits its customer range by method: PassValue for From into
                // txtFCust, and PassValue1 for To into txtTCust.
                if(Text == "From Customer Help")
                {
                    this.ownerForm25.PassValue(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm25.txtFCust.Focus();
                    this.Close();
                }
                if (Text == "To Customer Help")
                {
                    this.ownerForm25.PassValue1(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm25.txtTCust.Focus();
                    this.Close();
                }
                // ownerForm26 receives the ledger customer and focuses txtCustCode.
                if (Text == "Customer Ledger Help")
                {
                    this.ownerForm26.PassValue(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm26.txtCustCode.Focus();
                    this.Close();
                }
                // ownerForm27 uses four numbered methods. PassValue takes the supplier, PassValue1
                // the employee, PassValue2 the item and PassValue3 the reference number. After the
                // item is picked, focus goes to txtRate, not to a code field.
                if (Text == "Supplier Help for Purchase Order")
                {
                    this.ownerForm27.PassValue(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm27.txtSupplier.Focus();
                    this.Close();
                }
                if(Text == "Employee Help for Purchase Order")
                {
                    this.ownerForm27.PassValue1(this.id,this.nm);
                    Owner.Enabled = true;
                    this.ownerForm27.txtEmpCode.Focus();
                    this.Close();
                }
                if (Text == "Item Help for Purchase Order")
                {
                    this.ownerForm27.PassValue2(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm27.txtRate.Focus();
                    this.Close();
                }
                if (Text == "Reference No Help for Purchase Order")
                {
                    this.ownerForm27.PassValue3(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm27.txtRefNo.Focus();
                    this.Close();
                }
                // This Purchase Order reference, when asked for from the Purchase Entry screen,
                // goes to ownerForm28 through PassValue4 and focuses txtPONO. Unlike the other
                // ownerForm28 branches, it does not set Owner.Enabled.
                if (Text == "Reference No Help for Purchase Order in Purchase Entry")
                {
                    this.ownerForm28.PassValue4(this.id, this.nm);
                    this.ownerForm28.txtPONO.Focus();
                    this.Close();
                }
                // ownerForm28's other three captions use PassValue for the supplier, PassValue2
                // for the item and PassValue3 for the reference number.
                if (Text == "Supplier Help for Purchase Entry")
                {
                    this.ownerForm28.PassValue(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm28.txtSupCode.Focus();
                    this.Close();
                }
                if (Text == "Item Help for Purchase Entry")
                {
                    this.ownerForm28.PassValue2(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm28.txtCode.Focus();
                    this.Close();
                }
                if (Text == "Reference No Help for Purchase Entry")
                {
                    this.ownerForm28.PassValue3(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm28.txtRefNo.Focus();
                    this.Close();
                }
                // The report variant of the Purchase Entry reference goes to ownerForm45, also
                // through a method named PassValue3, and focuses cmbRefNo.
                if (Text == "Reference No Help for Purchase Entry Report")
                {
                    this.ownerForm45.PassValue3(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm45.cmbRefNo.Focus();
                    this.Close();
                }
                // The caption alone is ambiguous here, so pos picks the target. For example, with
                // pos set to "Stock Status On Sale Rate" the From value goes to
                // ownerForm43.PassValue1 and focus goes to its cmbFrmCode. If pos matches neither
                // string, nothing is delivered, Owner is not re-enabled and the window stays open.
                if(Text == "From Item Help for Stock Status")
                {
                    // The two pos values are different strings, so at most one of these inner
                    // blocks runs for a single double-click.
                    if(pos == "Stock Status")
                    {
                        this.ownerForm29.PassValue1(this.id,this.nm);
                        Owner.Enabled = true;
                        this.ownerForm29.cmbFrmCode.Focus();
                        this.Close();
                    }
                    if(pos == "Stock Status On Sale Rate")
                    {
                        this.ownerForm43.PassValue1(this.id, this.nm);
                        Owner.Enabled = true;
                        this.ownerForm43.cmbFrmCode.Focus();
                        this.Close();
                    }
                }
                // The To caption mirrors the From one. PassValue2 replaces PassValue1, and
                // cmbtoCode is focused on whichever of ownerForm29 or ownerForm43 pos selects.
                if(Text == "To Item Help for Stock Status")
                {
                    if (pos == "Stock Status")
                    {
                        this.ownerForm29.PassValue2(this.id, this.nm);
                        Owner.Enabled = true;
                        this.ownerForm29.cmbtoCode.Focus();
                        this.Close();
                    }
                    if (pos == "Stock Status On Sale Rate")
                    {
                        this.ownerForm43.PassValue2(this.id, this.nm);
                        Owner.Enabled = true;
                        this.ownerForm43.cmbtoCode.Focus();
                        this.Close();
                    }
                }
                // The report forms from here on mostly take a From/To range through one method
                // pair: PassValue for the From code and PassValue1 for the To code, each focusing
                // its own from or to combo. ownerForm30, ownerForm31 and ownerForm32 follow that
                // pattern.
                if (Text == "From Code Help for Quantity on Hand")
                {
                    this.ownerForm30.PassValue(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm30.cmbfrmcode.Focus();
                    this.Close();
                }
                if (Text == "To Code Help for Quantity on Hand")
                {
                    this.ownerForm30.PassValue1(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm30.cmbtocode.Focus();
                    this.Close();
                }
                if (Text == "From Code Help for Stock Item")
                {
                    this.ownerForm31.PassValue(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm31.cmbfrmCode.Focus();
                    this.Close();
                }
                if (Text == "To Code Help for Stock Item")
                {
                    this.ownerForm31.PassValue1(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm31.cmbtoCode.Focus();
                    this.Close();
                }
                if (Text == "From Code Help for Stock Register")
                {
                    this.ownerForm32.PassValue(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm32.cmbfrmCode.Focus();
                    this.Close();
                }
                if (Text == "To Code Help for Stock Register")
                {
                    this.ownerForm32.PassValue1(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm32.cmbtoCode.Focus();
                    this.Close();
                }
                // ownerForm33 receives the Sale/Purchase item range into cmbfrmitem and cmbtoitem.
                if (Text == "From Item Code Help For Sale/Purchase")
                {
                    this.ownerForm33.PassValue(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm33.cmbfrmitem.Focus();
                    this.Close();
                }
                if (Text == "To Item Code Help For Sale/Purchase")
                {
                    this.ownerForm33.PassValue1(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm33.cmbtoitem.Focus();
                    this.Close();
                }
                // ownerForm34 takes four captions in sequence: supplier From and To through
                // PassValue and PassValue1, then item From and To through PassValue2 and
                // PassValue3.
                if (Text == "From Supplier Code Help For CheckList")
                {
                    this.ownerForm34.PassValue(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm34.txtfrmsupplier.Focus();
                    this.Close();
                }
                if (Text == "To Supplier Code Help For CheckList")
                {
                    this.ownerForm34.PassValue1(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm34.txttoSupplier.Focus();
                    this.Close();
                }
                if (Text == "From Item Code Help For CheckList")
                {
                    this.ownerForm34.PassValue2(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm34.txtfrmItem.Focus();
                    this.Close();
                }
                if (Text == "To Item Code Help For CheckList")
                {
                    this.ownerForm34.PassValue3(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm34.txttoItem.Focus();
                    this.Close();
                }
                // The ownerForm35 supplier range uses PassValue1 and PassValue2, not PassValue and
                // PassValue1. The ownerForm42 blocks between its From and To tests do not
                // interfere, because every test compares against a different caption.
                if (Text == "Help on From Supplier Code")
                {
                    this.ownerForm35.PassValue1(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm35.txtFSCode.Focus();
                    this.Close();
                }
                if(Text == "Help on From Supplier Wise Code")
                {
                    this.ownerForm42.PassValue1(this.id,this.nm);
                    Owner.Enabled = true;
                    this.ownerForm42.cmbFSupp.Focus();
                    this.Close();
                }
                if(Text == "Help on To Supplier Wise Code")
                {
                    this.ownerForm42.PassValue5(this.id,this.nm);
                    Owner.Enabled = true;
                    this.ownerForm42.cmbFSupp.Focus();
                    this.Close();
                }                                                
                if (Text == "Help on To Supplier Code")
                {
                    this.ownerForm35.PassValue2(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm35.txtTSCode.Focus();
                    this.Close();
                }
                // ownerForm36 follows the PassValue/PassValue1 range pattern for the item-wise
                // ledger.
                if (Text == "From Code Help for Item Wise Ledger")
                {
                    this.ownerForm36.PassValue(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm36.cmbFrmCode.Focus();
                    this.Close();
                }
                if (Text == "To Code Help for Item Wise Ledger")
                {
                    this.ownerForm36.PassValue1(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm36.cmbtoCode.Focus();
                    this.Close();
                }
                if (Text == "From Code Help for Stock Status on Date")
                {
                    // The From and To captions for Stock Status on Date call PassValue1 and
                    // PassValue2 and focus the matching combo box.
                    this.ownerForm37.PassValue1(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm37.cmbFrmCode.Focus();
                    this.Close();
                }
                if (Text == "To Code Help for Stock Status on Date")
                {
                    this.ownerForm37.PassValue2(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm37.cmbtoCode.Focus();
                    this.Close();
                }
                // For ownerForm38 the focus target is not the field named for the value being
                // passed. The From customer focuses cmbToCust, and the To customer focuses
                // dateFrom.
                if (Text == "Cust Code Help For GC")
                {
                    this.ownerForm38.PassValue(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm38.cmbToCust.Focus();
                    this.Close();
                }
                if(Text== "Cust Code Help For ToGC")
                {
                    this.ownerForm38.PassValue1(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm38.dateFrom.Focus();
                    this.Close();
                }
                // Both ownerForm39 captions focus cmbToItem after passing the From value through
                // PassValue or the To value through PassValue1.
                if (Text == "From Item Help for Item Quantity")
                {
                    this.ownerForm39.PassValue(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm39.cmbToItem.Focus();
                    this.Close();
                }
                if (Text == "To Item Help for Item Quantity")
                {
                    this.ownerForm39.PassValue1(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm39.cmbToItem.Focus();
                    this.Close();
                }
                // ownerForm40 takes the FCUSTAMT customer through PassValue into cmbFrmCust and
                // the TCUSTAMT customer through PassValue1 into cmbToCust.
                if(Text == "Cust Code Help For FCUSTAMT")
                {
                    this.ownerForm40.PassValue(this.id,this.nm);
                    Owner.Enabled = true;
                    this.ownerForm40.cmbFrmCust.Focus();
                    this.Close();
                }
                if(Text == "Cust Code Help For TCUSTAMT")
                {
                    this.ownerForm40.PassValue1(this.id,this.nm);
                    Owner.Enabled = true;
                    this.ownerForm40.cmbToCust.Focus();
                    this.Close();
                }
                // ownerForm46 and ownerForm47 each take a From/To item pair through PassValue and
                // PassValue1.
                if(Text == "Help Purchase From Item Code")
                {
                    this.ownerForm46.PassValue(this.id,this.nm);
                    Owner.Enabled = true;
                    this.ownerForm46.cmbFICode.Focus();
                    this.Close();
                }
                if(Text == "Help Purchase To Item Code")
                {
                    this.ownerForm46.PassValue1(this.id,this.nm);
                    Owner.Enabled = true;
                    this.ownerForm46.cmbTICode.Focus();
                    this.Close();
                }
                if(Text == "Help RI From Item Code")
                {
                    this.ownerForm47.PassValue(this.id,this.nm);
                    Owner.Enabled = true;
                    this.ownerForm47.cmbfrmItem.Focus();
                    this.Close();
                }
                if(Text == "Help RI To Item Code")
                {
                    this.ownerForm47.PassValue1(this.id,this.nm);
                    Owner.Enabled = true;
                    this.ownerForm47.cmbtoItem.Focus();
                    this.Close();
                }
                #region ALL HELP FORPAGE WISE CODE
                // The employee report forms in this region use method names that mark direction:
                // PassFEmpId for the From employee and PassTEmpId for the To employee. ownerForm51
                // focuses txtfrmEMP and txttoEMP.
                if(Text == "Employee Id help for From EmpSalary") {
                    this.ownerForm51.PassFEmpId(this.id,this.nm);
                    Owner.Enabled = true;
                    this.ownerForm51.txtfrmEMP.Focus();
                    this.Close();
                }
                if (Text == "Employee Id help for To EmpSalary")
                {
                    this.ownerForm51.PassTEmpId(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm51.txttoEMP.Focus();
                    this.Close();
                }
                // ownerForm52 and ownerForm53 share the From/To employee method names and both
                // focus cmbFrmCode or cmbToCode.
                if (Text == "Employee Id help for From EmpAtt")
                {
                    this.ownerForm52.PassFEmpId(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm52.cmbFrmCode.Focus();
                    this.Close();
                }
                if (Text == "Employee Id help for To EmpAtt")
                {
                    this.ownerForm52.PassTEmpId(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm52.cmbToCode.Focus();
                    this.Close();
                }
                if (Text == "Employee Id help for From EmpJobService")
                {
                    this.ownerForm53.PassFEmpId(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm53.cmbFrmCode.Focus();
                    this.Close();
                }
                if (Text == "Employee Id help for To EmpJobService")
                {
                    this.ownerForm53.PassTEmpId(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm53.cmbToCode.Focus();
                    this.Close();
                }
                // ownerForm54 has a single employee lookup through PassEmpId, with no From/To
                // split.
                if (Text == "Employee Id help for EmpAtt")
                {
                    this.ownerForm54.PassEmpId(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm54.txtEMPID.Focus();
                    this.Close();
                }
                // ownerForm55 takes its customer range through PassFCust and PassTCust, focusing
                // txtFromCust and txtToCust.
                if(Text== "From Customer Help For CPBW")
                {
                    this.ownerForm55.PassFCust(this.id,this.nm);
                    Owner.Enabled = true;
                    this.ownerForm55.txtFromCust.Focus();
                    this.Close();
                }
                if(Text== "To Customer Help For CPBW")
                {
                    this.ownerForm55.PassTCust(this.id,this.nm);
                    Owner.Enabled = true;
                    this.ownerForm55.txtToCust.Focus();
                    this.Close();
                }
                // JOB forwards id alone to ownerForm56, like the customer lookups for POS Billing
                // and APPOINTMENT.
                if(Text== "JOB")
                {
                    this.ownerForm56.PassValue(this.id);
                    Owner.Enabled = true;
                    this.ownerForm56.txtCustCode.Focus();
                    this.Close();
                }
                // ownerForm57 follows the PassValue/PassValue1 range pattern with cmbFrmCode and
                // cmbToCode.
                if(Text == "Help BH From Item Code")
                {
                    this.ownerForm57.PassValue(this.id,this.nm);
                    Owner.Enabled = true;
                    this.ownerForm57.cmbFrmCode.Focus();
                    this.Close();
                }
                if (Text == "Help BH To Item Code")
                {
                    this.ownerForm57.PassValue1(this.id, this.nm);
                    Owner.Enabled = true;
                    this.ownerForm57.cmbToCode.Focus();
                    this.Close();
                }
                // ownerForm58 receives one employee through PassEmpId and focuses txtEMP.
                if(Text == "Employee Id help for EmpISLedger")
                {
                    this.ownerForm58.PassEmpId(this.id,this.nm);
                    Owner.Enabled = true;
                    this.ownerForm58.txtEMP.Focus();
                    this.Close();
                }
                // SR Code sends the pair to ownerForm59 through PassValue1 and focuses txtCode
                // without setting Owner.Enabled.
                if (Text == "SR Code")
                {
                    this.ownerForm59.PassValue1(this.id, this.nm);
                    this.ownerForm59.txtCode.Focus();
                    this.Close();
                }

                // The last four branches target the itemServiceUseReport and
                // itemUsedServiceHistory fields with the PassValue/PassValue1 range pattern. None
                // of them sets Owner.Enabled. Calling Close() without this has the same effect as
                // this.Close().
                if(Text == "Help for From Item Service Use Code"){
                    itemServiceUseReport.PassValue(this.id,this.nm);
                    itemServiceUseReport.cmbFICode.Focus();
                    Close();
                }
                if(Text == "Help for To Item Service Use Code"){
                    itemServiceUseReport.PassValue1(this.id,this.nm);
                    itemServiceUseReport.cmbTICode.Focus();
                    Close();
                }
                // itemUsedServiceHistory takes the From item into cmbFrmCode and the To item into
                // cmbToCode.
                if(Text == "Help SH From Item Code Use Service"){
                    itemUsedServiceHistory.PassValue(this.id,this.nm);
                    itemUsedServiceHistory.cmbFrmCode.Focus();
                    this.Close();
                }
                if(Text == "Help SH To Item Code Use Service"){
                    itemUsedServiceHistory.PassValue1(this.id,this.nm);
                    itemUsedServiceHistory.cmbToCode.Focus();
                    this.Close();
                }


                #endregion ALL HELP FORPAGE WISE CODE

                #endregion
            } catch (Exception ex) {

                // The exception text is built and thrown away, so any failure in this handler is
                // silent: nothing is logged or shown, the user is not told, and any step after the
                // failing call is skipped.
                ex.ToString();
            }
        }
        #endregion
    }
}
