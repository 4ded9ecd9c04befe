-- The program's database, as T-SQL for SQL Server: the tables, stored procedures and settings rows
-- that its screens use. The SQL Server stand-in (stubs/SqlServer) runs this script on a new database.
-- Each screen's part stands under its own heading.

-- ==== reports ====
-- Report forms (src/Report): the tables their queries read; text columns unless a query compares dates.
CREATE TABLE PCS_INFO (
    Office_PhoneNo nvarchar(200), CPrintText nvarchar(200), User_Level nvarchar(200)
);
CREATE TABLE IXRORIO_INFO (
    Office_PhoneNo nvarchar(200), CPrintText nvarchar(200), User_Level nvarchar(200)
);
CREATE TABLE APOS_ARAttributes (
    POS_Code nvarchar(200), FIRM nvarchar(200), Attributes nvarchar(200), Active bit
);
CREATE TABLE APOS_AllHeader (
    POS_Code nvarchar(200), FIRM nvarchar(200), Report_Header nvarchar(200)
);
CREATE TABLE APOS_SaleInfo (
    POS_Code nvarchar(200), Firm nvarchar(200), Bill_Text nvarchar(200), Bill_SubText nvarchar(200),
    Bill_Header nvarchar(200), Bill_Footer nvarchar(200), PrintImage nvarchar(200), Background_Image nvarchar(200)
);
CREATE TABLE APOS_LocationAssign (
    Location nvarchar(200), POS_Code nvarchar(200), Firm nvarchar(200)
);
CREATE TABLE AUTO_BILLTITLE (
    Title nvarchar(200)
);
CREATE TABLE AUTO_Firm (
    Company_Name nvarchar(200), Address nvarchar(200), Address1 nvarchar(200), TIN_No nvarchar(200),
    CST_No nvarchar(200), Office_PhoneNo nvarchar(200), City nvarchar(200), State nvarchar(200),
    Country nvarchar(200), PinCode nvarchar(200), Email nvarchar(200), CS_Name nvarchar(200)
);
CREATE TABLE APOS_Customer (
    Cust_Code nvarchar(200), Title nvarchar(200), Cust_Name nvarchar(200), Cust_Address nvarchar(200),
    Cust_City nvarchar(200), Cust_Locality nvarchar(200), Cust_State nvarchar(200), Cust_StateCode nvarchar(200),
    Cust_PhoneNo nvarchar(200), Cust_MobileNo nvarchar(200)
);
CREATE TABLE APOS_BillPrint (
    Bill_No nvarchar(200), POS_Code nvarchar(200), Session nvarchar(200), Firm nvarchar(200),
    Sett_Type nvarchar(200), Date datetime, Cust_Code nvarchar(200), MobileNo nvarchar(200), Amount nvarchar(200),
    Paid_Amt nvarchar(200), Bal_Amt nvarchar(200), Bill_Status nvarchar(200), Sett_Mode nvarchar(200),
    DiscCoupon nvarchar(200), DiscCouponCode nvarchar(200), Special_DiscAmt nvarchar(200),
    Round_Value nvarchar(200), OD nvarchar(200), EndDate datetime, SPLPCKG nvarchar(200), PackageAmt nvarchar(200),
    PackageExpiry datetime, PckServiceAmt nvarchar(200), PckCompSerAmt nvarchar(200), PckBalSerAmt nvarchar(200),
    Cash nvarchar(200), Cheque nvarchar(200), Credit_Card nvarchar(200), Transfer_Amt nvarchar(200),
    Paytm nvarchar(200), GPAY nvarchar(200), PHONEPE nvarchar(200), UPI nvarchar(200), Cust_Credit nvarchar(200)
);
CREATE TABLE APOS_Billing (
    Bill_No nvarchar(200), POS_Code nvarchar(200), Session nvarchar(200), Firm nvarchar(200), Date datetime,
    Bill_Status nvarchar(200), Item_Description nvarchar(200), Item_Rate nvarchar(200), Quantity nvarchar(200),
    Type nvarchar(200), BookingDate datetime, Staff nvarchar(200), ServiceStatus nvarchar(200),
    FromTime nvarchar(200), ToTime nvarchar(200), SubTotal nvarchar(200), Taxable_Amt nvarchar(200),
    NonTax_Amt nvarchar(200), Discount nvarchar(200), VAT_Percentage nvarchar(200), VAT nvarchar(200),
    Tax_Code nvarchar(200), ST nvarchar(200), ST_Value nvarchar(200), VT nvarchar(200), VT_Value nvarchar(200),
    ServiceType nvarchar(200), ODPER nvarchar(200), ODDISC nvarchar(200), PNTPER nvarchar(200),
    PNTDISC nvarchar(200), BOJPackageNo nvarchar(200), BOJPackageSsn nvarchar(200)
);
CREATE TABLE APOS_DayBook_Management (
    POS_Code nvarchar(200), Session nvarchar(200), Firm nvarchar(200), Narration nvarchar(200), Date datetime,
    Amount nvarchar(200), Reference_No nvarchar(200), Settlement_Mode nvarchar(200)
);
CREATE TABLE AUTO_SPECIALPACKAGE (
    PACKAGENO nvarchar(200), Cust_Code nvarchar(200), POS_Code nvarchar(200), SESSION nvarchar(200),
    FIRM nvarchar(200), SPACT nvarchar(200), PACKAGEAMT nvarchar(200), PAID_AMT nvarchar(200),
    BALANCE_AMT nvarchar(200), SERVICEAMT nvarchar(200), PCKBOOKINGDATE datetime, PCKEXPIRY datetime
);
CREATE TABLE AUTO_Service (
    Service nvarchar(200), ServiceGroup nvarchar(200), ServiceCategory nvarchar(200)
);
CREATE TABLE AUTO_EMPINCENTIVE (
    OJNo nvarchar(200), POS_Code nvarchar(200), DPOS nvarchar(200), Session nvarchar(200), Firm nvarchar(200),
    Date datetime, OJStatus nvarchar(200), Service nvarchar(200), NoService nvarchar(200), Sale_Amt nvarchar(200),
    Discount_Amt nvarchar(200), NTAMT nvarchar(200), Incentive nvarchar(200), Staff nvarchar(200),
    Employee_Id nvarchar(200), BookingDate datetime, ServiceType nvarchar(200), Type nvarchar(200)
);
CREATE TABLE APOS_PurchaseMaster (
    Item_Code nvarchar(200), Location nvarchar(200), Firm nvarchar(200), Item_Description nvarchar(200),
    Item_Group nvarchar(200), HSN nvarchar(200)
);
CREATE TABLE APOS_PurchaseEntry (
    Item_Code nvarchar(200), Location nvarchar(200), Firm nvarchar(200), Session nvarchar(200), Date datetime,
    PESTATUS nvarchar(200), Quantity nvarchar(200), Amount nvarchar(200)
);
CREATE TABLE AUTO_OJUSEPRODUCT (
    Bill_No nvarchar(200), POS_Code nvarchar(200), DPOS nvarchar(200), Session nvarchar(200), Firm nvarchar(200),
    Date datetime, Bill_Status nvarchar(200), ITYPE nvarchar(200), Cust_Code nvarchar(200), Item_Code nvarchar(200),
    Item_Description nvarchar(200), Item_Rate nvarchar(200), Rate nvarchar(200), MRP nvarchar(200),
    Quantity nvarchar(200), SUOM nvarchar(200), MUOM nvarchar(200), UC nvarchar(200), UnitType nvarchar(200),
    NetAmount nvarchar(200), SubTotal nvarchar(200), Discount_Percentage nvarchar(200), Discount nvarchar(200),
    VAT_Percentage nvarchar(200), VAT nvarchar(200), Taxable_Amt nvarchar(200), NonTax_Amt nvarchar(200),
    Tax_Code nvarchar(200), ST nvarchar(200), ST_Value nvarchar(200), VT nvarchar(200), VT_Value nvarchar(200)
);
CREATE TABLE AUTO_Employee (
    Employee_Id nvarchar(200), Employee_Name nvarchar(200), Status nvarchar(200)
);
CREATE TABLE AUTO_EMPSS (
    SalEmp_Id nvarchar(200), Sal_MonthDigit nvarchar(200), Sal_Year nvarchar(200), Sal_Date datetime,
    SalEmp_Desg nvarchar(200), SalEmp_BS nvarchar(200), SalEmp_DA nvarchar(200), SalEmp_HRA nvarchar(200),
    SalEmp_CA nvarchar(200), SalEmp_MA nvarchar(200), SalEmp_SA nvarchar(200), SalEmp_ProTax nvarchar(200),
    SalEmp_TDS nvarchar(200), SalEmp_EPF nvarchar(200), SalEmp_ESI nvarchar(200), SalEmp_Loan nvarchar(200),
    SalEmp_GEarning nvarchar(200), SalEmp_GDeduction nvarchar(200), SalEmp_NetInHand nvarchar(200),
    SalEmp_ChequeNo nvarchar(200), SalEmp_BankName nvarchar(200)
);
CREATE TABLE APOS_Transfer_Issue (
    Reference_No nvarchar(200), Location nvarchar(200), Firm nvarchar(200), Session nvarchar(200), Date datetime,
    TISTATUS nvarchar(200), Turn_UOM nvarchar(200), Item_Code nvarchar(200), Item_Description nvarchar(200),
    UOM nvarchar(200), Rate nvarchar(200), Quantity nvarchar(200), Tax_Code nvarchar(200), Amount nvarchar(200),
    Cal_Vat nvarchar(200), Cal_Amt nvarchar(200), Item_Remark nvarchar(200), Pur_Cost nvarchar(200),
    Tax_Amt nvarchar(200), NonTax_Amt nvarchar(200), DiscPer nvarchar(200), DiscAmt nvarchar(200), VT nvarchar(200),
    VT_Value nvarchar(200), ST nvarchar(200), ST_Value nvarchar(200), CessPer nvarchar(200), CessAmt nvarchar(200),
    MRP nvarchar(200), ExpiryDate datetime, ProExpire nvarchar(200), RoundValue nvarchar(200)
);

GO

-- ==== lookup ====

GO

-- ==== customer ====

GO

-- ==== items ====

GO

-- ==== gst ====

GO

-- ==== messages ====

GO
