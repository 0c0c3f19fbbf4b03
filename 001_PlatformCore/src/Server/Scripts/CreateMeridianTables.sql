USE [Meridian2]
GO
--[tbl_DATABASEINFO]
CREATE TABLE [dbo].[tbl_DATABASEINFO] (
	ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	DatabaseName nvarchar(255) NULL,
	ItemsFullPath nvarchar(1000) NULL,
	CreationDate datetime NOT NULL DEFAULT GETDATE(),
	LastUpdated datetime NOT NULL DEFAULT GETDATE(),
	DatabaseSize bigint NOT NULL DEFAULT 0,
	TotalUserItems bigint NOT NULL DEFAULT 0,
	TotalFiles bigint NOT NULL DEFAULT 0,
	TotalWorkFlowItems bigint NOT NULL DEFAULT 0,
	TotalDocuments bigint NOT NULL DEFAULT 0,
	TotalBatches bigint NOT NULL DEFAULT 0,
	DBVersion nvarchar(20) NULL)
INSERT INTO [dbo].[tbl_DATABASEINFO] (DatabaseName, ItemsFullPath, DBVersion) VALUES (N'Meridian2', N'', N'4.3')
--END
GO
--[tbl_BATCHES]
CREATE TABLE [dbo].[tbl_BATCHES] (
	ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	CreatedBy nvarchar(255) NULL,
	DateStarted datetime NOT NULL DEFAULT GETDATE(),
	DateFinished datetime NULL,
	Checksum nvarchar(255) NULL,
	Finished bit NOT NULL DEFAULT 0)
--END
GO
--[tbl_ITEMNAMINGINFO]
CREATE TABLE [dbo].[tbl_ITEMNAMINGINFO] (
	ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	ItemNamingName nvarchar(255) NULL,
	ItemNamingString nvarchar(1000) NULL)
INSERT INTO [dbo].[tbl_ITEMNAMINGINFO] (ItemNamingName, ItemNamingString) VALUES (N'Default', N'')
--END
GO
--[tbl_AUTOFOLDERINFO]
CREATE TABLE [dbo].[tbl_AUTOFOLDERINFO] (
	ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	AutoFolderName nvarchar(255) NULL,
	AutoFolderString nvarchar(1000) NULL)
