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

GO

-- ==== gst ====
-- JOBARR (customer's JOB bills) and the GST reports (GSTOUTPUTREPORT, GSTB2B, GSTR3BFORM).
CREATE TABLE AUTO_Firm (Company_Name nvarchar(200), TIN_No nvarchar(25));
CREATE TABLE APOS_SaleInfo (POS_Code nvarchar(15), Company_Name nvarchar(200), Company_Code nvarchar(50), Bill_Header nvarchar(max), Bill_Footer nvarchar(max), Other_Info nvarchar(max), Background_Image varbinary(max), Firm nvarchar(200));
CREATE TABLE APOS_LocationAssign (Location nvarchar(50), POS_Code nvarchar(15), Firm nvarchar(200));
CREATE TABLE APOS_Customer (Cust_Code nvarchar(20), Title nvarchar(10), Cust_Name nvarchar(100), Cust_Address nvarchar(200), Cust_City nvarchar(50), Cust_Locality nvarchar(50), Cust_State nvarchar(50), Cust_StateCode nvarchar(10), Cust_StateType nvarchar(10), Cust_Country nvarchar(50), Cust_MobileNo nvarchar(20), Cust_EmailId nvarchar(100), Cust_Identifier nvarchar(50), Cust_TINNO nvarchar(25), Cust_GRT nvarchar(20), Cust_CT nvarchar(20));
CREATE TABLE APOS_BillPrint (Bill_No nvarchar(20), POS_Code nvarchar(15), DPOS nvarchar(15), Date datetime, Cust_Code nvarchar(20), Amount nvarchar(20), SubTotal decimal(18,2), VAT decimal(18,2), Round_Value decimal(18,2), Taxable_Amt decimal(18,2), Discount decimal(18,2), Sale_Person nvarchar(50), Tender_Amt decimal(18,2), Bal_Amt decimal(18,2), Paid_Amt decimal(18,2), Billing_Time nvarchar(20), Sett_Mode nvarchar(20), Sett_BillAmt decimal(18,2), Sett_Type nvarchar(10), Bill_Status nvarchar(20), RCM nvarchar(5), Special_Discount decimal(18,2), Special_DiscAmt decimal(18,2), PointAmt_Discount decimal(18,2), PS nvarchar(20), Session nvarchar(10), Firm nvarchar(200));
CREATE TABLE APOS_Billing (Bill_No nvarchar(20), POS_Code nvarchar(15), DPOS nvarchar(15), Date datetime, Cust_Code nvarchar(20), Item_Code nvarchar(30), Item_Description nvarchar(150), Item_Rate decimal(18,2), MRP decimal(18,2), SubTotal decimal(18,2), Quantity decimal(18,2), Rate decimal(18,2), NetAmount decimal(18,2), ST nvarchar(10), VT nvarchar(10), ST_Value decimal(18,2), VT_Value decimal(18,2), Discount_Percentage decimal(18,2), Discount decimal(18,2), VAT_Percentage decimal(18,2), VAT decimal(18,2), Tax_Code nvarchar(10), Taxable_Amt decimal(18,2), NonTax_Amt decimal(18,2), CessPer decimal(18,2), CessAmt decimal(18,2), ODPER decimal(18,2), ODDISC decimal(18,2), PNTPER decimal(18,2), PNTDISC decimal(18,2), ITYPE nvarchar(2), Type nvarchar(10), Sett_Type nvarchar(10), Bill_Status nvarchar(20), Location nvarchar(50), Session nvarchar(10), Firm nvarchar(200));
CREATE TABLE APOS_CreditPrint (Bill_No nvarchar(20), POS_Code nvarchar(15), DPOS nvarchar(15), Date datetime, Cust_Code nvarchar(20), Amount decimal(18,2), SubTotal decimal(18,2), OInvoice nvarchar(20), OInvDate datetime, OInvAmt decimal(18,2), RID nvarchar(20), Sett_Mode nvarchar(20), Round_Value decimal(18,2), Bill_Status nvarchar(20), Session nvarchar(10), Firm nvarchar(200));
CREATE TABLE APOS_Credit (Bill_No nvarchar(20), POS_Code nvarchar(15), Date datetime, Cust_Code nvarchar(20), Item_Code nvarchar(30), Item_Description nvarchar(150), Quantity decimal(18,2), SubTotal decimal(18,2), Discount_Percentage decimal(18,2), Rate decimal(18,2), VAT_Percentage decimal(18,2), Discount decimal(18,2), Item_Rate decimal(18,2), VAT decimal(18,2), Taxable_Amt decimal(18,2), NonTax_Amt decimal(18,2), NetAmount decimal(18,2), Tax_Code nvarchar(10), VT nvarchar(10), CessAmt decimal(18,2), VT_Value decimal(18,2), ST nvarchar(10), ST_Value decimal(18,2), MRP decimal(18,2), ITYPE nvarchar(2), Bill_Status nvarchar(20), Location nvarchar(50), Session nvarchar(10), Firm nvarchar(200));
CREATE TABLE APOS_PurchaseMaster (Item_Code nvarchar(30), Location nvarchar(50), Firm nvarchar(200), HSN nvarchar(20), UOM nvarchar(20), Pair nvarchar(20), Carton nvarchar(20));
CREATE TABLE APOS_Item_Master (Item_Code nvarchar(30), POS_Code nvarchar(15), Rate decimal(18,2));
CREATE TABLE AUTO_Service (Service nvarchar(150), HSN nvarchar(20), UOM nvarchar(20));
CREATE TABLE APOS_DayBook_Management (Narration nvarchar(100), Tender_Amt decimal(18,2), Balance_Amt decimal(18,2), POS_Code nvarchar(15), Session nvarchar(10), Firm nvarchar(200));
CREATE TABLE APOS_PurchaseEntry (Location nvarchar(50), Reference_No nvarchar(30), Date datetime, Supplier_Code nvarchar(20), Amount decimal(18,2), Tax nvarchar(10), Session nvarchar(10), Firm nvarchar(200));
CREATE TABLE APOS_PETotal (Location nvarchar(50), Reference_No nvarchar(30), VT1 decimal(18,2), VT4 decimal(18,2), ST1 decimal(18,2), VT12 decimal(18,2), ST2 decimal(18,2), VT5 decimal(18,2), VT14 decimal(18,2), ST14 decimal(18,2), IGST5 decimal(18,2), IGST12 decimal(18,2), IGST18 decimal(18,2), IGST28 decimal(18,2), TaxableAmt decimal(18,2), CESS decimal(18,2), TaxPayable nvarchar(1), Session nvarchar(10), Firm nvarchar(200));
CREATE TABLE APOS_Supplier_Master (Supplier_Code nvarchar(20), StateType nvarchar(10), RegType nvarchar(20));

GO

-- ==== messages ====

GO
