using System.Drawing;
using System.Windows.Forms;

namespace POS
{
    /// <summary>
    /// Plain layout for the designer code of ItemMaster, PurchaseOrder and Wastage: each control gets
    /// a caption and the next place in columns of rows.
    /// </summary>
    static class FormLayout
    {
        public static T Add<T>(Form f, ref int n, string caption, int rows = 18) where T : Control, new()
        {
            int x = 10 + n / rows * 330, y = 10 + n % rows * 28;
            n++;
            f.Controls.Add(new Label { Text = caption, Location = new Point(x, y + 3), Width = 120 });
            T c = new T { Location = new Point(x + 125, y), Width = 180 };
            f.Controls.Add(c);
            return c;
        }

        /// <summary>A line grid with one column per comma-separated name (also its DataPropertyName).</summary>
        public static DataGridView Grid(Form f, string columns, int top)
        {
            var g = new DataGridView { Location = new Point(10, top), Size = new Size(1000, 250), AllowUserToAddRows = false };
            foreach (string c in columns.Split(','))
                g.Columns.Add(new DataGridViewTextBoxColumn { Name = c, HeaderText = c, DataPropertyName = c });
            f.Controls.Add(g);
            return g;
        }
    }

    /// <summary>
    /// The line tax of PurchaseOrder and Wastage (their StaxStructure). amt is the line amount, vat
    /// the combined factor in percent (base + own for "On Tax" structures), disc the discount in
    /// percent. An "Inclusive" amount holds its tax: calamt is the amount without tax. The discount is
    /// taken off calamt (caldiscount), tax is worked on what is left (subvalue): tax1 in all, split
    /// into tax2 (base factor vat1) and tax3 (own factor vat2) for "On Tax". A non-taxable line has
    /// no tax, and its value goes to nontax instead of ctaxamt (the taxed line's value with tax).
    /// </summary>
    static class LineTax
    {
        public static void Calc(double amt, double vat, double vat1, double vat2, double disc, string stax, string taxtype, string taxon,
            out double calamt, out double subvalue, out double tax1, out double tax2, out double tax3, out double ctaxamt, out double caldiscount, out double nontax)
        {
            bool nt = taxtype == "N-NonTaxable";
            calamt = stax == "Inclusive" && !nt ? amt * 100 / (100 + vat) : amt;
            caldiscount = calamt * disc / 100;
            subvalue = calamt - caldiscount;
            tax1 = nt ? 0 : subvalue * vat / 100;
            tax2 = !nt && taxon == "On Tax" ? subvalue * vat1 / 100 : 0;
            tax3 = !nt && taxon == "On Tax" ? tax1 - tax2 : 0;
            ctaxamt = nt ? 0 : subvalue + tax1;
            nontax = nt ? subvalue : 0;
        }
    }
}
