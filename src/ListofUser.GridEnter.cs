/*
 * Handles Enter in the help grid of the ListofUser lookup form and hands the chosen row back to
 * whichever form asked for it. The form's caption (Text) decides everything: a first series of
 * title groups copies the values held in cell1 and cell2 into the id and nm fields, and a second
 * series of single-title blocks passes id, and usually nm, to one specific owner form through that
 * form's PassValue-style method. Each of those blocks then re-enables Owner in most cases, focuses
 * a control on the owner form and closes this lookup. The group checks must run before the
 * dispatch blocks, because the dispatch blocks read id and nm rather than cell1 and cell2. For the
 * two stock-status titles the pos field also picks which of two owner forms receives the values.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace POS
{
    public partial class ListofUser : Form
    {
        /// <summary>
        /// Runs on every key press in dgvHELP but acts only on Enter; every other key falls through
        /// with nothing changed. The dispatch titles below are all distinct literals, and Text does
        /// not change while the handler runs. So at most one dispatch block fires per Enter, even
        /// though calling Close() does not stop the later comparisons from being evaluated.
        /// </summary>
        private void dgvHELP_KeyDown(object sender, KeyEventArgs e)
        {
            // An exception from an owner method, from a null owner-form field or from a null Owner
            // ends the handler at that statement and is caught below. The rest of that block,
            // including Close, is then skipped, so the lookup stays open.
            try
            {
                // Keys.Return and Keys.Enter have the same value, so this single test covers the
                // Enter key without a second comparison.
                if (e.KeyCode == Keys.Return)
                {
                    // Marking the key handled keeps the DataGridView from running its own Enter
                    // handling, so the grid does not move to another row while the selection is
                    // handed back.
                    e.Handled = true;
                    // Customer and AR lookups. Every group in this first series does the same
                    // thing: id takes cell1 and nm takes cell2. The grouping only decides which
                    // captions get those two fields filled before dispatch. cell1 and cell2 are
                    // used exactly as they stand when Enter is pressed; the grid itself is not
                    // read in this method.
                    if ((Text == ("Customer Profile") || Text == "Supplier Code Help for AR Settlement" || Text == "Customer Code Help for AR Settlement" || Text == "Customer Code for Bill Cancellation" || Text == "Customer Code help for Undo Bill" || Text == "From Customer Help" || Text == "To Customer Help" || Text == "Customer Ledger Help" || Text == "Cust Code Help For GC" || Text == "Cust Code Help For ToGC" || Text == "From Customer Help For CPBW" || Text == "To Customer Help For CPBW" || Text == "Cust Code Help For FCUSTAMT" || Text == "Cust Code Help For TCUSTAMT"))
                    {
                        id = cell1;
                        nm = cell2;
                    }

                    // Sales-document titles. Several of their dispatch blocks below pass only id,
                    // but nm is filled here all the same.
                    if (Text == ("POS Billing") || Text == ("APPOINTMENT") || Text == ("JOB") || Text == ("Customer Code for Bill Modify") || Text == ("Customer Code for Bill Operation") || Text == ("Help for Reference No"))
                    {
                        id = cell1;
                        nm = cell2;
                    }
                    // Order Booking sits in its own group; its dispatch block passes only id to
                    // ownerForm2.
                    if (Text == ("Order Booking"))
                    {
                        id = cell1;
                        nm = cell2;
                    }
                    // Item-code titles. Worked example: with Text equal to "Help for To Item
                    // Code", cell1 holding A12 and cell2 holding Soap, this block sets id to A12
                    // and nm to Soap. The dispatch block for that title then calls
                    // ownerForm20.PassValue1("A12", "Soap").
                    if ((Text == ("Code") || Text == ("Item Code") || Text == ("Item Code Help") || Text == ("Item Code Help Combo") || Text == ("Help on Settlement Mode") || Text == ("Item Code for Bill Modify") || Text == ("SR Code") || Text == ("Item Code for Bill Refund") || Text == ("Help for Change Item Code") || Text == ("Help for From Item") || Text == ("Help for To Item") || Text == ("Help for Physical Stock") || Text == ("Help for MRN") || Text == ("Help for Gate Entry") || Text == ("Help for Wastage") || Text == ("Help for Return") || Text == ("Help for From Item Code") || Text == ("Help for To Item Code") || Text == ("Help for From Item Service Use Code") || Text == ("Help for To Item Service Use Code") || Text == ("Help Purchase From Item Code") || Text == ("Help Purchase To Item Code") || Text == ("Help RI From Item Code") || Text == ("Help RI To Item Code") || Text == ("Help for Bar Printing") || Text == ("Help for Transfer Internal") || Text == ("Help for Transfer Receipt") || Text == ("Help for Transfer Issue") || Text == ("Item Help for Purchase Order") || Text == ("Item Help for Purchase Entry") || Text == ("From Item Help for Stock Status") || Text == ("To Item Help for Stock Status") || Text == ("From Code Help for Quantity on Hand") || Text == ("To Code Help for Quantity on Hand") || Text == ("From Code Help for Stock Status") || Text == ("To Code Help for Stock Status") || Text == ("From Code Help for Stock Register") || Text == ("To Code Help for Stock Register") || Text == ("From Item Code Help For Sale/Purchase") || Text == ("To Item Code Help For Sale/Purchase") || Text == ("From Item Code Help For CheckList") || Text == ("To Item Code Help For CheckList") || Text == ("From Code Help for Item Wise Ledger") || Text == ("To Code Help for Item Wise Ledger") || Text == ("From Code Help for Stock Status on Date") || Text == ("To Code Help for Stock Status on Date") || Text == ("From Item Help for Item Quantity") || Text == ("To Item Help for Item Quantity") || Text == ("Help BH From Item Code") || Text == ("Help BH To Item Code") || Text == ("Help SH From Item Code Use Service") || Text == ("Help SH To Item Code Use Service") || Text == ("Help on From Item Supplier Wise Code") || Text == ("Help on To Item Supplier Wise Code")))
                    {
                        id = cell1;
                        nm = cell2;
                    }
                    // Category, UOM and supplier titles, including the party ledger and the
                    // supplier range titles used by the checklist and supplier-wise reports.
                    if ((Text == ("Category") || Text == ("Help on Category Code") || Text == ("Help on UOM Code") || Text == ("Help for Category Code") || Text == ("Help on Supplier Code") || Text == ("PARTY LEDGER HELP") || Text == ("Help for Supplier") || Text == ("Supplier Help for Purchase Order") || Text == ("Supplier Help for Purchase Entry") || Text == ("Supplier Code on Item Master") || Text == ("From Supplier Code Help For CheckList") || Text == ("To Supplier Code Help For CheckList") || Text == "Help on From Supplier Code" || Text == "Help on To Supplier Code" || Text == ("Help on From Supplier Wise Code") || Text == ("Help on To Supplier Wise Code")))
                    {
                        id = cell1;
                        nm = cell2;
                    }
                    // Employee titles. "Received Help for Transfer Internal" is grouped here as
                    // well, so its dispatch to ownerForm22.PassValue1 also finds id and nm filled.
                    if ((Text == ("Help for Employee") || Text == ("Help for Employee Master") || Text == ("Employee Id help for EmpISLedger") || Text == ("Employee Id help for From EmpSalary") || Text == ("Employee Id help for To EmpSalary") || Text == ("Employee Id help for From EmpAtt") || Text == ("Employee Id help for To EmpAtt") || Text == ("Employee Id help for From EmpJobService") || Text == ("Employee Id help for To EmpJobService") || Text == ("Employee Id help for EmpAtt") || Text == ("Employee Help for Purchase Order") || Text == ("Employee Help for Purchase Entry") || Text == ("Received Help for Transfer Internal")))
                    {
                        id = cell1;
                        nm = cell2;
                    }
                    // The reference-number titles each get a group of their own, but each one
                    // fills id and nm exactly as the larger groups do.
                    if ((Text == ("Help Ref No for Transfer Issue")))
                    {
                        id = cell1;
                        nm = cell2;
                    }
                    if ((Text == ("Help Ref No for Transfer Receipt")))
                    {
                        id = cell1;
                        nm = cell2;
                    }
                    if ((Text == ("Reference No Help for Transfer Internal")))
                    {
                        id = cell1;
                        nm = cell2;
                    }
                    // The report title is listed beside the entry title, so both the
                    // purchase-entry form and the purchase-entry report form receive the same pair
                    // of values.
                    if ((Text == ("Reference No Help for Purchase Entry") || Text == ("Reference No Help for Purchase Entry Report")))
                    {
                        id = cell1;
                        nm = cell2;
                    }
                    if ((Text == "Reference No Help for Wastage"))
                    {
                        id = cell1;
                        nm = cell2;
                    }
                    // The second title, used from purchase entry, is grouped with the
                    // purchase-order one, so ownerForm28.PassValue4 below receives id and nm
                    // filled in the same way.
                    if ((Text == ("Reference No Help for Purchase Order") || Text== ("Reference No Help for Purchase Order in Purchase Entry")))
                    {
                        id = cell1;
                        nm = cell2;
                    }
                    if ((Text == ("Reference No Help for Return")))
                    {
                        id = cell1;
                        nm = cell2;
                    }
                    // Dispatch section. Blocks follow a fixed order: pass the values to the owner
                    // form, set Owner.Enabled to true, focus the owner's next input control, then
                    // Close this lookup. Enabling comes before Focus because a control inside a
                    // disabled form cannot receive focus. For this customer title only id is
                    // passed; the nm value filled above is not used.
                    if ((Text == ("Customer Profile")))
                    {
                        ownerForm.PassValue(id);
                        Owner.Enabled = true;
                        ownerForm.cmbCustCode.Focus();
                        Close();
                    }

                    // ownerForm1 has two entry points here: PassValue(id) for the customer code
                    // under this title, and PassValue1(id, nm) under the "Code" title further
                    // down.
                    if ((Text == ("POS Billing")))
                    {
                        ownerForm1.PassValue(id);
                        Owner.Enabled = true;
                        ownerForm1.txtCode.Focus();
                        Close();
                    }
                    // Like POS Billing, the appointment form receives only id, and focus goes to
                    // its customer code box.
                    if ((Text == ("APPOINTMENT")))
                    {
                        ownerForm44.PassValue(id);
                        Owner.Enabled = true;
                        ownerForm44.txtCustCode.Focus();
                        Close();
                    }

                    // ownerForm9 is reached through two titles: this one passes the customer id
                    // only, and "Item Code for Bill Modify" passes id and nm through PassValue1.
                    if ((Text == ("Customer Code for Bill Modify")))
                    {
                        ownerForm9.PassValue(id);
                        Owner.Enabled = true;
                        ownerForm9.txtCode.Focus();
                        Close();
                    }
                    // ownerForm2 takes the customer id here and the item pair through PassValue1
                    // under the "Item Code" title.
                    if ((Text == ("Order Booking")))
                    {
                        ownerForm2.PassValue(id);
                        Owner.Enabled = true;
                        ownerForm2.txtCode.Focus();
                        Close();
                    }
                    // Item selection on ownerForm1. Focus skips the code box and lands on
                    // numericUpDown1, so the next keystrokes go straight to that control.
                    if ((Text == ("Code")))
                    {
                        ownerForm1.PassValue1(id, nm);
                        Owner.Enabled = true;
                        ownerForm1.numericUpDown1.Focus();
                        Close();
                    }

                    // The change-item-code form receives both values and focus returns to its code
                    // combo.
                    if ((Text == ("Help for Change Item Code")))
                    {
                        ownerForm12.PassValue(id, nm);
                        Owner.Enabled = true;
                        ownerForm12.cmbICode.Focus();
                        Close();
                    }

                    // Item pair for ownerForm2; focus goes to numericUpDown3 instead of the code
                    // field.
                    if ((Text == ("Item Code")))
                    {
                        ownerForm2.PassValue1(id, nm);
                        Owner.Enabled = true;
                        ownerForm2.numericUpDown3.Focus();
                        Close();
                    }
                    // Item pair for the bill-modify form; it focuses numericUpDown3, as the
                    // order-booking block does.
                    if ((Text == ("Item Code for Bill Modify")))
                    {
                        ownerForm9.PassValue1(id, nm);
                        Owner.Enabled = true;
                        ownerForm9.numericUpDown3.Focus();
                        Close();
                    }
                    // ownerForm3 has three entry points in this method: PassValue2 for the item
                    // code here, PassValue3 for the supplier code just below and PassValue1 for
                    // the category.
                    if ((Text == ("Item Code Help")))
                    {
                        ownerForm3.PassValue2(id, nm);
                        Owner.Enabled = true;
                        ownerForm3.txtICode.Focus();
                        Close();
                    }
                    // Supplier code for ownerForm3; focus goes to txtSUPPCODE.
                    if ((Text == ("Supplier Code on Item Master")))
                    {
                        ownerForm3.PassValue3(id, nm);
                        Owner.Enabled = true;
                        ownerForm3.txtSUPPCODE.Focus();
                        Close();
                    }
                    // ownerForm42 receives the From item bound through PassValue2; the To item
                    // title below uses PassValue4 on the same form.
                    if ((Text == ("Help on From Item Supplier Wise Code")))
                    {
                        ownerForm42.PassValue2(id, nm);
                        Owner.Enabled = true;
                        ownerForm42.txtFItem.Focus();
                        Close();
                    }
                    if ((Text == ("Help on To Item Supplier Wise Code")))
                    {
                        ownerForm42.PassValue4(id, nm);
                        Owner.Enabled = true;
                        ownerForm42.txtFItem.Focus();
                        Close();
                    }
                    // The combo variant of item help goes to a different form, ownerForm4, through
                    // its PassValue.
                    if ((Text == ("Item Code Help Combo")))
                    {
                        ownerForm4.PassValue(id, nm);
                        Owner.Enabled = true;
                        ownerForm4.cmbCCode.Focus();
                        Close();
                    }
                    // Category for ownerForm3 through PassValue1; focus goes back to cmbICategory.
                    if ((Text == ("Category")))
                    {
                        ownerForm3.PassValue1(id, nm);
                        Owner.Enabled = true;
                        ownerForm3.cmbICategory.Focus();
                        Close();
                    }
                    // The settlement-mode help is grouped with the item titles above, so id and nm
                    // are already filled when ownerForm5 receives them.
                    if ((Text == ("Help on Settlement Mode")))
                    {
                        ownerForm5.PassValue(id, nm);
                        Owner.Enabled = true;
                        ownerForm5.txtSCode.Focus();
                        Close();
                    }
                    // ownerForm6, ownerForm7 and ownerForm8 each receive the pair through their
                    // own methods; ownerForm8 takes the category through PassValue and the
                    // supplier through PassValue1.
                    if ((Text == ("Help on Category Code")))
                    {
                        ownerForm6.PassValue(id, nm);
                        Owner.Enabled = true;
                        ownerForm6.txtCode.Focus();
                        Close();
                    }
                    if ((Text == ("Help on UOM Code")))
                    {
                        ownerForm7.PassValue(id, nm);
                        Owner.Enabled = true;
                        ownerForm7.cmbUOMCode.Focus();
                        Close();
                    }
                    if ((Text == ("Help for Category Code")))
                    {
                        ownerForm8.PassValue(id, nm);
                        Owner.Enabled = true;
                        ownerForm8.txtItemCategory.Focus();
                        Close();
                    }
                    if ((Text == ("Help on Supplier Code")))
                    {
                        ownerForm8.PassValue1(id, nm);
                        Owner.Enabled = true;
                        ownerForm8.cmbSCode.Focus();
                        Close();
                    }
                    // The party ledger form receives both values and focus goes to txtPARTY.
                    if ((Text == ("PARTY LEDGER HELP")) )
                    {
                        ownerForm50.PassValue(id, nm);
                        Owner.Enabled = true;
                        ownerForm50.txtPARTY.Focus();
                        Close();
                    }
                    // ownerForm10 is reached through three titles, each calling a different
                    // method: PassValue for bill operation, PassValue1 for cancellation, and
                    // PassCustCode for undo.
                    if ((Text == ("Customer Code for Bill Operation")))
                    {
                        ownerForm10.PassValue(id, nm);
                        Owner.Enabled = true;
                        ownerForm10.cmbCCode.Focus();
                        Close();
                    }
                    if ((Text == ("Customer Code for Bill Cancellation")))
                    {
                        ownerForm10.PassValue1(id, nm);
                        Owner.Enabled = true;
                        ownerForm10.txtBCId.Focus();
                        Close();
                    }
                    // This block focuses no control on ownerForm10; it only passes the values,
                    // re-enables Owner and closes.
                    if ((Text == ("Customer Code help for Undo Bill")))
                    {
                        ownerForm10.PassCustCode(id, nm);
                        Owner.Enabled = true;
                        Close();
                    }
                    // The refund form receives the item pair and focus returns to its code box.
                    if ((Text == ("Item Code for Bill Refund")))
                    {
                        ownerForm11.PassValue(id, nm);
                        Owner.Enabled = true;
                        ownerForm11.txtCode.Focus();
                        Close();
                    }
                    // The reference-number title for ownerForm13 is grouped with the sales titles,
                    // so id and nm are both set before this call.
                    if ((Text == ("Help for Reference No")))
                    {
                        ownerForm13.PassValue(id, nm);
                        Owner.Enabled = true;
                        ownerForm13.txtRefNo.Focus();
                        Close();
                    }
                    // ownerForm14 takes the supplier through PassValue and the customer through
                    // PassValue1. Each title focuses its own code box.
                    if ((Text == ("Supplier Code Help for AR Settlement")))
                    {
                        ownerForm14.PassValue(id, nm);
                        Owner.Enabled = true;
                        ownerForm14.txtSCode.Focus();
                        Close();
                    }
                    if ((Text == ("Customer Code Help for AR Settlement")))
                    {
                        ownerForm14.PassValue1(id, nm);
                        Owner.Enabled = true;
                        ownerForm14.txtCCode.Focus();
                        Close();
                    }
                    // The two ownerForm20 blocks pass the range bounds and focus the matching
                    // combo but leave Owner.Enabled as it is.
                    if ((Text == ("Help for From Item Code")))
                    {
                        ownerForm20.PassValue(id, nm);
                        ownerForm20.cmbFICode.Focus();
                        Close();
                    }
                    if ((Text == ("Help for To Item Code")))
                    {
                        ownerForm20.PassValue1(id, nm);
                        ownerForm20.cmbTICode.Focus();
                        Close();
                    }
                    // Physical stock takes the item pair and focus goes back to txtCode.
                    if ((Text == ("Help for Physical Stock")))
                    {
                        ownerForm15.PassValue(id, nm);
                        Owner.Enabled = true;
                        ownerForm15.txtCode.Focus();
                        Close();
                    }
                    // The MRN and gate-entry blocks pass the pair and re-enable Owner, but set no
                    // focus on their owner forms.
                    if ((Text == ("Help for MRN")))
                    {
                        ownerForm16.PassValue(id, nm);
                        Owner.Enabled = true;
                        Close();
                    }
                    if ((Text == ("Help for Gate Entry")))
                    {
                        ownerForm17.PassValue(id, nm);
                        Owner.Enabled = true;
                        Close();
                    }
                    // ownerForm18 has three entry points here: PassValue for the item, PassValue2
                    // for the reference number and PassValue1 for the employee.
                    if ((Text == ("Help for Wastage")))
                    {
                        ownerForm18.PassValue(id, nm);
                        Owner.Enabled = true;
                        ownerForm18.numericUpDown1.Focus();
                        Close();
                    }
                    if ((Text == ("Reference No Help for Wastage")))
                    {
                        ownerForm18.PassValue2(id, nm);
                        Owner.Enabled = true;
                        ownerForm18.txtRefNo.Focus();
                        Close();
                    }

                    // ownerForm19 mirrors ownerForm18: PassValue for the item here, PassValue1 for
                    // the supplier and PassValue2 for the reference number.
                    if ((Text == ("Help for Return")))
                    {
                        ownerForm19.PassValue(id, nm);
                        Owner.Enabled = true;
                        ownerForm19.numericUpDown1.Focus();
                        Close();
                    }
                    if ((Text == ("Help for Employee")))
                    {
                        ownerForm18.PassValue1(id, nm);
                        Owner.Enabled = true;
                        ownerForm18.cmbECode.Focus();
                        Close();
                    }
                    // The employee master form receives the pair through PassValue1, not
                    // PassValue.
                    if ((Text == ("Help for Employee Master")))
                    {
                        ownerForm49.PassValue1(id, nm);
                        Owner.Enabled = true;
                        ownerForm49.cmbEID.Focus();
                        Close();
                    }
                    if ((Text == ("Help for Supplier")))
                    {
                        ownerForm19.PassValue1(id, nm);
                        Owner.Enabled = true;
                        ownerForm19.cmbSCode.Focus();
                        Close();
                    }
                    if ((Text == ("Reference No Help for Return")))
                    {
                        ownerForm19.PassValue2(id, nm);
                        Owner.Enabled = true;
                        ownerForm19.txtRefNo.Focus();
                        Close();
                    }
                    // The bar printing form receives the item pair and focus goes to textBox1.
                    if ((Text == ("Help for Bar Printing")))
                    {
                        ownerForm21.PassValue(id, nm);
                        Owner.Enabled = true;
                        ownerForm21.textBox1.Focus();
                        Close();
                    }

                    // ownerForm22 takes the item through PassValue, the reference number through
                    // PassValue2 and the received-by employee through PassValue1. The item and
                    // received titles both end with focus on txtICode.
                    if ((Text == ("Help for Transfer Internal")))
                    {
                        ownerForm22.PassValue(id, nm);
                        Owner.Enabled = true;
                        ownerForm22.txtICode.Focus();
                        Close();
                    }
                    if ((Text == ("Reference No Help for Transfer Internal")))
                    {
                        ownerForm22.PassValue2(id, nm);
                        Owner.Enabled = true;
                        ownerForm22.txtRefNo.Focus();
                        Close();
                    }
                    if ((Text == ("Received Help for Transfer Internal")))
                    {
                        ownerForm22.PassValue1(id, nm);
                        Owner.Enabled = true;
                        ownerForm22.txtICode.Focus();
                        Close();
                    }
                    // ownerForm23 and ownerForm24 each split item and reference number between
                    // PassValue and PassValue1.
                    if ((Text == ("Help for Transfer Receipt")))
                    {
                        ownerForm23.PassValue(id, nm);
                        Owner.Enabled = true;
                        ownerForm23.txtICode.Focus();
                        Close();
                    }
                    if ((Text == ("Help Ref No for Transfer Receipt")))
                    {
                        ownerForm23.PassValue1(id, nm);
                        Owner.Enabled = true;
                        ownerForm23.txtRefNo.Focus();
                        Close();
                    }

                    if ((Text == ("Help for Transfer Issue")))
                    {
                        ownerForm24.PassValue(id, nm);
                        Owner.Enabled = true;
                        ownerForm24.numericUpDown1.Focus();
                        Close();
                    }
                    if ((Text == ("Help Ref No for Transfer Issue")))
                    {
                        ownerForm24.PassValue1(id, nm);
                        Owner.Enabled = true;
                        ownerForm24.txtRefNo.Focus();
                        Close();
                    }

                    // From/To range pair. On many report forms the From title calls PassValue and
                    // the To title calls PassValue1 on the same owner form; ownerForm30, 32, 33,
                    // 36, 38, 39, 40, 46, 47 and 57 use this scheme, and so do the two named
                    // report fields at the end. Other forms use different method names, noted
                    // where they occur.
                    if ((Text == ("From Customer Help")))
                    {
                        ownerForm25.PassValue(id, nm);
                        Owner.Enabled = true;
                        ownerForm25.txtFCust.Focus();
                        Close();
                    }
                    if ((Text == ("To Customer Help")))
                    {
                        ownerForm25.PassValue1(id, nm);
                        Owner.Enabled = true;
                        ownerForm25.txtTCust.Focus();
                        Close();
                    }

                    // The customer ledger form receives the pair and focus goes to txtCustCode.
                    if ((Text == ("Customer Ledger Help")))
                    {
                        ownerForm26.PassValue(id, nm);
                        Owner.Enabled = true;
                        ownerForm26.txtCustCode.Focus();
                        Close();
                    }

                    // ownerForm27 has four entry points: PassValue for the supplier, PassValue1
                    // for the employee, PassValue2 for the item and PassValue3 for the reference
                    // number.
                    if ((Text == ("Supplier Help for Purchase Order")))
                    {
                        ownerForm27.PassValue(id, nm);
                        Owner.Enabled = true;
                        ownerForm27.txtSupplier.Focus();
                        Close();
                    }
                    if ((Text == ("Employee Help for Purchase Order")))
                    {
                        ownerForm27.PassValue1(id, nm);
                        Owner.Enabled = true;
                        ownerForm27.txtEmpCode.Focus();
                        Close();
                    }
                    // After an item is chosen, focus goes to txtRate, not to a code field.
                    if ((Text == ("Item Help for Purchase Order")))
                    {
                        ownerForm27.PassValue2(id, nm);
                        Owner.Enabled = true;
                        ownerForm27.txtRate.Focus();
                        Close();
                    }
                    if ((Text == ("Reference No Help for Purchase Order")))
                    {
                        ownerForm27.PassValue3(id, nm);
                        Owner.Enabled = true;
                        ownerForm27.txtRefNo.Focus();
                        Close();
                    }
                   
                    // Purchase-order number for the purchase-entry form through PassValue4. This
                    // block does not set Owner.Enabled.
                    if ((Text == ("Reference No Help for Purchase Order in Purchase Entry")))
                    {
                        ownerForm28.PassValue4(id, nm);  
                        ownerForm28.txtPONO.Focus();
                        Close();
                    }

                    // ownerForm28 also takes the supplier through PassValue, the item through
                    // PassValue2 and its own reference number through PassValue3.
                    if ((Text == ("Supplier Help for Purchase Entry")))
                    {
                        ownerForm28.PassValue(id, nm);
                        Owner.Enabled = true;
                        ownerForm28.txtSupCode.Focus();
                        Close();
                    }

                    
                    if ((Text == ("Item Help for Purchase Entry")))
                    {
                        ownerForm28.PassValue2(id, nm);
                        Owner.Enabled = true;
                        ownerForm28.txtCode.Focus();
                        Close();
                    }
                    if ((Text == ("Reference No Help for Purchase Entry")))
                    {
                        ownerForm28.PassValue3(id, nm);
                        Owner.Enabled = true;
                        ownerForm28.txtRefNo.Focus();
                        Close();
                    }
                    // The report form ownerForm45 has a method named PassValue3 too, but it is a
                    // separate form from ownerForm28.
                    if ((Text == ("Reference No Help for Purchase Entry Report")))
                    {
                        ownerForm45.PassValue3(id, nm);
                        Owner.Enabled = true;
                        ownerForm45.cmbRefNo.Focus();
                        Close();
                    }

                    // For this title the pos field picks the target form. With pos equal to "Stock
                    // Status" the values go to ownerForm29; with "Stock Status On Sale Rate" they
                    // go to ownerForm43. Both comparisons are exact and case-sensitive. If pos
                    // holds anything else, neither inner block runs, id and nm stay set and the
                    // lookup stays open.
                    if ((Text == ("From Item Help for Stock Status")))
                    {
                        if(pos== "Stock Status")
                        {
                            ownerForm29.PassValue1(id, nm);
                            Owner.Enabled = true;
                            ownerForm29.cmbFrmCode.Focus();
                            Close();
                        }
                        if (pos == "Stock Status On Sale Rate")
                        {
                            ownerForm43.PassValue1(id, nm);
                            Owner.Enabled = true;
                            ownerForm43.cmbFrmCode.Focus();
                            Close();
                        }
                    }
                    // Same selection by pos as the From title, but both forms receive the upper
                    // bound through PassValue2 and focus cmbtoCode.
                    if ((Text == ("To Item Help for Stock Status")))
                    {
                        if (pos == "Stock Status")
                        {
                            ownerForm29.PassValue2(id, nm);
                            Owner.Enabled = true;
                            ownerForm29.cmbtoCode.Focus();
                            Close();
                        }
                        if (pos == "Stock Status On Sale Rate")
                        {
                            ownerForm43.PassValue2(id, nm);
                            Owner.Enabled = true;
                            ownerForm43.cmbtoCode.Focus();
                            Close();
                        }
                    }

                    // Quantity-on-hand range: PassValue receives the lower bound and PassValue1
                    // the upper.
                    if ((Text == ("From Code Help for Quantity on Hand")))
                    {
                        ownerForm30.PassValue(id, nm);
                        Owner.Enabled = true;
                        ownerForm30.cmbfrmcode.Focus();
                        Close();
                    }
                    if ((Text == ("To Code Help for Quantity on Hand")))
                    {
                        ownerForm30.PassValue1(id, nm);
                        Owner.Enabled = true;
                        ownerForm30.cmbtocode.Focus();
                        Close();
                    }

                    // The stock-item titles are not listed in any of the id/nm groups above. These
                    // blocks therefore set id and nm from the selected row themselves.
                    if ((Text == ("From Code Help for Stock Item")))
                    {
                        id = cell1;
                        nm = cell2;
                        ownerForm31.PassValue(id, nm);
                        Owner.Enabled = true;
                        ownerForm31.cmbfrmCode.Focus();
                        Close();
                    }
                    // The To counterpart sets id and nm from the cells as well, then calls
                    // PassValue1 and focuses cmbtoCode.
                    if ((Text == ("To Code Help for Stock Item")))
                    {
                        id = cell1;
                        nm = cell2;
                        ownerForm31.PassValue1(id, nm);
                        Owner.Enabled = true;
                        ownerForm31.cmbtoCode.Focus();
                        Close();
                    }

                    // Stock register range: PassValue receives the lower bound and PassValue1 the
                    // upper, each focusing its own combo.
                    if ((Text == ("From Code Help for Stock Register")))
                    {
                        ownerForm32.PassValue(id, nm);
                        Owner.Enabled = true;
                        ownerForm32.cmbfrmCode.Focus();
                        Close();
                    }
                    if ((Text == ("To Code Help for Stock Register")))
                    {
                        ownerForm32.PassValue1(id, nm);
                        Owner.Enabled = true;
                        ownerForm32.cmbtoCode.Focus();
                        Close();
                    }

                    // The sale/purchase report range follows the same PassValue / PassValue1
                    // split.
                    if ((Text == ("From Item Code Help For Sale/Purchase")))
                    {
                        ownerForm33.PassValue(id, nm);
                        Owner.Enabled = true;
                        ownerForm33.cmbfrmitem.Focus();
                        Close();
                    }
                    if ((Text == ("To Item Code Help For Sale/Purchase")))
                    {
                        ownerForm33.PassValue1(id, nm);
                        Owner.Enabled = true;
                        ownerForm33.cmbtoitem.Focus();
                        Close();
                    }

                    // ownerForm34 takes four bounds: PassValue for the From supplier, PassValue1
                    // for the To supplier, PassValue2 for the From item and PassValue3 for the To
                    // item.
                    if ((Text == ("From Supplier Code Help For CheckList")))
                    {
                        ownerForm34.PassValue(id, nm);
                        Owner.Enabled = true;
                        ownerForm34.txtfrmsupplier.Focus();
                        Close();
                    }
                    if ((Text == ("To Supplier Code Help For CheckList")))
                    {
                        ownerForm34.PassValue1(id, nm);
                        Owner.Enabled = true;
                        ownerForm34.txttoSupplier.Focus();
                        Close();
                    }
                    if ((Text == ("From Item Code Help For CheckList")))
                    {
                        ownerForm34.PassValue2(id, nm);
                        Owner.Enabled = true;
                        ownerForm34.txtfrmItem.Focus();
                        Close();
                    }
                    if ((Text == ("To Item Code Help For CheckList")))
                    {
                        ownerForm34.PassValue3(id, nm);
                        Owner.Enabled = true;
                        ownerForm34.txttoItem.Focus();
                        Close();
                    }

                    // ownerForm35 uses PassValue1 for the From supplier and PassValue2 for the To
                    // supplier, not the PassValue/PassValue1 pair.
                    if ((Text == "Help on From Supplier Code"))
                    {
                        ownerForm35.PassValue1(id, nm);
                        Owner.Enabled = true;
                        ownerForm35.txtFSCode.Focus();
                        Close();
                    }
                    // The supplier-wise titles call ownerForm42.PassValue1 (From) and PassValue5 (To);
                    // both focus cmbFSupp.
                    if ((Text == "Help on From Supplier Wise Code"))
                    {
                        ownerForm42.PassValue1(id, nm);
                        Owner.Enabled = true;
                        ownerForm42.cmbFSupp.Focus(); 
                        Close();
                    }
                    if ((Text == "Help on To Supplier Wise Code"))
                    {
                        ownerForm42.PassValue5(id, nm);
                        Owner.Enabled = true;
                        ownerForm42.cmbFSupp.Focus();
                        Close();
                    }
                    if ((Text == "Help on To Supplier Code"))
                    {
                        ownerForm35.PassValue2(id, nm);
                        Owner.Enabled = true;
                        ownerForm35.txtTSCode.Focus();
                        Close();
                    }

                    // Item-wise ledger range: PassValue for the lower bound and PassValue1 for the
                    // upper.
                    if ((Text == ("From Code Help for Item Wise Ledger")))
                    {
                        ownerForm36.PassValue(id, nm);
                        Owner.Enabled = true;
                        ownerForm36.cmbFrmCode.Focus();
                        Close();
                    }
                    if ((Text == ("To Code Help for Item Wise Ledger")))
                    {
                        ownerForm36.PassValue1(id, nm);
                        Owner.Enabled = true;
                        ownerForm36.cmbtoCode.Focus();
                        Close();
                    }


                    // The From title for stock status on date calls ownerForm37.PassValue1 and
                    // the To title calls ownerForm37.PassValue2, each focusing its own combo.
                    if ((Text == ("From Code Help for Stock Status on Date")))
                    {
                        ownerForm37.PassValue1(id, nm);
                        Owner.Enabled = true;
                        ownerForm37.cmbFrmCode.Focus();
                        Close();
                    }
                    if ((Text == ("To Code Help for Stock Status on Date")))
                    {
                        ownerForm37.PassValue2(id, nm);
                        Owner.Enabled = true;
                        ownerForm37.cmbtoCode.Focus();
                        Close();
                    }

                    // After the From customer is passed, focus moves on to cmbToCust, the next
                    // field. After the To customer, it moves on to dateFrom.
                    if ((Text == ("Cust Code Help For GC")))
                    {
                        ownerForm38.PassValue(id, nm);
                        Owner.Enabled = true;
                        ownerForm38.cmbToCust.Focus();
                        Close();
                    }

                    if ((Text == ("Cust Code Help For ToGC")))
                    {
                        ownerForm38.PassValue1(id, nm);
                        Owner.Enabled = true;
                        ownerForm38.dateFrom.Focus();
                        Close();
                    }

                    // The From item block focuses cmbToItem, the next field, not the field it just
                    // filled.
                    if ((Text == ("From Item Help for Item Quantity")))
                    {
                        ownerForm39.PassValue(id, nm);
                        Owner.Enabled = true;
                        ownerForm39.cmbToItem.Focus();
                        Close();
                    }
                    if ((Text == ("To Item Help for Item Quantity")))
                    {
                        ownerForm39.PassValue1(id, nm);
                        Owner.Enabled = true;
                        ownerForm39.cmbToItem.Focus();
                        Close();
                    }
                    // Customer-amount range: PassValue receives the From customer and PassValue1
                    // the To customer.
                    if ((Text == ("Cust Code Help For FCUSTAMT")))
                    {
                        ownerForm40.PassValue(id, nm);
                        Owner.Enabled = true;
                        ownerForm40.cmbFrmCust.Focus();
                        Close();
                    }

                    if ((Text == ("Cust Code Help For TCUSTAMT")))
                    {
                        ownerForm40.PassValue1(id, nm);
                        Owner.Enabled = true;
                        ownerForm40.cmbToCust.Focus();
                        Close();
                    }

                    // Purchase report range: PassValue for the lower item bound and PassValue1 for
                    // the upper.
                    if ((Text == ("Help Purchase From Item Code")))
                    {
                        ownerForm46.PassValue(id, nm);
                        Owner.Enabled = true;
                        ownerForm46.cmbFICode.Focus();
                        Close();
                    }
                    if ((Text == ("Help Purchase To Item Code")))
                    {
                        ownerForm46.PassValue1(id, nm);
                        Owner.Enabled = true;
                        ownerForm46.cmbTICode.Focus();
                        Close();
                    }

                    // The RI report range follows the same PassValue / PassValue1 split on
                    // ownerForm47.
                    if ((Text == ("Help RI From Item Code")))
                    {
                        ownerForm47.PassValue(id, nm);
                        Owner.Enabled = true;
                        ownerForm47.cmbfrmItem.Focus();
                        Close();
                    }
                    if ((Text == ("Help RI To Item Code")))
                    {
                        ownerForm47.PassValue1(id, nm);
                        Owner.Enabled = true;
                        ownerForm47.cmbtoItem.Focus();

                        Close();
                    }

                    // The employee range forms ownerForm51, 52 and 53 take their bounds through
                    // PassFEmpId and PassTEmpId rather than numbered PassValue methods.
                    if ((Text == ("Employee Id help for From EmpSalary")))
                    {
                        ownerForm51.PassFEmpId(id, nm);
                        Owner.Enabled = true;
                        ownerForm51.txtfrmEMP.Focus();
                        Close();
                    }
                    if ((Text == ("Employee Id help for To EmpSalary")))
                    {
                        ownerForm51.PassTEmpId(id, nm);
                        Owner.Enabled = true;
                        ownerForm51.txttoEMP.Focus();
                        Close();
                    }

                    if ((Text == ("Employee Id help for From EmpAtt")))
                    {
                        ownerForm52.PassFEmpId(id, nm);
                        Owner.Enabled = true;
                        ownerForm52.cmbFrmCode.Focus();
                        Close();
                    }
                    if ((Text == ("Employee Id help for To EmpAtt")))
                    {
                        ownerForm52.PassTEmpId(id, nm);
                        Owner.Enabled = true;
                        ownerForm52.cmbToCode.Focus();
                        Close();
                    }

                    if ((Text == ("Employee Id help for From EmpJobService")))
                    {
                        ownerForm53.PassFEmpId(id, nm);
                        Owner.Enabled = true;
                        ownerForm53.cmbFrmCode.Focus();
                        Close();
                    }
                    if ((Text == ("Employee Id help for To EmpJobService")))
                    {
                        ownerForm53.PassTEmpId(id, nm);
                        Owner.Enabled = true;
                        ownerForm53.cmbToCode.Focus();
                        Close();
                    }

                    // Single-employee lookups call PassEmpId, on ownerForm54 here and on
                    // ownerForm58 further down.
                    if ((Text == ("Employee Id help for EmpAtt")))
                    {
                        ownerForm54.PassEmpId(id, nm);
                        Owner.Enabled = true;
                        ownerForm54.txtEMPID.Focus();
                        Close();
                    }
                    // The CPBW range form takes its bounds through PassFCust and PassTCust.
                    if ((Text == ("From Customer Help For CPBW")))
                    {
                        ownerForm55.PassFCust(id, nm);
                        Owner.Enabled = true;
                        ownerForm55.txtFromCust.Focus();
                        Close();
                    }
                    if ((Text == ("To Customer Help For CPBW")))
                    {
                        ownerForm55.PassTCust(id, nm);
                        Owner.Enabled = true;
                        ownerForm55.txtToCust.Focus();
                        Close();
                    }

                    // The job form, like APPOINTMENT and POS Billing, receives only the id.
                    if ((Text == ("JOB")))
                    {
                        ownerForm56.PassValue(id);
                        Owner.Enabled = true;
                        ownerForm56.txtCustCode.Focus();
                        Close();
                    }

                    // BH report range: PassValue for the lower item bound and PassValue1 for the
                    // upper.
                    if ((Text == ("Help BH From Item Code")))
                    {
                        ownerForm57.PassValue(id, nm);
                        Owner.Enabled = true;
                        ownerForm57.cmbFrmCode.Focus();
                        Close();
                    }
                    if ((Text == ("Help BH To Item Code")))
                    {
                        ownerForm57.PassValue1(id, nm);
                        Owner.Enabled = true;
                        ownerForm57.cmbToCode.Focus();
                        Close();
                    }
                    if ((Text == ("Employee Id help for EmpISLedger")))
                    {
                        ownerForm58.PassEmpId(id, nm);
                        Owner.Enabled = true;
                        ownerForm58.txtEMP.Focus();
                        Close();
                    }
                    // The SR form receives the pair through PassValue1; this block does not set
                    // Owner.Enabled.
                    if ((Text == "SR Code"))
                    {
                        ownerForm59.PassValue1(id, nm);
                        ownerForm59.txtCode.Focus();
                        Close();
                    }

                    // The last four blocks target the named fields itemServiceUseReport and
                    // itemUsedServiceHistory. They follow the PassValue / PassValue1 range split
                    // but do not set Owner.Enabled.
                    if ((Text == "Help for From Item Service Use Code"))
                    {
                        itemServiceUseReport.PassValue(id, nm);
                        itemServiceUseReport.cmbFICode.Focus();
                        Close();
                    }
                    if ((Text == "Help for To Item Service Use Code"))
                    {
                        itemServiceUseReport.PassValue1(id, nm);
                        itemServiceUseReport.cmbTICode.Focus();
                        Close();
                    }
                    if ((Text == "Help SH From Item Code Use Service"))
                    {
                        itemUsedServiceHistory.PassValue(id, nm);
                        itemUsedServiceHistory.cmbFrmCode.Focus();
                        Close();
                    }
                    if ((Text == "Help SH To Item Code Use Service"))
                    {
                        itemUsedServiceHistory.PassValue1(id, nm);
                        itemUsedServiceHistory.cmbToCode.Focus();
                        Close();
                    }
                }

            }
            catch (SqlException sqlEx)
            {
                // This clause has to come before the general Exception clause, because C# rejects
                // a catch for a base type placed ahead of one for a type derived from it.
                sqlEx.ToString();

            }
            catch (Exception ex)
            {
                // Reached by every other exception, including a NullReferenceException when Owner
                // or the owner-form field named by the current title is null.
                ex.ToString();
            }
        }
    }
}
