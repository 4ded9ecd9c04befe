namespace POS.Report
{
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ReportBillSet : global::System.Data.DataSet {
    
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class DataTable1DataTable : global::System.Data.TypedTableBase<DataTable1Row> {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            internal void InitVars() {
                this.columnBill_No = base.Columns["Bill_No"];
                this.columnDate = base.Columns["Date"];
                this.columnPOS_Code = base.Columns["POS_Code"];
                this.columnItem_Code = base.Columns["Item_Code"];
                this.columnItem_Description = base.Columns["Item_Description"];
                this.columnQuantity = base.Columns["Quantity"];
                this.columnRate = base.Columns["Rate"];
                this.columnNetAmount = base.Columns["NetAmount"];
                this.columnSale_Person = base.Columns["Sale_Person"];
                this.columnDiscount = base.Columns["Discount"];
                this.columnCompany_Name = base.Columns["Company_Name"];
                this.columnCompany_Code = base.Columns["Company_Code"];
                this.columnBill_Header = base.Columns["Bill_Header"];
                this.columnSubTotal = base.Columns["SubTotal"];
                this.columnVAT = base.Columns["VAT"];
                this.columnBill_Footer = base.Columns["Bill_Footer"];
                this.columnCust_Name = base.Columns["Cust_Name"];
                this.columnAddress = base.Columns["Address"];
                this.columnMobile_No = base.Columns["Mobile_No"];
                this.columnDiscount_Percentage = base.Columns["Discount_Percentage"];
                this.columnExpr1 = base.Columns["Expr1"];
                this.columnVAT_Percentage = base.Columns["VAT_Percentage"];
                this.columnExpr2 = base.Columns["Expr2"];
                this.columnTaxable_Amt = base.Columns["Taxable_Amt"];
                this.columnAmount = base.Columns["Amount"];
                this.columnSett_Mode = base.Columns["Sett_Mode"];
                this.columnSett_BillAmt = base.Columns["Sett_BillAmt"];
                this.columnUOM = base.Columns["UOM"];
                this.columnExpr3 = base.Columns["Expr3"];
                this.columnBilling_Time = base.Columns["Billing_Time"];
                this.columnExpr4 = base.Columns["Expr4"];
                this.columnTax_Code = base.Columns["Tax_Code"];
                this.columnExpr5 = base.Columns["Expr5"];
                this.columnItem_Rate = base.Columns["Item_Rate"];
                this.columnOther_Info = base.Columns["Other_Info"];
                this.columnBackground_Image = base.Columns["Background_Image"];
                this.columnExpr6 = base.Columns["Expr6"];
                this.columnNonTax_Amt = base.Columns["NonTax_Amt"];
                this.columnFirm = base.Columns["Firm"];
                this.columnSession = base.Columns["Session"];
                this.columnVT = base.Columns["VT"];
                this.columnVT_Value = base.Columns["VT_Value"];
                this.columnST = base.Columns["ST"];
                this.columnST_Value = base.Columns["ST_Value"];
                this.columnRound_Value = base.Columns["Round_Value"];
                this.columnCust_Code = base.Columns["Cust_Code"];
                this.columnCust_Identifier = base.Columns["Cust_Identifier"];
                this.columnCust_MobileNo = base.Columns["Cust_MobileNo"];
                this.columnCust_Address = base.Columns["Cust_Address"];
                this.columnCust_City = base.Columns["Cust_City"];
                this.columnCust_State = base.Columns["Cust_State"];
                this.columnCust_Country = base.Columns["Cust_Country"];
                this.columnCust_Locality = base.Columns["Cust_Locality"];
                this.columnCust_TINNo = base.Columns["Cust_TINNo"];
                this.columnCashier = base.Columns["Cashier"];
                this.columnMRP = base.Columns["MRP"];
                this.columnSpecial_Discount = base.Columns["Special_Discount"];
                this.columnSpecial_DiscAmt = base.Columns["Special_DiscAmt"];
                this.columnPointAmt_Discount = base.Columns["PointAmt_Discount"];
                this.columnCommPer = base.Columns["CommPer"];
                this.columnCommAmt = base.Columns["CommAmt"];
                this.columnBarCodeBill = base.Columns["BarCodeBill"];
                this.columnCash = base.Columns["Cash"];
                this.columnCredit_Card = base.Columns["Credit_Card"];
                this.columnCust_Credit = base.Columns["Cust_Credit"];
                this.columnCheque = base.Columns["Cheque"];
                this.columnCheque_No = base.Columns["Cheque_No"];
                this.columnTransfer_Amt = base.Columns["Transfer_Amt"];
                this.columnPaytm = base.Columns["Paytm"];
                this.columnGPAY = base.Columns["GPAY"];
                this.columnPHONEPE = base.Columns["PHONEPE"];
                this.columnUPI = base.Columns["UPI"];
                this.columnACR = base.Columns["ACR"];
                this.columnPoint = base.Columns["Point"];
                this.columnPrintImage = base.Columns["PrintImage"];
                this.columnBSPLPCKG = base.Columns["BSPLPCKG"];
                this.columnBOJPackageNo = base.Columns["BOJPackageNo"];
                this.columnBOJPackageSsn = base.Columns["BOJPackageSsn"];
                this.columnSPLPCKG = base.Columns["SPLPCKG"];
                this.columnOJPackageNo = base.Columns["OJPackageNo"];
                this.columnOJPackageSsn = base.Columns["OJPackageSsn"];
                this.columnPrintPaymentQR = base.Columns["PrintPaymentQR"];
                this.columnEmployee_Id = base.Columns["Employee_Id"];
                this.columnEmployee_Name = base.Columns["Employee_Name"];
                this.columnEmpMobileNo = base.Columns["EmpMobileNo"];
                this.columnHSN = base.Columns["HSN"];
                this.columnType = base.Columns["Type"];
                this.columnSalePerson = base.Columns["SalePerson"];
                this.columnSPCommPer = base.Columns["SPCommPer"];
                this.columnSPCommAmt = base.Columns["SPCommAmt"];
                this.columnTRDDISCPER = base.Columns["TRDDISCPER"];
                this.columnTRDDISCAMT = base.Columns["TRDDISCAMT"];
                this.columnODPER = base.Columns["ODPER"];
                this.columnODDISC = base.Columns["ODDISC"];
                this.columnPDISCPER = base.Columns["PDISCPER"];
                this.columnPDISCAMT = base.Columns["PDISCAMT"];
                this.columnPNTPER = base.Columns["PNTPER"];
                this.columnPNTDISC = base.Columns["PNTDISC"];
                this.columnCOUDISCPER = base.Columns["COUDISCPER"];
                this.columnCOUDISCAMT = base.Columns["COUDISCAMT"];
                this.columnTender_Amt = base.Columns["Tender_Amt"];
                this.columnBal_Amt = base.Columns["Bal_Amt"];
                this.columnCNBNo = base.Columns["CNBNo"];
                this.columnCNAmt = base.Columns["CNAmt"];
                this.columnRBillNo = base.Columns["RBillNo"];
                this.columnCouCode = base.Columns["CouCode"];
                this.columnCouAmt = base.Columns["CouAmt"];
                this.columnPoint_Discount = base.Columns["Point_Discount"];
                this.columnPoint_Type = base.Columns["Point_Type"];
                this.columnBJORemark = base.Columns["BJORemark"];
                this.columnBillModify_Time = base.Columns["BillModify_Time"];
                this.columnBillModify_Date = base.Columns["BillModify_Date"];
            }
        }
    }
}