INSERT INTO [dbo].[tbl_AUTOFOLDERINFO] (AutoFolderName, AutoFolderString) VALUES (N'Default', N'%#D1#\')
--END
GO
--[tbl_DOCINFO]
CREATE TABLE [dbo].[tbl_DOCINFO] (
	ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	DocumentName nvarchar(255) NULL,
	BatchesID int NOT NULL DEFAULT 0,
	Note nvarchar(max) NULL,
	Enabled bit NOT NULL DEFAULT 1,
	Deleted bit NOT NULL DEFAULT 0,
	SecurityCode nvarchar(255) NULL,
	CreatedBy nvarchar(255) NULL,
	DateAdded datetime NOT NULL DEFAULT GETDATE(),
	ModifiedBy nvarchar(255) NULL,
	DateModified datetime NULL,
	DeletedBy nvarchar(255) NULL,
	DateDeleted datetime NULL,
	Version int NOT NULL DEFAULT 1,
	ItemNamingInfoID int NOT NULL DEFAULT 1,
	AutoFolderInfoID int NOT NULL DEFAULT 1,
	ShowAnnotations bit NOT NULL DEFAULT 0)
--END
GO
--[tbl_DBFILES]
CREATE TABLE [dbo].[tbl_DBFILES] (
	ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	FileBytes varbinary(max) NULL)
--END
GO
--[tbl_FILEINFO]
CREATE TABLE [dbo].[tbl_FILEINFO] (
	ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	FileName nvarchar(255) NULL,
	OriginalFullFileName nvarchar(1000) NULL,
	FileSize bigint NOT NULL DEFAULT 0,
	FileDate datetime NULL,
	FileExtension nvarchar(50) NULL,
	RelativeStorageFileName nvarchar(1000) NULL,
	StoreFileInDB bit NOT NULL DEFAULT 0,
	DBFileID int NOT NULL DEFAULT 0,
	Version int NOT NULL DEFAULT 1,
	CreatedBy nvarchar(255) NULL,
	DateCreated datetime NOT NULL DEFAULT GETDATE(),
	DateModified datetime NULL,
	Deleted bit NOT NULL DEFAULT 0,
	DeletedBy nvarchar(255) NULL,
	DateDeleted datetime NULL)
--END
GO
--[tbl_DOCINFOXFILEINFO]
CREATE TABLE [dbo].[tbl_DOCINFOXFILEINFO] (
	ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	DocInfoID int NOT NULL,
	FileInfoID int NOT NULL)
--END
GO
--[tbl_ANNOTATIONS]
CREATE TABLE [dbo].[tbl_ANNOTATIONS] (
	ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	DocInfoID int NOT NULL,
	AnnotationName nvarchar(255) NULL,
	AnnotationText nvarchar(max) NULL,
	AnnotationType nvarchar(50) NULL,
	AnnotationLink nvarchar(1000) NULL,
	AnnotationImage varbinary(max) NULL,
	PositionX int NOT NULL DEFAULT 0,
	PositionY int NOT NULL DEFAULT 0,
	LinkType int NOT NULL DEFAULT 1,
	CreatedBy nvarchar(255) NULL,
	DateCreated datetime NOT NULL DEFAULT GETDATE(),
	ModifiedBy nvarchar(255) NULL,
	DateModified datetime NULL,
	Deleted bit NOT NULL DEFAULT 0,
	DeletedBy nvarchar(255) NULL,
	DateDeleted datetime NULL)
--END
GO
--[tbl_NOTES]
CREATE TABLE [dbo].[tbl_NOTES] (
	ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	NoteText nvarchar(max) NULL,
	CreatedBy nvarchar(255) NULL,
	DateCreated datetime NOT NULL DEFAULT GETDATE(),
	ModifiedBy nvarchar(255) NULL,
	DateModified datetime NULL,
	Deleted bit NOT NULL DEFAULT 0,
	DeletedBy nvarchar(255) NULL,
	DateDeleted datetime NULL,
	Version int NOT NULL DEFAULT 1)
--END
GO
--[tbl_DOCINFOXNOTES]
CREATE TABLE [dbo].[tbl_DOCINFOXNOTES] (
	ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	DocInfoID int NOT NULL,
	NoteID int NOT NULL)
--END
GO
--[tbl_WFITEMINFOXNOTES]
CREATE TABLE [dbo].[tbl_WFITEMINFOXNOTES] (
	ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	WFItemInfoID int NOT NULL,
	NoteID int NOT NULL)
--END
GO
--[tbl_DOCINFOHISTORY]
CREATE TABLE [dbo].[tbl_DOCINFOHISTORY] (
	ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	DocInfoID int NOT NULL,
	CreatedBy nvarchar(255) NULL,
	HistoryUser nvarchar(255) NULL,
	HistoryText nvarchar(max) NULL,
	HistoryType int NOT NULL DEFAULT 1,
	[System] nvarchar(255) NULL,
	DateCreated datetime NOT NULL DEFAULT GETDATE())
--END
GO
--[tbl_WFITEMINFOHISTORY]
CREATE TABLE [dbo].[tbl_WFITEMINFOHISTORY] (
	ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	WFItemInfoID int NOT NULL,
	CreatedBy nvarchar(255) NULL,
	HistoryUser nvarchar(255) NULL,
	HistoryText nvarchar(max) NULL,
	HistoryType int NOT NULL DEFAULT 1,
	[System] nvarchar(255) NULL,
	DateCreated datetime NOT NULL DEFAULT GETDATE())
--END
GO
--[tbl_WFITEMINFO]
CREATE TABLE [dbo].[tbl_WFITEMINFO] (
	ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	GUID uniqueidentifier NULL,
	GuidString nvarchar(50) NULL,
	ItemID nvarchar(255) NULL,
	ItemTitle nvarchar(255) NULL,
	Note nvarchar(max) NULL,
	State nvarchar(max) NULL,
	OwnedBy nvarchar(255) NULL,
	ItemType int NOT NULL DEFAULT 0,
	ItemGroup int NOT NULL DEFAULT 0,
	ItemStatus smallint NOT NULL DEFAULT 0,
	DateCreated datetime NOT NULL DEFAULT GETDATE(),
	CreatedBy nvarchar(255) NULL,
	DateDue datetime NULL,
	DateStarted datetime NULL,
	CheckedOut bit NOT NULL DEFAULT 0,
	CheckedOutBy nvarchar(255) NULL,
	PreviouslyCheckedOutBy nvarchar(255) NULL,
	TimesCheckedOut int NOT NULL DEFAULT 0,
	DateLastCheckOut datetime NULL,
	Completed bit NOT NULL DEFAULT 0,
	CompletedBy nvarchar(255) NULL,
	DateCompleted datetime NULL,
	Deleted bit NOT NULL DEFAULT 0,
	DeletedBy nvarchar(255) NULL,
	DateDeleted datetime NULL,
	Exported bit NOT NULL DEFAULT 0,
	DateExported datetime NULL)
--END
GO
--[tbl_WFITEMINFOXDOCINFO]
CREATE TABLE [dbo].[tbl_WFITEMINFOXDOCINFO] (
	ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	WFItemInfoID int NOT NULL,
	DocInfoID int NOT NULL)
--END
GO
--[tbl_WFITEMINFOXMISSINGDOCINFO]
CREATE TABLE [dbo].[tbl_WFITEMINFOXMISSINGDOCINFO] (
	ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	WFItemInfoID int NOT NULL,
	DocInfoID int NOT NULL)
--END
GO
--[tbl_WFITEMINFOXPOSSIBLEMATCH]
CREATE TABLE [dbo].[tbl_WFITEMINFOXPOSSIBLEMATCH] (
	ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	WFItemInfoID int NOT NULL,
	DocInfoID int NOT NULL,
	DateCreated datetime NOT NULL DEFAULT GETDATE(),
	Declined bit NOT NULL DEFAULT 0)
--END
GO
--[tbl_WFITEMTYPE]
CREATE TABLE [dbo].[tbl_WFITEMTYPE] (
	ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	TypeName nvarchar(255) NULL,
	DisplayName nvarchar(255) NULL,
	TypeFilterString nvarchar(1000) NULL,
	Note nvarchar(max) NULL,
	DefaultDaysBeforeOverDue smallint NOT NULL DEFAULT 0,
	Version int NOT NULL DEFAULT 1)
--END
GO
--[tbl_WFITEMGROUP]
CREATE TABLE [dbo].[tbl_WFITEMGROUP] (
	ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	GroupName nvarchar(255) NULL,
	DisplayName nvarchar(255) NULL,
	Version int NOT NULL DEFAULT 1)
--END
GO
--[tbl_WFITEMGROUPXWFITEMTYPE]
CREATE TABLE [dbo].[tbl_WFITEMGROUPXWFITEMTYPE] (
	ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	WFItemGroupID int NOT NULL,
	WFItemTypeID int NOT NULL)
--END
GO
--[tbl_TASKTEMPLATE]
CREATE TABLE [dbo].[tbl_TASKTEMPLATE] (
	ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	TemplateName nvarchar(255) NULL,
	Priority int NOT NULL DEFAULT 0,
	Category int NOT NULL DEFAULT 0,
	DefaultDaysBeforeDue int NOT NULL DEFAULT 0,
	Note nvarchar(max) NULL)
--END
GO
--[tbl_WFITEMTYPEXTASKTEMPLATE]
CREATE TABLE [dbo].[tbl_WFITEMTYPEXTASKTEMPLATE] (
	ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	WFItemTypeID int NOT NULL,
	TaskTemplateID int NOT NULL)
--END
GO
--[tbl_CUSTOMDATA]
CREATE TABLE [dbo].[tbl_CUSTOMDATA] (
	ID int IDENTITY(1,1) NOT NULL PRIMARY KEY)
--END
GO
--[tbl_DOCINFOXCUSTOMDATA]
CREATE TABLE [dbo].[tbl_DOCINFOXCUSTOMDATA] (
	ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	DocInfoID int NOT NULL,
	CustomDataID int NOT NULL,
	Version int NOT NULL DEFAULT 1,
	Username nvarchar(255) NULL,
	DateCreated datetime NOT NULL DEFAULT GETDATE())
--END
GO
--[tbl_CDEX_CUSTOMDATACOLUMNS]
CREATE TABLE [dbo].[tbl_CDEX_CUSTOMDATACOLUMNS] (
	ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	ColumnName nvarchar(255) NULL,
	ColumnLabel nvarchar(255) NULL,
	DataTypeName nvarchar(50) NULL,
	DataTypeID int NOT NULL DEFAULT 1,
	IsVisible bit NOT NULL DEFAULT 1,
	IsQueryable bit NOT NULL DEFAULT 1,
	IsLookup bit NOT NULL DEFAULT 0,
	IsTitle bit NOT NULL DEFAULT 0,
	IsRecordKey bit NOT NULL DEFAULT 0)
--END
GO
--[tbl_CDEX_CUSTOMDATADATA]
CREATE TABLE [dbo].[tbl_CDEX_CUSTOMDATADATA] (
	ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	CustomDataColumnID int NOT NULL,
	ValueString nvarchar(800) NULL,
	ValueInt int NULL,
	ValueLong bigint NULL,
	ValueDouble float NULL,
	ValueDate datetime NULL)
--END
GO
--[tbl_DOCINFOXCUSTOMDATAEX]
CREATE TABLE [dbo].[tbl_DOCINFOXCUSTOMDATAEX] (
	ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	DocInfoID int NOT NULL,
	CustomDataEXID int NOT NULL,
	Version int NOT NULL DEFAULT 1,
	Username nvarchar(255) NULL,
	DateCreated datetime NOT NULL DEFAULT GETDATE())
--END
GO
--[tbl_LOOKUPTABLES]
CREATE TABLE [dbo].[tbl_LOOKUPTABLES] (
	ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	Name nvarchar(255) NULL,
	LookupTableName nvarchar(255) NULL,
	CustomDataColumnNumber int NOT NULL DEFAULT 0)
--END
