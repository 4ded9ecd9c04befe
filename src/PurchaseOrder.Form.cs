/*
 * Builds a purchase order entry form: the constructor prepares the data-access connection and
 * copies its connection string into a separate SqlConnection, then lays out the entry fields, the
 * totals fields and a line grid. StaxStructure passes the current line's amount, rates, discount
 * and tax settings to LineTax.Calc, which writes the computed values back into the shared fields.
 */
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace POS
{
    public partial class PurchaseOrder : Form
    {
        DataLAccess dlac = new DataLAccess();
        SqlConnection con;
        SqlCommand cmd;
        SqlDataAdapter da;
        DataSet ds;
        int rowIndex, modrowIndex = -1, row;
        string code, idesc, taxon, taxon1, tsn, stax, stax1, cumtype, cumtype1, Structaxtype, Structaxtype1, taxod, sfact;
        public string session, firm;
        double vat, vat1, vat2, getamt, amt, total, quantity, rate1, discount1, calamt, subvalue, tax1, tax2, tax3, ctaxamt, caldiscount, nontax, tqty, btotal, totalTax;
        ToolTip tooltip = new ToolTip();
        DataGridView dgvPRORDER;
        TextBox txtRefNo, txtSNo, txtCode, txtIDesc, txtUOM, txtRate, txtAmt, txtPAmount, txtTQty, txtTTax, txtCESS;
        NumericUpDown numericUpDown1;
        ComboBox cmbPOS, cmbTax;

        public PurchaseOrder()
        {
            // CreateConnection runs first because the next line reads dlac.SqlCon for con's
            // connection string.
            dlac.CreateConnection();
            con = new SqlConnection(dlac.SqlCon.ConnectionString);
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            int n = 0;
            Text = "Purchase Order";
            Size = new System.Drawing.Size(1340, 560);
            txtRefNo = FormLayout.Add<TextBox>(this, ref n, "Reference No", 4);
            cmbPOS = FormLayout.Add<ComboBox>(this, ref n, "Location", 4);
            txtSNo = FormLayout.Add<TextBox>(this, ref n, "S.No", 4);
            txtCode = FormLayout.Add<TextBox>(this, ref n, "Item Code", 4);
            txtIDesc = FormLayout.Add<TextBox>(this, ref n, "Description", 4);
            txtUOM = FormLayout.Add<TextBox>(this, ref n, "UOM", 4);
            txtRate = FormLayout.Add<TextBox>(this, ref n, "Rate", 4);
            numericUpDown1 = FormLayout.Add<NumericUpDown>(this, ref n, "Quantity", 4);
            txtAmt = FormLayout.Add<TextBox>(this, ref n, "Amount", 4);
            cmbTax = FormLayout.Add<ComboBox>(this, ref n, "Tax", 4);
            txtPAmount = FormLayout.Add<TextBox>(this, ref n, "Discount %", 4);
            n = 12;
            txtTQty = FormLayout.Add<TextBox>(this, ref n, "Total Qty", 4);
            txtTTax = FormLayout.Add<TextBox>(this, ref n, "Total Tax", 4);
            txtCESS = FormLayout.Add<TextBox>(this, ref n, "Bill Total", 4);
            numericUpDown1.Maximum = 100000;
            numericUpDown1.Value = 1;
            txtSNo.Text = "1";
            dgvPRORDER = FormLayout.Grid(this, "S_No,Item_Code,Item_Description,UOM,Rate,Quantity,Amount,Tax,Remark,Cal_Vat,Cal_Amt,Pur_Cost,Tax_Amt,DiscPer,DiscAmt,NonTax_Amt,VT,VT_Value,ST,ST_Value", 130);
        }

        /// <summary>Works out the line's tax into calamt, subvalue, tax1-3, ctaxamt, caldiscount and nontax.</summary>
        private void StaxStructure()
        {
            LineTax.Calc(amt, vat, vat1, vat2, discount1, stax, Structaxtype, taxon, out calamt, out subvalue, out tax1, out tax2, out tax3, out ctaxamt, out caldiscount, out nontax);
        }
    }
}
