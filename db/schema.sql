-- The program's database, as T-SQL for SQL Server: the tables, stored procedures and settings rows
-- that its screens use. The SQL Server stand-in (stubs/SqlServer) runs this script on a new database.
-- Each screen's part stands under its own heading.

-- ==== reports ====

GO

-- ==== lookup ====
-- Lookup dialog (ListofUser), Order Booking item entry, Transfer Internal.
CREATE TABLE APOS_Attributes (Attributes varchar(100), Active varchar(10), Machine_Name varchar(100), Firm varchar(100))
CREATE TABLE APOS_UserHelp (User_Help varchar(20))
CREATE TABLE APOS_Item_Master (Item_Code varchar(50), Description varchar(200), POS_Code varchar(50), Firm varchar(100), Active char(1),
    BarCode varchar(50), Short_Code varchar(50), EANCode varchar(50), Open_Rate char(1), UOM varchar(20), Expiry_Date datetime, Expire char(1), Tax varchar(20))
CREATE TABLE AUTO_Employee (Employee_Id varchar(50), Employee_Name varchar(100), Status varchar(20))
CREATE TABLE AUTO_UOM (UOM_Code varchar(20), Description varchar(100), Decimal_Place int)
CREATE TABLE APOS_TempRate (Item_Code varchar(50), Location varchar(50), Firm varchar(100), MRP float, Rate_F float, Rate_S float, Rate_T float, QOH float, Free_Qty float)
CREATE TABLE APOS_PurchaseMaster (Item_Code varchar(50), Location varchar(50), Firm varchar(100), Item_Description varchar(200), BarCode varchar(50), Short_Code varchar(50),
    Active char(1), QOH float, FQOH float, Free_Qty float, Purchase_Cost float, MRP float, CessPer float, Expire char(1), Expiry_Date datetime)
CREATE TABLE APOS_DefaultLocation (Location varchar(50), Default_Set varchar(10), Firm varchar(100))
CREATE TABLE APOS_LocationAssign (Location varchar(50), POS_Code varchar(50), Firm varchar(100))
CREATE TABLE APOS_RoundOff (RoundOffTax float, RoundOffValue float, Tax_Type varchar(20), Value_Type varchar(20))
CREATE TABLE APOS_Tax_Structure (Tax_Structure_Code varchar(20), Status varchar(20))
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
CREATE PROCEDURE SP_CHECKDBCONFIG @Action varchar(30), @TN varchar(120) = NULL, @PLANTYPE varchar(120) = NULL, @DF varchar(120) = NULL,
    @TranDate datetime = NULL, @Session varchar(20) = NULL, @Firm varchar(100) = NULL, @TEXTRETURN varchar(45) OUTPUT
AS
BEGIN
    DECLARE @n int
    SET @n = 0
    IF @Action = 'Issue'
        SELECT @n = COUNT(*) FROM APOS_Transfer_Internal WHERE Session = @Session AND Firm = @Firm
    IF @Action = 'Customer'
        SELECT @n = COUNT(*) FROM APOS_Customer
    IF ISNUMERIC(@TN) = 1 AND CAST(@TN AS int) > @n
        SET @TEXTRETURN = 'Allow'
    ELSE
        SET @TEXTRETURN = 'Limit reached'
END

GO

-- ==== customer ====
CREATE TABLE APOS_Customer (Cust_Code varchar(20), Cust_Source varchar(50), Title varchar(20), Cust_Name varchar(120), Cust_Address varchar(250),
    Cust_Locality varchar(80), Cust_City varchar(80), Cust_State varchar(80), Cust_StateCode varchar(10), Cust_Country varchar(80), Cust_PinCode varchar(10),
    Cust_PhoneNo varchar(20), Cust_MobileNo varchar(20), Cust_Route varchar(50), Cust_EmailId varchar(100), Cust_Identifier varchar(20), Cust_DOB datetime,
    Cust_Gender varchar(1), Marital_Status varchar(20), Cust_SpouseName varchar(120), Cust_SpouseDOB datetime, Cust_MarriageDate datetime, Cust_Image image,
    Cust_CreditRating varchar(20), Cust_InfoDate datetime, Cust_LoyalityEffDate datetime, Cust_Credit varchar(20), Cust_RateCard varchar(20),
    Cust_Like varchar(500), Cust_Dislike varchar(500), Vehical_Type varchar(50), Vehical_No varchar(20), Cust_Company varchar(100),
    Cust_Designation varchar(50), Cust_Profession varchar(50), Cust_Education varchar(50), FamilyMember decimal(18,0), LifeStyle varchar(100),
    Personality varchar(100), Cust_PANNo varchar(20), Cust_Remark varchar(250), Cust_Comment varchar(1000), Loyality_Code varchar(20), POS_Code varchar(20),
    Value varchar(20), Point varchar(20), Previous_Value varchar(20), PreviousPoint varchar(20), Member_Type varchar(25), Member_Status varchar(5),
    Cust_TINNO varchar(20), Cust_GRT varchar(20), Cust_CT varchar(25), Cust_DOBTYPE varchar(5), Cust_StateType varchar(25), Cust_AADHAR varchar(20),
    Cust_Status varchar(20), DefCust varchar(5), DueDays int, Cust_SMS bit, Cust_PMBNo bit, CMID varchar(50))
