using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace POS.Tests
{
    /// <summary>
    /// PurchaseOrder and Wastage through Login's menu: PassEntry called as the screens that enter
    /// items would call it, on tax structures ITPGST18 (18% exclusive) and ITSGST18 (9% "On Tax" a 9%
    /// inclusive base), and ITOGST5 (5% "On Tax" with no base).
    /// </summary>
    public class LineEntryTests
    {
        static void Seed()
        {
            Ui.Exec("delete from APOS_Tax_Structure where Tax_Structure_Code in ('ITPGST18','ITSGST18','ITCGST9','ITOGST5')");
            Ui.Exec("insert into APOS_Tax_Structure(S_No,Tax_Structure_Code,Factor,STax,TaxOn,Tax_Serial_No,Tax_Type) values(9201,'ITPGST18','18','Exclusive','On Amount','0','T-Taxable')");
            Ui.Exec("insert into APOS_Tax_Structure(S_No,Tax_Structure_Code,Factor,STax,TaxOn,Tax_Serial_No,Tax_Type) values(9202,'ITCGST9','9','Inclusive','On Amount','0','T-Taxable')");
            Ui.Exec("insert into APOS_Tax_Structure(S_No,Tax_Structure_Code,Factor,STax,TaxOn,Tax_Serial_No,Tax_Type,TaxOnDiscount) values(9203,'ITSGST18','9','Inclusive','On Tax','9202','T-Taxable','N')");
            Ui.Exec("insert into APOS_Tax_Structure(S_No,Tax_Structure_Code,Factor,STax,TaxOn,Tax_Serial_No,Tax_Type) values(9204,'ITOGST5','5','Exclusive','On Tax','0','T-Taxable')");
        }

        static string[] Line(DataGridView g, params int[] cols) { return LineAt(g, 0, cols); }

        static string[] LineAt(DataGridView g, int row, params int[] cols)
        {
            return cols.Select(c => System.Convert.ToString(g.Rows[row].Cells[c].Value)).ToArray();
        }

        [Fact]
        public void PurchaseOrderAddsTaxedLineThenReplacesIt()
        {
            Ui.Run(() =>
            {
                Seed();
                var f = Ui.Open<PurchaseOrder>(Ui.Start(), "Purchase Order");
                Ui.Get<ComboBox>(f, "cmbPOS").Text = "ITP1";
                Ui.Get<TextBox>(f, "txtRefNo").Text = "ITPO1";
                var g = Ui.Get<DataGridView>(f, "dgvPRORDER");
                f.PassEntry("2", "100", "IT Pen", "IT1", "200", "NOS", "ITPGST18");
                Assert.Equal(new[] { "1", "IT1", "100", "2", "200.00", "36.00", "200.00", "236.00", "0", "NT" }, Line(g, 0, 1, 4, 5, 6, 9, 10, 12, 15, 16));
                Assert.Equal(new[] { "2.00", "36.00", "236.00", "2" }, new[] { "txtTQty", "txtTTax", "txtCESS", "txtSNo" }.Select(b => Ui.Get<TextBox>(f, b).Text));
                f.PassEntry("3", "100", "IT Pen", "IT1", "300", "NOS", "ITPGST18");
                Assert.Equal(1, g.Rows.Count);
                Assert.Equal(new[] { "1", "3", "300.00", "54.00", "354.00" }, Line(g, 0, 5, 6, 9, 12));
                Assert.Equal(new[] { "3.00", "54.00", "354.00" }, new[] { "txtTQty", "txtTTax", "txtCESS" }.Select(b => Ui.Get<TextBox>(f, b).Text));
                // after a stacked line, an "On Tax" line with no base keeps no base factor of the one before
                f.PassEntry("2", "118", "IT Jar", "IT2", "236", "NOS", "ITSGST18");
                f.PassEntry("1", "100", "IT Cup", "IT3", "100", "NOS", "ITOGST5");
                Assert.Equal(new[] { "0", "0.00", "5", "5.00" }, LineAt(g, 2, 16, 17, 18, 19));
            });
        }

        [Fact]
        public void WastageAddsStackedInclusiveLineThenReplacesIt()
        {
            Ui.Run(() =>
            {
                Seed();
                var f = Ui.Open<Wastage>(Ui.Start(), "Wastage");
                Ui.Get<ComboBox>(f, "cmbPOS").Text = "ITP1";
                Ui.Get<TextBox>(f, "txtRefNo").Text = "ITW1";
                Ui.Get<TextBox>(f, "txtRemark").Text = "broken";
                var g = Ui.Get<DataGridView>(f, "dgvWASTAGE");
                f.PassEntry("2", "118", "IT Jar", "IT2", "236", "NOS", "ITSGST18");
                Assert.Equal(new[] { "IT2", "100", "2", "200.00", "broken", "36.00", "200.00", "236.00", "9", "18.00", "9", "18.00" }, Line(g, 1, 4, 5, 6, 8, 9, 10, 12, 16, 17, 18, 19));
                Assert.Equal(new[] { "2.00", "36.00", "236.00" }, new[] { "txtTQty", "txtTTax", "txtBTotal" }.Select(b => Ui.Get<TextBox>(f, b).Text));
                f.PassEntry("1", "118", "IT Jar", "IT2", "118", "NOS", "ITSGST18");
                Assert.Equal(1, g.Rows.Count);
                Assert.Equal(new[] { "1", "100.00", "18.00", "9.00" }, Line(g, 5, 6, 9, 17));
                Assert.Equal(new[] { "1.00", "18.00", "118.00" }, new[] { "txtTQty", "txtTTax", "txtBTotal" }.Select(b => Ui.Get<TextBox>(f, b).Text));
                f.PassEntry("1", "100", "IT Cup", "IT3", "100", "NOS", "ITOGST5");
                Assert.Equal(new[] { "0", "0.00", "5", "5.00" }, LineAt(g, 1, 16, 17, 18, 19));
            });
        }
    }
}
