// TEMPORARY: stands for the customer lookup until ListofUser joins this branch; removed then.
using System.Windows.Forms;
namespace POS
{
    public class FormList : Form
    {
        public FormList(CustomerProfile f) { }
        public void TXTSPDATA(string help, string fm, string ssn) { }
    }
}
