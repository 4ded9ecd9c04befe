-- The program's database, as T-SQL for SQL Server: the tables, stored procedures and settings rows
-- that its screens use. The SQL Server stand-in (stubs/SqlServer) runs this script on a new database.
-- Each screen's part stands under its own heading.

-- ==== reports ====
-- Report forms (src/Report): the tables their queries read; text columns unless a query compares dates.
CREATE TABLE PCS_INFO (
    Office_PhoneNo nvarchar(200), CPrintText nvarchar(200), User_Level nvarchar(200)
);
CREATE TABLE IXRORIO_INFO (
    Office_PhoneNo nvarchar(200),
    CPrintText nvarchar(200),
    User_Level nvarchar(200)
);
CREATE TABLE APOS_ARAttributes (
    POS_Code nvarchar(200), FIRM nvarchar(200), Attributes nvarchar(200), Active bit
);
CREATE TABLE APOS_AllHeader (
    POS_Code nvarchar(200), FIRM nvarchar(200), Report_Header nvarchar(200)
);
CREATE TABLE APOS_SaleInfo (
    POS_Code nvarchar(200),
    Firm nvarchar(200),
    Bill_Text nvarchar(200),
    Bill_SubText nvarchar(200),
    Bill_Header nvarchar(200),
    Bill_Footer nvarchar(200),
    PrintImage image,
    Background_Image varbinary(max),
    Company_Name nvarchar(200),
    Company_Code nvarchar(50),
    Other_Info nvarchar(max),
    Membership_Type varchar(50),
    Membership_Copies varchar(5),
    Membership_Printing varchar(5)
);
CREATE TABLE APOS_LocationAssign (
    Location nvarchar(200),
    POS_Code nvarchar(200),
    Firm nvarchar(200)
);
CREATE TABLE AUTO_BILLTITLE (
    Title nvarchar(200)
);
CREATE TABLE AUTO_Firm (
    Company_Name nvarchar(200),
    Address nvarchar(200),
    Address1 nvarchar(200),
    TIN_No nvarchar(200),
    CST_No nvarchar(200),
    Office_PhoneNo nvarchar(200),
    City nvarchar(200),
    State nvarchar(200),
    Country nvarchar(200),
    PinCode nvarchar(200),
    Email nvarchar(200),
    CS_Name nvarchar(200)
);
CREATE TABLE APOS_Customer (
    Cust_Code nvarchar(200),
    Title nvarchar(200),
    Cust_Name nvarchar(200),
    Cust_Address nvarchar(200),
    Cust_City nvarchar(200),
    Cust_Locality nvarchar(200),
    Cust_State nvarchar(200),
    Cust_StateCode nvarchar(200),
    Cust_PhoneNo nvarchar(200),
    Cust_MobileNo nvarchar(200),
    Cust_StateType nvarchar(10),
    Cust_Country nvarchar(50),
    Cust_EmailId nvarchar(100),
    Cust_Identifier nvarchar(50),
    Cust_TINNO nvarchar(25),
    Cust_GRT nvarchar(20),
    Cust_CT nvarchar(20),
    Cust_Gender varchar(10),
    Cust_Status varchar(10),
    Cust_Source varchar(50),
    Cust_PinCode varchar(10),
    Cust_Route varchar(50),
    Cust_DOB datetime,
    Marital_Status varchar(20),
    Cust_SpouseName varchar(120),
    Cust_SpouseDOB datetime,
    Cust_MarriageDate datetime,
    Cust_Image image,
    Cust_CreditRating varchar(20),
    Cust_InfoDate datetime,
    Cust_LoyalityEffDate datetime,
    Cust_Credit varchar(20),
    Cust_RateCard varchar(20),
    Cust_Like varchar(500),
    Cust_Dislike varchar(500),
    Vehical_Type varchar(50),
    Vehical_No varchar(20),
    Cust_Company varchar(100),
    Cust_Designation varchar(50),
    Cust_Profession varchar(50),
    Cust_Education varchar(50),
    FamilyMember decimal(18,0),
    LifeStyle varchar(100),
    Personality varchar(100),
    Cust_PANNo varchar(20),
    Cust_Remark varchar(250),
    Cust_Comment varchar(1000),
    Loyality_Code varchar(20),
    POS_Code varchar(20),
    Value varchar(20),
    Point varchar(20),
    Previous_Value varchar(20),
    PreviousPoint varchar(20),
    Member_Type varchar(25),
    Member_Status varchar(5),
    Cust_DOBTYPE varchar(5),
    Cust_AADHAR varchar(20),
    DefCust varchar(5),
    DueDays int,
    Cust_SMS bit,
    Cust_PMBNo bit,
    CMID varchar(50)
);
CREATE TABLE APOS_BillPrint (
    Bill_No nvarchar(200),
    POS_Code nvarchar(200),
    Session nvarchar(200),
    Firm nvarchar(200),
    Sett_Type nvarchar(200),
    Date datetime,
    Cust_Code nvarchar(200),
    MobileNo nvarchar(200),
    Amount nvarchar(200),
    Paid_Amt decimal(18,2),
    Bal_Amt decimal(18,2),
    Bill_Status nvarchar(200),
    Sett_Mode nvarchar(200),
    DiscCoupon nvarchar(200),
    DiscCouponCode nvarchar(200),
    Special_DiscAmt decimal(18,2),
    Round_Value decimal(18,2),
    OD nvarchar(200),
    EndDate datetime,
    SPLPCKG nvarchar(200),
    PackageAmt nvarchar(200),
    PackageExpiry datetime,
    PckServiceAmt nvarchar(200),
    PckCompSerAmt nvarchar(200),
    PckBalSerAmt nvarchar(200),
    Cash nvarchar(200),
    Cheque nvarchar(200),
    Credit_Card nvarchar(200),
    Transfer_Amt nvarchar(200),
    Paytm nvarchar(200),
    GPAY nvarchar(200),
    PHONEPE nvarchar(200),
    UPI nvarchar(200),
    Cust_Credit nvarchar(200),
    DPOS nvarchar(15),
    SubTotal decimal(18,2),
    VAT decimal(18,2),
    Taxable_Amt decimal(18,2),
    Discount decimal(18,2),
    Sale_Person nvarchar(50),
    Tender_Amt decimal(18,2),
    Billing_Time nvarchar(20),
    Sett_BillAmt decimal(18,2),
    RCM nvarchar(5),
    Special_Discount decimal(18,2),
    PointAmt_Discount decimal(18,2),
    PS nvarchar(20)
);
CREATE TABLE APOS_Billing (
    Bill_No nvarchar(200),
    POS_Code nvarchar(200),
    Session nvarchar(200),
    Firm nvarchar(200),
    Date datetime,
    Bill_Status nvarchar(200),
    Item_Description nvarchar(200),
    Item_Rate decimal(18,2),
    Quantity decimal(18,2),
    Type nvarchar(200),
    BookingDate datetime,
    Staff nvarchar(200),
    ServiceStatus nvarchar(200),
    FromTime nvarchar(200),
    ToTime nvarchar(200),
    SubTotal decimal(18,2),
    Taxable_Amt decimal(18,2),
    NonTax_Amt decimal(18,2),
    Discount decimal(18,2),
    VAT_Percentage decimal(18,2),
    VAT decimal(18,2),
    Tax_Code nvarchar(200),
    ST nvarchar(200),
    ST_Value decimal(18,2),
    VT nvarchar(200),
    VT_Value decimal(18,2),
    ServiceType nvarchar(200),
    ODPER decimal(18,2),
    ODDISC decimal(18,2),
    PNTPER decimal(18,2),
    PNTDISC decimal(18,2),
    BOJPackageNo nvarchar(200),
    BOJPackageSsn nvarchar(200),
    DPOS nvarchar(15),
    Cust_Code nvarchar(20),
    Item_Code nvarchar(30),
    MRP decimal(18,2),
    Rate decimal(18,2),
    NetAmount decimal(18,2),
    Discount_Percentage decimal(18,2),
    CessPer decimal(18,2),
    CessAmt decimal(18,2),
    ITYPE nvarchar(2),
    Sett_Type nvarchar(10),
    Location nvarchar(50),
    NSDATE datetime
);
CREATE TABLE APOS_DayBook_Management (
    POS_Code nvarchar(200),
    Session nvarchar(200),
    Firm nvarchar(200),
    Narration nvarchar(200),
    Date datetime,
    Amount nvarchar(200),
    Reference_No nvarchar(200),
    Settlement_Mode nvarchar(200),
    Tender_Amt decimal(18,2),
    Balance_Amt decimal(18,2)
);
CREATE TABLE AUTO_SPECIALPACKAGE (
    PACKAGENO nvarchar(200), Cust_Code nvarchar(200), POS_Code nvarchar(200), SESSION nvarchar(200),
    FIRM nvarchar(200), SPACT nvarchar(200), PACKAGEAMT nvarchar(200), PAID_AMT nvarchar(200),
    BALANCE_AMT nvarchar(200), SERVICEAMT nvarchar(200), PCKBOOKINGDATE datetime, PCKEXPIRY datetime
);
CREATE TABLE AUTO_Service (
    Service nvarchar(200),
    ServiceGroup nvarchar(200),
    ServiceCategory nvarchar(200),
    HSN nvarchar(20),
    UOM nvarchar(20)
);
CREATE TABLE AUTO_EMPINCENTIVE (
    OJNo nvarchar(200), POS_Code nvarchar(200), DPOS nvarchar(200), Session nvarchar(200), Firm nvarchar(200),
    Date datetime, OJStatus nvarchar(200), Service nvarchar(200), NoService nvarchar(200), Sale_Amt nvarchar(200),
    Discount_Amt nvarchar(200), NTAMT nvarchar(200), Incentive nvarchar(200), Staff nvarchar(200),
    Employee_Id nvarchar(200), BookingDate datetime, ServiceType nvarchar(200), Type nvarchar(200)
);
CREATE TABLE APOS_PurchaseMaster (
    Item_Code nvarchar(200),
    Location nvarchar(200),
    Firm nvarchar(200),
    Item_Description nvarchar(200),
    Item_Group nvarchar(200),
    HSN nvarchar(200),
    UOM nvarchar(20),
    Pair nvarchar(20),
    Carton nvarchar(20),
    BarCode varchar(50),
    Short_Code varchar(50),
    Active char(1),
    QOH float,
    FQOH float,
    Free_Qty float,
    Purchase_Cost float,
    MRP float,
    CessPer float,
    Expire char(1),
    Expiry_Date datetime,
    Item_PrintName varchar(200),
    Alias_Name varchar(100),
    Brand varchar(50),
    Category varchar(50),
    ActAltUOM bit,
    AlterUOM varchar(20),
    UnitConversion decimal(18,3),
    BarCode_Print varchar(52),
    Manufacturer varchar(100),
    Tax varchar(30),
    Purchase_CostLP varchar(20),
    Opening_Balance varchar(20),
    SerialNo bit,
    SerialNoGrp bit,
    TrackInv bit,
    MFG_Date datetime,
    ReOrder_Qty varchar(20),
    ReOrder_Level varchar(20),
    Minimum_Level varchar(20),
    Maximum_Level varchar(20),
    OpnRate varchar(1),
    Disc_Type varchar(20),
    IType varchar(20),
    RackLocation varchar(50),
    Supplier_Code varchar(20),
    MRDDISC varchar(1),
    MRD varchar(20),
    PMRDDISC varchar(20),
    PMRD varchar(20),
    Item_Image varbinary(max),
    Create_Date datetime,
    CreateId varchar(20),
    CreateName varchar(50)
);
CREATE TABLE APOS_PurchaseEntry (
    Item_Code nvarchar(200),
    Location nvarchar(200),
    Firm nvarchar(200),
    Session nvarchar(200),
    Date datetime,
    PESTATUS nvarchar(200),
    Quantity nvarchar(200),
    Amount decimal(18,2),
    Reference_No nvarchar(30),
    Supplier_Code nvarchar(20),
    Tax nvarchar(10)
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
    Employee_Id nvarchar(200),
    Employee_Name nvarchar(200),
    Status nvarchar(200)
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
-- Lookup dialog (ListofUser), Order Booking item entry, Transfer Internal.
CREATE TABLE APOS_Attributes (
    Attributes varchar(100),
    Active varchar(10),
    Machine_Name varchar(100),
    Firm varchar(100)
);
CREATE TABLE APOS_UserHelp (User_Help varchar(20))
CREATE TABLE APOS_Item_Master (
    Item_Code varchar(50),
    Description varchar(200),
    POS_Code varchar(50),
    Firm varchar(100),
    Active char(1),
    BarCode varchar(50),
    Short_Code varchar(50),
    EANCode varchar(50),
    Open_Rate char(1),
    UOM varchar(20),
    Expiry_Date datetime,
    Expire char(1),
    Tax varchar(20),
    Rate decimal(18,2),
    Item_Group varchar(50),
    Purchase_Tax varchar(30),
    Tax_Type varchar(30),
    Alias_Name varchar(100),
    Item_Category varchar(50),
    Purchase_Cost varchar(20),
    MRP varchar(20),
    Brand varchar(50),
    IMActAltUOM bit,
    IMAlterUOM varchar(20),
    IMUnitConversion decimal(18,3),
    BarCode_Print varchar(52),
    ReOrder_Qty varchar(20),
    ReOrder_Level varchar(20),
    Minimum_Level varchar(20),
    Maximum_Level varchar(20),
    Qty_SubItem varchar(1),
    POS_Balance varchar(1),
    QOH varchar(20),
    Opening_Balance varchar(20),
    Combo_Item varchar(1),
    Pershiable_Item varchar(1),
    No_Days varchar(10),
    Combo_Type varchar(1),
    MFG_Date datetime,
    Free_Qty varchar(20),
    Size varchar(30),
    Color varchar(30),
    FQOH varchar(20),
    Second_Rate varchar(20),
    HSN varchar(20),
    Location varchar(50)
);
CREATE TABLE AUTO_UOM (
    UOM_Code varchar(20),
    Description varchar(100),
    Decimal_Place int
);
CREATE TABLE APOS_TempRate (
    Item_Code varchar(50),
    Location varchar(50),
    Firm varchar(100),
    MRP float,
    Rate_F float,
    Rate_S float,
    Rate_T float,
    QOH float,
    Free_Qty float,
    Item_Description varchar(200),
    MRDDISC varchar(1),
    MRD varchar(20),
    PMRDDISC varchar(20),
    PMRD varchar(20),
    Sale_Tax varchar(30),
    Opn_Bal varchar(20),
    MFG_Date datetime,
    Expiry_Date datetime,
    Pur_Cost varchar(20),
    Pur_Tax varchar(30),
    Pur_CostLP varchar(20),
    TRSupplier_Code varchar(20),
    CreateDate datetime,
    ModifyDate datetime,
    POS_Code varchar(20)
);
CREATE TABLE APOS_DefaultLocation (
    Location varchar(50),
    Default_Set varchar(10),
    Firm varchar(100)
);
CREATE TABLE APOS_RoundOff (RoundOffTax float, RoundOffValue float, Tax_Type varchar(20), Value_Type varchar(20))
CREATE TABLE APOS_Tax_Structure (
    Tax_Structure_Code varchar(20),
    Status varchar(20),
    S_No int,
    Tax_Code varchar(30),
    Factor varchar(20),
    STax varchar(20),
    TaxOn varchar(20),
    Tax_Serial_No varchar(10),
    Cummulative_Type varchar(20),
    Tax_Type varchar(30),
    TaxOnDiscount varchar(10)
);
CREATE TABLE APOS_Transfer_Internal (From_Location varchar(50), To_Location varchar(50), Reference_No varchar(30), Date datetime, Remark varchar(200),
    Item_Code varchar(50), Item_Description varchar(200), UOM varchar(20), Rate float, Quantity float, Amount float, Tax_Code varchar(20), Item_Remark varchar(200),
    Cal_Vat float, Cal_Amt float, Pur_Cost float, Tax_Amt float, NonTax_Amt float, DiscPer float, DiscAmt float, VT varchar(20), VT_Value float, ST varchar(20),
    ST_Value float, MRP float, CessPer float, CessAmt float, BARCODE varchar(50), STAX varchar(20), TISTATUS varchar(20), Session varchar(20), Firm varchar(100))
-- Transaction numbers: the next number of a series per transaction, location, session and firm.
CREATE TABLE APOS_TransactionSeries (Transaction_Description varchar(50), Transaction_Location varchar(50), Session varchar(20), Firm varchar(100), Prefix varchar(10), Last_No int)
GO
CREATE PROCEDURE ATTRIBUTESRECORD @Attributes varchar(100), @Machine_Name varchar(100), @Firm varchar(100)
AS
BEGIN
    SELECT Active FROM APOS_Attributes WHERE Attributes = @Attributes AND Firm = @Firm
END
GO
-- The next number of the series, without taking it.
CREATE PROCEDURE GETTISERIES @Transaction_Description varchar(50), @Transaction_Location varchar(50), @Session varchar(20), @Firm varchar(100), @CurrSeries varchar(30) OUTPUT
AS
BEGIN
    IF NOT EXISTS (SELECT * FROM APOS_TransactionSeries WHERE Transaction_Description = @Transaction_Description AND Transaction_Location = @Transaction_Location AND Session = @Session AND Firm = @Firm)
        INSERT INTO APOS_TransactionSeries VALUES (@Transaction_Description, @Transaction_Location, @Session, @Firm, 'TI', 0)
    SELECT @CurrSeries = Prefix + CAST(Last_No + 1 AS varchar(20)) FROM APOS_TransactionSeries
        WHERE Transaction_Description = @Transaction_Description AND Transaction_Location = @Transaction_Location AND Session = @Session AND Firm = @Firm
END
GO
-- Takes the next number of the series for a record being saved.
CREATE PROCEDURE GETTICURRSERIES @Transaction_Description varchar(50), @Transaction_Location varchar(50), @Session varchar(20), @Firm varchar(100), @CurrNo varchar(30) OUTPUT
AS
BEGIN
    IF NOT EXISTS (SELECT * FROM APOS_TransactionSeries WHERE Transaction_Description = @Transaction_Description AND Transaction_Location = @Transaction_Location AND Session = @Session AND Firm = @Firm)
        INSERT INTO APOS_TransactionSeries VALUES (@Transaction_Description, @Transaction_Location, @Session, @Firm, 'TI', 0)
    UPDATE APOS_TransactionSeries SET Last_No = Last_No + 1
        WHERE Transaction_Description = @Transaction_Description AND Transaction_Location = @Transaction_Location AND Session = @Session AND Firm = @Firm
    SELECT @CurrNo = Prefix + CAST(Last_No AS varchar(20)) FROM APOS_TransactionSeries
        WHERE Transaction_Description = @Transaction_Description AND Transaction_Location = @Transaction_Location AND Session = @Session AND Firm = @Firm
END
GO
-- Plan limit: "Allow" only while the licensed number (@TN, decrypted from the licence by the
-- caller) exceeds the records already made; without a licence @TN is 0 and nothing is allowed.
CREATE PROCEDURE SP_CHECKDBCONFIG @Action varchar(50), @TN varchar(120) = NULL, @PLANTYPE varchar(120) = NULL, @DF varchar(120) = NULL,
    @TranDate datetime = NULL, @Session varchar(20) = NULL, @Firm varchar(100) = NULL, @TEXTRETURN varchar(45) OUTPUT
AS
BEGIN
    -- "Allow" only while the licensed count @TN is above the records already made.
    DECLARE @n int
    SET @n = 0
    IF @Action = 'Issue'
        SELECT @n = COUNT(*) FROM APOS_Transfer_Internal WHERE Session = @Session AND Firm = @Firm
    IF @Action = 'Item'
        SELECT @n = COUNT(*) FROM APOS_PurchaseMaster WHERE Firm = @Firm
    IF @Action = 'Customer'
        SELECT @n = COUNT(*) FROM APOS_Customer
    IF ISNUMERIC(@TN) = 1 AND CAST(@TN AS int) > @n
        SET @TEXTRETURN = 'Allow'
    ELSE
        SET @TEXTRETURN = 'Deny'
END
GO

-- ==== customer ====
CREATE TABLE APOS_Customer_Disc (Customer_Code varchar(20), Group_Code varchar(50), Discount varchar(20), Discount_Valid datetime, Valid_To datetime,
    Active varchar(1), TaxActive varchar(1), TaxCode varchar(20), Firm varchar(100))
CREATE TABLE APOS_Customer_Credit (Customer_Code varchar(20), Type varchar(20), Description varchar(100), Credit_Limit varchar(20), Status bit,
    POS_Code varchar(20), Firm varchar(100))
CREATE TABLE AUTO_CUSTMEMBER (Cust_Code varchar(20), MemReceipt varchar(30), MemAmount varchar(20), PmtDate datetime, SettMode varchar(30),
    Status varchar(20), POS_Code varchar(20), Firm varchar(100), Session varchar(10))
CREATE TABLE APOS_CustBill (Bill_No varchar(30), Cust_Code varchar(20), POS_Code varchar(20), Session varchar(10), Firm varchar(100))
CREATE TABLE AUTO_City (City varchar(80))
CREATE TABLE APOS_Title (Title varchar(20))
CREATE TABLE APOS_DefaultTitle (Default_Title varchar(20))
CREATE TABLE APOS_CustomerLevel (Member_Type varchar(25))
CREATE TABLE APOS_CustomerType (Customer_Type varchar(25))
CREATE TABLE AUTO_State (State varchar(80))
CREATE TABLE AUTO_Country (Country varchar(80))
CREATE TABLE APOS_Settlement_Master (Description varchar(30))
CREATE TABLE AUTO_Location (Locality_Name varchar(80))
CREATE TABLE APOS_Loyality (Loyality_Code varchar(20))
CREATE TABLE APOS_Group_Master (
    GroupCode varchar(50),
    Firm varchar(100)
);
CREATE TABLE APOS_Item_Category_Master (
    Item_Description varchar(100),
    Firm varchar(100),
    Item_Code varchar(50)
);
CREATE TABLE AUTO_PrinterSetup (PrinterName varchar(100), IsGeneric bit, PrintType varchar(23), PaperType varchar(13), MachineName varchar(100),
    IsDefault bit, Firm varchar(100))
CREATE TABLE APOS_OpeningBalance (OpnType varchar(20), OpnSCCode varchar(20), OpnBalType varchar(10), OpnBal decimal(15,2), OpnSession varchar(10),
    OpnFirm varchar(100))
CREATE TABLE APOS_Series (
    Transaction_Description varchar(50),
    Curr_No int,
    Firm varchar(100)
);
CREATE TABLE APOS_BillPaperType (BillType varchar(50), PaperType varchar(13), PrintType varchar(23))
CREATE TABLE APOS_DBConfig (
    TN varchar(120),
    PLANTYPE varchar(120),
    DF varchar(120),
    Firm varchar(100)
);
INSERT INTO APOS_DBConfig (TN, PLANTYPE, DF, Firm) VALUES ('(encrypted licence count)', '', '', 'Main Branch')
INSERT INTO APOS_Series (Transaction_Description, Curr_No, Firm) VALUES ('Customer', 1000, 'Main Branch')
INSERT INTO APOS_Settlement_Master (Description) VALUES ('Cash')
INSERT INTO APOS_Settlement_Master (Description) VALUES ('Card')
INSERT INTO APOS_Settlement_Master (Description) VALUES ('UPI')
INSERT INTO APOS_Tax_Structure (Tax_Structure_Code, Status) VALUES ('NT', 'A-Active')
GO
CREATE PROCEDURE SP_OPNBAL_MASTER @Action varchar(5), @OpnType varchar(20), @OpnSCCode varchar(20), @OpnBalType varchar(10) = NULL,
    @OpnBal decimal(15,2) = NULL, @OpnSession varchar(10), @OpnFirm varchar(100), @result varchar(50) OUTPUT
AS
DELETE FROM APOS_OpeningBalance WHERE OpnType=@OpnType AND OpnSCCode=@OpnSCCode AND OpnSession=@OpnSession AND OpnFirm=@OpnFirm
SET @result='Deleted'
IF @Action='1'
BEGIN
    INSERT INTO APOS_OpeningBalance (OpnType, OpnSCCode, OpnBalType, OpnBal, OpnSession, OpnFirm) VALUES (@OpnType, @OpnSCCode, @OpnBalType, @OpnBal, @OpnSession, @OpnFirm)
    SET @result='Saved'
END
GO
CREATE PROCEDURE OPNBALSEARCH @Action varchar(5), @OpnType varchar(20), @OpnSCCode varchar(20), @OpnSession varchar(10), @OpnFirm varchar(100),
    @GBalType varchar(10) OUTPUT, @GBalAmt decimal(15,2) OUTPUT, @TEXTRETURN varchar(35) OUTPUT
AS
SET @GBalType='Dr'
SET @GBalAmt=0
SET @TEXTRETURN=''
SELECT @GBalType=OpnBalType, @GBalAmt=OpnBal FROM APOS_OpeningBalance WHERE OpnType=@OpnType AND OpnSCCode=@OpnSCCode AND OpnSession=@OpnSession AND OpnFirm=@OpnFirm
GO
-- Finds a customer by mobile or card number, leaving out those whose status is @Cust_Status.
CREATE PROCEDURE CUSTMOBILECARDSEARCH @Action varchar(20), @Cust_CardMobileNo varchar(20), @Cust_Status varchar(20),
    @GTitle varchar(20) OUTPUT, @GCust_Name varchar(120) OUTPUT, @GCust_Code varchar(20) OUTPUT, @GCust_MobileNo varchar(20) OUTPUT,
    @GCust_Identifier varchar(20) OUTPUT, @GCust_TINNO varchar(20) OUTPUT, @GCust_EmailId varchar(100) OUTPUT, @GCust_City varchar(80) OUTPUT,
    @GValue varchar(20) OUTPUT, @GPoint varchar(20) OUTPUT, @GMember_Type varchar(25) OUTPUT, @GAD varchar(10) OUTPUT,
    @GCust_StateType varchar(25) OUTPUT, @GCust_SalePerson varchar(60) OUTPUT, @TEXTRETURN varchar(35) OUTPUT
AS
SET @TEXTRETURN='Customer Not Found'
IF @Action='CUSTMOBILE'
BEGIN
    SELECT @GTitle=Title, @GCust_Name=Cust_Name, @GCust_Code=Cust_Code, @GCust_MobileNo=Cust_MobileNo, @GCust_Identifier=Cust_Identifier,
        @GCust_TINNO=Cust_TINNO, @GCust_EmailId=Cust_EmailId, @GCust_City=Cust_City, @GValue=Value, @GPoint=Point, @GMember_Type=Member_Type,
        @GAD=Cust_DOBTYPE, @GCust_StateType=Cust_StateType, @GCust_SalePerson=CMID
    FROM APOS_Customer WHERE (Cust_MobileNo=@Cust_CardMobileNo OR Cust_Identifier=@Cust_CardMobileNo) AND Cust_Status<>@Cust_Status
    IF @GCust_Code IS NOT NULL SET @TEXTRETURN=''
END
GO
-- The next customer code, shown for a new customer; the series moves on only in GETCUSTCURRSERIES.
CREATE PROCEDURE GETCUSTSERIES @Transaction_Description varchar(50), @Firm varchar(100), @CurrNo varchar(30) OUTPUT
AS
SELECT @CurrNo=Curr_No+1 FROM APOS_Series WHERE Transaction_Description=@Transaction_Description AND Firm=@Firm
GO
CREATE PROCEDURE GETCUSTCURRSERIES @Transaction_Description varchar(50), @Firm varchar(100), @CurrNo varchar(30) OUTPUT
AS
UPDATE APOS_Series SET Curr_No=Curr_No+1 WHERE Transaction_Description=@Transaction_Description AND Firm=@Firm
SELECT @CurrNo=Curr_No FROM APOS_Series WHERE Transaction_Description=@Transaction_Description AND Firm=@Firm
GO
-- Takes the next membership receipt number of the POS, session and firm; a new series starts at MR1.
CREATE PROCEDURE GETMEMBERCURRSERIES @Transaction_Description varchar(50), @Transaction_Location varchar(50), @Session varchar(20), @Firm varchar(100),
    @CurrNo varchar(30) OUTPUT
AS
IF NOT EXISTS (SELECT * FROM APOS_TransactionSeries WHERE Transaction_Description=@Transaction_Description AND Transaction_Location=@Transaction_Location AND Session=@Session AND Firm=@Firm)
    INSERT INTO APOS_TransactionSeries VALUES (@Transaction_Description, @Transaction_Location, @Session, @Firm, 'MR', 0)
UPDATE APOS_TransactionSeries SET Last_No=Last_No+1
    WHERE Transaction_Description=@Transaction_Description AND Transaction_Location=@Transaction_Location AND Session=@Session AND Firm=@Firm
SELECT @CurrNo=Prefix+CAST(Last_No AS varchar(20)) FROM APOS_TransactionSeries
    WHERE Transaction_Description=@Transaction_Description AND Transaction_Location=@Transaction_Location AND Session=@Session AND Firm=@Firm
GO
CREATE PROCEDURE SP_BILLPAPERTYPE_MASTER @BillType varchar(50), @PaperType varchar(13) OUTPUT, @PrintType varchar(23) OUTPUT, @TEXTRETURN varchar(35) OUTPUT
AS
SET @TEXTRETURN='Paper Type Not Found'
SELECT @PaperType=PaperType, @PrintType=PrintType FROM APOS_BillPaperType WHERE BillType=@BillType
IF @PaperType IS NOT NULL SET @TEXTRETURN=''
GO

-- ==== items ====
CREATE TABLE APOS_Discount_Master (POS_Code varchar(20), Discount_Code varchar(20), Description varchar(100), Type varchar(30), Discount_Type varchar(30), DiscRange_From varchar(20),
  DiscRange_To varchar(20), From_Date datetime, To_Date datetime, From_Time varchar(20), To_Time varchar(20), Discount varchar(20), DiscAmt varchar(20), Discount_Flag varchar(10),
  Discount_Status varchar(10), Days varchar(100), Applicable_On varchar(20), Code varchar(50), Billed varchar(20), Free_Qty varchar(20), Free_Item varchar(20), Happy_Rate varchar(20),
  Off_Billed varchar(20), Off_Discount varchar(20), Off_BilledS varchar(20), Off_DiscountS varchar(20), Firm varchar(100))
CREATE TABLE APOS_PurchaseOrder (Reference_No varchar(20), Location varchar(50), Session varchar(20), Firm varchar(100))
CREATE TABLE APOS_Wastage (Reference_No varchar(20), POS_Code varchar(20), Session varchar(20), Firm varchar(100))
-- item codes 1-100 are kept for codes typed by hand; the series offers 101 on
INSERT INTO APOS_Series (Transaction_Description, Curr_No, Firm) VALUES ('Item', 100, 'Main Branch')
INSERT INTO APOS_Attributes (Attributes, Active) VALUES ('HSN Length', '8')
INSERT INTO APOS_Attributes (Attributes, Active) VALUES ('HSN Mandatory', 'False')
INSERT INTO APOS_Attributes (Attributes, Active) VALUES ('HSN Length Compulsory', 'N')
INSERT INTO APOS_Attributes (Attributes, Active) VALUES ('Item Rate Not Above MRP', 'True')
INSERT INTO APOS_Attributes (Attributes, Active) VALUES ('Item Rate Not Below Purchase Cost', 'True')
INSERT INTO APOS_Attributes (Attributes, Active) VALUES ('Single Rate Per Location', 'True')
INSERT INTO APOS_Attributes (Attributes, Active) VALUES ('Clear Supplier After Item Save', 'Y')
GO
-- the licence values (TN comes encrypted); no row: no licence
CREATE PROCEDURE SP_DBCONFIGCHECK @Action varchar(50), @Session varchar(20) = NULL, @Firm varchar(100) = NULL,
  @TN varchar(120) OUTPUT, @PLANTYPE varchar(120) OUTPUT, @DF varchar(120) OUTPUT
AS
BEGIN
  SELECT @TN = TN, @PLANTYPE = PLANTYPE, @DF = DF FROM APOS_DBConfig WHERE Firm = @Firm
END
GO
-- "Allow" only while the firm holds fewer items than the licensed number @TN
CREATE PROCEDURE GETITEMSERIES @Transaction_Description varchar(50), @Firm varchar(100), @CurrSeries varchar(30) OUTPUT
AS
BEGIN
  SELECT @CurrSeries = Curr_No + 1 FROM APOS_Series WHERE Transaction_Description = @Transaction_Description AND Firm = @Firm
END
GO
CREATE PROCEDURE GETITEMCURRSERIES @Transaction_Description varchar(50), @Firm varchar(100), @CurrNo varchar(30) OUTPUT
AS
BEGIN
  UPDATE APOS_Series SET Curr_No = Curr_No + 1 WHERE Transaction_Description = @Transaction_Description AND Firm = @Firm
  SELECT @CurrNo = Curr_No FROM APOS_Series WHERE Transaction_Description = @Transaction_Description AND Firm = @Firm
END
GO
-- ITEMINSERT adds the item for a POS and location; ITEMUPDATE rewrites it there, leaving its stock (QOH, FQOH, Free_Qty)
CREATE PROCEDURE ITEMRECORD @Action varchar(20), @Item_Code varchar(20), @Short_Code varchar(20), @Item_Group varchar(50), @Description varchar(200), @Purchase_Tax varchar(30),
  @Tax_Type varchar(30) = NULL, @Alias_Name varchar(100), @Item_Category varchar(50), @Purchase_Cost varchar(20), @MRP varchar(20), @Brand varchar(50), @UOM varchar(20),
  @IMActAltUOM bit, @IMAlterUOM varchar(20), @IMUnitConversion decimal(18,3), @BarCode varchar(50), @BarCode_Print varchar(52), @EANCode varchar(50), @ReOrder_Qty varchar(20),
  @ReOrder_Level varchar(20), @Minimum_Level varchar(20), @Maximum_Level varchar(20), @Qty_SubItem varchar(1), @POS_Balance varchar(1), @Open_Rate varchar(1), @QOH varchar(20),
  @Opening_Balance varchar(20), @Combo_Item varchar(1), @Pershiable_Item varchar(1), @No_Days varchar(10), @Combo_Type varchar(1), @MFG_Date datetime, @Active varchar(1),
  @POS_Code varchar(20), @Tax varchar(30), @Rate varchar(20), @Expiry_Date datetime, @Expire varchar(1), @Free_Qty varchar(20), @Size varchar(30), @Color varchar(30),
  @FQOH varchar(20), @Second_Rate varchar(20), @HSN varchar(20), @Location varchar(50), @Firm varchar(100)
AS
BEGIN
  IF @Action = 'ITEMINSERT'
    INSERT INTO APOS_Item_Master (Item_Code, Short_Code, Item_Group, Description, Purchase_Tax, Tax_Type, Alias_Name, Item_Category, Purchase_Cost, MRP, Brand, UOM, IMActAltUOM,
      IMAlterUOM, IMUnitConversion, BarCode, BarCode_Print, EANCode, ReOrder_Qty, ReOrder_Level, Minimum_Level, Maximum_Level, Qty_SubItem, POS_Balance, Open_Rate, QOH,
      Opening_Balance, Combo_Item, Pershiable_Item, No_Days, Combo_Type, MFG_Date, Active, POS_Code, Tax, Rate, Expiry_Date, Expire, Free_Qty, Size, Color, FQOH, Second_Rate, HSN, Location, Firm)
    VALUES (@Item_Code, @Short_Code, @Item_Group, @Description, @Purchase_Tax, @Tax_Type, @Alias_Name, @Item_Category, @Purchase_Cost, @MRP, @Brand, @UOM, @IMActAltUOM,
      @IMAlterUOM, @IMUnitConversion, @BarCode, @BarCode_Print, @EANCode, @ReOrder_Qty, @ReOrder_Level, @Minimum_Level, @Maximum_Level, @Qty_SubItem, @POS_Balance, @Open_Rate, @QOH,
      @Opening_Balance, @Combo_Item, @Pershiable_Item, @No_Days, @Combo_Type, @MFG_Date, @Active, @POS_Code, @Tax, @Rate, @Expiry_Date, @Expire, @Free_Qty, @Size, @Color, @FQOH, @Second_Rate, @HSN, @Location, @Firm)
  ELSE
    UPDATE APOS_Item_Master SET Short_Code = @Short_Code, Item_Group = @Item_Group, Description = @Description, Purchase_Tax = @Purchase_Tax, Tax_Type = @Tax_Type,
      Alias_Name = @Alias_Name, Item_Category = @Item_Category, Purchase_Cost = @Purchase_Cost, MRP = @MRP, Brand = @Brand, UOM = @UOM, IMActAltUOM = @IMActAltUOM,
      IMAlterUOM = @IMAlterUOM, IMUnitConversion = @IMUnitConversion, BarCode = @BarCode, BarCode_Print = @BarCode_Print, EANCode = @EANCode, ReOrder_Qty = @ReOrder_Qty,
      ReOrder_Level = @ReOrder_Level, Minimum_Level = @Minimum_Level, Maximum_Level = @Maximum_Level, Qty_SubItem = @Qty_SubItem, POS_Balance = @POS_Balance,
      Open_Rate = @Open_Rate, Opening_Balance = @Opening_Balance, Combo_Item = @Combo_Item, Pershiable_Item = @Pershiable_Item, No_Days = @No_Days, Combo_Type = @Combo_Type,
      MFG_Date = @MFG_Date, Active = @Active, Tax = @Tax, Rate = @Rate, Expiry_Date = @Expiry_Date, Expire = @Expire, Size = @Size, Color = @Color,
      Second_Rate = @Second_Rate, HSN = @HSN
    WHERE Item_Code = @Item_Code AND POS_Code = @POS_Code AND Location = @Location AND Firm = @Firm
END
GO
-- PMINSERT adds the item's purchase record at a location; PMUPDATE rewrites it, leaving its stock
CREATE PROCEDURE PURCHASEMASTERRECORD @Action varchar(20), @Item_Code varchar(20), @Item_Description varchar(200), @Item_PrintName varchar(200) = NULL, @Short_Code varchar(20),
  @Alias_Name varchar(100), @Brand varchar(50), @Category varchar(50), @Item_Group varchar(50), @HSN varchar(20), @UOM varchar(20), @ActAltUOM bit, @AlterUOM varchar(20),
  @UnitConversion decimal(18,3), @BarCode varchar(50), @BarCode_Print varchar(52), @Manufacturer varchar(100), @Tax varchar(30), @Purchase_Cost varchar(20),
  @Purchase_CostLP varchar(20), @Opening_Balance varchar(20) = NULL, @QOH varchar(20) = NULL, @Free_Qty varchar(20) = NULL, @FQOH varchar(20) = NULL, @Expire varchar(1),
  @SerialNo bit, @SerialNoGrp bit, @TrackInv bit, @MFG_Date datetime, @Expiry_Date datetime, @ReOrder_Qty varchar(20), @ReOrder_Level varchar(20), @Minimum_Level varchar(20),
  @Maximum_Level varchar(20), @MRP varchar(20), @Active varchar(1), @OpnRate varchar(1), @CessPer varchar(20), @Disc_Type varchar(20), @IType varchar(20),
  @RackLocation varchar(50), @Supplier_Code varchar(20), @MRDDISC varchar(1), @MRD varchar(20), @PMRDDISC varchar(20), @PMRD varchar(20), @Item_Image varbinary(max) = NULL,
  @Create_Date datetime = NULL, @CreateId varchar(20) = NULL, @CreateName varchar(50) = NULL, @Location varchar(50), @Firm varchar(100)
AS
BEGIN
  IF @Action = 'PMINSERT'
    INSERT INTO APOS_PurchaseMaster (Item_Code, Item_Description, Item_PrintName, Short_Code, Alias_Name, Brand, Category, Item_Group, HSN, UOM, ActAltUOM, AlterUOM, UnitConversion,
      BarCode, BarCode_Print, Manufacturer, Tax, Purchase_Cost, Purchase_CostLP, Opening_Balance, QOH, Free_Qty, FQOH, Expire, SerialNo, SerialNoGrp, TrackInv, MFG_Date,
      Expiry_Date, ReOrder_Qty, ReOrder_Level, Minimum_Level, Maximum_Level, MRP, Active, OpnRate, CessPer, Disc_Type, IType, RackLocation, Supplier_Code, MRDDISC, MRD,
      PMRDDISC, PMRD, Item_Image, Create_Date, CreateId, CreateName, Location, Firm)
    VALUES (@Item_Code, @Item_Description, @Item_PrintName, @Short_Code, @Alias_Name, @Brand, @Category, @Item_Group, @HSN, @UOM, @ActAltUOM, @AlterUOM, @UnitConversion,
      @BarCode, @BarCode_Print, @Manufacturer, @Tax, @Purchase_Cost, @Purchase_CostLP, @Opening_Balance, @QOH, @Free_Qty, @FQOH, @Expire, @SerialNo, @SerialNoGrp, @TrackInv, @MFG_Date,
      @Expiry_Date, @ReOrder_Qty, @ReOrder_Level, @Minimum_Level, @Maximum_Level, @MRP, @Active, @OpnRate, @CessPer, @Disc_Type, @IType, @RackLocation, @Supplier_Code, @MRDDISC, @MRD,
      @PMRDDISC, @PMRD, @Item_Image, @Create_Date, @CreateId, @CreateName, @Location, @Firm)
  ELSE
    UPDATE APOS_PurchaseMaster SET Item_Description = @Item_Description, Short_Code = @Short_Code, Alias_Name = @Alias_Name, Brand = @Brand, Category = @Category,
      Item_Group = @Item_Group, HSN = @HSN, UOM = @UOM, ActAltUOM = @ActAltUOM, AlterUOM = @AlterUOM, UnitConversion = @UnitConversion, BarCode = @BarCode,
      BarCode_Print = @BarCode_Print, Manufacturer = @Manufacturer, Tax = @Tax, Purchase_Cost = @Purchase_Cost, Purchase_CostLP = @Purchase_CostLP, Expire = @Expire,
      SerialNo = @SerialNo, SerialNoGrp = @SerialNoGrp, TrackInv = @TrackInv, MFG_Date = @MFG_Date, Expiry_Date = @Expiry_Date, ReOrder_Qty = @ReOrder_Qty,
      ReOrder_Level = @ReOrder_Level, Minimum_Level = @Minimum_Level, Maximum_Level = @Maximum_Level, MRP = @MRP, Active = @Active, OpnRate = @OpnRate, CessPer = @CessPer,
      Disc_Type = @Disc_Type, IType = @IType, RackLocation = @RackLocation, Supplier_Code = @Supplier_Code, MRDDISC = @MRDDISC, MRD = @MRD, PMRDDISC = @PMRDDISC,
      PMRD = @PMRD, Item_Image = @Item_Image
    WHERE Item_Code = @Item_Code AND Location = @Location AND Firm = @Firm
END
GO
-- rate rows: TI* keyed by POS, item, location and firm; TIM* by MRP as well
CREATE PROCEDURE TEMPITEMRECORD @Action varchar(20), @Item_Code varchar(20), @Item_Description varchar(200), @MRP varchar(20), @MRDDISC varchar(1), @MRD varchar(20),
  @PMRDDISC varchar(20), @PMRD varchar(20), @Rate_F varchar(20), @Rate_S varchar(20), @Rate_T varchar(20), @Sale_Tax varchar(30), @Opn_Bal varchar(20) = NULL,
  @QOH varchar(20) = NULL, @Free_Qty varchar(20) = NULL, @MFG_Date datetime, @Expiry_Date datetime, @Pur_Cost varchar(20), @Pur_Tax varchar(30), @Pur_CostLP varchar(20),
  @TRSupplier_Code varchar(20), @CreateDate datetime = NULL, @ModifyDate datetime, @POS_Code varchar(20), @Location varchar(50), @Firm varchar(100)
AS
BEGIN
  IF @Action = 'TIINSERT' OR @Action = 'TIMINSERT'
    INSERT INTO APOS_TempRate (Item_Code, Item_Description, MRP, MRDDISC, MRD, PMRDDISC, PMRD, Rate_F, Rate_S, Rate_T, Sale_Tax, Opn_Bal, QOH, Free_Qty, MFG_Date, Expiry_Date,
      Pur_Cost, Pur_Tax, Pur_CostLP, TRSupplier_Code, CreateDate, ModifyDate, POS_Code, Location, Firm)
    VALUES (@Item_Code, @Item_Description, @MRP, @MRDDISC, @MRD, @PMRDDISC, @PMRD, @Rate_F, @Rate_S, @Rate_T, @Sale_Tax, @Opn_Bal, @QOH, @Free_Qty, @MFG_Date, @Expiry_Date,
      @Pur_Cost, @Pur_Tax, @Pur_CostLP, @TRSupplier_Code, @CreateDate, @ModifyDate, @POS_Code, @Location, @Firm)
  ELSE
    UPDATE APOS_TempRate SET Item_Description = @Item_Description, MRP = @MRP, MRDDISC = @MRDDISC, MRD = @MRD, PMRDDISC = @PMRDDISC, PMRD = @PMRD, Rate_F = @Rate_F,
      Rate_S = @Rate_S, Rate_T = @Rate_T, Sale_Tax = @Sale_Tax, MFG_Date = @MFG_Date, Expiry_Date = @Expiry_Date, Pur_Cost = @Pur_Cost, Pur_Tax = @Pur_Tax,
      Pur_CostLP = @Pur_CostLP, TRSupplier_Code = @TRSupplier_Code, ModifyDate = @ModifyDate
    WHERE POS_Code = @POS_Code AND Item_Code = @Item_Code AND Location = @Location AND Firm = @Firm AND (@Action = 'TIUPDATE' OR MRP = @MRP)
END
GO
-- an item's copy of a discount scheme; the *UPDATE actions rewrite the row whose Code is @Code
CREATE PROCEDURE DISCOUNTRECORD @Action varchar(30), @POS_Code varchar(20) = NULL, @Discount_Code varchar(20), @Description varchar(100) = NULL, @Type varchar(30) = NULL,
  @Discount_Type varchar(30) = NULL, @DiscRange_From varchar(20) = NULL, @DiscRange_To varchar(20) = NULL, @From_Date datetime = NULL, @To_Date datetime = NULL,
  @From_Time varchar(20) = NULL, @To_Time varchar(20) = NULL, @Discount varchar(20), @DiscAmt varchar(20), @Discount_Flag varchar(10) = NULL, @Discount_Status varchar(10) = NULL,
  @Days varchar(100) = NULL, @Applicable_On varchar(20) = NULL, @Code varchar(50), @Billed varchar(20) = '0', @Free_Qty varchar(20) = '0', @Free_Item varchar(20) = NULL,
  @Happy_Rate varchar(20) = NULL, @Off_Billed varchar(20) = '0', @Off_Discount varchar(20) = '0', @Off_BilledS varchar(20) = '0', @Off_DiscountS varchar(20) = '0', @Firm varchar(100)
AS
BEGIN
  IF @Action = 'DISCITEMFIXEDINSERT' OR @Action = 'DISCITEMINSERT' OR @Action = 'DISCCATEGORYINSERT' OR @Action = 'DISCGROUPINSERT'
    INSERT INTO APOS_Discount_Master (POS_Code, Discount_Code, Description, Type, Discount_Type, DiscRange_From, DiscRange_To, From_Date, To_Date, From_Time, To_Time, Discount,
      DiscAmt, Discount_Flag, Discount_Status, Days, Applicable_On, Code, Billed, Free_Qty, Free_Item, Happy_Rate, Off_Billed, Off_Discount, Off_BilledS, Off_DiscountS, Firm)
    VALUES (@POS_Code, @Discount_Code, @Description, @Type, @Discount_Type, @DiscRange_From, @DiscRange_To, @From_Date, @To_Date, @From_Time, @To_Time, @Discount,
      @DiscAmt, @Discount_Flag, @Discount_Status, @Days, @Applicable_On, @Code, @Billed, @Free_Qty, @Free_Item, @Happy_Rate, @Off_Billed, @Off_Discount, @Off_BilledS, @Off_DiscountS, @Firm)
  ELSE
    UPDATE APOS_Discount_Master SET POS_Code = @POS_Code, Discount_Code = @Discount_Code, Description = @Description, Type = @Type, Discount_Type = @Discount_Type,
      DiscRange_From = @DiscRange_From, DiscRange_To = @DiscRange_To, From_Date = @From_Date, To_Date = @To_Date, From_Time = @From_Time, To_Time = @To_Time,
      Discount = @Discount, DiscAmt = @DiscAmt, Discount_Flag = @Discount_Flag, Discount_Status = @Discount_Status, Days = @Days, Applicable_On = @Applicable_On
    WHERE Code = @Code AND Firm = @Firm
END
GO

-- ==== gst ====
-- JOBARR (customer's JOB bills) and the GST reports (GSTOUTPUTREPORT, GSTB2B, GSTR3BFORM).
CREATE TABLE APOS_CreditPrint (Bill_No nvarchar(20), POS_Code nvarchar(15), DPOS nvarchar(15), Date datetime, Cust_Code nvarchar(20), Amount decimal(18,2), SubTotal decimal(18,2), OInvoice nvarchar(20), OInvDate datetime, OInvAmt decimal(18,2), RID nvarchar(20), Sett_Mode nvarchar(20), Round_Value decimal(18,2), Bill_Status nvarchar(20), Session nvarchar(10), Firm nvarchar(200));
CREATE TABLE APOS_Credit (Bill_No nvarchar(20), POS_Code nvarchar(15), Date datetime, Cust_Code nvarchar(20), Item_Code nvarchar(30), Item_Description nvarchar(150), Quantity decimal(18,2), SubTotal decimal(18,2), Discount_Percentage decimal(18,2), Rate decimal(18,2), VAT_Percentage decimal(18,2), Discount decimal(18,2), Item_Rate decimal(18,2), VAT decimal(18,2), Taxable_Amt decimal(18,2), NonTax_Amt decimal(18,2), NetAmount decimal(18,2), Tax_Code nvarchar(10), VT nvarchar(10), CessAmt decimal(18,2), VT_Value decimal(18,2), ST nvarchar(10), ST_Value decimal(18,2), MRP decimal(18,2), ITYPE nvarchar(2), Bill_Status nvarchar(20), Location nvarchar(50), Session nvarchar(10), Firm nvarchar(200));
CREATE TABLE APOS_PETotal (Location nvarchar(50), Reference_No nvarchar(30), VT1 decimal(18,2), VT4 decimal(18,2), ST1 decimal(18,2), VT12 decimal(18,2), ST2 decimal(18,2), VT5 decimal(18,2), VT14 decimal(18,2), ST14 decimal(18,2), IGST5 decimal(18,2), IGST12 decimal(18,2), IGST18 decimal(18,2), IGST28 decimal(18,2), TaxableAmt decimal(18,2), CESS decimal(18,2), TaxPayable nvarchar(1), Session nvarchar(10), Firm nvarchar(200));
CREATE TABLE APOS_Supplier_Master (Supplier_Code nvarchar(20), Supplier_Name nvarchar(100), StateType nvarchar(10), RegType nvarchar(20));

GO

-- ==== messages ====
-- Service reminders (SendServiceReminder) and the message senders of src/Class.
-- Message settings: the message types (DefMsg '1' marks the default), the message templates per type and
-- firm, and the gateway URL templates per type (@MobileNo, @Message and, where used, @ImageLink, @PdfLink, @filetype are
-- filled by the code; for "Whats App Automation" the "SMS WhatsApp" row is the chat link the number is appended to).
CREATE TABLE APOS_MessageType (MessageType varchar(50), DefMsg varchar(1))
CREATE TABLE APOS_SMSText (MessageType varchar(50), SMSType varchar(50), SMSText varchar(520), SMSStatus varchar(10), SMSFirm varchar(100))
CREATE TABLE APOS_SMSAPI (MessageType varchar(50), APIType varchar(50), SMSAPI varchar(1050), IsEnabled varchar(1))
-- FTP and backup settings per machine; FtpPwd and Active are kept encrypted (EDLicense).
CREATE TABLE APOS_FTPInfo (ServerName varchar(50), Session varchar(10), Firm varchar(100), UserId varchar(50), Password varchar(135),
  DatabaseName varchar(50), FtpHost varchar(50), FtpPath varchar(50), FtpUid varchar(50), FtpPwd varchar(135), ReceiverMailId varchar(150),
  SenderMailId varchar(150), SenderPassword varchar(150), BackupPath varchar(80), PathLink varchar(110), BackupTime int, Active varchar(135))
-- WhatsApp messages queued for the server-side sender ("S2S").
CREATE TABLE APOS_SendWappSMSLog (LogId int IDENTITY(1,1), Action varchar(10), MobileNo varchar(15), ReceiverCode varchar(20), ReceiverName varchar(100),
  ReceiverAddress varchar(200), ReceiverGender varchar(10), MessageType varchar(20), ServiceName varchar(200), DaysSinceLastVisit varchar(10),
  MessageText varchar(520), ImagePdfPath varchar(260), Amount varchar(20), Firm varchar(100), SMSType varchar(20), LogDate datetime DEFAULT GETDATE())

INSERT INTO APOS_MessageType (MessageType, DefMsg) VALUES ('Whats App API', '1'), ('Whats App Automation', '0')
INSERT INTO APOS_SMSText (MessageType, SMSType, SMSText, SMSStatus, SMSFirm) VALUES
('Whats App API', 'SMS Job Reminder', 'Dear {CustomerName}, your next {ServiceNameNext} is due. We look forward to seeing you. - {Firm}', 'Active', 'Main Branch'),
('Whats App API', 'SMS Bill Amount', 'Dear {CustomerName}, thank you for bill {Bill/Job/AppointNo} of Rs. {Bill/Job/AppointAmount}. - {Firm}', 'Active', 'Main Branch'),
('Whats App API', 'SMS Job Amount', 'Dear {CustomerName}, thank you for job {Bill/Job/AppointNo} of Rs. {Bill/Job/AppointAmount}. - {Firm}', 'Active', 'Main Branch'),
('Whats App API', 'SMS Appoint Amount', 'Dear {CustomerName}, your appointment {Bill/Job/AppointNo} of Rs. {Bill/Job/AppointAmount} is booked. - {Firm}', 'Active', 'Main Branch'),
('Whats App API', 'SMS Bill Amount(Admin)', 'Bill {Bill/Job/AppointNo} of {CustomerName}: Rs. {Bill/Job/AppointAmount}. - {Firm}', 'Active', 'Main Branch'),
('Whats App API', 'SMS Job Amount(Admin)', 'Job {Bill/Job/AppointNo} of {CustomerName}: Rs. {Bill/Job/AppointAmount}. - {Firm}', 'Active', 'Main Branch'),
('Whats App API', 'SMS Appoint Amount(Admin)', 'Appointment {Bill/Job/AppointNo} of {CustomerName}: Rs. {Bill/Job/AppointAmount}. - {Firm}', 'Active', 'Main Branch'),
('Whats App API', 'SMS Bill Modify Amount(Admin)', 'Bill {Bill/Job/AppointNo} of {CustomerName} changed from Rs. {Bill/Job/AppointOldAmount} to Rs. {Bill/Job/AppointNewAmount}. - {Firm}', 'Active', 'Main Branch'),
('Whats App API', 'SMS Job Modify Amount(Admin)', 'Job {Bill/Job/AppointNo} of {CustomerName} changed from Rs. {Bill/Job/AppointOldAmount} to Rs. {Bill/Job/AppointNewAmount}. - {Firm}', 'Active', 'Main Branch'),
('Whats App API', 'SMS Appoint Modify Amount(Admin)', 'Appointment {Bill/Job/AppointNo} of {CustomerName} changed from Rs. {Bill/Job/AppointOldAmount} to Rs. {Bill/Job/AppointNewAmount}. - {Firm}', 'Active', 'Main Branch'),
('Whats App API', 'SMS Bill Cancel Amount(Admin)', 'Bill {Bill/Job/AppointNo} of {CustomerName} for Rs. {Bill/Job/AppointCancelAmount} cancelled. - {Firm}', 'Active', 'Main Branch'),
('Whats App API', 'SMS Job Cancel Amount(Admin)', 'Job {Bill/Job/AppointNo} of {CustomerName} for Rs. {Bill/Job/AppointCancelAmount} cancelled. - {Firm}', 'Active', 'Main Branch'),
('Whats App API', 'SMS Appoint Cancel Amount(Admin)', 'Appointment {Bill/Job/AppointNo} of {CustomerName} for Rs. {Bill/Job/AppointCancelAmount} cancelled. - {Firm}', 'Active', 'Main Branch'),
('Whats App API', 'SMS Enquiry', 'Dear {CustomerName}, thank you for your enquiry on {Date} at {Time}. - {Firm}', 'Active', 'Main Branch'),
('Whats App API', 'SMS Point', 'Dear {CustomerName}, you have earned {Point} points. - {Firm}', 'Active', 'Main Branch'),
('Whats App API', 'SMS Redeem Point', 'Dear {CustomerName}, {RdmPoint} points are redeemed. - {Firm}', 'Active', 'Main Branch'),
('Whats App API', 'SMS Wallet Amount(Added)', 'Dear {CustomerName}, Rs. {WalletValueAdded} is added to your wallet ({WalletTransactionNo}); balance Rs. {WalletAmount}. - {Firm}', 'Active', 'Main Branch'),
('Whats App API', 'SMS Wallet Amount(Added Admin)', 'Wallet {WalletTransactionNo} of {CustomerName}: Rs. {WalletValueAdded} added; balance Rs. {WalletAmount}. - {Firm}', 'Active', 'Main Branch'),
('Whats App API', 'SMS Employee Incentive', 'Incentive {IncentiveDate}: services Rs. {SERVICEAMT(WT)} less {SERVICEDISCOUNT}, products Rs. {COMPAMT(WT)} less {COMPDISCOUNT}, total Rs. {TOTALAMT(WOT)}, incentive Rs. {INCENTIVE}. - {Firm}', 'Active', 'Main Branch')
INSERT INTO APOS_SMSText (MessageType, SMSType, SMSText, SMSStatus, SMSFirm) SELECT 'Whats App Automation', SMSType, SMSText, SMSStatus, SMSFirm FROM APOS_SMSText
-- every SMS gateway URL goes to the gateway stand-in (stubs/SmsGateway) on this machine
INSERT INTO APOS_SMSAPI (MessageType, APIType, SMSAPI, IsEnabled) SELECT MessageType, SMSType, 'http://127.0.0.1:18080/sms?mobile=@MobileNo&text=@Message', '1' FROM APOS_SMSText
INSERT INTO APOS_SMSAPI (MessageType, APIType, SMSAPI, IsEnabled) VALUES
('Whats App API', 'SMS Bulk', 'http://127.0.0.1:18080/sms?mobile=@MobileNo&text=@Message', '1'),
('Whats App Automation', 'SMS Bulk', 'http://127.0.0.1:18080/sms?mobile=@MobileNo&text=@Message', '1'),
('Whats App API', 'SMS WhatsApp', 'http://127.0.0.1:18080/wapp?mobile=@MobileNo&text=@Message', '1'),
('Whats App Automation', 'SMS WhatsApp', 'http://127.0.0.1:18080/wa/send?phone=', '1')
GO
CREATE PROCEDURE CALLDEFAULTMSGTYPE @DefMsg varchar(1), @DEFMSGTYPE varchar(50) OUTPUT
AS
SELECT @DEFMSGTYPE = MessageType FROM APOS_MessageType WHERE DefMsg = @DefMsg
GO
-- The service reminder screen leaves out @MessageType: then the template of any type is taken.
CREATE PROCEDURE CALLSMSTEXT @MessageType varchar(50) = NULL, @SMSType varchar(50), @SMSStatus varchar(10), @SMSFirm varchar(100), @SMSText varchar(520) OUTPUT
AS
SELECT @SMSText = SMSText FROM APOS_SMSText
WHERE (@MessageType IS NULL OR MessageType = @MessageType) AND SMSType = @SMSType AND SMSStatus = @SMSStatus AND SMSFirm = @SMSFirm
GO
CREATE PROCEDURE CALLSMSAPI @MessageType varchar(50), @APIType varchar(50), @IsEnabled varchar(1), @SMSAPI varchar(1050) OUTPUT
AS
SELECT @SMSAPI = SMSAPI FROM APOS_SMSAPI WHERE MessageType = @MessageType AND APIType = @APIType AND IsEnabled = @IsEnabled
GO
CREATE PROCEDURE CALLFTPINFO @ServerName varchar(50), @Session varchar(10), @Firm varchar(100), @UserId varchar(50) OUTPUT, @Password varchar(135) OUTPUT,
  @DatabaseName varchar(50) OUTPUT, @FtpHost varchar(50) OUTPUT, @FtpPath varchar(50) OUTPUT, @FtpUid varchar(50) OUTPUT, @FtpPwd varchar(135) OUTPUT,
  @ReceiverMailId varchar(150) OUTPUT, @SenderMailId varchar(150) OUTPUT, @SenderPassword varchar(150) OUTPUT, @BackupPath varchar(80) OUTPUT,
  @PathLink varchar(110) OUTPUT, @BackupTime int OUTPUT, @Active varchar(135) OUTPUT, @TEXTRETURN varchar(35) OUTPUT
AS
SET @TEXTRETURN = 'FTP DETAILS NOT FOUND'
SELECT @UserId = UserId, @Password = Password, @DatabaseName = DatabaseName, @FtpHost = FtpHost, @FtpPath = FtpPath, @FtpUid = FtpUid,
  @FtpPwd = FtpPwd, @ReceiverMailId = ReceiverMailId, @SenderMailId = SenderMailId, @SenderPassword = SenderPassword, @BackupPath = BackupPath,
  @PathLink = PathLink, @BackupTime = BackupTime, @Active = Active, @TEXTRETURN = ''
FROM APOS_FTPInfo WHERE ServerName = @ServerName AND Session = @Session AND Firm = @Firm
GO
CREATE PROCEDURE SP_SENDWAPPSMSLOG @Action varchar(10), @MobileNo varchar(15), @ReceiverCode varchar(20), @ReceiverName varchar(100),
  @ReceiverAddress varchar(200), @ReceiverGender varchar(10), @MessageType varchar(20), @ServiceName varchar(200), @DaysSinceLastVisit varchar(10),
  @MessageText varchar(520), @ImagePdfPath varchar(260), @Amount varchar(20), @Firm varchar(100), @SMSType varchar(20)
AS
IF @Action = 'R-WAPP'
  INSERT INTO APOS_SendWappSMSLog (Action, MobileNo, ReceiverCode, ReceiverName, ReceiverAddress, ReceiverGender, MessageType, ServiceName,
    DaysSinceLastVisit, MessageText, ImagePdfPath, Amount, Firm, SMSType)
  VALUES (@Action, @MobileNo, @ReceiverCode, @ReceiverName, @ReceiverAddress, @ReceiverGender, @MessageType, @ServiceName,
    @DaysSinceLastVisit, @MessageText, @ImagePdfPath, @Amount, @Firm, @SMSType)
GO
