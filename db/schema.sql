-- The program's database, as T-SQL for SQL Server: the tables, stored procedures and settings rows
-- that its screens use. The SQL Server stand-in (stubs/SqlServer) runs this script on a new database.
-- Each screen's part stands under its own heading.

-- ==== reports ====

GO

-- ==== lookup ====
-- Lookup dialog (ListofUser), Order Booking item entry, Transfer Internal.
CREATE TABLE APOS_Attributes (Attributes varchar(100), Active varchar(10), Machine_Name varchar(100), Firm varchar(100))
CREATE TABLE APOS_UserHelp (User_Help varchar(20))
CREATE TABLE APOS_Customer (Cust_Code varchar(50), Cust_Name varchar(100), Cust_Identifier varchar(50), Cust_Status varchar(20))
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
    IF ISNUMERIC(@TN) = 1 AND CAST(@TN AS int) > @n
        SET @TEXTRETURN = 'Allow'
    ELSE
        SET @TEXTRETURN = 'Limit reached'
END

GO

-- ==== customer ====

GO

-- ==== items ====

GO

-- ==== gst ====

GO

-- ==== messages ====

GO
