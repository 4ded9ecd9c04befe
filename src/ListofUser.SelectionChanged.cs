/*
 * Copies the Code and Description values of the row picked in the dgvHELP grid into the form's
 * cell1 and cell2 fields each time the grid selection changes. The form's caption decides whether
 * anything is read. Only captions listed in one of the groups below trigger a read, and within
 * each half every group reads the row in exactly the same way. The rbtnDesc radio button sets the
 * order: when it is checked the description goes into cell1, and otherwise the code does. The
 * values come straight from grid columns named Code and Description, so the grid must carry
 * columns with exactly those names.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace POS
{
	public partial class ListofUser : Form
	{
		#region Events
		/// <summary>
		/// Handles SelectionChanged on dgvHELP and returns nothing; its only effect is to overwrite
		/// cell1 and cell2. The grid also raises this event when rows are bound, replaced or
		/// cleared, so it can run while nothing is selected, and every path below must tolerate
		/// that. Any caption not named in a group leaves both fields exactly as they were.
		/// </summary>
		private void dgvHELP_SelectionChanged(object sender, EventArgs e)
		{
			// Every exception is caught and its text is discarded, so the handler never propagates
			// an error or shows a message. A failure partway through leaves cell1 and cell2
			// holding whatever they had at that moment.
			try
			{
				// Picks the field order once for the whole event. For a row with Code C001 and
				// Description Cash, a checked rbtnDesc gives cell1 = Cash and cell2 = C001. An
				// unchecked one gives cell1 = C001 and cell2 = Cash.
				if (rbtnDesc.Checked == true)
				{
					// Captions are compared with ==, which is exact and case-sensitive. A caption
					// that differs by a letter, a case or a space matches no group and reads
					// nothing. Any new caption that should fill cell1 and cell2 must be added here
					// and to the matching list in the else branch.
					if (Text == "Customer Profile" || Text == "Customer Code Help for AR Settlement" || Text == "Customer Code for Bill Cancellation" || Text == "Customer Code help for Undo Bill" || Text == "From Customer Help" || Text == "To Customer Help" || Text == "Customer Ledger Help" || Text == "Cust Code Help For GC" || Text == "Cust Code Help For ToGC" || Text == "From Customer Help For CPBW" || Text == "To Customer Help For CPBW" || Text == "Cust Code Help For FCUSTAMT" || Text == "Cust Code Help For TCUSTAMT")
					{
						// Starts as null so that an empty selection can be told apart from a real
						// one after the loop.
						DataGridViewCell cell = null;
						// Takes only the first cell the SelectedCells collection yields and then
						// stops. With several cells or rows selected, which row wins depends on
						// the order of that collection, not on the row's position in the grid.
						foreach (DataGridViewCell selectedCell in dgvHELP.SelectedCells)
						{
							cell = selectedCell;
							break;
						}

						// When nothing is selected, for example right after the grid is cleared,
						// cell stays null and both fields keep their earlier values.
						if (cell != null)
						{
							// The cell can sit in any column, so the row it belongs to is used.
							// This way Code and Description are read no matter which column the
							// user clicked.
							var selectedRow = cell.OwningRow;
							// Reading by column name throws if the grid has no column called
							// Description, and Value.ToString() throws if the cell's value is
							// null. Either exception lands in the catch before cell1 changes.
							cell1 = selectedRow.Cells["Description"].Value.ToString();
							// This runs after cell1 is already set. If the Code value is null,
							// cell1 holds the new description while cell2 keeps the previous code.
							cell2 = selectedRow.Cells["Code"].Value.ToString();
						}
					}
					// These billing and job captions use the same first-selected-row read as the
					// customer group, putting Description first because rbtnDesc is checked.
					if (Text == "POS Billing" || Text == "APPOINTMENT" || Text == "JOB" || Text == "Customer Code for Bill Modify" || Text == "Customer Code for Bill Operation")
					{
						DataGridViewCell cell = null;
						foreach (DataGridViewCell selectedCell in dgvHELP.SelectedCells)
						{
							cell = selectedCell;
							break;
						}

						if (cell != null)
						{
							var selectedRow = cell.OwningRow;
							cell1 = selectedRow.Cells["Description"].Value.ToString();
							cell2 = selectedRow.Cells["Code"].Value.ToString();
						}
					}
					// Only this one caption enters this group; it reads the selected row the same
					// way as the groups above.
					if (Text == "Order Booking")
					{
						DataGridViewCell cell = null;
						foreach (DataGridViewCell selectedCell in dgvHELP.SelectedCells)
						{
							cell = selectedCell;
							break;
						}

						if (cell != null)
						{
							var selectedRow = cell.OwningRow;
							cell1 = selectedRow.Cells["Description"].Value.ToString();
							cell2 = selectedRow.Cells["Code"].Value.ToString();
						}
					}
					// The item-code captions form the longest list. One entry, the Sale/Purchase
					// "To" caption, ends with a space, and because the comparison is exact a
					// caption without that space does not match it. The same list, with the same
					// spacing, is repeated in the else branch.
					if (Text == "Code" || Text == "Item Code" || Text == "Item Code Help" || Text == "Item Code Help Combo" || Text == "Item Code for Bill Modify" || Text == "SR Code" || Text == "Item Code for Bill Refund" || Text == "Help for Change Item Code"
						|| Text == "Help for From Item" || Text == "Help for To Item" || Text == "Help for Physical Stock" || Text == "Help for MRN" || Text == "Help for Gate Entry" || Text == "Help for Wastage" || Text == "Help for Return" || Text == "Help for From Item Code"
						|| Text == "Help for To Item Code" || Text == "Help for From Item Service Use Code" || Text == "Help for To Item Service Use Code" || Text == "Help Purchase From Item Code" || Text == "Help Purchase To Item Code" || Text == "Help RI From Item Code"
						|| Text == "Help RI To Item Code" || Text == "Help for Bar Printing" || Text == "Help for Transfer Internal" || Text == "Help for Transfer Receipt" || Text == "Help for Transfer Issue" || Text == "Item Help for Purchase Order" || Text == "Item Help for Purchase Entry"
						|| Text == "From Item Help for Item Code" || Text == "To Item Help for Item Code" || Text == "From Item Help for Stock Status" || Text == "To Item Help for Stock Status" || Text == "From Code Help for Quantity on Hand" || Text == "To Code Help for Quantity on Hand" || Text == "From Code Help for Stock Item" || Text == "To Code Help for Stock Item"
						|| Text == "From Code Help for Stock Register" || Text == "To Code Help for Stock Register" || Text == "From Item Code Help For Sale/Purchase" || Text == "To Item Code Help For Sale/Purchase " || Text == "From Item Code Help For CheckList" || Text == "To Item Code Help For CheckList"
						|| Text == "From Code Help for Item Wise Ledger" || Text == "To Code Help for Item Wise Ledger" || Text == "From Code Help for Stock Status on Date" || Text == "To Code Help for Stock Status on Date" || Text == "From Item Help for Item Quantity" || Text == "To Item Help for Item Quantity"
						|| Text == "Help BH From Item Code" || Text == "Help BH To Item Code" || Text == "Help SH From Item Code Use Service" || Text == "Help SH To Item Code Use Service" || Text == "Help on From Item Supplier Wise Code" || Text == "Help on To Item Supplier Wise Code")
					{
						DataGridViewCell cell = null;
						foreach (DataGridViewCell selectedCell in dgvHELP.SelectedCells)
						{
							cell = selectedCell;
							break;
						}

						if (cell != null)
						{
							var selectedRow = cell.OwningRow;
							cell1 = selectedRow.Cells["Description"].Value.ToString();
							cell2 = selectedRow.Cells["Code"].Value.ToString();
						}
					}
					// Covers the three category captions and reads Description into cell1 and Code
					// into cell2, as the other groups do.
					if (Text == "Category" || Text == "Help on Category Code" || Text == "Help for Category Code")
					{
						DataGridViewCell cell = null;
						foreach (DataGridViewCell selectedCell in dgvHELP.SelectedCells)
						{
							cell = selectedCell;
							break;
						}

						if (cell != null)
						{
							var selectedRow = cell.OwningRow;
							cell1 = selectedRow.Cells["Description"].Value.ToString();
							cell2 = selectedRow.Cells["Code"].Value.ToString();
						}
					}
					// A single settlement-mode caption. It still relies on the grid exposing
					// columns named Code and Description.
					if (Text == "Help on Settlement Mode")
					{
						DataGridViewCell cell = null;
						foreach (DataGridViewCell selectedCell in dgvHELP.SelectedCells)
						{
							cell = selectedCell;
							break;
						}

						if (cell != null)
						{
							var selectedRow = cell.OwningRow;
							cell1 = selectedRow.Cells["Description"].Value.ToString();
							cell2 = selectedRow.Cells["Code"].Value.ToString();
						}
					}
					// A single unit-of-measure caption, read the same way as the groups above.
					if (Text == "Help on UOM Code")
					{
						DataGridViewCell cell = null;
						foreach (DataGridViewCell selectedCell in dgvHELP.SelectedCells)
						{
							cell = selectedCell;
							break;
						}

						if (cell != null)
						{
							var selectedRow = cell.OwningRow;
							cell1 = selectedRow.Cells["Description"].Value.ToString();
							cell2 = selectedRow.Cells["Code"].Value.ToString();
						}
					}
					// Covers supplier and party captions, including the From/To pairs. Both ends
					// of a range use the same read, so the caller sees no difference between the
					// two ends here.
					if (Text == "Help on Supplier Code" || Text == "PARTY LEDGER HELP" || Text == "Supplier Code Help for AR Settlement" || Text == "Help for Supplier" || Text == "Supplier Help for Purchase Order" || Text == "Supplier Help for Purchase Entry" || Text == "Supplier Code on Item Master"
						|| Text == "From Supplier Code Help For CheckList" || Text == "To Supplier Code Help For CheckList" || Text == "Help on From Supplier Code" || Text == "Help on To Supplier Code" || Text == "Help on From Supplier Wise Code" || Text == "Help on To Supplier Wise Code")
					{
						DataGridViewCell cell = null;
						foreach (DataGridViewCell selectedCell in dgvHELP.SelectedCells)
						{
							cell = selectedCell;
							break;
						}

						if (cell != null)
						{
							var selectedRow = cell.OwningRow;
							cell1 = selectedRow.Cells["Description"].Value.ToString();
							cell2 = selectedRow.Cells["Code"].Value.ToString();
						}
					}
					// A reference-number caption. Whatever the grid shows as its Code column ends
					// up in cell2 in this checked-description mode.
					if (Text == "Help for Reference No")
					{
						DataGridViewCell cell = null;
						foreach (DataGridViewCell selectedCell in dgvHELP.SelectedCells)
						{
							cell = selectedCell;
							break;
						}

						if (cell != null)
						{
							var selectedRow = cell.OwningRow;
							cell1 = selectedRow.Cells["Description"].Value.ToString();
							cell2 = selectedRow.Cells["Code"].Value.ToString();
						}
					}
					// Mostly employee captions, plus "Received Help for Transfer Internal". That
					// caption is listed only here, so its selection is read like an employee row.
					if (Text == "Help for Employee" || Text == "Help for Employee Master" || Text == "Employee Id help for EmpISLedger" || Text == "Employee Id help for From EmpSalary" || Text == "Employee Id help for To EmpSalary" || Text == "Employee Id help for From EmpAtt"
						|| Text == "Employee Id help for To EmpAtt" || Text == "Employee Id help for From EmpJobService" || Text == "Employee Id help for To EmpJobService" || Text == "Employee Id help for EmpAtt" || Text == "Employee Help for Purchase Order" || Text == "Employee Help for Purchase Entry"
						|| Text == "Received Help for Transfer Internal")
					{
						DataGridViewCell cell = null;
						foreach (DataGridViewCell selectedCell in dgvHELP.SelectedCells)
						{
							cell = selectedCell;
							break;
						}

						if (cell != null)
						{
							var selectedRow = cell.OwningRow;
							cell1 = selectedRow.Cells["Description"].Value.ToString();
							cell2 = selectedRow.Cells["Code"].Value.ToString();
						}
					}
					// Transfer-issue reference caption; it takes the first selected row with the
					// same null and missing-column behaviour as above.
					if (Text == "Help Ref No for Transfer Issue")
					{
						DataGridViewCell cell = null;
						foreach (DataGridViewCell selectedCell in dgvHELP.SelectedCells)
						{
							cell = selectedCell;
							break;
						}

						if (cell != null)
						{
							var selectedRow = cell.OwningRow;
							cell1 = selectedRow.Cells["Description"].Value.ToString();
							cell2 = selectedRow.Cells["Code"].Value.ToString();
						}
					}
					// Transfer-receipt reference caption, read the same way.
					if (Text == "Help Ref No for Transfer Receipt")
					{
						DataGridViewCell cell = null;
						foreach (DataGridViewCell selectedCell in dgvHELP.SelectedCells)
						{
							cell = selectedCell;
							break;
						}

						if (cell != null)
						{
							var selectedRow = cell.OwningRow;
							cell1 = selectedRow.Cells["Description"].Value.ToString();
							cell2 = selectedRow.Cells["Code"].Value.ToString();
						}
					}
					// Internal-transfer reference caption, read the same way.
					if (Text == "Reference No Help for Transfer Internal")
					{
						DataGridViewCell cell = null;
						foreach (DataGridViewCell selectedCell in dgvHELP.SelectedCells)
						{
							cell = selectedCell;
							break;
						}

						if (cell != null)
						{
							var selectedRow = cell.OwningRow;
							cell1 = selectedRow.Cells["Description"].Value.ToString();
							cell2 = selectedRow.Cells["Code"].Value.ToString();
						}
					}
					// Two purchase-entry reference captions share this group; either one fills the
					// fields the same way.
					if (Text == "Reference No Help for Purchase Entry" || Text == "Reference No Help for Purchase Entry Report")
					{
						DataGridViewCell cell = null;
						foreach (DataGridViewCell selectedCell in dgvHELP.SelectedCells)
						{
							cell = selectedCell;
							break;
						}

						if (cell != null)
						{
							var selectedRow = cell.OwningRow;
							cell1 = selectedRow.Cells["Description"].Value.ToString();
							cell2 = selectedRow.Cells["Code"].Value.ToString();
						}
					}
					// Wastage reference caption, read the same way.
					if (Text == "Reference No Help for Wastage")
					{
						DataGridViewCell cell = null;
						foreach (DataGridViewCell selectedCell in dgvHELP.SelectedCells)
						{
							cell = selectedCell;
							break;
						}

						if (cell != null)
						{
							var selectedRow = cell.OwningRow;
							cell1 = selectedRow.Cells["Description"].Value.ToString();
							cell2 = selectedRow.Cells["Code"].Value.ToString();
						}
					}
					// Two purchase-order reference captions share this group.
					if (Text == "Reference No Help for Purchase Order" || Text == "Reference No Help for Purchase Order in Purchase Entry")
					{
						DataGridViewCell cell = null;
						foreach (DataGridViewCell selectedCell in dgvHELP.SelectedCells)
						{
							cell = selectedCell;
							break;
						}

						if (cell != null)
						{
							var selectedRow = cell.OwningRow;
							cell1 = selectedRow.Cells["Description"].Value.ToString();
							cell2 = selectedRow.Cells["Code"].Value.ToString();
						}
					}
					// Return reference caption and the last group of the checked-description half.
					// A caption matching no group in this half changes nothing.
					if (Text == "Reference No Help for Return")
					{
						DataGridViewCell cell = null;
						foreach (DataGridViewCell selectedCell in dgvHELP.SelectedCells)
						{
							cell = selectedCell;
							break;
						}

						if (cell != null)
						{
							var selectedRow = cell.OwningRow;
							cell1 = selectedRow.Cells["Description"].Value.ToString();
							cell2 = selectedRow.Cells["Code"].Value.ToString();
						}
					}
				}
				else
				{
					// Runs when rbtnDesc is unchecked. The caption groups are the same as above,
					// but each block swaps the columns, so Code goes to cell1 and Description to
					// cell2. The two halves must list identical captions, or a caption would fill
					// the fields in one mode and be ignored in the other.
					if (Text == "Customer Profile" || Text == "Customer Code Help for AR Settlement" || Text == "Customer Code for Bill Cancellation" || Text == "Customer Code help for Undo Bill" || Text == "From Customer Help" || Text == "To Customer Help" || Text == "Customer Ledger Help" || Text == "Cust Code Help For GC" || Text == "Cust Code Help For ToGC" || Text == "From Customer Help For CPBW" || Text == "To Customer Help For CPBW" || Text == "Cust Code Help For FCUSTAMT" || Text == "Cust Code Help For TCUSTAMT")
					{
						DataGridViewCell cell = null;
						foreach (DataGridViewCell selectedCell in dgvHELP.SelectedCells)
						{
							cell = selectedCell;
							break;
						}

						if (cell != null)
						{
							var selectedRow = cell.OwningRow;
							// Code is read first in this half. A missing or null Code column
							// throws before either field changes.
							cell1 = selectedRow.Cells["Code"].Value.ToString();
							// If only Description is null, cell1 already holds the new code while
							// cell2 keeps the old description.
							cell2 = selectedRow.Cells["Description"].Value.ToString();
						}
					}
					// Billing and job captions, with the order reversed to code then description.
					if (Text == "POS Billing" || Text == "APPOINTMENT" || Text == "JOB" || Text == "Customer Code for Bill Modify" || Text == "Customer Code for Bill Operation")
					{
						DataGridViewCell cell = null;
						foreach (DataGridViewCell selectedCell in dgvHELP.SelectedCells)
						{
							cell = selectedCell;
							break;
						}

						if (cell != null)
						{
							var selectedRow = cell.OwningRow;
							cell1 = selectedRow.Cells["Code"].Value.ToString();
							cell2 = selectedRow.Cells["Description"].Value.ToString();
						}
					}
					// Single-caption group, reversed order.
					if (Text == "Order Booking")
					{
						DataGridViewCell cell = null;
						foreach (DataGridViewCell selectedCell in dgvHELP.SelectedCells)
						{
							cell = selectedCell;
							break;
						}

						if (cell != null)
						{
							var selectedRow = cell.OwningRow;
							cell1 = selectedRow.Cells["Code"].Value.ToString();
							cell2 = selectedRow.Cells["Description"].Value.ToString();
						}
					}
					// Must stay in step with the item list in the checked half, including the
					// trailing space on the Sale/Purchase "To" caption. Otherwise that caption
					// fills the fields in one mode and is ignored in the other.
					if (Text == "Code" || Text == "Item Code" || Text == "Item Code Help" || Text == "Item Code Help Combo" || Text == "Item Code for Bill Modify" || Text == "SR Code" || Text == "Item Code for Bill Refund" || Text == "Help for Change Item Code"
						|| Text == "Help for From Item" || Text == "Help for To Item" || Text == "Help for Physical Stock" || Text == "Help for MRN" || Text == "Help for Gate Entry" || Text == "Help for Wastage" || Text == "Help for Return" || Text == "Help for From Item Code"
						|| Text == "Help for To Item Code" || Text == "Help for From Item Service Use Code" || Text == "Help for To Item Service Use Code" || Text == "Help Purchase From Item Code" || Text == "Help Purchase To Item Code" || Text == "Help RI From Item Code"
						|| Text == "Help RI To Item Code" || Text == "Help for Bar Printing" || Text == "Help for Transfer Internal" || Text == "Help for Transfer Receipt" || Text == "Help for Transfer Issue" || Text == "Item Help for Purchase Order" || Text == "Item Help for Purchase Entry"
						|| Text == "From Item Help for Item Code" || Text == "To Item Help for Item Code" || Text == "From Item Help for Stock Status" || Text == "To Item Help for Stock Status" || Text == "From Code Help for Quantity on Hand" || Text == "To Code Help for Quantity on Hand" || Text == "From Code Help for Stock Item" || Text == "To Code Help for Stock Item"
						|| Text == "From Code Help for Stock Register" || Text == "To Code Help for Stock Register" || Text == "From Item Code Help For Sale/Purchase" || Text == "To Item Code Help For Sale/Purchase " || Text == "From Item Code Help For CheckList" || Text == "To Item Code Help For CheckList"
						|| Text == "From Code Help for Item Wise Ledger" || Text == "To Code Help for Item Wise Ledger" || Text == "From Code Help for Stock Status on Date" || Text == "To Code Help for Stock Status on Date" || Text == "From Item Help for Item Quantity" || Text == "To Item Help for Item Quantity"
						|| Text == "Help BH From Item Code" || Text == "Help BH To Item Code" || Text == "Help SH From Item Code Use Service" || Text == "Help SH To Item Code Use Service" || Text == "Help on From Item Supplier Wise Code" || Text == "Help on To Item Supplier Wise Code")
					{
						DataGridViewCell cell = null;
						foreach (DataGridViewCell selectedCell in dgvHELP.SelectedCells)
						{
							cell = selectedCell;
							break;
						}

						if (cell != null)
						{
							var selectedRow = cell.OwningRow;
							cell1 = selectedRow.Cells["Code"].Value.ToString();
							cell2 = selectedRow.Cells["Description"].Value.ToString();
						}
					}
					// Category captions, reversed order.
					if (Text == "Category" || Text == "Help on Category Code" || Text == "Help for Category Code")
					{
						DataGridViewCell cell = null;
						foreach (DataGridViewCell selectedCell in dgvHELP.SelectedCells)
						{
							cell = selectedCell;
							break;
						}

						if (cell != null)
						{
							var selectedRow = cell.OwningRow;
							cell1 = selectedRow.Cells["Code"].Value.ToString();
							cell2 = selectedRow.Cells["Description"].Value.ToString();
						}
					}
					// Settlement-mode caption, reversed order.
					if (Text == "Help on Settlement Mode")
					{
						DataGridViewCell cell = null;
						foreach (DataGridViewCell selectedCell in dgvHELP.SelectedCells)
						{
							cell = selectedCell;
							break;
						}

						if (cell != null)
						{
							var selectedRow = cell.OwningRow;
							cell1 = selectedRow.Cells["Code"].Value.ToString();
							cell2 = selectedRow.Cells["Description"].Value.ToString();
						}
					}
					// Unit-of-measure caption, reversed order.
					if (Text == "Help on UOM Code")
					{
						DataGridViewCell cell = null;
						foreach (DataGridViewCell selectedCell in dgvHELP.SelectedCells)
						{
							cell = selectedCell;
							break;
						}

						if (cell != null)
						{
							var selectedRow = cell.OwningRow;
							cell1 = selectedRow.Cells["Code"].Value.ToString();
							cell2 = selectedRow.Cells["Description"].Value.ToString();
						}
					}
					// Supplier and party captions, reversed order. Same list as the checked half.
					if (Text == "Help on Supplier Code" || Text == "PARTY LEDGER HELP" || Text == "Supplier Code Help for AR Settlement" || Text == "Help for Supplier" || Text == "Supplier Help for Purchase Order" || Text == "Supplier Help for Purchase Entry" || Text == "Supplier Code on Item Master"
						|| Text == "From Supplier Code Help For CheckList" || Text == "To Supplier Code Help For CheckList" || Text == "Help on From Supplier Code" || Text == "Help on To Supplier Code" || Text == "Help on From Supplier Wise Code" || Text == "Help on To Supplier Wise Code")
					{
						DataGridViewCell cell = null;
						foreach (DataGridViewCell selectedCell in dgvHELP.SelectedCells)
						{
							cell = selectedCell;
							break;
						}

						if (cell != null)
						{
							var selectedRow = cell.OwningRow;
							cell1 = selectedRow.Cells["Code"].Value.ToString();
							cell2 = selectedRow.Cells["Description"].Value.ToString();
						}
					}
					// Reference-number caption, reversed order.
					if (Text == "Help for Reference No")
					{
						DataGridViewCell cell = null;
						foreach (DataGridViewCell selectedCell in dgvHELP.SelectedCells)
						{
							cell = selectedCell;
							break;
						}

						if (cell != null)
						{
							var selectedRow = cell.OwningRow;
							cell1 = selectedRow.Cells["Code"].Value.ToString();
							cell2 = selectedRow.Cells["Description"].Value.ToString();
						}
					}
					// Employee captions plus the internal-transfer receiver caption, reversed
					// order.
					if (Text == "Help for Employee" || Text == "Help for Employee Master" || Text == "Employee Id help for EmpISLedger" || Text == "Employee Id help for From EmpSalary" || Text == "Employee Id help for To EmpSalary" || Text == "Employee Id help for From EmpAtt"
						|| Text == "Employee Id help for To EmpAtt" || Text == "Employee Id help for From EmpJobService" || Text == "Employee Id help for To EmpJobService" || Text == "Employee Id help for EmpAtt" || Text == "Employee Help for Purchase Order" || Text == "Employee Help for Purchase Entry"
						|| Text == "Received Help for Transfer Internal")
					{
						DataGridViewCell cell = null;
						foreach (DataGridViewCell selectedCell in dgvHELP.SelectedCells)
						{
							cell = selectedCell;
							break;
						}

						if (cell != null)
						{
							var selectedRow = cell.OwningRow;
							cell1 = selectedRow.Cells["Code"].Value.ToString();
							cell2 = selectedRow.Cells["Description"].Value.ToString();
						}
					}
					// Transfer-issue reference caption, reversed order.
					if (Text == "Help Ref No for Transfer Issue")
					{
						DataGridViewCell cell = null;
						foreach (DataGridViewCell selectedCell in dgvHELP.SelectedCells)
						{
							cell = selectedCell;
							break;
						}

						if (cell != null)
						{
							var selectedRow = cell.OwningRow;
							cell1 = selectedRow.Cells["Code"].Value.ToString();
							cell2 = selectedRow.Cells["Description"].Value.ToString();
						}
					}
					// Transfer-receipt reference caption, reversed order.
					if (Text == "Help Ref No for Transfer Receipt")
					{
						DataGridViewCell cell = null;
						foreach (DataGridViewCell selectedCell in dgvHELP.SelectedCells)
						{
							cell = selectedCell;
							break;
						}

						if (cell != null)
						{
							var selectedRow = cell.OwningRow;
							cell1 = selectedRow.Cells["Code"].Value.ToString();
							cell2 = selectedRow.Cells["Description"].Value.ToString();
						}
					}
					// Internal-transfer reference caption, reversed order.
					if (Text == "Reference No Help for Transfer Internal")
					{
						DataGridViewCell cell = null;
						foreach (DataGridViewCell selectedCell in dgvHELP.SelectedCells)
						{
							cell = selectedCell;
							break;
						}

						if (cell != null)
						{
							var selectedRow = cell.OwningRow;
							cell1 = selectedRow.Cells["Code"].Value.ToString();
							cell2 = selectedRow.Cells["Description"].Value.ToString();
						}
					}
					// Purchase-entry reference captions, reversed order.
					if (Text == "Reference No Help for Purchase Entry" || Text == "Reference No Help for Purchase Entry Report")
					{
						DataGridViewCell cell = null;
						foreach (DataGridViewCell selectedCell in dgvHELP.SelectedCells)
						{
							cell = selectedCell;
							break;
						}

						if (cell != null)
						{
							var selectedRow = cell.OwningRow;
							cell1 = selectedRow.Cells["Code"].Value.ToString();
							cell2 = selectedRow.Cells["Description"].Value.ToString();
						}
					}
					// Wastage reference caption, reversed order.
					if (Text == "Reference No Help for Wastage")
					{
						DataGridViewCell cell = null;
						foreach (DataGridViewCell selectedCell in dgvHELP.SelectedCells)
						{
							cell = selectedCell;
							break;
						}

						if (cell != null)
						{
							var selectedRow = cell.OwningRow;
							cell1 = selectedRow.Cells["Code"].Value.ToString();
							cell2 = selectedRow.Cells["Description"].Value.ToString();
						}
					}
					// Purchase-order reference captions, reversed order.
					if (Text == "Reference No Help for Purchase Order" || Text == "Reference No Help for Purchase Order in Purchase Entry")
					{
						DataGridViewCell cell = null;
						foreach (DataGridViewCell selectedCell in dgvHELP.SelectedCells)
						{
							cell = selectedCell;
							break;
						}

						if (cell != null)
						{
							var selectedRow = cell.OwningRow;
							cell1 = selectedRow.Cells["Code"].Value.ToString();
							cell2 = selectedRow.Cells["Description"].Value.ToString();
						}
					}
					// Last group of the unchecked half. With the earlier example row, it leaves
					// cell1 = C001 and cell2 = Cash.
					if (Text == "Reference No Help for Return")
					{
						DataGridViewCell cell = null;
						foreach (DataGridViewCell selectedCell in dgvHELP.SelectedCells)
						{
							cell = selectedCell;
							break;
						}

						if (cell != null)
						{
							var selectedRow = cell.OwningRow;
							cell1 = selectedRow.Cells["Code"].Value.ToString();
							cell2 = selectedRow.Cells["Description"].Value.ToString();
						}
					}
				}
			}
			catch (SqlException s)		   {   s.ToString();	}
			catch (Exception ex)           { ex.ToString();	}
		}
		#endregion
	}
}
