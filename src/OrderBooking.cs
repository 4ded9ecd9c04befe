/*
 * Declares callback signatures nested in the OrderBooking form; each one passes WinForms controls
 * along with strings, so a handler can read or fill those controls directly.
 */
using System.Windows.Forms;

namespace POS
{
    public partial class OrderBooking : Form
    {
        public delegate void delPassData(string str1, ComboBox pos);
        public delegate void delPassRate(TextBox code, TextBox mrp, string pcode, string loc, string fm, string ssn, string rtext);
        public delegate void delPassMRP(TextBox code, string pcode, string loc, string fm, string ssn, string text);
        public delegate void delSubItem(TextBox text, string date, string frmtype, ComboBox cmb, string defloc, string firm);
    }
}
