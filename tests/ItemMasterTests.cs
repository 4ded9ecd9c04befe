using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace POS.Tests
{
    /// <summary>Item Master through Login's menu, on POS ITP1 / location ITLOC1 and item codes 87-90.</summary>
    public class ItemMasterTests
    {
        const string Firm = "Main Branch";

        static void Seed()
        {
            foreach (string t in new[] { "APOS_Item_Master", "APOS_PurchaseMaster", "APOS_TempRate" })
                Ui.Exec("delete from " + t + " where Item_Code in ('87','88','89','90')");
            Ui.Exec("delete from APOS_Discount_Master where Code in ('89','90','ITD10','ITD11','ITCAT')");
            Ui.Exec("delete from APOS_SaleInfo where POS_Code='ITP1'");
            Ui.Exec("delete from APOS_LocationAssign where POS_Code='ITP1'");
            Ui.Exec("delete from APOS_DefaultLocation where Location='ITLOC1'");
            Ui.Exec("delete from APOS_Item_Category_Master where Item_Code='ITCAT'");
            Ui.Exec("delete from AUTO_UOM where UOM_Code in ('ITNOS','ITBOX')");
            Ui.Exec("delete from APOS_Tax_Structure where Tax_Structure_Code='ITGST18'");
            Ui.Exec("insert into APOS_SaleInfo(POS_Code,Firm) values('ITP1',@p0)", Firm);
            Ui.Exec("insert into APOS_LocationAssign(Location,POS_Code,Firm) values('ITLOC1','ITP1',@p0)", Firm);
            Ui.Exec("insert into APOS_DefaultLocation(Location,Default_Set,Firm) values('ITLOC1','False',@p0)", Firm);
            Ui.Exec("insert into APOS_Item_Category_Master(Item_Code,Item_Description,Firm) values('ITCAT','IT Category',@p0)", Firm);
            Ui.Exec("insert into AUTO_UOM(UOM_Code,Description) values('ITNOS','Numbers')");
            Ui.Exec("insert into AUTO_UOM(UOM_Code,Description) values('ITBOX','Box')");
            Ui.Exec("insert into APOS_Tax_Structure(S_No,Tax_Structure_Code,Factor,STax,TaxOn,Tax_Serial_No,Tax_Type) values(9101,'ITGST18','18','Exclusive','On Amount','0','T-Taxable')");
            Ui.Exec("insert into APOS_Discount_Master(POS_Code,Discount_Code,Description,Type,Discount_Type,Discount,DiscAmt,Applicable_On,Code,Firm) values('ITP1','ITD10','IT ten','Item','P','10','0','Item','ITD10',@p0)", Firm);
            Ui.Exec("insert into APOS_Discount_Master(POS_Code,Discount_Code,Description,Type,Discount_Type,Discount,DiscAmt,Applicable_On,Code,Firm) values('ITP1','ITD11','IT category','Category','P','10','0','Category','ITD11',@p0)", Firm);
        }

        static ItemMaster Open()
        {
            Seed();
            Ui.Answer = DialogResult.Yes; // OK on the OK/Cancel boxes (Ui's default answer OK names no button of them)
            return Ui.Open<ItemMaster>(Ui.Start(), "Item Master");
        }

        /// <summary>Fills a valid item: code, description, group, category, UOM, taxes, rate 60, MRP 100, LP cost 50.</summary>
        static void Fill(ItemMaster f, string code, string desc)
        {
            Ui.Get<ComboBox>(f, "cmbPOS").Text = "ITP1";
            Ui.Get<TextBox>(f, "txtICode").Text = code;
            Ui.Get<TextBox>(f, "txtDescription").Text = desc;
            Ui.Get<ComboBox>(f, "cmbIGroup").Text = "ITGRP";
            Ui.Get<ComboBox>(f, "cmbICategory").Text = "ITCAT";
            Ui.Get<ComboBox>(f, "cmbUOM").Text = "ITNOS";
            Ui.Get<ComboBox>(f, "cmbSTCODE").Text = "ITGST18";
            Ui.Get<ComboBox>(f, "cmbPurcTax").Text = "ITGST18";
            Ui.Get<TextBox>(f, "txtRate").Text = "60";
            Ui.Get<TextBox>(f, "txtMRP").Text = "100";
            Ui.Get<TextBox>(f, "txtLPCost").Text = "50";
        }

        static void Save(ItemMaster f) { Ui.Call(f, "btnSave_Click", null, System.EventArgs.Empty); }

        static string Tip(ItemMaster f)
        {
            var window = typeof(ToolTip).GetField("tooltip_window", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Ui.Get<ToolTip>(f, "tooltip"));
            return ((Control)window).Text;
        }

        [Fact]
        public void OpenFillsListsAndOffersNextCode()
        {
            Ui.Run(() =>
            {
                ItemMaster f = Open();
                Assert.Contains("ITP1", Ui.Get<ComboBox>(f, "cmbPOS").Items.Cast<string>());
                Assert.Contains("ITCAT", Ui.Get<ComboBox>(f, "cmbICategory").Items.Cast<string>());
                Assert.Contains("ITNOS", Ui.Get<ComboBox>(f, "cmbUOM").Items.Cast<string>());
                Assert.Contains("ITGST18", Ui.Get<ComboBox>(f, "cmbSTCODE").Items.Cast<string>());
                Assert.Contains("ITLOC1", Ui.Get<DataGridView>(f, "dgvPOSACTIVE").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
                string next = (System.Convert.ToInt32(Ui.Query("select Curr_No from APOS_Series where Transaction_Description='Item' and Firm=@p0", Firm).Rows[0][0]) + 1).ToString();
                Assert.Equal(next, Ui.Get<TextBox>(f, "txtICode").Text);
            });
        }

        [Fact]
        public void SaveChecksItsFieldsInOrderAndWritesNothing()
        {
            Ui.Run(() =>
            {
                ItemMaster f = Open();
                typeof(ItemMaster).GetField("hsnmandatory", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(f, "True");
                typeof(ItemMaster).GetField("hsnlencmp", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(f, "Y");
                Fill(f, "", "");
                var code = Ui.Get<TextBox>(f, "txtICode");
                var alt = Ui.Get<CheckBox>(f, "chkAltUnit");
                var steps = new (System.Action change, string message)[]
                {
                    (() => { }, "Please Enter Item Code"),
                    (() => code.Text = "99999", "You can't enter Item Code bigger than Current Code"),
                    (() => code.Text = "87", "Please Enter Description"),
                    (() => { Ui.Get<TextBox>(f, "txtDescription").Text = "IT Brush"; Ui.Get<ComboBox>(f, "cmbIGroup").Text = ""; }, "Please Select Item Group"),
                    (() => { Ui.Get<ComboBox>(f, "cmbIGroup").Text = "ITGRP"; Ui.Get<ComboBox>(f, "cmbICategory").Text = ""; }, "Please Select Item Category"),
                    (() => { Ui.Get<ComboBox>(f, "cmbICategory").Text = "ITCAT"; Ui.Get<ComboBox>(f, "cmbUOM").Text = ""; }, "Please Select Unit of Measurement"),
                    (() => { Ui.Get<ComboBox>(f, "cmbUOM").Text = "ITNOS"; alt.Checked = true; }, "Please Select Alternate Unit of Measurement"),
                    (() => { Ui.Get<ComboBox>(f, "cmbAlterUOM").Text = "ITNOS"; Ui.Get<TextBox>(f, "txtConversion").Text = ""; }, "Conversion unit shouldn't empty"),
                    (() => Ui.Get<TextBox>(f, "txtConversion").Text = "0", "Conversion unit shouldn't less than or equal to zero"),
                    (() => Ui.Get<TextBox>(f, "txtConversion").Text = "10", "Both unit can't be same"),
                    (() => alt.Checked = false, "HSN Shouldn't Empty"),
                    (() => Ui.Get<TextBox>(f, "txtHSN").Text = "123", "Enter 8 digit HSN No."),
                    (() => { Ui.Get<TextBox>(f, "txtHSN").Text = "12345678"; Ui.Get<TextBox>(f, "txtMRP").Text = "55"; }, "Item Rate should not be above than MRP"),
                    (() => { Ui.Get<TextBox>(f, "txtMRP").Text = "100"; Ui.Get<TextBox>(f, "txtLPCost").Text = "70"; }, "Item Rate should not be less than purchase cost"),
                };
                foreach (var step in steps)
                {
                    step.change();
                    Ui.Messages.Clear();
                    Save(f);
                    Assert.Equal(step.message, Ui.Messages.Count > 0 ? Ui.Messages.Last() : Tip(f));
                }
                Assert.Equal(0, Ui.Query("select * from APOS_Item_Master where Item_Code='87'").Rows.Count);
            });
        }

        [Fact]
        public void NewCodeIsRefusedWithoutLicence()
        {
            Ui.Run(() =>
            {
                ItemMaster f = Open();
                Fill(f, "88", "IT Comb");
                Save(f);
                Assert.Equal("You can't create more than  Item...For further please contact to administrator...http://www.vendor.example...", Ui.Messages.Last());
                Assert.Equal(0, Ui.Query("select * from APOS_Item_Master where Item_Code='88'").Rows.Count);
                Assert.Equal(0, Ui.Query("select * from APOS_PurchaseMaster where Item_Code='88'").Rows.Count);
            });
        }

        [Fact]
        public void ItemOfThePosAtAnotherLocationIsInsertedWithPurchaseRateAndDiscountRows()
        {
            Ui.Run(() =>
            {
                ItemMaster f = Open();
                Ui.Exec("insert into APOS_Item_Master(Item_Code,Description,BarCode,POS_Code,Location,Firm) values('89','IT Soap','89','ITP1','ITLOC0',@p0)", Firm);
                Fill(f, "89", "IT Soap");
                Ui.Get<ComboBox>(f, "cmbDisc").SelectedItem = "ITD10";
                Ui.Get<TextBox>(f, "txtDisc").Text = "5";
                Save(f);
                Assert.Equal("ITEM SAVED SUCCESSFULLY. DO YOU WANT TO SAVE FOR ANOTHER POS ...PRESS CANCEL", Ui.Messages.Last());
                Assert.Equal(60m, Convert.ToDecimal(Ui.Query("select Rate from APOS_Item_Master where Item_Code='89' and POS_Code='ITP1' and Location='ITLOC1' and Firm=@p0", Firm).Rows[0][0]));
                Assert.Equal("IT Soap", Ui.Query("select Item_Description from APOS_PurchaseMaster where Item_Code='89' and Location='ITLOC1' and Firm=@p0", Firm).Rows[0][0]);
                Assert.Equal(60m, Convert.ToDecimal(Ui.Query("select Rate_F from APOS_TempRate where Item_Code='89' and POS_Code='ITP1' and Location='ITLOC1' and Firm=@p0", Firm).Rows[0][0]));
                var disc = Ui.Query("select Discount_Code,Discount,Applicable_On from APOS_Discount_Master where Code='89' and Firm=@p0", Firm).Rows[0];
                Assert.Equal(new object[] { "ITD10", "5", "Item" }, disc.ItemArray);
            });
        }

        [Fact]
        public void ExistingItemTypedInIsUpdated()
        {
            Ui.Run(() =>
            {
                ItemMaster f = Open();
                Ui.Exec("insert into APOS_Item_Master(Item_Code,Description,BarCode,Rate,QOH,POS_Code,Location,Firm) values('90','IT Oil','90','40','7','ITP1','ITLOC1',@p0)", Firm);
                Ui.Exec("insert into APOS_PurchaseMaster(Item_Code,Item_Description,MRP,QOH,Location,Firm) values('90','IT Oil','70','7','ITLOC1',@p0)", Firm);
                Ui.Exec("insert into APOS_TempRate(Item_Code,Item_Description,MRP,Rate_F,QOH,POS_Code,Location,Firm) values('90','IT Oil','70','40','7','ITP1','ITLOC1',@p0)", Firm);
                Ui.Exec("insert into APOS_Item_Master(Item_Code,Description,BarCode,POS_Code,Location,Firm) values('89','IT Soap','89','ITP1','ITLOC1',@p0)", Firm);
                // another item's description is refused and nothing is written
                Fill(f, "90", "IT Soap");
                Save(f);
                Assert.Equal(new[] { "Item Code Already Exist.Do you want to Update", "Item Description already Exist" }, Ui.Messages);
                Assert.Equal(40m, Convert.ToDecimal(Ui.Query("select Rate_F from APOS_TempRate where Item_Code='90' and Firm=@p0", Firm).Rows[0][0]));
                Ui.Messages.Clear();
                Fill(f, "90", "IT Oil");
                Ui.Get<ComboBox>(f, "cmbDisc").SelectedItem = "ITD11";
                Ui.Get<TextBox>(f, "txtDisc").Text = "5";
                Save(f);
                Assert.Equal("Item Code Already Exist.Do you want to Update", Ui.Messages.First());
                Assert.Equal(new[] { 60m, 7m }, Ui.Query("select Rate,QOH from APOS_Item_Master where Item_Code='90' and Firm=@p0", Firm).Rows[0].ItemArray.Select(Convert.ToDecimal));
                Assert.Equal(new[] { 100m, 7m }, Ui.Query("select MRP,QOH from APOS_PurchaseMaster where Item_Code='90' and Firm=@p0", Firm).Rows[0].ItemArray.Select(Convert.ToDecimal));
                Assert.Equal(new[] { 60m, 100m }, Ui.Query("select Rate_F,MRP from APOS_TempRate where Item_Code='90' and Firm=@p0", Firm).Rows[0].ItemArray.Select(Convert.ToDecimal));
                // a category discount is kept under the category's code
                Assert.Equal("5", Ui.Query("select Discount from APOS_Discount_Master where Code='ITCAT' and Applicable_On='Category' and Firm=@p0", Firm).Rows[0][0]);
                Assert.Equal(0, Ui.Query("select * from APOS_Discount_Master where Code='90'").Rows.Count);
            });
        }
    }
}
