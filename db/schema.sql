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

GO

-- ==== messages ====

GO
