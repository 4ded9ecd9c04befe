namespace POS.Report {
    
    // The typed members that the two generated files of ReportBillSet reference: the column fields, the row class,
    // its change-event class and delegate, and the table's row events.
    public partial class ReportBillSet {
        
        public delegate void DataTable1RowChangeEventHandler(object sender, DataTable1RowChangeEvent e);
        
        public partial class DataTable1DataTable {
            private global::System.Data.DataColumn columnBill_No, columnDate, columnPOS_Code, columnItem_Code,
                columnItem_Description, columnQuantity, columnRate, columnNetAmount, columnSale_Person,
                columnDiscount, columnCompany_Name, columnCompany_Code, columnBill_Header, columnSubTotal, columnVAT,
                columnBill_Footer, columnCust_Name, columnAddress, columnMobile_No, columnDiscount_Percentage,
                columnExpr1, columnVAT_Percentage, columnExpr2, columnTaxable_Amt, columnAmount, columnSett_Mode,
                columnSett_BillAmt, columnUOM, columnExpr3, columnBilling_Time, columnExpr4, columnTax_Code,
                columnExpr5, columnItem_Rate, columnOther_Info, columnBackground_Image, columnExpr6,
                columnNonTax_Amt, columnFirm, columnSession, columnVT, columnVT_Value, columnST, columnST_Value,
                columnRound_Value, columnCust_Code, columnCust_Identifier, columnCust_MobileNo, columnCust_Address,
                columnCust_City, columnCust_State, columnCust_Country, columnCust_Locality, columnCust_TINNo,
                columnCashier, columnMRP, columnSpecial_Discount, columnSpecial_DiscAmt, columnPointAmt_Discount,
                columnCommPer, columnCommAmt, columnBarCodeBill, columnCash, columnCredit_Card, columnCust_Credit,
                columnCheque, columnCheque_No, columnTransfer_Amt, columnPaytm, columnGPAY, columnPHONEPE, columnUPI,
                columnACR, columnPoint, columnPrintImage, columnBSPLPCKG, columnBOJPackageNo, columnBOJPackageSsn,
                columnSPLPCKG, columnOJPackageNo, columnOJPackageSsn, columnPrintPaymentQR, columnEmployee_Id,
                columnEmployee_Name, columnEmpMobileNo, columnHSN, columnType, columnSalePerson, columnSPCommPer,
                columnSPCommAmt, columnTRDDISCPER, columnTRDDISCAMT, columnODPER, columnODDISC, columnPDISCPER,
                columnPDISCAMT, columnPNTPER, columnPNTDISC, columnCOUDISCPER, columnCOUDISCAMT, columnTender_Amt,
                columnBal_Amt, columnCNBNo, columnCNAmt, columnRBillNo, columnCouCode, columnCouAmt,
                columnPoint_Discount, columnPoint_Type, columnBJORemark, columnBillModify_Time, columnBillModify_Date;
            
            public event DataTable1RowChangeEventHandler DataTable1RowChanging;
            public event DataTable1RowChangeEventHandler DataTable1RowChanged;
            public event DataTable1RowChangeEventHandler DataTable1RowDeleting;
            public event DataTable1RowChangeEventHandler DataTable1RowDeleted;
        }
        
        public partial class DataTable1Row : global::System.Data.DataRow {
            internal DataTable1Row(global::System.Data.DataRowBuilder rb) : base(rb) {
            }
        }
        
        public class DataTable1RowChangeEvent : global::System.EventArgs {
            public DataTable1RowChangeEvent(DataTable1Row row, global::System.Data.DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }
            
            public DataTable1Row Row { get; }
            
            public global::System.Data.DataRowAction Action { get; }
        }
    }
}
