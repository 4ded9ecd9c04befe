-- The program's database, as T-SQL for SQL Server: the tables, stored procedures and settings rows
-- that its screens use. The SQL Server stand-in (stubs/SqlServer) runs this script on a new database.
-- Each screen's part stands under its own heading.

-- ==== reports ====

GO

-- ==== lookup ====

GO

-- ==== customer ====

GO

-- ==== items ====
CREATE TABLE APOS_Item_Master (Item_Code varchar(20), Short_Code varchar(20), Item_Group varchar(50), Description varchar(200), Purchase_Tax varchar(30), Tax_Type varchar(30),
  Alias_Name varchar(100), Item_Category varchar(50), Purchase_Cost varchar(20), MRP varchar(20), Brand varchar(50), UOM varchar(20), IMActAltUOM bit, IMAlterUOM varchar(20),
  IMUnitConversion decimal(18,3), BarCode varchar(50), BarCode_Print varchar(52), EANCode varchar(50), ReOrder_Qty varchar(20), ReOrder_Level varchar(20), Minimum_Level varchar(20),
  Maximum_Level varchar(20), Qty_SubItem varchar(1), POS_Balance varchar(1), Open_Rate varchar(1), QOH varchar(20), Opening_Balance varchar(20), Combo_Item varchar(1),
  Pershiable_Item varchar(1), No_Days varchar(10), Combo_Type varchar(1), MFG_Date datetime, Active varchar(1), POS_Code varchar(20), Tax varchar(30), Rate varchar(20),
  Expiry_Date datetime, Expire varchar(1), Free_Qty varchar(20), Size varchar(30), Color varchar(30), FQOH varchar(20), Second_Rate varchar(20), HSN varchar(20),
  Location varchar(50), Firm varchar(100))
CREATE TABLE APOS_PurchaseMaster (Item_Code varchar(20), Item_Description varchar(200), Item_PrintName varchar(200), Short_Code varchar(20), Alias_Name varchar(100), Brand varchar(50),
  Category varchar(50), Item_Group varchar(50), HSN varchar(20), UOM varchar(20), ActAltUOM bit, AlterUOM varchar(20), UnitConversion decimal(18,3), BarCode varchar(50),
  BarCode_Print varchar(52), Manufacturer varchar(100), Tax varchar(30), Purchase_Cost varchar(20), Purchase_CostLP varchar(20), Opening_Balance varchar(20), QOH varchar(20),
  Free_Qty varchar(20), FQOH varchar(20), Expire varchar(1), SerialNo bit, SerialNoGrp bit, TrackInv bit, MFG_Date datetime, Expiry_Date datetime, ReOrder_Qty varchar(20),
  ReOrder_Level varchar(20), Minimum_Level varchar(20), Maximum_Level varchar(20), MRP varchar(20), Active varchar(1), OpnRate varchar(1), CessPer varchar(20), Disc_Type varchar(20),
  IType varchar(20), RackLocation varchar(50), Supplier_Code varchar(20), MRDDISC varchar(1), MRD varchar(20), PMRDDISC varchar(20), PMRD varchar(20), Item_Image varbinary(max),
  Create_Date datetime, CreateId varchar(20), CreateName varchar(50), Location varchar(50), Firm varchar(100))
CREATE TABLE APOS_TempRate (Item_Code varchar(20), Item_Description varchar(200), MRP varchar(20), MRDDISC varchar(1), MRD varchar(20), PMRDDISC varchar(20), PMRD varchar(20),
  Rate_F varchar(20), Rate_S varchar(20), Rate_T varchar(20), Sale_Tax varchar(30), Opn_Bal varchar(20), QOH varchar(20), Free_Qty varchar(20), MFG_Date datetime, Expiry_Date datetime,
  Pur_Cost varchar(20), Pur_Tax varchar(30), Pur_CostLP varchar(20), TRSupplier_Code varchar(20), CreateDate datetime, ModifyDate datetime, POS_Code varchar(20), Location varchar(50), Firm varchar(100))
CREATE TABLE APOS_Discount_Master (POS_Code varchar(20), Discount_Code varchar(20), Description varchar(100), Type varchar(30), Discount_Type varchar(30), DiscRange_From varchar(20),
  DiscRange_To varchar(20), From_Date datetime, To_Date datetime, From_Time varchar(20), To_Time varchar(20), Discount varchar(20), DiscAmt varchar(20), Discount_Flag varchar(10),
  Discount_Status varchar(10), Days varchar(100), Applicable_On varchar(20), Code varchar(50), Billed varchar(20), Free_Qty varchar(20), Free_Item varchar(20), Happy_Rate varchar(20),
  Off_Billed varchar(20), Off_Discount varchar(20), Off_BilledS varchar(20), Off_DiscountS varchar(20), Firm varchar(100))
CREATE TABLE APOS_Tax_Structure (S_No int, Tax_Structure_Code varchar(30), Tax_Code varchar(30), Factor varchar(20), STax varchar(20), TaxOn varchar(20), Tax_Serial_No varchar(10),
  Cummulative_Type varchar(20), Tax_Type varchar(30), TaxOnDiscount varchar(10), Status varchar(10))
CREATE TABLE APOS_SaleInfo (POS_Code varchar(20), Firm varchar(100))
CREATE TABLE APOS_LocationAssign (Location varchar(50), POS_Code varchar(20), Firm varchar(100))
CREATE TABLE APOS_DefaultLocation (Location varchar(50), Default_Set varchar(5), Firm varchar(100))
CREATE TABLE APOS_Item_Category_Master (Item_Code varchar(50), Item_Description varchar(100), Firm varchar(100))
CREATE TABLE APOS_Group_Master (GroupCode varchar(50), Firm varchar(100))
CREATE TABLE AUTO_UOM (UOM_Code varchar(20), Description varchar(50))
CREATE TABLE APOS_Attributes (Attributes varchar(100), Active varchar(20))
CREATE TABLE APOS_Series (Transaction_Description varchar(50), Curr_No int, Firm varchar(100))
CREATE TABLE APOS_DBConfig (TN varchar(120), PLANTYPE varchar(120), DF varchar(120), Firm varchar(100))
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
CREATE PROCEDURE SP_CHECKDBCONFIG @Action varchar(50), @TN varchar(120) = NULL, @PLANTYPE varchar(120) = NULL, @DF varchar(120) = NULL, @TranDate datetime = NULL,
  @Session varchar(20) = NULL, @Firm varchar(100) = NULL, @TEXTRETURN varchar(45) OUTPUT
AS
BEGIN
  DECLARE @N int
  SET @TEXTRETURN = 'Deny'
  IF @Action = 'Item' AND ISNUMERIC(@TN) = 1
  BEGIN
    SELECT @N = COUNT(*) FROM APOS_PurchaseMaster WHERE Firm = @Firm
    IF @N < CAST(@TN AS int) SET @TEXTRETURN = 'Allow'
  END
END
GO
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

GO

-- ==== messages ====

GO
