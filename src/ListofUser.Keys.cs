/*
 * Gives a lookup window its keyboard and window-message behaviour; the window sits over an owner
 * form and sends focus back to that form when it goes away. Escape compares the window's caption
 * in Text against a fixed chain of titles to choose which owner form field gets focus back,
 * re-enables Owner, then closes. F1 and F2 switch the search radio buttons and move focus to
 * txtSearch, and Enter moves to the next control unless the grid has focus. WndProc drops one
 * masked system command before the base handler sees it, and FormClosed re-enables Owner whenever
 * the window closes. Before Escape can restore focus, the caller must set Text, the ownerForm
 * field that the title names, and pos for the stock-status titles.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace POS
{
    public partial class ListofUser : System.Windows.Forms.Form
    {
        /// <summary>
        /// Every window message passes through here. WM_SYSCOMMAND carries a system-menu or
        /// title-bar command in WParam, and only that message is examined. Every other message, and
        /// every other system command, falls through to the default handling at the end.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // Win32 message number for system commands, declared locally because WinForms does not
            // expose it as a named constant.
            const int WM_SYSCOMMAND = 0x0112;
            switch (m.Msg)
            {
                case WM_SYSCOMMAND:
                    // Windows uses the low four bits of a system-command value internally, so they
                    // are cleared before comparing. For example, a WParam of 0xF012 masks to
                    // 0xF010 and is treated exactly like 0xF010 itself.
                    int command = ((int)m.WParam) & 0xFFF0;
                    // Only this one masked value is intercepted. A masked value such as 0xF060
                    // does not match and reaches base.WndProc as usual.
                    if (command == 0xF010)
                    {
                        // Returning here skips base.WndProc, so the default window procedure never
                        // carries out this command and the window ignores it.
                        return;
                    }
                    break;
            }
            // Every message not swallowed above reaches the normal Form handling. Without this
            // call the window would not paint, resize or respond at all.
            base.WndProc(ref m);

        }
        /// <summary>
        /// Runs after the window closes by any route: an Escape branch, the close box, or other
        /// code calling Close. Owner is therefore usable again even when no Escape title matched.
        /// The Escape branches also enable Owner, and setting Enabled to true a second time changes
        /// nothing. Owner must be non-null when this runs, or it throws.
        /// </summary>
        private void ListofUser_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            this.Owner.Enabled = true;
        }

        /// <summary>
        /// Form-level key handler that tests Enter, Escape, F1 and F2 with separate ifs. A
        /// keystroke has one KeyCode, so at most one of these blocks acts on it.
        /// </summary>
        private void ListofUser_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter moves focus to the next control instead of being handled by the focused
            // control; on the grid it is left to dgvHELP_KeyDown, where Enter picks the row.
            if (e.KeyCode == Keys.Enter && !dgvHELP.Focused)
            {
                // Suppressing the key press keeps the focused control from also acting on the
                // Enter keystroke while focus moves away from it.
                e.SuppressKeyPress = true;

                // The arguments mean: move forward, visit tab-stop controls only, include nested
                // controls, and wrap around. From the last tab stop, focus therefore returns to
                // the first.
                SelectNextControl(this.ActiveControl, true, true, true, true);



            }
            // Escape returns the user to the field that opened this window, and the caption in
            // Text selects both the owner form and its field. The comparisons are exact and
            // case-sensitive. For example, a caption of "Item code" instead of "Item Code" matches
            // no branch, so Escape leaves the window open and Owner unchanged.
            if (e.KeyCode == Keys.Escape)
            {
                // If the ownerForm field for the matching title is null, Focus throws after
                // Owner.Enabled has been set but before Close runs. Control then jumps to the
                // catch blocks, and the window stays open over an owner that is already enabled.
                try
                {
                    // These ifs are not joined with else, so the remaining comparisons still run
                    // after a match. The titles tested are distinct strings, so at most one branch
                    // acts for a given caption.
                    if (Text == "Customer Profile")
                    {

                        // Owner is re-enabled before Focus because disabling a container disables
                        // every control inside it. The owner field could not take focus while
                        // Owner was still disabled, so this order must stay the same in every
                        // branch.
                        Owner.Enabled = true;
                        // ownerForm is read separately from Owner, so it must have been assigned
                        // for this title. Otherwise the call throws inside the try.
                        ownerForm.cmbCustCode.Focus();

                        // Close runs after focus has moved to the owner field, and it raises
                        // FormClosed, which enables Owner once more.
                        Close();
                    }
                    if (Text == "POS Billing")
                    {

                        Owner.Enabled = true;
                        ownerForm1.txtCode.Focus();

                        Close();
                    }
                    if (Text == "APPOINTMENT")
                    {

                        Owner.Enabled = true;
                        ownerForm44.txtCustCode.Focus();

                        Close();
                    }
                    if (Text == "Customer Code for Bill Modify")
                    {

                        Owner.Enabled = true;
                        ownerForm9.txtCode.Focus();

                        Close();
                    }
                    if (Text == "Order Booking")
                    {

                        Owner.Enabled = true;
                        ownerForm2.txtCode.Focus();

                        Close();
                    }
                    // "Code" and "POS Billing" both return to ownerForm1.txtCode, so changing that
                    // target means updating both branches.
                    if (Text == "Code")
                    {
                        Owner.Enabled = true;
                        ownerForm1.txtCode.Focus();

                        Close();
                    }
                    if (Text == "Help for Change Item Code")
                    {
                        Owner.Enabled = true;
                        ownerForm12.cmbICode.Focus();

                        Close();
                    }
                    // "Item Code" shares its target, ownerForm2.txtCode, with "Order Booking".
                    // Likewise "Item Code for Bill Modify" below shares ownerForm9.txtCode with
                    // "Customer Code for Bill Modify".
                    if (Text == "Item Code")
                    {

                        Owner.Enabled = true;
                        ownerForm2.txtCode.Focus();

                        Close();
                    }
                    if (Text == "Item Code for Bill Modify")
                    {

                        Owner.Enabled = true;
                        ownerForm9.txtCode.Focus();

                        Close();
                    }
                    // "Item Code Help" and "Item Code Help Combo" are separate exact titles with
                    // separate forms. The longer caption never reaches this branch just because it
                    // starts with the shorter one.
                    if (Text == "Item Code Help")
                    {

                        Owner.Enabled = true;
                        ownerForm3.txtICode.Focus();

                        Close();
                    }
                    if (Text == "Supplier Code on Item Master")
                    {

                        Owner.Enabled = true;
                        ownerForm3.txtSUPPCODE.Focus();

                        Close();
                    }
                    if (Text == "Help on From Item Supplier Wise Code")
                    {

                        Owner.Enabled = true;
                        ownerForm42.txtFItem.Focus();

                        Close();
                    }
                    if (Text == "Help on To Item Supplier Wise Code")
                    {

                        Owner.Enabled = true;
                        ownerForm42.txtFItem.Focus();

                        Close();
                    }
                    if (Text == "Item Code Help Combo")
                    {

                        Owner.Enabled = true;
                        ownerForm4.cmbCCode.Focus();

                        Close();
                    }
                    // "Category" is tested as the whole caption, so the longer category titles
                    // below do not match it. Those send focus to ownerForm6 and ownerForm8 instead
                    // of ownerForm3.
                    if (Text == "Category")
                    {

                        Owner.Enabled = true;
                        ownerForm3.cmbICategory.Focus();

                        Close();
                    }
                    if (Text == "Help on Settlement Mode")
                    {

                        Owner.Enabled = true;
                        ownerForm5.txtSCode.Focus();

                        Close();
                    }

                    if (Text == "Help on Category Code")
                    {

                        Owner.Enabled = true;
                        ownerForm6.txtCode.Focus();

                        Close();
                    }
                    if (Text == "Help on UOM Code")
                    {

                        Owner.Enabled = true;
                        ownerForm7.cmbUOMCode.Focus();

                        Close();
                    }
                    if (Text == "Help for Category Code")
                    {

                        Owner.Enabled = true;
                        ownerForm8.txtItemCategory.Focus();

                        Close();
                    }
                    if (Text == "Help on Supplier Code")
                    {

                        Owner.Enabled = true;
                        ownerForm8.cmbSCode.Focus();

                        Close();
                    }
                    if (Text == "PARTY LEDGER HELP")
                    {

                        Owner.Enabled = true;
                        ownerForm50.txtPARTY.Focus();

                        Close();
                    }
                    // ownerForm10 has two titles, and each sends focus to a different field:
                    // cmbCCode here and txtBCId for the cancellation title.
                    if (Text == "Customer Code for Bill Operation")
                    {

                        Owner.Enabled = true;
                        ownerForm10.cmbCCode.Focus();

                        Close();
                    }
                    if (Text == "Customer Code for Bill Cancellation")
                    {

                        Owner.Enabled = true;
                        ownerForm10.txtBCId.Focus();

                        Close();
                    }
                    // No owner field is focused here, so only Owner has to be set for Escape to
                    // close the window under this title.
                    if (Text == "Customer Code help for Undo Bill")
                    {

                        Owner.Enabled = true;

                        Close();
                    }
                    if (Text == "Item Code for Bill Refund")
                    {

                        Owner.Enabled = true;
                        ownerForm11.txtCode.Focus();

                        Close();
                    }
                    if (Text == "Help for Reference No")
                    {

                        Owner.Enabled = true;
                        ownerForm13.txtRefNo.Focus();

                        Close();
                    }
                    if (Text == "Supplier Code Help for AR Settlement")
                    {

                        Owner.Enabled = true;
                        ownerForm14.txtSCode.Focus();

                        Close();
                    }
                    if (Text == "Customer Code Help for AR Settlement")
                    {

                        Owner.Enabled = true;
                        ownerForm14.txtCCode.Focus();

                        Close();
                    }
                    if (Text == "Help for From Item Code")
                    {

                        Owner.Enabled = true;
                        ownerForm20.cmbFICode.Focus();

                        Close();
                    }
                    if (Text == "Help for To Item Code")
                    {

                        Owner.Enabled = true;
                        ownerForm20.cmbTICode.Focus();

                        Close();
                    }
                    if (Text == "Help for Physical Stock")
                    {

                        Owner.Enabled = true;
                        ownerForm15.txtCode.Focus();

                        Close();
                    }
                    // As with the undo-bill title, nothing is focused, so this branch works even
                    // when no ownerForm field was assigned.
                    if (Text == "Help for MRN")
                    {

                        Owner.Enabled = true;


                        Close();
                    }
                    // Same shape as the MRN branch: it needs only Owner to be non-null.
                    if (Text == "Help for Gate Entry")
                    {

                        Owner.Enabled = true;


                        Close();
                    }
                    if (Text == "Help for Wastage")
                    {

                        Owner.Enabled = true;
                        ownerForm18.txtCode.Focus();

                        Close();
                    }
                    if (Text == "Reference No Help for Wastage")
                    {

                        Owner.Enabled = true;
                        ownerForm18.txtRefNo.Focus();

                        Close();
                    }
                    if (Text == "Help for Return")
                    {
                        Owner.Enabled = true;
                        ownerForm19.txtCode.Focus();

                        Close();
                    }
                    // Exact equality keeps "Help for Employee Master" out of this branch even
                    // though it begins with "Help for Employee". This title returns to
                    // ownerForm18, while the Master title returns to ownerForm49.
                    if (Text == "Help for Employee")
                    {
                        Owner.Enabled = true;
                        ownerForm18.cmbECode.Focus();
                        Close();
                    }
                    if (Text == "Help for Employee Master")
                    {
                        Owner.Enabled = true;
                        ownerForm49.cmbEID.Focus();
                        Close();
                    }
                    if (Text == "Help for Supplier")
                    {
                        Owner.Enabled = true;
                        ownerForm19.cmbSCode.Focus();

                        Close();
                    }
                    if (Text == "Reference No Help for Return")
                    {
                        Owner.Enabled = true;
                        ownerForm19.txtRefNo.Focus();

                        Close();
                    }
                    if (Text == "Help for Bar Printing")
                    {
                        Owner.Enabled = true;
                        ownerForm21.textBox1.Focus();

                        Close();
                    }
                    // Two captions share this branch and both return to ownerForm22.txtICode. The
                    // reference-number title for the same form is handled by the separate branch
                    // below.
                    if (Text == "Help for Transfer Internal" || Text == "Received Help for Transfer Internal")
                    {
                        Owner.Enabled = true;
                        ownerForm22.txtICode.Focus();



                        Close();
                    }

                    if (Text == "Reference No Help for Transfer Internal")
                    {
                        Owner.Enabled = true;
                        ownerForm22.txtRefNo.Focus();



                        Close();
                    }
                    if (Text == "Help for Transfer Receipt")
                    {
                        Owner.Enabled = true;
                        ownerForm23.txtICode.Focus();



                        Close();
                    }
                    if (Text == "Help Ref No for Transfer Receipt")
                    {
                        Owner.Enabled = true;
                        ownerForm23.txtRefNo.Focus();



                        Close();
                    }
                    if (Text == "Help for Transfer Issue")
                    {
                        Owner.Enabled = true;
                        ownerForm24.txtICode.Focus();



                        Close();
                    }
                    if (Text == "Help Ref No for Transfer Issue")
                    {
                        Owner.Enabled = true;
                        ownerForm24.txtRefNo.Focus();



                        Close();
                    }
                    if (Text == "From Customer Help")
                    {
                        Owner.Enabled = true;
                        ownerForm25.txtFCust.Focus();



                        Close();
                    }
                    if (Text == "To Customer Help")
                    {
                        Owner.Enabled = true;
                        ownerForm25.txtTCust.Focus();



                        Close();
                    }
                    if (Text == "Customer Ledger Help")
                    {
                        Owner.Enabled = true;
                        ownerForm26.txtCustCode.Focus();



                        Close();
                    }
                    if (Text == "Supplier Help for Purchase Order")
                    {
                        Owner.Enabled = true;
                        ownerForm27.txtSupplier.Focus();



                        Close();
                    }
                    if (Text == "Employee Help for Purchase Order")
                    {
                        Owner.Enabled = true;
                        ownerForm27.txtEmpCode.Focus();



                        Close();
                    }
                    if (Text == "Item Help for Purchase Order")
                    {
                        Owner.Enabled = true;
                        ownerForm27.txtCode.Focus();



                        Close();
                    }
                    if (Text == "Reference No Help for Purchase Order")
                    {
                        Owner.Enabled = true;
                        ownerForm27.txtRefNo.Focus();



                        Close();
                    }
                    // This caption begins with "Reference No Help for Purchase Order", but because
                    // the test is exact it reaches only this branch, which focuses
                    // ownerForm28.txtPONO. It does not reach the ownerForm27 branch above.
                    if (Text == "Reference No Help for Purchase Order in Purchase Entry")
                    {
                        Owner.Enabled = true;
                        ownerForm28.txtPONO.Focus();

                        Close();
                    }
                    if (Text == "Supplier Help for Purchase Entry")
                    {
                        Owner.Enabled = true;
                        ownerForm28.txtSupCode.Focus();

                        Close();
                    }
                    if (Text == "Item Help for Purchase Entry")
                    {
                        Owner.Enabled = true;
                        ownerForm28.txtCode.Focus();

                        Close();
                    }
                    if (Text == "Reference No Help for Purchase Entry")
                    {
                        Owner.Enabled = true;
                        ownerForm28.txtRefNo.Focus();


                        Close();
                    }
                    // The same prefix rule applies here: the report title goes to
                    // ownerForm45.cmbRefNo, not to the purchase-entry branch just above.
                    if (Text == "Reference No Help for Purchase Entry Report")
                    {
                        Owner.Enabled = true;
                        ownerForm45.cmbRefNo.Focus();


                        Close();
                    }
                    // Each stock-status title serves two owner forms, and pos decides which one:
                    // "Stock Status" selects ownerForm29 and "Stock Status On Sale Rate" selects
                    // ownerForm43. If pos holds any other value, including null, neither inner
                    // test matches and Escape leaves the window open with Owner unchanged.
                    if (Text == "From Item Help for Stock Status")
                    {
                        if (pos == "Stock Status")
                        {

                            Owner.Enabled = true;
                            ownerForm29.cmbFrmCode.Focus();
                            Close();
                        }
                        if (pos == "Stock Status On Sale Rate")
                        {

                            Owner.Enabled = true;
                            ownerForm43.cmbFrmCode.Focus();
                            Close();
                        }
                    }
                    // Mirrors the From branch but targets cmbtoCode, and it depends on pos being
                    // set in the same way.
                    if (Text == "To Item Help for Stock Status")
                    {
                        if (pos == "Stock Status")
                        {

                            Owner.Enabled = true;
                            ownerForm29.cmbtoCode.Focus();
                            Close();
                        }
                        if (pos == "Stock Status On Sale Rate")
                        {

                            Owner.Enabled = true;
                            ownerForm43.cmbtoCode.Focus();
                            Close();
                        }
                    }
                    // Field names on the report forms differ only in letter case (cmbfrmcode here,
                    // cmbfrmCode and cmbFrmCode elsewhere). A branch copied from one form to
                    // another must use the exact member name of its target.
                    if (Text == "From Code Help for Quantity on Hand")
                    {

                        Owner.Enabled = true;
                        ownerForm30.cmbfrmcode.Focus();
                        Close();
                    }
                    if (Text == "To Code Help for Quantity on Hand")
                    {

                        Owner.Enabled = true;
                        ownerForm30.cmbtocode.Focus();
                        Close();
                    }
                    if (Text == "From Code Help for Stock Item")
                    {

                        Owner.Enabled = true;
                        ownerForm31.cmbfrmCode.Focus();
                        Close();
                    }
                    if (Text == "To Code Help for Stock Item")
                    {

                        Owner.Enabled = true;
                        ownerForm31.cmbtoCode.Focus();
                        Close();
                    }
                    if (Text == "From Code Help for Stock Register")
                    {

                        Owner.Enabled = true;
                        ownerForm32.cmbfrmCode.Focus();
                        Close();
                    }
                    if (Text == "To Code Help for Stock Register")
                    {

                        Owner.Enabled = true;
                        ownerForm32.cmbtoCode.Focus();
                        Close();
                    }
                    if (Text == "From Item Code Help For Sale/Purchase")
                    {

                        Owner.Enabled = true;
                        ownerForm33.cmbfrmitem.Focus();
                        Close();
                    }
                    if (Text == "To Item Code Help For Sale/Purchase")
                    {
                        Owner.Enabled = true;
                        ownerForm33.cmbtoitem.Focus();
                        Close();
                    }
                    if (Text == "From Supplier Code Help For CheckList")
                    {
                        Owner.Enabled = true;
                        ownerForm34.txtfrmsupplier.Focus();
                        Close();
                    }
                    if (Text == "To Supplier Code Help For CheckList")
                    {

                        Owner.Enabled = true;
                        ownerForm34.txttoSupplier.Focus();
                        Close();
                    }
                    if (Text == "From Item Code Help For CheckList")
                    {
                        Owner.Enabled = true;
                        ownerForm34.txtfrmItem.Focus();
                        Close();
                    }
                    if (Text == "To Item Code Help For CheckList")
                    {

                        Owner.Enabled = true;
                        ownerForm34.txttoItem.Focus();
                        Close();
                    }
                    if (Text == "Help on From Supplier Code")
                    {
                        Owner.Enabled = true;
                        ownerForm35.txtFSCode.Focus();
                        Close();
                    }
                    if (Text == "Help on From Supplier Wise Code")
                    {
                        Owner.Enabled = true;
                        ownerForm42.cmbFSupp.Focus();
                        Close();
                    }
                    if (Text == "Help on To Supplier Wise Code")
                    {
                        Owner.Enabled = true;
                        ownerForm42.cmbFSupp.Focus();
                        Close();
                    }
                    if (Text == "Help on To Supplier Code")
                    {

                        Owner.Enabled = true;
                        ownerForm35.txtTSCode.Focus();
                        Close();
                    }
                    if (Text == "From Code Help for Item Wise Ledger")
                    {

                        Owner.Enabled = true;
                        ownerForm36.cmbFrmCode.Focus();
                        Close();
                    }
                    if (Text == "To Code Help for Item Wise Ledger")
                    {
                        Owner.Enabled = true;
                        ownerForm36.cmbtoCode.Focus();
                        Close();
                    }
                    if (Text == "From Code Help for Stock Status on Date")
                    {
                        Owner.Enabled = true;
                        ownerForm37.cmbFrmCode.Focus();
                        Close();
                    }
                    if (Text == "To Code Help for Stock Status on Date")
                    {

                        Owner.Enabled = true;
                        ownerForm37.cmbtoCode.Focus();
                        Close();
                    }
                    // Both GC captions return to the same ownerForm38.cmbCustomer, so one branch
                    // covers both.
                    if (Text == "Cust Code Help For GC" || Text== "Cust Code Help For ToGC")
                    {
                        Owner.Enabled = true;
                        ownerForm38.cmbCustomer.Focus();
                        Close();
                    }
                    if (Text == "From Item Help for Item Quantity")
                    {
                        Owner.Enabled = true;
                        ownerForm39.cmbFrmItem.Focus();
                        Close();
                    }
                    if (Text == "To Item Help for Item Quantity")
                    {

                        Owner.Enabled = true;
                        ownerForm39.cmbToItem.Focus();
                        Close();
                    }
                    if (Text == "Cust Code Help For FCUSTAMT")
                    {
                        Owner.Enabled = true;
                        ownerForm40.cmbFrmCust.Focus();
                        Close();
                    }
                    if (Text == "Cust Code Help For TCUSTAMT")
                    {

                        Owner.Enabled = true;
                        ownerForm40.cmbToCust.Focus();
                        Close();
                    }
                    if (Text == "Help Purchase From Item Code")
                    {
                        Owner.Enabled = true;
                        ownerForm46.cmbFICode.Focus();
                        Close();
                    }
                    if (Text == "Help Purchase To Item Code")
                    {
                        Owner.Enabled = true;
                        ownerForm46.cmbTICode.Focus();
                        Close();
                    }
                    if (Text == "Help RI From Item Code")
                    {

                        Owner.Enabled = true;
                        ownerForm47.cmbfrmItem.Focus();
                        Close();
                    }
                    if (Text == "Help RI To Item Code")
                    {
                        Owner.Enabled = true;
                        ownerForm47.cmbtoItem.Focus();
                        Close();
                    }
                    // Each From/To pair focuses the field of the same owner form that matches its
                    // caption: "From" titles go to the from-side field and "To" titles to the
                    // to-side field.
                    if (Text == "Employee Id help for From EmpSalary")
                    {
                        Owner.Enabled = true;
                        ownerForm51.txtfrmEMP.Focus();
                        Close();
                    }
                    if (Text == "Employee Id help for To EmpSalary")
                    {
                        Owner.Enabled = true;
                        ownerForm51.txttoEMP.Focus();
                        Close();
                    }
                    if (Text == "Employee Id help for From EmpAtt")
                    {

                        Owner.Enabled = true;
                        ownerForm52.cmbFrmCode.Focus();
                        Close();
                    }
                    if (Text == "Employee Id help for To EmpAtt")
                    {
                        Owner.Enabled = true;
                        ownerForm52.cmbToCode.Focus();
                        Close();
                    }
                    if (Text == "Employee Id help for From EmpJobService")
                    {

                        Owner.Enabled = true;
                        ownerForm53.cmbFrmCode.Focus();
                        Close();
                    }
                    if (Text == "Employee Id help for To EmpJobService")
                    {
                        Owner.Enabled = true;
                        ownerForm53.cmbToCode.Focus();
                        Close();
                    }
                    if (Text == "Employee Id help for EmpAtt")
                    {
                        Owner.Enabled = true;
                        ownerForm54.txtEMPID.Focus();
                        Close();
                    }
                    if (Text == "From Customer Help For CPBW")
                    {                        
                        Owner.Enabled = true;
                        ownerForm55.txtFromCust.Focus();
                        Close();
                    }
                    if (Text == "To Customer Help For CPBW")
                    {
                        Owner.Enabled = true;
                        ownerForm55.txtToCust.Focus();
                        Close();
                    }
                    if (Text == "JOB")
                    {
                        Owner.Enabled = true;
                        ownerForm56.txtCustCode.Focus();
                        Close();
                    }
                    if (Text == "Help BH From Item Code")
                    {

                        Owner.Enabled = true;
                        ownerForm57.cmbFrmCode.Focus();
                        Close();
                    }
                    if (Text == "Help BH To Item Code")
                    {
                        Owner.Enabled = true;
                        ownerForm57.cmbToCode.Focus();
                        Close();
                    }
                    if (Text == "Employee Id help for EmpISLedger")
                    {
                        Owner.Enabled = true;
                        ownerForm58.txtEMP.Focus();
                        Close();
                    }
                    if (Text == "SR Code")
                    {
                        Owner.Enabled = true;
                        ownerForm59.txtCode.Focus();
                        Close();
                    }
                    // These last branches use named form fields instead of numbered ownerForm
                    // fields. The same rule applies: the field must be set before Escape is
                    // pressed under this title, or the try catches the failure and the window
                    // stays open.
                    if (Text == "Help for From Item Service Use Code")
                    {
                        Owner.Enabled = true;
                        itemServiceUseReport.cmbFICode.Focus();
                        Close();
                    }
                    if (Text == "Help for To Item Service Use Code")
                    {
                        Owner.Enabled = true;
                        itemServiceUseReport.cmbTICode.Focus();
                        Close();
                    }
                    if (Text == "Help SH From Item Code Use Service")
                    {

                        Owner.Enabled = true;
                        itemUsedServiceHistory.cmbFrmCode.Focus();
                        Close();
                    }

                    if (Text == "Help SH To Item Code Use Service")
                    {

                        Owner.Enabled = true;
                        itemUsedServiceHistory.cmbToCode.Focus();
                        Close();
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
            // Each of F1 and F2 checks one search radio button and then moves focus into
            // txtSearch, so the user can type the search text at once without clicking.
            if (e.KeyCode == Keys.F1)
            {
                rbtnCode.Checked = true;
                txtSearch.Focus();
            }

            if (e.KeyCode == Keys.F2)
            {
                rbtnDesc.Checked = true;
                txtSearch.Focus();
            }
        }

        /// <summary>
        /// Raised after every rebinding of dgvHELP, for example each time its data source is
        /// replaced. The grid otherwise selects its first cell after binding, so clearing the
        /// selection here leaves no row picked until the user chooses one.
        /// </summary>
        private void dgvHELP_DataBindingComplete(object sender, System.Windows.Forms.DataGridViewBindingCompleteEventArgs e)
        {
            dgvHELP.ClearSelection();
        }
    }
}
