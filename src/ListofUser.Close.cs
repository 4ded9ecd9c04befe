/*
 * Closes a pick-list form and hands control back to the screen that opened it. The form's own
 * caption (Text) says which screen and which input field started the lookup. Each known caption
 * re-enables Owner, puts keyboard focus on one control of a typed owner reference kept in an
 * ownerFormN or similar field, and then closes this form. Before the close button is clicked,
 * callers must set Text, Owner and the matching reference field, and also pos for the two
 * stock-status captions. Any exception along this path is caught at the end of the handler.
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
        /// Text is the dispatch key. It is compared by exact, case-sensitive string equality
        /// against each caption. The tests are separate if statements, not an else-if chain, so
        /// every caption is checked on each click. If no caption matches, nothing runs: Owner keeps
        /// whatever Enabled state it had and this form stays open.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // A failure inside any branch, such as a null Owner or an unassigned owner reference,
            // drops into the catch clauses below. Trace: Text is "POS Billing" but ownerForm1 is
            // null. Owner is already re-enabled, the Focus call throws, the catch takes it, and
            // Close is never reached, so this form stays open.
            try
            {
                // Each branch keeps the same three-step order: enable, focus, close.
                if (Text == "Customer Profile")
                {
                    // The owner must be enabled before Focus. WinForms only gives focus to a
                    // control whose containing form and parent chain are enabled and visible, so
                    // focusing first would not land on a disabled owner.
                    this.Owner.Enabled = true;
                    // The control to focus is fixed per caption. It is normally the field whose
                    // lookup opened this list, so the user continues typing where they left off.
                    this.ownerForm.cmbCustCode.Focus();
                    // Close comes last so that focus is already placed on the owner's control when
                    // this form goes away.
                    this.Close();
                }
                // ownerForm1 serves two captions, this one and "Code" further down. Both send
                // focus to txtCode.
                if (Text == "POS Billing")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm1.txtCode.Focus();
                    this.Close();
                }
                if (Text == "APPOINTMENT")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm44.txtMobileNo.Focus();
                    this.Close();
                }
                // ownerForm9 is also reached through "Item Code for Bill Modify". Both captions
                // focus the same txtCode.
                if (Text == "Customer Code for Bill Modify")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm9.txtCode.Focus();
                    this.Close();
                }
                // ownerForm2 is shared with the "Item Code" caption below, and both return to
                // txtCode.
                if (Text == "Order Booking")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm2.txtCode.Focus();
                    this.Close();
                }
                if (Text == "Code")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm1.txtCode.Focus();
                    this.Close();
                }
                // The owner reference is chosen by the caption alone. A caption whose reference
                // was never set fails in Focus and is absorbed by the catch.
                if (Text == "Help for Change Item Code")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm12.cmbICode.Focus();
                    this.Close();
                }
                if (Text == "Item Code")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm2.txtCode.Focus();
                    this.Close();
                }               
                if (Text == "Item Code for Bill Modify")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm9.txtCode.Focus();
                    this.Close();
                }
                // ownerForm3 backs three captions with three different controls: txtICode here,
                // txtSUPPCODE and cmbICategory below. On one owner, the caption decides which
                // field regains focus.
                if (Text == "Item Code Help")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm3.txtICode.Focus();
                    this.Close();
                }
                if (Text == "Supplier Code on Item Master")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm3.txtSUPPCODE.Focus();
                    this.Close();
                }
                // ownerForm42 is reached by four captions in this handler. This one and the "To
                // Item" caption right after both focus txtFItem.
                if (Text == "Help on From Item Supplier Wise Code")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm42.txtFItem.Focus();
                    this.Close();
                }
                if (Text == "Help on To Item Supplier Wise Code")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm42.txtFItem.Focus();
                    this.Close();
                }
                // cmbCCode is a combo on ownerForm4. Focus on a combo box works the same as on a
                // text box.
                if (Text == "Item Code Help Combo")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm4.cmbCCode.Focus();
                    this.Close();
                }
                if (Text == "Category")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm3.cmbICategory.Focus();
                    this.Close();
                }
                // From here each help caption maps to one owner and control in turn.
                if (Text == "Help on Settlement Mode")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm5.txtSCode.Focus();
                    this.Close();
                }
                // Because these captions are near-duplicates ("Help on Category Code" here, "Help
                // for Category Code" below), one changed word sends focus to a different owner.
                if (Text == "Help on Category Code")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm6.txtCode.Focus();
                    this.Close();
                }
                if (Text == "Help on UOM Code")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm7.cmbUOMCode.Focus();
                    this.Close();
                }
                // ownerForm8 takes two captions: the category one focuses txtItemCategory and the
                // supplier one focuses cmbSCode.
                if (Text == "Help for Category Code")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm8.txtItemCategory.Focus();
                    this.Close();
                }
                if (Text == "Help on Supplier Code")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm8.cmbSCode.Focus();
                    this.Close();
                }
                // The caption here is all capitals. Since the match is case-sensitive, the caller
                // must set exactly this casing.
                if (Text == "PARTY LEDGER HELP")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm50.txtPARTY.Focus();
                    this.Close();
                }                
                // ownerForm10 serves bill operation and bill cancellation, focusing cmbCCode and
                // txtBCId respectively.
                if (Text == "Customer Code for Bill Operation")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm10.cmbCCode.Focus();
                    this.Close();
                }
                if (Text == "Customer Code for Bill Cancellation")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm10.txtBCId.Focus();
                    this.Close();
                }
                // No Focus call in this branch: the owner is only re-enabled and this form closed,
                // and no owner reference is read, so no owner field needs to be set for this
                // caption.
                if (Text == "Customer Code help for Undo Bill")
                {
                    this.Owner.Enabled = true;
                    this.Close();
                }
                // Owner references are numbered fields, and each must be assigned by whoever opens
                // this list with the matching caption.
                if (Text == "Item Code for Bill Refund")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm11.txtCode.Focus();
                    this.Close();
                }
                // Reference-number lookups send focus back to the owner's txtRefNo. The same
                // pattern repeats for wastage, return, transfer and purchase screens below.
                if (Text == "Help for Reference No")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm13.txtRefNo.Focus();
                    this.Close();
                }
                // ownerForm14 backs both AR Settlement captions, focusing txtSCode for supplier
                // and txtCCode for customer.
                if (Text == "Supplier Code Help for AR Settlement")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm14.txtSCode.Focus();
                    this.Close();
                }
                if (Text == "Customer Code Help for AR Settlement")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm14.txtCCode.Focus();
                    this.Close();
                }
                // From/To captions come in pairs on one owner, each pair focusing the matching
                // lower- and upper-bound control, here cmbFICode and cmbTICode.
                if (Text == "Help for From Item Code")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm20.cmbFICode.Focus();
                    this.Close();
                }
                if (Text == "Help for To Item Code")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm20.cmbTICode.Focus();
                    this.Close();
                }
                if (Text == "Help for Physical Stock")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm15.txtCode.Focus();
                    this.Close();
                }
                // Like the undo-bill caption, the MRN and Gate Entry captions only re-enable the
                // owner and close, with no focus target.
                if (Text == "Help for MRN")
                {
                    this.Owner.Enabled = true;
                    this.Close();
                }
                if (Text == "Help for Gate Entry")
                {
                    this.Owner.Enabled = true;
                    this.Close();
                }
                // ownerForm18 is the target of three captions: item code, reference number and
                // employee (cmbECode further down).
                if (Text == "Help for Wastage")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm18.txtCode.Focus();
                    this.Close();
                }
                if (Text == "Reference No Help for Wastage")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm18.txtRefNo.Focus();
                    this.Close();
                }
                // ownerForm19 likewise serves three captions: item code here, cmbSCode for
                // supplier and txtRefNo for reference number.
                if (Text == "Help for Return")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm19.txtCode.Focus();
                    this.Close();
                }
                if (Text == "Help for Employee")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm18.cmbECode.Focus();
                    this.Close();
                }
                if (Text == "Help for Employee Master")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm49.cmbEID.Focus();
                    this.Close();
                }
                if (Text == "Help for Supplier")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm19.cmbSCode.Focus();
                    this.Close();
                }
                if (Text == "Reference No Help for Return")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm19.txtRefNo.Focus();
                    this.Close();
                }
                // textBox1 is the control focused for this caption.
                if (Text == "Help for Bar Printing")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm21.textBox1.Focus();
                    this.Close();
                }
                // Two captions share one branch through ||, so either title returns focus to
                // ownerForm22.txtICode.
                if (Text == "Help for Transfer Internal" || Text == "Received Help for Transfer Internal")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm22.txtICode.Focus();
                    this.Close();
                }
                if (Text == "Reference No Help for Transfer Internal")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm22.txtRefNo.Focus();
                    this.Close();
                }
                // Transfer Receipt (ownerForm23) and Transfer Issue (ownerForm24) each pair an
                // item-code caption with a reference-number caption.
                if (Text == "Help for Transfer Receipt")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm23.txtICode.Focus();
                    this.Close();
                }
                if (Text == "Help Ref No for Transfer Receipt")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm23.txtRefNo.Focus();
                    this.Close();
                }
                if (Text == "Help for Transfer Issue")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm24.txtICode.Focus();
                    this.Close();
                }
                if (Text == "Help Ref No for Transfer Issue")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm24.txtRefNo.Focus();
                    this.Close();
                }
                // ownerForm25's From and To customer captions focus txtFCust and txtTCust.
                if (Text == "From Customer Help")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm25.txtFCust.Focus();
                    this.Close();
                }
                if (Text == "To Customer Help")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm25.txtTCust.Focus();
                    this.Close();
                }
                if (Text == "Customer Ledger Help")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm26.txtCustCode.Focus();
                    this.Close();
                }
                // ownerForm27 is targeted by four purchase-order captions: supplier, employee,
                // item and reference number, each with its own control.
                if (Text == "Supplier Help for Purchase Order")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm27.txtSupplier.Focus();
                    this.Close();
                }
                if (Text == "Employee Help for Purchase Order")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm27.txtEmpCode.Focus();
                    this.Close();
                }
                if (Text == "Item Help for Purchase Order")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm27.txtCode.Focus();
                    this.Close();
                }
                if (Text == "Reference No Help for Purchase Order")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm27.txtRefNo.Focus();
                    this.Close();
                }
                // ownerForm28 also gets four captions. This one focuses txtPONO, the others
                // txtSupCode, txtCode and txtRefNo.
                if (Text == "Reference No Help for Purchase Order in Purchase Entry")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm28.txtPONO.Focus();
                    this.Close();
                }
                if (Text == "Supplier Help for Purchase Entry")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm28.txtSupCode.Focus();
                    this.Close();
                }
                if (Text == "Item Help for Purchase Entry")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm28.txtCode.Focus();
                    this.Close();
                }
                if (Text == "Reference No Help for Purchase Entry")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm28.txtRefNo.Focus();
                    this.Close();
                }
                if (Text == "Reference No Help for Purchase Entry Report")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm45.cmbRefNo.Focus();
                    this.Close();
                }
                // The caption alone does not pick the owner here; the pos field decides between
                // ownerForm29 and ownerForm43. Trace: Text is this caption and pos is "Stock
                // Status On Sale Rate", so ownerForm43.cmbFrmCode is focused. If pos matches
                // neither string, this form stays open and the owner is not re-enabled.
                if (Text == "From Item Help for Stock Status")
                {
                    // pos is compared with the same exact string equality as Text.
                    if (pos == "Stock Status")
                    {
                        this.Owner.Enabled = true;
                        this.ownerForm29.cmbFrmCode.Focus();
                        this.Close();
                    }
                    // The second pos test is a separate if, so both are evaluated. Only one can be
                    // true for a given pos.
                    if (pos == "Stock Status On Sale Rate")
                    {
                        this.Owner.Enabled = true;
                        this.ownerForm43.cmbFrmCode.Focus();
                        this.Close();
                    }
                }
                // The To caption follows the same pos rule as the From caption above, focusing
                // cmbtoCode on whichever owner pos selects.
                if (Text == "To Item Help for Stock Status")
                {
                    if (pos == "Stock Status")
                    {
                        this.Owner.Enabled = true;
                        this.ownerForm29.cmbtoCode.Focus();
                        this.Close();
                    }
                    if (pos == "Stock Status On Sale Rate")
                    {
                        this.Owner.Enabled = true;
                        this.ownerForm43.cmbtoCode.Focus();
                        this.Close();
                    }                   
                }
                // Report screens ownerForm30 through ownerForm37 each take a From/To caption pair.
                // Control names differ in casing between owners (cmbfrmcode, cmbfrmCode,
                // cmbFrmCode).
                if (Text == "From Code Help for Quantity on Hand")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm30.cmbfrmcode.Focus();
                    this.Close();
                }
                if (Text == "To Code Help for Quantity on Hand")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm30.cmbtocode.Focus();
                    this.Close();
                }
                if (Text == "From Code Help for Stock Item")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm31.cmbfrmCode.Focus();
                    this.Close();
                }
                if (Text == "To Code Help for Stock Item")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm31.cmbtoCode.Focus();
                    this.Close();
                }
                if (Text == "From Code Help for Stock Register")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm32.cmbfrmCode.Focus();
                    this.Close();
                }
                if (Text == "To Code Help for Stock Register")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm32.cmbtoCode.Focus();
                    this.Close();
                }
                if (Text == "From Item Code Help For Sale/Purchase")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm33.cmbfrmitem.Focus();
                    this.Close();
                }
                if (Text == "To Item Code Help For Sale/Purchase")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm33.cmbtoitem.Focus();
                    this.Close();
                }
                // ownerForm34 takes four captions: From/To supplier and From/To item, each with
                // its own text box.
                if (Text == "From Supplier Code Help For CheckList")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm34.txtfrmsupplier.Focus();
                    this.Close();
                }
                if (Text == "To Supplier Code Help For CheckList")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm34.txttoSupplier.Focus();
                    this.Close();
                }
                if (Text == "From Item Code Help For CheckList")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm34.txtfrmItem.Focus();
                    this.Close();
                }
                if (Text == "To Item Code Help For CheckList")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm34.txttoItem.Focus();
                    this.Close();
                }
                // ownerForm35's supplier pair is split around the ownerForm42 captions. Those two
                // ownerForm42 captions both focus cmbFSupp.
                if (Text == "Help on From Supplier Code")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm35.txtFSCode.Focus();
                    this.Close();
                }
                if (Text == "Help on From Supplier Wise Code")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm42.cmbFSupp.Focus();
                    this.Close();
                }
                if (Text == "Help on To Supplier Wise Code")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm42.cmbFSupp.Focus();
                    this.Close();
                }
                if (Text == "Help on To Supplier Code")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm35.txtTSCode.Focus();
                    this.Close();
                }
                if (Text == "From Code Help for Item Wise Ledger")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm36.cmbFrmCode.Focus();
                    this.Close();
                }
                if (Text == "To Code Help for Item Wise Ledger")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm36.cmbtoCode.Focus();
                    this.Close();
                }
                if (Text == "From Code Help for Stock Status on Date")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm37.cmbFrmCode.Focus();
                    this.Close();
                }
                if (Text == "To Code Help for Stock Status on Date")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm37.cmbtoCode.Focus();
                    this.Close();
                }
                // Two captions share this branch through ||. Either one returns to
                // ownerForm38.cmbCustomer.
                if (Text == "Cust Code Help For GC" || Text == "Cust Code Help For ToGC")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm38.cmbCustomer.Focus();
                    this.Close();
                }
                if (Text == "From Item Help for Item Quantity")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm39.cmbFrmItem.Focus();
                    this.Close();
                }
                if (Text == "To Item Help for Item Quantity")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm39.cmbToItem.Focus();
                    this.Close();
                }
                // ownerForm40's pair uses uppercase caption suffixes, again matched exactly.
                if (Text == "Cust Code Help For FCUSTAMT")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm40.cmbFrmCust.Focus();
                    this.Close();
                }
                if (Text == "Cust Code Help For TCUSTAMT")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm40.cmbToCust.Focus();
                    this.Close();
                }
                // ownerForm46 and ownerForm47 each contribute a From/To item-code pair with their
                // own combo names.
                if (Text == "Help Purchase From Item Code")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm46.cmbFICode.Focus();
                    this.Close();
                }
                if (Text == "Help Purchase To Item Code")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm46.cmbTICode.Focus();
                    this.Close();
                }
                if (Text == "Help RI From Item Code")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm47.cmbfrmItem.Focus();
                    this.Close();
                }
                if (Text == "Help RI To Item Code")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm47.cmbtoItem.Focus();
                    this.Close();
                }
                // Employee-id captions map to ownerForm51 through ownerForm54. The first three
                // owners each have a From/To pair, and ownerForm54 has one caption.
                if (Text == "Employee Id help for From EmpSalary")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm51.txtfrmEMP.Focus();
                    this.Close();
                }
                if (Text == "Employee Id help for To EmpSalary")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm51.txttoEMP.Focus();
                    this.Close();
                }
                if (Text == "Employee Id help for From EmpAtt")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm52.cmbFrmCode.Focus();
                    this.Close();
                }
                if (Text == "Employee Id help for To EmpAtt")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm52.cmbToCode.Focus();
                    this.Close();
                }
                if (Text == "Employee Id help for From EmpJobService")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm53.cmbFrmCode.Focus();
                    this.Close();
                }
                if (Text == "Employee Id help for To EmpJobService")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm53.cmbToCode.Focus();
                    this.Close();
                }
                if (Text == "Employee Id help for EmpAtt")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm54.txtEMPID.Focus();
                    this.Close();
                }
                // ownerForm55's customer pair focuses txtFromCust and txtToCust.
                if (Text == "From Customer Help For CPBW")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm55.txtFromCust.Focus();
                    this.Close();
                }
                if (Text == "To Customer Help For CPBW")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm55.txtToCust.Focus();
                    this.Close();
                }
                // This branch omits the this. prefix but has the same effect: the instance's
                // Owner, ownerForm56 and Close are used.
                if (Text == "JOB")
                {
                    this.Owner.Enabled = true;
                    ownerForm56.txtMobileNo.Focus();
                    Close();
                }
                // ownerForm57's pair focuses cmbFrmCode and cmbToCode.
                if (Text == "Help BH From Item Code")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm57.cmbFrmCode.Focus();
                    this.Close();
                }
                if (Text == "Help BH To Item Code")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm57.cmbToCode.Focus();
                    this.Close();
                }
                if (Text == "Employee Id help for EmpISLedger")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm58.txtEMP.Focus();
                    this.Close();
                }
                // ownerForm59 is focused at txtCode for this short caption.
                if (Text == "SR Code")
                {
                    this.Owner.Enabled = true;
                    this.ownerForm59.txtCode.Focus();
                    this.Close();
                }
                // The last four captions use named owner fields (itemServiceUseReport,
                // itemUsedServiceHistory) instead of numbered ones, with the same enable, focus
                // and close steps.
                if (Text == "Help for From Item Service Use Code")
                {
                    this.Owner.Enabled = true;
                    this.itemServiceUseReport.cmbFICode.Focus();
                    this.Close();
                }
                if (Text == "Help for To Item Service Use Code")
                {
                    this.Owner.Enabled = true;
                    this.itemServiceUseReport.cmbTICode.Focus();
                    this.Close();
                }
                if (Text == "Help SH From Item Code Use Service")
                {
                    this.Owner.Enabled = true;
                    this.itemUsedServiceHistory.cmbFrmCode.Focus();
                    this.Close();
                }
                if (Text == "Help SH To Item Code Use Service")
                {
                    this.Owner.Enabled = true;
                    this.itemUsedServiceHistory.cmbToCode.Focus();
                    this.Close();
                }
            }
            catch (SqlException ex)
            {
                // SqlException derives from Exception, so its clause must come before the general
                // one. Otherwise C# rejects it as unreachable.
                ex.ToString();
            }
            catch (Exception ex)
            {
                // Any other exception from the branches ends up here and does not propagate out of
                // the click handler.
                ex.ToString();
            }
        }
    }
}