CREATE TABLE APOS_Customer_Disc (Customer_Code varchar(20), Group_Code varchar(50), Discount varchar(20), Discount_Valid datetime, Valid_To datetime,
    Active varchar(1), TaxActive varchar(1), TaxCode varchar(20), Firm varchar(100))
CREATE TABLE APOS_Customer_Credit (Customer_Code varchar(20), Type varchar(20), Description varchar(100), Credit_Limit varchar(20), Status bit,
    POS_Code varchar(20), Firm varchar(100))
CREATE TABLE AUTO_CUSTMEMBER (Cust_Code varchar(20), MemReceipt varchar(30), MemAmount varchar(20), PmtDate datetime, SettMode varchar(30),
    Status varchar(20), POS_Code varchar(20), Firm varchar(100), Session varchar(10))
CREATE TABLE APOS_BillPrint (Bill_No varchar(30), Date datetime, Amount varchar(20), Bill_Status varchar(20), Sett_Type varchar(20), POS_Code varchar(20),
    Session varchar(10), Cust_Code varchar(20), Firm varchar(100), Cash varchar(20), Credit_Card varchar(20), Cheque varchar(20), Cust_Credit varchar(20),
    Transfer_Amt varchar(20))
CREATE TABLE APOS_CustBill (Bill_No varchar(30), Cust_Code varchar(20), POS_Code varchar(20), Session varchar(10), Firm varchar(100))
CREATE TABLE APOS_SaleInfo (POS_Code varchar(20), Firm varchar(100), Bill_Header varchar(250), Membership_Type varchar(50), Membership_Copies varchar(5),
    Membership_Printing varchar(5), Background_Image image, PrintImage image, Bill_Footer varchar(250), Bill_Text varchar(250), Bill_SubText varchar(250),
    Other_Info varchar(250))
CREATE TABLE AUTO_City (City varchar(80))
CREATE TABLE APOS_Title (Title varchar(20))
CREATE TABLE APOS_DefaultTitle (Default_Title varchar(20))
CREATE TABLE APOS_CustomerLevel (Member_Type varchar(25))
CREATE TABLE APOS_CustomerType (Customer_Type varchar(25))
CREATE TABLE AUTO_State (State varchar(80))
CREATE TABLE AUTO_Country (Country varchar(80))
CREATE TABLE APOS_Settlement_Master (Description varchar(30))
CREATE TABLE AUTO_Firm (Company_Name varchar(100), TIN_No varchar(20), CST_No varchar(20), Office_PhoneNo varchar(20), CS_Name varchar(100))
CREATE TABLE IXRORIO_INFO (User_Level varchar(20), Office_PhoneNo varchar(20), CPrintText varchar(100))
CREATE TABLE AUTO_Location (Locality_Name varchar(80))
CREATE TABLE APOS_Loyality (Loyality_Code varchar(20))
CREATE TABLE APOS_Group_Master (GroupCode varchar(50), Firm varchar(100))
CREATE TABLE APOS_Item_Category_Master (Item_Description varchar(100), Firm varchar(100))
CREATE TABLE AUTO_PrinterSetup (PrinterName varchar(100), IsGeneric bit, PrintType varchar(23), PaperType varchar(13), MachineName varchar(100),
    IsDefault bit, Firm varchar(100))
CREATE TABLE APOS_OpeningBalance (OpnType varchar(20), OpnSCCode varchar(20), OpnBalType varchar(10), OpnBal decimal(15,2), OpnSession varchar(10),
    OpnFirm varchar(100))
CREATE TABLE APOS_Series (Transaction_Description varchar(50), Curr_No int, Firm varchar(100))
CREATE TABLE APOS_BillPaperType (BillType varchar(50), PaperType varchar(13), PrintType varchar(23))
CREATE TABLE APOS_DBConfig (TN varchar(120), PLANTYPE varchar(120), DF varchar(120), Firm varchar(100))
INSERT INTO APOS_DBConfig (TN, PLANTYPE, DF, Firm) VALUES ('(encrypted licence count)', '', '', 'Main Branch')
INSERT INTO APOS_Series (Transaction_Description, Curr_No, Firm) VALUES ('Customer', 1000, 'Main Branch')
INSERT INTO APOS_Settlement_Master (Description) VALUES ('Cash')
INSERT INTO APOS_Settlement_Master (Description) VALUES ('Card')
INSERT INTO APOS_Settlement_Master (Description) VALUES ('UPI')
INSERT INTO APOS_Tax_Structure (Tax_Structure_Code, Status) VALUES ('NT', 'A-Active')
GO
CREATE PROCEDURE SP_DBCONFIGCHECK @Action varchar(20), @Session varchar(10), @Firm varchar(100),
    @TN varchar(120) OUTPUT, @PLANTYPE varchar(120) OUTPUT, @DF varchar(120) OUTPUT
AS
SELECT @TN=TN, @PLANTYPE=PLANTYPE, @DF=DF FROM APOS_DBConfig WHERE Firm=@Firm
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

GO

-- ==== gst ====

GO

-- ==== messages ====

GO
