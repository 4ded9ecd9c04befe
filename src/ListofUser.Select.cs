/*
 * Handles the Select button of a shared lookup list form and routes the chosen row back to
 * whichever form opened it, with the window title (Text) acting as the route key. The handler
 * works in two phases. First, for any title in its known sets, it copies cell1 and cell2 into the
 * fields id and nm. Then it compares Text against each caller title and, on a match, hands id and
 * nm to one typed owner-form field through a PassValue-style method, re-enables Owner, moves focus
 * to a control on that form and closes this list. Any exception along the way ends in a "Please
 * Select Code" message instead of a crash.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace POS
{
    public partial class ListofUser : Form
    {
        /// <summary>
        /// Runs top to bottom with no early return, so every if is tested even after a branch has
        /// called Close. The caller must have set Text to one of the literal titles below, and must
        /// have assigned the ownerForm field used by that title's branch, before the user clicks.
        /// Title matching uses exact, case-sensitive string equality. A title with a trailing space
        /// or different casing matches nothing, so the form simply stays open. A title missing from
        /// the copy groups would leave id and nm holding whatever they held before.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            // Everything is wrapped so that a failure in any branch (a lookup, a PassValue call or
            // a Focus call) is reported by the catch below. Without it the exception would escape
            // this event handler and leave the lookup form open.
            try
            {
                // customer and supplier lookups
                if (Text == "Customer Profile" || Text == "Supplier Code Help for AR Settlement" || Text == "Customer Code Help for AR Settlement"
                    || Text == "Customer Code for Bill Cancellation" || Text == "Customer Code help for Undo Bill" || Text == "From Customer Help"
                    || Text == "To Customer Help" || Text == "Customer Ledger Help" || Text == "From Supplier Code Help For CheckList"
                    || Text == "To Supplier Code Help For CheckList" || Text == "Cust Code Help For GC" || Text == "Cust Code Help For ToGC"
                    || Text == "From Customer Help For CPBW" || Text == "To Customer Help For CPBW" || Text == "Cust Code Help For FCUSTAMT"
                    || Text == "Cust Code Help For TCUSTAMT")
                {
                    // Every copy group in this first phase does the same assignment: id takes
                    // cell1 and nm takes cell2. The groups differ only in which titles they
                    // accept. For example, Text "From Customer Help" lands here, so id = cell1 and
                    // nm = cell2, and later the branch for that title forwards both values to
                    // ownerForm25.
                    id = cell1;
                    nm = cell2;
                }
                // "JOB" and "Help for Reference No" are copied by this group too. Their branches
                // later pass different argument counts: JOB sends only id, while Help for
                // Reference No sends both id and nm.
                if (Text == "POS Billing" || Text == "APPOINTMENT" || Text == "JOB" || Text == "Customer Code for Bill Modify"
                    || Text == "Customer Code for Bill Operation" || Text == "Help for Reference No")
                {
                    // For "POS Billing", "APPOINTMENT" and "Customer Code for Bill Modify", nm is
                    // set here but the dispatch later forwards only id, so nm goes unused on those
                    // routes.
                    id = cell1;
                    nm = cell2;
                }
                // "Order Booking" sits in its own group, yet it performs the same copy as the
                // customer groups above.
                if (Text == "Order Booking")
                {
                    id = cell1;
                    nm = cell2;
                }
                // item lookups
                if (Text == "Code" || Text == "Item Code" || Text == "Item Code Help" || Text == "Item Code Help Combo" || Text == "Help on Settlement Mode"
                    || Text == "Item Code for Bill Modify" || Text == "SR Code" || Text == "Item Code for Bill Refund" || Text == "Help for Change Item Code"
                    || Text == "Help for From Item" || Text == "Help for To Item" || Text == "Help for Physical Stock" || Text == "Help for MRN"
                    || Text == "Help for Gate Entry" || Text == "Help for Wastage" || Text == "Help for Return" || Text == "Help for From Item Code"
                    || Text == "Help for To Item Code" || Text == "Help for From Item Service Use Code" || Text == "Help for To Item Service Use Code"
                    || Text == "Help Purchase From Item Code" || Text == "Help Purchase To Item Code" || Text == "Help RI From Item Code"
                    || Text == "Help RI To Item Code" || Text == "Help for Bar Printing" || Text == "Help for Transfer Internal"
                    || Text == "Help for Transfer Receipt" || Text == "Help for Transfer Issue" || Text == "Item Help for Purchase Order"
                    || Text == "Item Help for Purchase Entry" || Text == "From Item Help for Stock Status" || Text == "To Item Help for Stock Status"
                    || Text == "From Code Help for Quantity on Hand" || Text == "To Code Help for Quantity on Hand" || Text == "From Code Help for Stock Item"
                    || Text == "To Code Help for Stock Item" || Text == "From Code Help for Stock Register" || Text == "To Code Help for Stock Register"
                    || Text == "From Item Code Help For Sale/Purchase" || Text == "To Item Code Help For Sale/Purchase"
                    || Text == "From Item Code Help For CheckList" || Text == "To Item Code Help For CheckList"
                    || Text == "From Code Help for Item Wise Ledger" || Text == "To Code Help for Item Wise Ledger"
                    || Text == "From Code Help for Stock Status on Date" || Text == "To Code Help for Stock Status on Date"
                    || Text == "From Item Help for Item Quantity" || Text == "To Item Help for Item Quantity" || Text == "Help BH From Item Code"
                    || Text == "Help BH To Item Code" || Text == "Help SH From Item Code Use Service" || Text == "Help SH To Item Code Use Service"
                    || Text == "Help on From Item Supplier Wise Code" || Text == "Help on To Item Supplier Wise Code")
                {
                    // This item group includes "Help on Settlement Mode" and the "Code"/"Item
                    // Code" titles. A title must appear here or in another group for id and nm to
                    // be refreshed before dispatch. For instance, "Help for Wastage" is listed
                    // here, so the branch further down forwards the current cell values rather
                    // than stale ones.
                    id = cell1;
                    nm = cell2;
                }
                // category, unit and supplier lookups
                if (Text == "Category" || Text == "Help on Category Code" || Text == "Help on UOM Code" || Text == "Help for Category Code"
                    || Text == "Help on Supplier Code" || Text == "PARTY LEDGER HELP" || Text == "Help for Supplier" || Text == "Supplier Help for Purchase Order"
                    || Text == "Supplier Help for Purchase Entry" || Text == "Supplier Code on Item Master" || Text == "Help on From Supplier Code"
                    || Text == "Help on To Supplier Code" || Text == "Help on From Supplier Wise Code" || Text == "Help on To Supplier Wise Code")
                {
                    // Category, UOM and supplier titles copy the same way. "PARTY LEDGER HELP" is
                    // all upper case and must be matched exactly as written.
                    id = cell1;
                    nm = cell2;
                }
                // employee lookups
                if (Text == "Help for Employee" || Text == "Help for Employee Master" || Text == "Employee Id help for EmpISLedger"
                    || Text == "Employee Id help for From EmpSalary" || Text == "Employee Id help for To EmpSalary" || Text == "Employee Id help for From EmpAtt"
                    || Text == "Employee Id help for To EmpAtt" || Text == "Employee Id help for From EmpJobService"
                    || Text == "Employee Id help for To EmpJobService" || Text == "Employee Id help for EmpAtt" || Text == "Employee Help for Purchase Order"
                    || Text == "Employee Help for Purchase Entry" || Text == "Received Help for Transfer Internal")
                {
                    // "Received Help for Transfer Internal" is grouped with the employee titles,
                    // though its dispatch target is the Transfer Internal form (ownerForm22).
                    id = cell1;
                    nm = cell2;
                }
                // reference number lookups
                if (Text == "Help Ref No for Transfer Issue")
                {
                    // Each reference-number title gets its own single-title block, yet every one
                    // of them does the identical cell1/cell2 copy.
                    id = cell1;
                    nm = cell2;
                }
                if (Text == "Help Ref No for Transfer Receipt")
                {
                    id = cell1;
                    nm = cell2;
                }
                if (Text == "Reference No Help for Transfer Internal")
                {
                    id = cell1;
                    nm = cell2;
                }
                // Both the Purchase Entry title and its Report variant are copied here. They are
                // then routed to different forms: ownerForm28 for the entry and ownerForm45 for
                // the report.
                if (Text == "Reference No Help for Purchase Entry" || Text == "Reference No Help for Purchase Entry Report")
                {
                    id = cell1;
                    nm = cell2;
                }
                if (Text == "Reference No Help for Wastage")
                {
                    id = cell1;
                    nm = cell2;
                }
                // This group covers both the Purchase Order title and the title used when a
                // Purchase Order number is picked from inside Purchase Entry. These two route to
                // ownerForm27 and ownerForm28 respectively.
                if (Text == "Reference No Help for Purchase Order" || Text == "Reference No Help for Purchase Order in Purchase Entry")
                {
                    id = cell1;
                    nm = cell2;
                }
                if (Text == "Reference No Help for Return")
                {
                    id = cell1;
                    nm = cell2;
                }

                // The dispatch phase starts here. Each branch follows the same sequence: call a
                // PassValue-style method on one owner form, set Owner.Enabled = true, focus a
                // field on that owner, then Close. Focus is requested before Close, so the owner
                // is already enabled and holds the focused control by the time this list goes
                // away.
                if (this.Text == "Help for MRN")
                {
                    // Passes both values to ownerForm16. Unlike most branches, this one moves no
                    // focus afterwards.
                    ownerForm16.PassValue(id, nm);
                    // Owner is the form that owns this list window. Enabling it lets the caller
                    // accept input again once the list closes.
                    Owner.Enabled = true;
                    this.Close();
                }
                if (this.Text == "Help for Gate Entry")
                {
                    ownerForm17.PassValue(id, nm);
                    Owner.Enabled = true;
                    this.Close();
                }

                // Worked path: Text "Help for Wastage" takes id and nm from the item group. Here
                // ownerForm18.PassValue receives them, and focus moves to numericUpDown1, the next
                // input on that form.
                if (this.Text == "Help for Wastage")
                {
                    ownerForm18.PassValue(id, nm);
                    Owner.Enabled = true;
                    ownerForm18.numericUpDown1.Focus();
                    this.Close();
                }
                if (this.Text == "Reference No Help for Wastage")
                {
                    // ownerForm18 serves three titles, each through its own method: PassValue for
                    // the item, PassValue1 for the employee and PassValue2 for the reference
                    // number. Each method is tied to one title, so routing depends on calling the
                    // matching method rather than just the right form.
                    ownerForm18.PassValue2(id, nm);
                    Owner.Enabled = true;
                    ownerForm18.txtRefNo.Focus();
                    this.Close();
                }

                if (this.Text == "Help for Return")
                {
                    // The Return form (ownerForm19) likewise splits by method: PassValue for the
                    // item code, PassValue1 for the supplier and PassValue2 for the reference
                    // number.
                    ownerForm19.PassValue(id, nm);
                    Owner.Enabled = true;
                    ownerForm19.txtCode.Focus();
                    this.Close();
                }

                if (this.Text == "Help for Employee")
                {
                    // This employee route targets the same ownerForm18 as Wastage and puts focus
                    // on the employee combo cmbECode.
                    ownerForm18.PassValue1(id, nm);
                    Owner.Enabled = true;
                    ownerForm18.cmbECode.Focus();
                    this.Close();
                }

                if (this.Text == "Help for Employee Master")
                {
                    // Employee Master uses ownerForm49.PassValue1 and focuses cmbEID.
                    ownerForm49.PassValue1(id, nm);
                    Owner.Enabled = true;
                    ownerForm49.cmbEID.Focus();
                    this.Close();
                }

                if (this.Text == "Help for Supplier")
                {
                    ownerForm19.PassValue1(id, nm);
                    Owner.Enabled = true;
                    ownerForm19.cmbSCode.Focus();
                    this.Close();
                }
                if (this.Text == "Reference No Help for Return")
                {
                    ownerForm19.PassValue2(id, nm);
                    Owner.Enabled = true;
                    ownerForm19.txtRefNo.Focus();
                    this.Close();
                }
                if (this.Text == "Help for Bar Printing")
                {
                    // Bar Printing forwards to ownerForm21 and places focus in textBox1.
                    ownerForm21.PassValue(id, nm);
                    Owner.Enabled = true;
                    ownerForm21.textBox1.Focus();
                    this.Close();
                }
                if (this.Text == "Help for Transfer Internal")
                {
                    // Transfer Internal (ownerForm22) uses PassValue for the item, PassValue1 for
                    // the received-by value and PassValue2 for the reference number. Both the item
                    // route and the received-by route return focus to txtICode.
                    ownerForm22.PassValue(id, nm);
                    Owner.Enabled = true;
                    ownerForm22.txtICode.Focus();
                    this.Close();
                }
                if (this.Text == "Reference No Help for Transfer Internal")
                {
                    ownerForm22.PassValue2(id, nm);
                    Owner.Enabled = true;
                    ownerForm22.txtRefNo.Focus();
                    this.Close();
                }
                if (this.Text == "Received Help for Transfer Internal")
                {
                    ownerForm22.PassValue1(id, nm);
                    Owner.Enabled = true;
                    ownerForm22.txtICode.Focus();
                    this.Close();
                }
                if (this.Text == "Help for Transfer Receipt")
                {
                    // Transfer Receipt uses PassValue for the item and PassValue1 for the
                    // reference number. The second index therefore differs from Transfer Internal,
                    // where PassValue2 carries the reference.
                    ownerForm23.PassValue(id, nm);
                    Owner.Enabled = true;
                    ownerForm23.txtICode.Focus();
                    this.Close();
                }
                if (this.Text == "Help Ref No for Transfer Receipt")
                {
                    ownerForm23.PassValue1(id, nm);
                    Owner.Enabled = true;
                    ownerForm23.txtRefNo.Focus();
                    this.Close();
                }
                if (this.Text == "Help for Transfer Issue")
                {
                    // Transfer Issue focuses numericUpDown1 after an item pick, and txtRefNo after
                    // a reference pick.
                    ownerForm24.PassValue(id, nm);
                    Owner.Enabled = true;
                    ownerForm24.numericUpDown1.Focus();
                    this.Close();
                }

                if (this.Text == "Help Ref No for Transfer Issue")
                {
                    ownerForm24.PassValue1(id, nm);
                    Owner.Enabled = true;
                    ownerForm24.txtRefNo.Focus();
                    this.Close();
                }
                if (this.Text == "From Customer Help")
                {
                    // "From" and "To" customer titles share ownerForm25 and differ only in method
                    // (PassValue versus PassValue1) and in the focused box.
                    ownerForm25.PassValue(id, nm);
                    Owner.Enabled = true;
                    ownerForm25.txtFCust.Focus();
                    this.Close();
                }
                if (this.Text == "To Customer Help")
                {
                    ownerForm25.PassValue1(id, nm);
                    Owner.Enabled = true;
                    ownerForm25.txtTCust.Focus();
                    this.Close();
                }
                if (this.Text == "Customer Ledger Help")
                {
                    // The customer ledger route sends both values to ownerForm26 and focuses
                    // txtCustCode.
                    ownerForm26.PassValue(id, nm);
                    Owner.Enabled = true;
                    ownerForm26.txtCustCode.Focus();
                    this.Close();
                }


                if (this.Text == "Supplier Help for Purchase Order")
                {
                    // Purchase Order (ownerForm27) uses four methods: PassValue for the supplier,
                    // PassValue1 for the employee, PassValue2 for the item and PassValue3 for the
                    // reference number.
                    ownerForm27.PassValue(id, nm);
                    Owner.Enabled = true;
                    ownerForm27.txtSupplier.Focus();
                    this.Close();
                }
                if (this.Text == "Employee Help for Purchase Order")
                {
                    ownerForm27.PassValue1(id, nm);
                    Owner.Enabled = true;
                    ownerForm27.txtEmpCode.Focus();
                    this.Close();
                }
                if (this.Text == "Item Help for Purchase Order")
                {
                    // After an item pick, focus jumps to txtRate rather than the item code box, so
                    // the next expected input is the rate.
                    ownerForm27.PassValue2(id, nm);
                    Owner.Enabled = true;
                    ownerForm27.txtRate.Focus();
                    this.Close();
                }
                if (this.Text == "Reference No Help for Purchase Order")
                {
                    ownerForm27.PassValue3(id, nm);
                    Owner.Enabled = true;
                    ownerForm27.txtRefNo.Focus();
                    this.Close();
                }


                if (this.Text == "Reference No Help for Purchase Order in Purchase Entry")
                {
                    // This branch calls PassValue4 and focuses txtPONO but leaves Owner.Enabled as
                    // it is. Its outcome therefore depends on whatever state the caller set when
                    // opening the list.
                    ownerForm28.PassValue4(id, nm);
                    ownerForm28.txtPONO.Focus();
                    this.Close();
                }
                if (this.Text == "Supplier Help for Purchase Entry")
                {
                    // Purchase Entry (ownerForm28) uses PassValue for the supplier, PassValue2 for
                    // the item, PassValue3 for its own reference number and PassValue4 for a
                    // purchase order number.
                    ownerForm28.PassValue(id, nm);
                    Owner.Enabled = true;
                    ownerForm28.txtSupCode.Focus();
                    this.Close();
                }

                if (this.Text == "Item Help for Purchase Entry")
                {
                    ownerForm28.PassValue2(id, nm);
                    Owner.Enabled = true;
                    ownerForm28.txtCode.Focus();
                    this.Close();
                }
                if (this.Text == "Reference No Help for Purchase Entry")
                {
                    ownerForm28.PassValue3(id, nm);
                    Owner.Enabled = true;
                    ownerForm28.txtRefNo.Focus();
                    this.Close();
                }
                if (this.Text == "Reference No Help for Purchase Entry Report")
                {
                    // The report variant reuses the name PassValue3 but on ownerForm45, and
                    // focuses cmbRefNo.
                    ownerForm45.PassValue3(id, nm);
                    Owner.Enabled = true;
                    ownerForm45.cmbRefNo.Focus();
                    this.Close();
                }

                if (this.Text == "From Item Help for Stock Status")
                {
                    // For the Stock Status titles, Text alone does not pick the target form; the
                    // field pos does. If pos equals "Stock Status" the values go to ownerForm29,
                    // and if it equals "Stock Status On Sale Rate" they go to ownerForm43. Any
                    // other pos value matches neither, so nothing is passed and the list stays
                    // open.
                    if (pos == "Stock Status")
                    {
                        ownerForm29.PassValue1(id, nm);
                        Owner.Enabled = true;
                        ownerForm29.cmbFrmCode.Focus();
                        this.Close();
                    }
                    if (pos == "Stock Status On Sale Rate")
                    {
                        ownerForm43.PassValue1(id, nm);
                        Owner.Enabled = true;
                        ownerForm43.cmbFrmCode.Focus();
                        this.Close();
                    }
                }
                if (this.Text == "To Item Help for Stock Status")
                {
                    if (pos == "Stock Status")
                    {
                        // The To branch mirrors the From branch but uses PassValue2 and focuses
                        // cmbtoCode on whichever of the two forms pos selects.
                        ownerForm29.PassValue2(id, nm);
                        Owner.Enabled = true;
                        ownerForm29.cmbtoCode.Focus();
                        this.Close();
                    }
                    if (pos == "Stock Status On Sale Rate")
                    {
                        ownerForm43.PassValue2(id, nm);
                        Owner.Enabled = true;
                        ownerForm43.cmbtoCode.Focus();
                        this.Close();
                    }
                }

                if (this.Text == "From Code Help for Quantity on Hand")
                {
                    // The range reports that follow each pair a From title with PassValue and a To
                    // title with PassValue1 on the same owner form, focusing the matching from or
                    // to control.
                    ownerForm30.PassValue(id, nm);
                    Owner.Enabled = true;
                    ownerForm30.cmbfrmcode.Focus();
                    this.Close();
                }
                if (this.Text == "To Code Help for Quantity on Hand")
                {
                    ownerForm30.PassValue1(id, nm);
                    Owner.Enabled = true;
                    ownerForm30.cmbtocode.Focus();
                    this.Close();
                }

                if (this.Text == "From Code Help for Stock Item")
                {
                    ownerForm31.PassValue(id, nm);
                    Owner.Enabled = true;
                    ownerForm31.cmbfrmCode.Focus();
                    this.Close();
                }
                if (this.Text == "To Code Help for Stock Item")
                {
                    ownerForm31.PassValue1(id, nm);
                    Owner.Enabled = true;
                    ownerForm31.cmbtoCode.Focus();
                    this.Close();
                }
                if (this.Text == "From Code Help for Stock Register")
                {
                    // Stock Register follows the same From/To pattern on ownerForm32.
                    ownerForm32.PassValue(id, nm);
                    Owner.Enabled = true;
                    ownerForm32.cmbfrmCode.Focus();
                    this.Close();
                }
                if (this.Text == "To Code Help for Stock Register")
                {
                    ownerForm32.PassValue1(id, nm);
                    Owner.Enabled = true;
                    ownerForm32.cmbtoCode.Focus();
                    this.Close();
                }

                if (this.Text == "From Item Code Help For Sale/Purchase")
                {
                    ownerForm33.PassValue(id, nm);
                    Owner.Enabled = true;
                    ownerForm33.cmbfrmitem.Focus();
                    this.Close();
                }
                if (this.Text == "To Item Code Help For Sale/Purchase")
                {
                    ownerForm33.PassValue1(id, nm);
                    Owner.Enabled = true;
                    ownerForm33.cmbtoitem.Focus();
                    this.Close();
                }
                if (this.Text == "From Supplier Code Help For CheckList")
                {
                    // The CheckList form (ownerForm34) takes four values: PassValue and PassValue1
                    // for the supplier range, and PassValue2 and PassValue3 for the item range.
                    ownerForm34.PassValue(id, nm);
                    Owner.Enabled = true;
                    ownerForm34.txtfrmsupplier.Focus();
                    this.Close();
                }
                if (this.Text == "To Supplier Code Help For CheckList")
                {
                    ownerForm34.PassValue1(id, nm);
                    Owner.Enabled = true;
                    ownerForm34.txttoSupplier.Focus();
                    this.Close();
                }
                if (this.Text == "From Item Code Help For CheckList")
                {
                    ownerForm34.PassValue2(id, nm);
                    Owner.Enabled = true;
                    ownerForm34.txtfrmItem.Focus();
                    this.Close();
                }
                if (this.Text == "To Item Code Help For CheckList")
                {
                    ownerForm34.PassValue3(id, nm);
                    Owner.Enabled = true;
                    ownerForm34.txttoItem.Focus();
                    this.Close();
                }
                if (this.Text == "Help on From Supplier Code")
                {
                    // The From Supplier route on ownerForm35 uses PassValue1, not PassValue. Its
                    // To counterpart, further down, uses PassValue2.
                    ownerForm35.PassValue1(id, nm);
                    Owner.Enabled = true;
                    ownerForm35.txtFSCode.Focus();
                    this.Close();
                }


                if (this.Text == "Help on From Supplier Wise Code")
                {
                    // The supplier-wise form (ownerForm42) uses PassValue1 and PassValue5 for the
                    // supplier range. Both branches focus cmbFSupp.
                    ownerForm42.PassValue1(id, nm);
                    Owner.Enabled = true;
                    ownerForm42.cmbFSupp.Focus();
                    this.Close();
                }
                if (this.Text == "Help on To Supplier Wise Code")
                {
                    ownerForm42.PassValue5(id, nm);
                    Owner.Enabled = true;
                    ownerForm42.cmbFSupp.Focus();
                    this.Close();
                }
                if (this.Text == "Help Purchase From Item Code")
                {
                    // The purchase item range on ownerForm46 follows the same From/To pattern,
                    // focusing cmbFICode or cmbTICode.
                    ownerForm46.PassValue(id, nm);
                    Owner.Enabled = true;
                    ownerForm46.cmbFICode.Focus();
                    this.Close();
                }
                if (this.Text == "Help Purchase To Item Code")
                {
                    ownerForm46.PassValue1(id, nm);
                    Owner.Enabled = true;
                    ownerForm46.cmbTICode.Focus();
                    this.Close();
                }

                if (this.Text == "Help RI From Item Code")
                {
                    // The RI item range targets ownerForm47.
                    ownerForm47.PassValue(id, nm);
                    Owner.Enabled = true;
                    ownerForm47.cmbfrmItem.Focus();
                    this.Close();
                }
                if (this.Text == "Help RI To Item Code")
                {
                    ownerForm47.PassValue1(id, nm);
                    Owner.Enabled = true;
                    ownerForm47.cmbtoItem.Focus();
                    this.Close();
                }

                if (this.Text == "Help on To Supplier Code")
                {
                    // Completes the supplier range on ownerForm35 by passing the To value through
                    // PassValue2 and focusing txtTSCode.
                    ownerForm35.PassValue2(id, nm);
                    Owner.Enabled = true;
                    ownerForm35.txtTSCode.Focus();
                    this.Close();
                }

                if (this.Text == "From Code Help for Item Wise Ledger")
                {
                    // The item-wise ledger range goes to ownerForm36.
                    ownerForm36.PassValue(id, nm);
                    Owner.Enabled = true;
                    ownerForm36.cmbFrmCode.Focus();
                    this.Close();
                }
                if (this.Text == "To Code Help for Item Wise Ledger")
                {
                    ownerForm36.PassValue1(id, nm);
                    Owner.Enabled = true;
                    ownerForm36.cmbtoCode.Focus();
                    this.Close();
                }
                if (this.Text == "From Code Help for Stock Status on Date")
                {
                    // The on-date stock status range uses PassValue1 and PassValue2 on
                    // ownerForm37, with no plain PassValue.
                    ownerForm37.PassValue1(id, nm);
                    Owner.Enabled = true;
                    ownerForm37.cmbFrmCode.Focus();
                    this.Close();
                }
                if (this.Text == "To Code Help for Stock Status on Date")
                {
                    ownerForm37.PassValue2(id, nm);
                    Owner.Enabled = true;
                    ownerForm37.cmbtoCode.Focus();
                    this.Close();
                }
                if (this.Text == "Cust Code Help For GC")
                {
                    // After the From customer is picked, focus moves ahead to cmbToCust, and after
                    // the To customer it moves to dateFrom. The user is led through the range in
                    // order.
                    ownerForm38.PassValue(id, nm);
                    Owner.Enabled = true;
                    ownerForm38.cmbToCust.Focus();
                    this.Close();
                }
                if (this.Text == "Cust Code Help For ToGC")
                {
                    ownerForm38.PassValue1(id, nm);
                    Owner.Enabled = true;
                    ownerForm38.dateFrom.Focus();
                    this.Close();
                }
                if (this.Text == "From Item Help for Item Quantity")
                {
                    // Both Item Quantity branches focus cmbToItem on ownerForm39.
                    ownerForm39.PassValue(id, nm);
                    Owner.Enabled = true;
                    ownerForm39.cmbToItem.Focus();
                    this.Close();
                }
                if (this.Text == "To Item Help for Item Quantity")
                {
                    ownerForm39.PassValue1(id, nm);
                    Owner.Enabled = true;
                    ownerForm39.cmbToItem.Focus();
                    this.Close();
                }
                if (this.Text == "Cust Code Help For FCUSTAMT")
                {
                    // The customer amount range targets ownerForm40, sending the From value
                    // through PassValue and the To value through PassValue1.
                    ownerForm40.PassValue(id, nm);
                    Owner.Enabled = true;
                    ownerForm40.cmbFrmCust.Focus();
                    this.Close();
                }
                if (this.Text == "Cust Code Help For TCUSTAMT")
                {
                    ownerForm40.PassValue1(id, nm);
                    Owner.Enabled = true;
                    ownerForm40.cmbToCust.Focus();
                    this.Close();
                }




                // Item Service Use Report
                if (Text == "Help for From Item Service Use Code")
                {

                    // The Item Service Use routes call itemServiceUseReport directly and do not
                    // touch Owner.Enabled. Only the value, the focus and the close happen here.
                    itemServiceUseReport.PassValue(id, nm);
                    itemServiceUseReport.cmbFICode.Focus();
                    this.Close();
                }
                if (Text == "Help for To Item Service Use Code")
                {

                    itemServiceUseReport.PassValue1(id, nm);
                    itemServiceUseReport.cmbTICode.Focus();
                    this.Close();
                }

                // Item Used Service History
                if (Text == "Help SH From Item Code Use Service")
                {
                    // The service history routes also skip Owner.Enabled and go straight to
                    // itemUsedServiceHistory.
                    itemUsedServiceHistory.PassValue(id, nm);
                    itemUsedServiceHistory.cmbFrmCode.Focus();
                    this.Close();
                }
                if (Text == "Help SH To Item Code Use Service")
                {
                    itemUsedServiceHistory.PassValue1(id, nm);
                    itemUsedServiceHistory.cmbToCode.Focus();
                    this.Close();
                }

                if (Text == "Employee Id help for From EmpSalary")
                {
                    // The employee range forms use named methods such as PassFEmpId and PassTEmpId
                    // instead of numbered PassValue variants. Each form still receives both id and
                    // nm.
                    ownerForm51.PassFEmpId(id, nm);
                    Owner.Enabled = true;
                    ownerForm51.txtfrmEMP.Focus();
                    this.Close();
                }
                if (Text == "Employee Id help for To EmpSalary")
                {
                    ownerForm51.PassTEmpId(id, nm);
                    Owner.Enabled = true;
                    ownerForm51.txttoEMP.Focus();
                    this.Close();
                }
                //"Employee Id help for From EmpAtt"
                if (Text == "Employee Id help for From EmpAtt")
                {
                    // The attendance range goes to ownerForm52, and the job service range further
                    // down goes to ownerForm53. Both use the same PassFEmpId/PassTEmpId pair.
                    ownerForm52.PassFEmpId(id, nm);
                    Owner.Enabled = true;
                    ownerForm52.cmbFrmCode.Focus();
                    this.Close();
                }
                //"Employee Id help for To EmpAtt"
                if (Text == "Employee Id help for To EmpAtt")
                {
                    ownerForm52.PassTEmpId(id, nm);
                    Owner.Enabled = true;
                    ownerForm52.cmbToCode.Focus();
                    this.Close();
                }

                //"Employee Id help for From EmpJobService"
                if (Text == "Employee Id help for From EmpJobService")
                {
                    ownerForm53.PassFEmpId(id, nm);
                    Owner.Enabled = true;
                    ownerForm53.cmbFrmCode.Focus();
                    this.Close();
                }
                //"Employee Id help for To EmpJobService"
                if (Text == "Employee Id help for To EmpJobService")
                {
                    ownerForm53.PassTEmpId(id, nm);
                    Owner.Enabled = true;
                    ownerForm53.cmbToCode.Focus();
                    this.Close();
                }

                if (Text == "Employee Id help for EmpAtt")
                {
                    // The single employee attendance lookup uses PassEmpId on ownerForm54.
                    ownerForm54.PassEmpId(id, nm);
                    Owner.Enabled = true;
                    ownerForm54.txtEMPID.Focus();
                    this.Close();
                }

                if (Text == "From Customer Help For CPBW")
                {
                    // The CPBW customer range uses PassFCust and PassTCust on ownerForm55.
                    ownerForm55.PassFCust(id, nm);
                    Owner.Enabled = true;
                    ownerForm55.txtFromCust.Focus();
                    this.Close();
                }
                if (Text == "To Customer Help For CPBW")
                {
                    ownerForm55.PassTCust(id, nm);
                    Owner.Enabled = true;
                    ownerForm55.txtToCust.Focus();
                    this.Close();
                }
                if (Text == "JOB")
                {
                    // JOB forwards only id, even though nm was also copied for this title.
                    ownerForm56.PassValue(id);
                    Owner.Enabled = true;
                    ownerForm56.txtCustCode.Focus();
                    this.Close();
                }

                // start BillingHistory
                if (Text == "Help BH From Item Code")
                {
                    // Billing History follows the From/To pattern on ownerForm57.
                    ownerForm57.PassValue(id, nm);
                    Owner.Enabled = true;
                    ownerForm57.cmbFrmCode.Focus();
                    this.Close();
                }
                if (Text == "Help BH To Item Code")
                {
                    ownerForm57.PassValue1(id, nm);
                    Owner.Enabled = true;
                    ownerForm57.cmbToCode.Focus();
                    this.Close();
                }


                //start Employee Incentive Ledger
                if (Text == "Employee Id help for EmpISLedger")
                {
                    // The incentive ledger lookup uses PassEmpId on ownerForm58 and focuses
                    // txtEMP.
                    ownerForm58.PassEmpId(id, nm);
                    Owner.Enabled = true;
                    ownerForm58.txtEMP.Focus();
                    this.Close();
                }
                //end




                if (Text == "Customer Profile")
                {
                    // Customer Profile uses the unnumbered field ownerForm and forwards only id.
                    ownerForm.PassValue(id);
                    Owner.Enabled = true;
                    ownerForm.cmbCustCode.Focus();
                    this.Close();
                }
                if (Text == "POS Billing")
                {
                    // "POS Billing" sends a customer id through ownerForm1.PassValue. "Code"
                    // further down reaches the same form through PassValue1 with both values and
                    // focuses numericUpDown1.
                    ownerForm1.PassValue(id);
                    Owner.Enabled = true;
                    ownerForm1.txtCode.Focus();
                    this.Close();
                }
                if (Text == "APPOINTMENT")
                {
                    ownerForm44.PassValue(id);
                    Owner.Enabled = true;
                    ownerForm44.txtCustCode.Focus();
                    this.Close();
                }
                if (Text == "Customer Code for Bill Modify")
                {
                    ownerForm9.PassValue(id);
                    Owner.Enabled = true;
                    ownerForm9.txtCode.Focus();
                    this.Close();
                }
                if (Text == "Order Booking")
                {
                    // "Order Booking" and "Item Code" share ownerForm2. The first sends only id,
                    // while the second sends both values and then focuses numericUpDown3.
                    ownerForm2.PassValue(id);
                    Owner.Enabled = true;
                    ownerForm2.txtCode.Focus();
                    this.Close();
                }
                if (Text == "Code")
                {
                    ownerForm1.PassValue1(id, nm);
                    Owner.Enabled = true;
                    ownerForm1.numericUpDown1.Focus();
                    this.Close();
                }

                if (Text == "SR Code")
                {
                    // The SR Code route neither enables Owner nor focuses anything beyond
                    // ownerForm59.txtCode before closing.
                    ownerForm59.PassValue1(id, nm);

                    ownerForm59.txtCode.Focus();

                    this.Close();
                }
                if (this.Text == "Help for Change Item Code")
                {
                    ownerForm12.PassValue(id, nm);
                    Owner.Enabled = true;
                    ownerForm12.cmbICode.Focus();
                    this.Close();
                }
                if (Text == "Item Code")
                {
                    ownerForm2.PassValue1(id, nm);
                    Owner.Enabled = true;
                    ownerForm2.numericUpDown3.Focus();
                    this.Close();
                }
                if (Text == "Item Code for Bill Modify")
                {
                    ownerForm9.PassValue1(id, nm);
                    Owner.Enabled = true;
                    ownerForm9.numericUpDown3.Focus();
                    this.Close();
                }
                if (Text == "Item Code Help")
                {
                    // Item Master (ownerForm3) receives values through three methods: PassValue1
                    // for category, PassValue2 for item code and PassValue3 for supplier code.
                    ownerForm3.PassValue2(id, nm);
                    Owner.Enabled = true;
                    ownerForm3.txtICode.Focus();
                    this.Close();
                }
                if (Text == "Supplier Code on Item Master")
                {
                    ownerForm3.PassValue3(id, nm);
                    Owner.Enabled = true;
                    ownerForm3.txtSUPPCODE.Focus();
                    this.Close();
                }
                if (this.Text == "Help on From Item Supplier Wise Code")
                {
                    // PassValue2 and PassValue4 on ownerForm42 carry the item range. Both branches
                    // focus txtFItem.
                    ownerForm42.PassValue2(id, nm);
                    Owner.Enabled = true;
                    ownerForm42.txtFItem.Focus();
                    this.Close();
                }
                if (this.Text == "Help on To Item Supplier Wise Code")
                {
                    ownerForm42.PassValue4(id, nm);
                    Owner.Enabled = true;
                    ownerForm42.txtFItem.Focus();
                    this.Close();
                }

                if (Text == "Item Code Help Combo")
                {
                    // "Item Code Help Combo" goes to ownerForm4 and focuses cmbCCode.
                    ownerForm4.PassValue(id, nm);
                    Owner.Enabled = true;
                    ownerForm4.cmbCCode.Focus();
                    this.Close();
                }
                if (Text == "Category")
                {
                    ownerForm3.PassValue1(id, nm);
                    Owner.Enabled = true;
                    ownerForm3.cmbICategory.Focus();
                    this.Close();
                }
                if (Text == "Help on Settlement Mode")
                {
                    // "Help on Settlement Mode" fills ownerForm5 and focuses txtSCode.
                    ownerForm5.PassValue(id, nm);
                    Owner.Enabled = true;
                    ownerForm5.txtSCode.Focus();
                    this.Close();
                }
                if (Text == "Help on Category Code")
                {
                    ownerForm6.PassValue(id, nm);
                    Owner.Enabled = true;
                    ownerForm6.txtCode.Focus();
                    this.Close();
                }
                if (Text == "Help on UOM Code")
                {
                    ownerForm7.PassValue(id, nm);
                    Owner.Enabled = true;
                    ownerForm7.cmbUOMCode.Focus();
                    this.Close();
                }
                if (Text == "Help for Category Code")
                {
                    // ownerForm8 takes the category through PassValue and the supplier through
                    // PassValue1.
                    ownerForm8.PassValue(id, nm);
                    Owner.Enabled = true;
                    ownerForm8.txtItemCategory.Focus();
                    this.Close();
                }
                if (Text == "Help on Supplier Code")
                {
                    ownerForm8.PassValue1(id, nm);
                    Owner.Enabled = true;
                    ownerForm8.cmbSCode.Focus();
                    this.Close();
                }

                if (Text == "PARTY LEDGER HELP")
                {
                    // The party ledger lookup sends both values to ownerForm50.
                    ownerForm50.PassValue(id, nm);
                    Owner.Enabled = true;
                    ownerForm50.txtPARTY.Focus();
                    this.Close();
                }



                if (Text == "Customer Code for Bill Operation")
                {
                    // ownerForm10 serves three titles: PassValue for bill operation, PassValue1
                    // for cancellation and PassCustCode for undo.
                    ownerForm10.PassValue(id, nm);
                    Owner.Enabled = true;
                    ownerForm10.cmbCCode.Focus();
                    this.Close();
                }
                if (Text == "Customer Code for Bill Cancellation")
                {
                    ownerForm10.PassValue1(id, nm);
                    Owner.Enabled = true;
                    ownerForm10.txtBCId.Focus();
                    this.Close();
                }
                if (Text == "Customer Code help for Undo Bill")
                {
                    // This undo route focuses no control after passing the values; the owner is
                    // only re-enabled and the list is closed.
                    ownerForm10.PassCustCode(id, nm);
                    Owner.Enabled = true;
                    this.Close();
                }


                if (Text == "Item Code for Bill Refund")
                {
                    // "Item Code for Bill Refund" fills ownerForm11 and focuses txtCode.
                    ownerForm11.PassValue(id, nm);
                    Owner.Enabled = true;
                    ownerForm11.txtCode.Focus();
                    this.Close();
                }
                if (Text == "Help for Reference No")
                {
                    ownerForm13.PassValue(id, nm);
                    Owner.Enabled = true;
                    ownerForm13.txtRefNo.Focus();
                    this.Close();
                }
                if (Text == "Supplier Code Help for AR Settlement")
                {
                    // AR Settlement (ownerForm14) takes the supplier through PassValue and the
                    // customer through PassValue1.
                    ownerForm14.PassValue(id, nm);
                    Owner.Enabled = true;
                    ownerForm14.txtSCode.Focus();
                    this.Close();
                }
                if (Text == "Customer Code Help for AR Settlement")
                {
                    ownerForm14.PassValue1(id, nm);
                    Owner.Enabled = true;
                    ownerForm14.txtCCode.Focus();
                    this.Close();
                }
                if (Text == "Help for From Item Code")
                {
                    // These item range routes to ownerForm20 do not set Owner.Enabled.
                    ownerForm20.PassValue(id, nm);
                    ownerForm20.cmbFICode.Focus();
                    this.Close();
                }
                if (Text == "Help for To Item Code")
                {
                    ownerForm20.PassValue1(id, nm);
                    ownerForm20.cmbTICode.Focus();
                    this.Close();
                }
                if (Text == "Help for Physical Stock")
                {
                    // Physical stock picks go to ownerForm15 and focus txtCode.
                    ownerForm15.PassValue(id, nm);
                    Owner.Enabled = true;
                    ownerForm15.txtCode.Focus();
                    this.Close();
                }

            }
            catch (Exception ex)
            {
                // The string from ex.ToString() is discarded, so the exception details are neither
                // logged nor shown.
                ex.ToString();
                // Any failure, whatever its cause, produces this same prompt. The list form is not
                // closed here, so the user can pick again.
                MessageBox.Show("Please Select Code");
            }
        }
    }
}
