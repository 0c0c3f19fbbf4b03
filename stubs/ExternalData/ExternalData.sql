-- The external database that the external-data stand-in (ExternalCustomDataEX) reads, with seed data:
-- for the column and value that the case viewer asks with (QueryColumn "Försnr" with the value of
-- custom-data column 1, the customer number), the values of other custom-data columns (2 Customer,
-- 3 Amount in the seeded database). Run batch by batch (GO lines), as seed.sh does.
IF DB_ID(N'ExternalData') IS NULL CREATE DATABASE [ExternalData]
GO
USE [ExternalData]
GO
CREATE TABLE [dbo].[ExternalCustomData] (
	ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	QueryColumn nvarchar(255) NOT NULL,
	QueryValue nvarchar(255) NOT NULL,
	ColumnID int NOT NULL,
	Value nvarchar(max) NULL)
GO
INSERT INTO ExternalCustomData (QueryColumn, QueryValue, ColumnID, Value) VALUES (N'Försnr', N'K100', 2, N'Acme AB')
INSERT INTO ExternalCustomData (QueryColumn, QueryValue, ColumnID, Value) VALUES (N'Försnr', N'K100', 3, N'1200')
INSERT INTO ExternalCustomData (QueryColumn, QueryValue, ColumnID, Value) VALUES (N'Försnr', N'K200', 2, N'Nordic AB')
INSERT INTO ExternalCustomData (QueryColumn, QueryValue, ColumnID, Value) VALUES (N'Försnr', N'K200', 3, N'450')
GO
