--[sp_GetDatabaseInformation]
CREATE PROCEDURE [dbo].[sp_GetDatabaseInformation]
AS
BEGIN
	SET NOCOUNT ON
	SELECT TOP 1 DatabaseName, ItemsFullPath, CreationDate, LastUpdated, DatabaseSize, TotalUserItems, TotalFiles, TotalWorkFlowItems, TotalDocuments, TotalBatches, DBVersion,
		CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_CDEX_CUSTOMDATACOLUMNS) THEN 1 ELSE 0 END AS bit) AS EXMode
	FROM tbl_DATABASEINFO ORDER BY ID
END
--END
GO
--[sp_SetDatabaseProperties]
CREATE PROCEDURE [dbo].[sp_SetDatabaseProperties]
	@DatabaseName nvarchar(255) = NULL,
	@ItemsFullPath nvarchar(1000) = NULL
AS
BEGIN
	SET NOCOUNT ON
	IF EXISTS (SELECT 1 FROM tbl_DATABASEINFO)
		UPDATE tbl_DATABASEINFO SET DatabaseName = @DatabaseName, ItemsFullPath = @ItemsFullPath, LastUpdated = GETDATE()
	ELSE
		INSERT INTO tbl_DATABASEINFO (DatabaseName, ItemsFullPath, DBVersion) VALUES (@DatabaseName, @ItemsFullPath, N'4.3')
END
--END
GO
--[sp_UpdateDatabaseInformation]
CREATE PROCEDURE [dbo].[sp_UpdateDatabaseInformation]
AS
BEGIN
	SET NOCOUNT ON
	DECLARE @Documents bigint, @WFItems bigint
	SELECT @Documents = COUNT(*) FROM tbl_DOCINFO WHERE Deleted = 0
	SELECT @WFItems = COUNT(*) FROM tbl_WFITEMINFO WHERE Deleted = 0
	UPDATE tbl_DATABASEINFO SET LastUpdated = GETDATE(),
		DatabaseSize = ISNULL((SELECT SUM(FileSize) FROM tbl_FILEINFO WHERE Deleted = 0), 0),
		TotalFiles = (SELECT COUNT(*) FROM tbl_FILEINFO WHERE Deleted = 0),
		TotalBatches = (SELECT COUNT(*) FROM tbl_BATCHES),
		TotalDocuments = @Documents, TotalWorkFlowItems = @WFItems, TotalUserItems = @Documents + @WFItems
END
--END
GO
--[sp_SetDatabaseVersion]
CREATE PROCEDURE [dbo].[sp_SetDatabaseVersion]
	@DBVersion nvarchar(20) = NULL
AS
BEGIN
	SET NOCOUNT ON
	UPDATE tbl_DATABASEINFO SET DBVersion = @DBVersion, LastUpdated = GETDATE()
END
--END
GO
--[sp_GetCustomDataColumnNames]
CREATE PROCEDURE [dbo].[sp_GetCustomDataColumnNames]
AS
BEGIN
	SET NOCOUNT ON
	SELECT COLUMN_NAME AS ColumnNames FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = N'tbl_CUSTOMDATA' ORDER BY ORDINAL_POSITION
END
--END
GO
--[sp_CreateCustomDataColumn]
CREATE PROCEDURE [dbo].[sp_CreateCustomDataColumn]
	@ColumnName nvarchar(128) = NULL
AS
BEGIN
	SET NOCOUNT ON
	DECLARE @Sql nvarchar(max)
	IF ISNULL(@ColumnName, N'') = N'' OR EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = N'tbl_CUSTOMDATA' AND COLUMN_NAME = @ColumnName) RETURN
	SET @Sql = N'ALTER TABLE tbl_CUSTOMDATA ADD [' + REPLACE(@ColumnName, N']', N']]') + N'] nvarchar(1000) NULL'
	EXEC (@Sql)
END
--END
GO
--[sp_GetAutoFolderInformation]
CREATE PROCEDURE [dbo].[sp_GetAutoFolderInformation]
AS
BEGIN
	SET NOCOUNT ON
	SELECT ID, AutoFolderName, AutoFolderString FROM tbl_AUTOFOLDERINFO ORDER BY ID
END
--END
GO
--[sp_GetItemNamingInformation]
CREATE PROCEDURE [dbo].[sp_GetItemNamingInformation]
AS
BEGIN
	SET NOCOUNT ON
	SELECT ID, ItemNamingName, ItemNamingString FROM tbl_ITEMNAMINGINFO ORDER BY ID
END
--END
GO
--[sp_GetItemLookupTablesInformation]
CREATE PROCEDURE [dbo].[sp_GetItemLookupTablesInformation]
AS
BEGIN
	SET NOCOUNT ON
	SELECT ID, Name, LookupTableName, CustomDataColumnNumber FROM tbl_LOOKUPTABLES ORDER BY ID
END
--END
GO
--[sp_InsertItemNamingInfoRow]
CREATE PROCEDURE [dbo].[sp_InsertItemNamingInfoRow]
	@ItemNamingName nvarchar(255) = NULL,
	@ItemNamingString nvarchar(1000) = NULL,
	@ID int = NULL OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO tbl_ITEMNAMINGINFO (ItemNamingName, ItemNamingString) VALUES (@ItemNamingName, @ItemNamingString)
	SET @ID = SCOPE_IDENTITY()
END
--END
GO
--[sp_UpdateItemNamingInfoRow]
CREATE PROCEDURE [dbo].[sp_UpdateItemNamingInfoRow]
	@ID int = NULL,
	@ItemNamingName nvarchar(255) = NULL,
	@ItemNamingString nvarchar(1000) = NULL
AS
BEGIN
	SET NOCOUNT ON
	UPDATE tbl_ITEMNAMINGINFO SET ItemNamingName = @ItemNamingName, ItemNamingString = @ItemNamingString WHERE ID = @ID
END
--END
GO
--[sp_ApplyItemNamingInfoToDocument]
CREATE PROCEDURE [dbo].[sp_ApplyItemNamingInfoToDocument]
	@ItemNamingID int = NULL,
	@DocInfoID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	UPDATE tbl_DOCINFO SET ItemNamingInfoID = @ItemNamingID, DateModified = GETDATE() WHERE ID = @DocInfoID
END
--END
GO
-- Import batches
--[sp_CheckIfBatchExists]
CREATE PROCEDURE [dbo].[sp_CheckIfBatchExists]
	@checksum nvarchar(255) = NULL,
	@BatchExists bit = 0 OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	SET @BatchExists = 0
	IF EXISTS (SELECT 1 FROM tbl_BATCHES WHERE Checksum = @checksum) SET @BatchExists = 1
END
--END
GO
--[sp_StartCreateBatch]
CREATE PROCEDURE [dbo].[sp_StartCreateBatch]
	@userName nvarchar(255) = NULL,
	@batchID int = NULL OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO tbl_BATCHES (CreatedBy, DateStarted, Finished) VALUES (@userName, GETDATE(), 0)
	SET @batchID = SCOPE_IDENTITY()
END
--END
GO
--[sp_FinishCreateBatch]
CREATE PROCEDURE [dbo].[sp_FinishCreateBatch]
	@batchID int = NULL,
	@checksum nvarchar(255) = NULL
AS
BEGIN
	SET NOCOUNT ON
	UPDATE tbl_BATCHES SET DateFinished = GETDATE(), Finished = 1, Checksum = @checksum WHERE ID = @batchID
END
--END
GO
-- Documents
--[sp_InsertDocInfoRow]
CREATE PROCEDURE [dbo].[sp_InsertDocInfoRow]
	@DocumentName nvarchar(255) = NULL,
	@BatchesID int = NULL,
	@SecurityCode nvarchar(255) = NULL,
	@ItemNamingInfoID int = NULL,
	@AutoFolderInfoID int = NULL,
	@DocInfoID int = NULL OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO tbl_DOCINFO (DocumentName, BatchesID, SecurityCode, ItemNamingInfoID, AutoFolderInfoID, Enabled, Deleted, Version, DateAdded, ShowAnnotations)
	VALUES (@DocumentName, ISNULL(@BatchesID, 0), @SecurityCode, CASE WHEN ISNULL(@ItemNamingInfoID, 0) = 0 THEN 1 ELSE @ItemNamingInfoID END,
		CASE WHEN ISNULL(@AutoFolderInfoID, 0) = 0 THEN 1 ELSE @AutoFolderInfoID END, 1, 0, 1, GETDATE(), 0)
	SET @DocInfoID = SCOPE_IDENTITY()
END
--END
GO
--[sp_UpdateDocInfoRow]
CREATE PROCEDURE [dbo].[sp_UpdateDocInfoRow]
	@DocInfoID int = NULL,
	@Note nvarchar(max) = NULL,
	@DocumentName nvarchar(255) = NULL,
	@ShowAnnotations bit = NULL,
	@ModifiedBy nvarchar(255) = NULL,
	@Enabled bit = NULL,
	@SecurityCode nvarchar(255) = NULL,
	@ItemNamingInfoID int = NULL,
	@AutoFolderInfoID int = NULL,
	@Version int = NULL
AS
BEGIN
	SET NOCOUNT ON
	UPDATE tbl_DOCINFO SET Note = @Note, DocumentName = @DocumentName, ShowAnnotations = ISNULL(@ShowAnnotations, ShowAnnotations), ModifiedBy = @ModifiedBy,
		Enabled = ISNULL(@Enabled, Enabled), SecurityCode = @SecurityCode, DateModified = GETDATE(), Version = Version + 1,
		ItemNamingInfoID = CASE WHEN ISNULL(@ItemNamingInfoID, 0) = 0 THEN 1 ELSE @ItemNamingInfoID END,
		AutoFolderInfoID = CASE WHEN ISNULL(@AutoFolderInfoID, 0) = 0 THEN 1 ELSE @AutoFolderInfoID END
	WHERE ID = @DocInfoID
END
--END
GO
--[sp_DeleteDocument]
CREATE PROCEDURE [dbo].[sp_DeleteDocument]
	@DocInfoID int = NULL,
	@DeletedBy nvarchar(255) = NULL
AS
BEGIN
	SET NOCOUNT ON
	UPDATE tbl_DOCINFO SET Deleted = 1, DeletedBy = @DeletedBy, DateDeleted = GETDATE() WHERE ID = @DocInfoID
END
--END
GO
--[sp_GetDocumentByID]
CREATE PROCEDURE [dbo].[sp_GetDocumentByID]
	@DocInfoID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	SELECT d.ID, d.DocumentName, CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_WFITEMINFOXDOCINFO wl WHERE wl.DocInfoID = d.ID) THEN 1 ELSE 0 END AS bit) AS IsInWorkFlow,
		CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_DOCINFOXFILEINFO fl INNER JOIN tbl_FILEINFO f ON f.ID = fl.FileInfoID WHERE fl.DocInfoID = d.ID AND f.Deleted = 0) THEN 1 ELSE 0 END AS bit) AS HasFile,
		d.BatchesID, d.Note, CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_ANNOTATIONS a WHERE a.DocInfoID = d.ID AND a.Deleted = 0) THEN 1 ELSE 0 END AS bit) AS HasAnnotations,
		d.Enabled, d.Deleted, d.SecurityCode, d.CreatedBy, d.ModifiedBy, d.DeletedBy, d.Version, d.ItemNamingInfoID, n.ItemNamingName, n.ItemNamingString,
		d.AutoFolderInfoID, af.AutoFolderName, af.AutoFolderString, d.DateAdded, d.DateModified, d.DateDeleted, d.ShowAnnotations, CAST(0 AS bit) AS IsPossibleMatch
	FROM tbl_DOCINFO d LEFT JOIN tbl_ITEMNAMINGINFO n ON n.ID = d.ItemNamingInfoID LEFT JOIN tbl_AUTOFOLDERINFO af ON af.ID = d.AutoFolderInfoID
	WHERE d.ID = @DocInfoID
END
--END
GO
--[sp_GetDocumentsByBatchID]
CREATE PROCEDURE [dbo].[sp_GetDocumentsByBatchID]
	@BatchID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	SELECT d.ID, d.DocumentName, CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_WFITEMINFOXDOCINFO wl WHERE wl.DocInfoID = d.ID) THEN 1 ELSE 0 END AS bit) AS IsInWorkFlow,
		CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_DOCINFOXFILEINFO fl INNER JOIN tbl_FILEINFO f ON f.ID = fl.FileInfoID WHERE fl.DocInfoID = d.ID AND f.Deleted = 0) THEN 1 ELSE 0 END AS bit) AS HasFile,
		d.BatchesID, d.Note, CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_ANNOTATIONS a WHERE a.DocInfoID = d.ID AND a.Deleted = 0) THEN 1 ELSE 0 END AS bit) AS HasAnnotations,
		d.Enabled, d.Deleted, d.SecurityCode, d.CreatedBy, d.ModifiedBy, d.DeletedBy, d.Version, d.ItemNamingInfoID, n.ItemNamingName, n.ItemNamingString,
		d.AutoFolderInfoID, af.AutoFolderName, af.AutoFolderString, d.DateAdded, d.DateModified, d.DateDeleted, d.ShowAnnotations, CAST(0 AS bit) AS IsPossibleMatch
	FROM tbl_DOCINFO d LEFT JOIN tbl_ITEMNAMINGINFO n ON n.ID = d.ItemNamingInfoID LEFT JOIN tbl_AUTOFOLDERINFO af ON af.ID = d.AutoFolderInfoID
	WHERE d.BatchesID = @BatchID AND d.Deleted = 0 ORDER BY d.ID
END
--END
GO
-- Files
--[sp_GetFileBytesByName]
CREATE PROCEDURE [dbo].[sp_GetFileBytesByName]
	@FileInfoName nvarchar(255) = NULL,
	@FileBytes varbinary(max) = NULL OUTPUT,
	@FileFullPath nvarchar(max) = NULL OUTPUT,
	@DBStoredFile bit = NULL OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	DECLARE @FileInfoID int
	SELECT @FileInfoID = MAX(ID) FROM tbl_FILEINFO WHERE FileName = @FileInfoName AND Deleted = 0
	EXEC sp_GetFileBytesByID @FileInfoID = @FileInfoID, @FileBytes = @FileBytes OUTPUT, @FileFullPath = @FileFullPath OUTPUT, @DBStoredFile = @DBStoredFile OUTPUT
END
--END
GO
--[sp_GetFileBytesByID]
CREATE PROCEDURE [dbo].[sp_GetFileBytesByID]
	@FileInfoID int = NULL,
	@FileBytes varbinary(max) = NULL OUTPUT,
	@FileFullPath nvarchar(max) = NULL OUTPUT,
	@DBStoredFile bit = NULL OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	SET @FileBytes = NULL
	SET @FileFullPath = N''
	SET @DBStoredFile = 0
	SELECT @DBStoredFile = StoreFileInDB, @FileFullPath = ISNULL((SELECT TOP 1 ItemsFullPath FROM tbl_DATABASEINFO ORDER BY ID), N'') + ISNULL(RelativeStorageFileName, N''),
		@FileBytes = (SELECT FileBytes FROM tbl_DBFILES WHERE ID = f.DBFileID)
	FROM tbl_FILEINFO f WHERE f.ID = @FileInfoID
END
--END
GO
--[sp_InsertDBFile]
CREATE PROCEDURE [dbo].[sp_InsertDBFile]
	@FileBytes varbinary(max) = NULL,
	@DBFileID int = NULL OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO tbl_DBFILES (FileBytes) VALUES (@FileBytes)
	SET @DBFileID = SCOPE_IDENTITY()
END
--END
GO
--[sp_InsertFileInfoRow]
CREATE PROCEDURE [dbo].[sp_InsertFileInfoRow]
	@FileName nvarchar(255) = NULL,
	@OriginalFullFileName nvarchar(1000) = NULL,
	@FileSize bigint = NULL,
	@StoreFileInDB bit = NULL,
	@FileDate datetime = NULL,
	@FileExtension nvarchar(50) = NULL,
	@RelativeStorageFileName nvarchar(1000) = NULL,
	@Version int = NULL,
	@CreatedBy nvarchar(255) = NULL,
	@DBFileID int = NULL,
	@FileInfoID int = NULL OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO tbl_FILEINFO (FileName, OriginalFullFileName, FileSize, StoreFileInDB, FileDate, FileExtension, RelativeStorageFileName, Version, CreatedBy, DBFileID, DateCreated, Deleted)
	VALUES (@FileName, @OriginalFullFileName, ISNULL(@FileSize, 0), ISNULL(@StoreFileInDB, 0), @FileDate, @FileExtension, @RelativeStorageFileName, ISNULL(@Version, 1), @CreatedBy, ISNULL(@DBFileID, 0), GETDATE(), 0)
	SET @FileInfoID = SCOPE_IDENTITY()
END
--END
GO
--[sp_DeleteFileInfo]
CREATE PROCEDURE [dbo].[sp_DeleteFileInfo]
	@FileInfoID int = NULL,
	@DeletedBy nvarchar(255) = NULL
AS
BEGIN
	SET NOCOUNT ON
	UPDATE tbl_FILEINFO SET Deleted = 1, DeletedBy = @DeletedBy, DateDeleted = GETDATE() WHERE ID = @FileInfoID
END
--END
GO
--[sp_InsertDocInfoXFileInfoRow]
CREATE PROCEDURE [dbo].[sp_InsertDocInfoXFileInfoRow]
	@DocInfoID int = NULL,
	@FileInfoID int = NULL,
	@ID int = NULL OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	SELECT @ID = ID FROM tbl_DOCINFOXFILEINFO WHERE DocInfoID = @DocInfoID AND FileInfoID = @FileInfoID
	IF @ID IS NULL
	BEGIN
		INSERT INTO tbl_DOCINFOXFILEINFO (DocInfoID, FileInfoID) VALUES (@DocInfoID, @FileInfoID)
		SET @ID = SCOPE_IDENTITY()
	END
END
--END
GO
--[sp_DeleteDocInfoXFileInfoRow]
CREATE PROCEDURE [dbo].[sp_DeleteDocInfoXFileInfoRow]
	@DocInfoID int = NULL,
	@FileInfoID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	DELETE FROM tbl_DOCINFOXFILEINFO WHERE DocInfoID = @DocInfoID AND FileInfoID = @FileInfoID
END
--END
GO
--[sp_GetFileInfoByID]
CREATE PROCEDURE [dbo].[sp_GetFileInfoByID]
	@FileInfoID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	SELECT ID, FileName, OriginalFullFileName, FileSize, FileDate, FileExtension, RelativeStorageFileName, StoreFileInDB, DBFileID, Version,
		DateCreated, DateModified, DateDeleted, CreatedBy, DeletedBy, Deleted
	FROM tbl_FILEINFO WHERE ID = @FileInfoID
END
--END
GO
--[sp_GetFileInfosForDocument]
CREATE PROCEDURE [dbo].[sp_GetFileInfosForDocument]
	@DocInfoID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	SELECT f.ID, f.FileName, f.OriginalFullFileName, f.FileSize, f.FileDate, f.FileExtension, f.RelativeStorageFileName, f.StoreFileInDB, f.DBFileID, f.Version,
		f.DateCreated, f.DateModified, f.DateDeleted, f.CreatedBy, f.DeletedBy, f.Deleted
	FROM tbl_FILEINFO f INNER JOIN tbl_DOCINFOXFILEINFO l ON l.FileInfoID = f.ID
	WHERE l.DocInfoID = @DocInfoID AND f.Deleted = 0 ORDER BY f.ID
END
--END
GO
--[sp_GetAnnotationsForDocument]
CREATE PROCEDURE [dbo].[sp_GetAnnotationsForDocument]
	@DocInfoID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	SELECT ID, AnnotationName, AnnotationText, AnnotationType, AnnotationLink, AnnotationImage, PositionX, PositionY, LinkType,
		CreatedBy, ModifiedBy, DeletedBy, DateCreated, DateModified, DateDeleted, Deleted
	FROM tbl_ANNOTATIONS WHERE DocInfoID = @DocInfoID AND Deleted = 0 ORDER BY ID
END
--END
GO
-- History
--[sp_AddHistoryToDocInfo]
CREATE PROCEDURE [dbo].[sp_AddHistoryToDocInfo]
	@DocInfoID int = NULL,
	@CreatedBy nvarchar(255) = NULL,
	@HistoryUser nvarchar(255) = NULL,
	@HistoryText nvarchar(max) = NULL,
	@HistoryType int = NULL,
	@ID int = NULL OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO tbl_DOCINFOHISTORY (DocInfoID, CreatedBy, HistoryUser, HistoryText, HistoryType, DateCreated) VALUES (@DocInfoID, @CreatedBy, @HistoryUser, @HistoryText, ISNULL(@HistoryType, 1), GETDATE())
	SET @ID = SCOPE_IDENTITY()
END
--END
GO
--[sp_AddHistoryToWFItemInfo]
CREATE PROCEDURE [dbo].[sp_AddHistoryToWFItemInfo]
	@WFItemInfoID int = NULL,
	@CreatedBy nvarchar(255) = NULL,
	@HistoryUser nvarchar(255) = NULL,
	@HistoryText nvarchar(max) = NULL,
	@HistoryType int = NULL,
	@ID int = NULL OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO tbl_WFITEMINFOHISTORY (WFItemInfoID, CreatedBy, HistoryUser, HistoryText, HistoryType, DateCreated) VALUES (@WFItemInfoID, @CreatedBy, @HistoryUser, @HistoryText, ISNULL(@HistoryType, 1), GETDATE())
	SET @ID = SCOPE_IDENTITY()
END
--END
GO
--[sp_ImportHistoryToDocInfo]
CREATE PROCEDURE [dbo].[sp_ImportHistoryToDocInfo]
	@DocInfoID int = NULL,
	@CreatedBy nvarchar(255) = NULL,
	@HistoryUser nvarchar(255) = NULL,
	@HistoryText nvarchar(max) = NULL,
	@HistoryType int = NULL,
	@DateCreated datetime = NULL,
	@ID int = NULL OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO tbl_DOCINFOHISTORY (DocInfoID, CreatedBy, HistoryUser, HistoryText, HistoryType, DateCreated) VALUES (@DocInfoID, @CreatedBy, @HistoryUser, @HistoryText, ISNULL(@HistoryType, 1), ISNULL(@DateCreated, GETDATE()))
	SET @ID = SCOPE_IDENTITY()
END
--END
GO
--[sp_ImportHistoryToWFItemInfo]
CREATE PROCEDURE [dbo].[sp_ImportHistoryToWFItemInfo]
	@WFItemInfoID int = NULL,
	@CreatedBy nvarchar(255) = NULL,
	@HistoryUser nvarchar(255) = NULL,
	@HistoryText nvarchar(max) = NULL,
	@HistoryType int = NULL,
	@DateCreated datetime = NULL,
	@ID int = NULL OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO tbl_WFITEMINFOHISTORY (WFItemInfoID, CreatedBy, HistoryUser, HistoryText, HistoryType, DateCreated) VALUES (@WFItemInfoID, @CreatedBy, @HistoryUser, @HistoryText, ISNULL(@HistoryType, 1), ISNULL(@DateCreated, GETDATE()))
	SET @ID = SCOPE_IDENTITY()
END
--END
GO
--[sp_GetHistoryForDocument]
CREATE PROCEDURE [dbo].[sp_GetHistoryForDocument]
	@DocInfoID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	SELECT ID, CreatedBy, HistoryText, HistoryUser, [System], DateCreated, HistoryType FROM tbl_DOCINFOHISTORY WHERE DocInfoID = @DocInfoID ORDER BY DateCreated, ID
END
--END
GO
--[sp_GetHistoryForWFItem]
CREATE PROCEDURE [dbo].[sp_GetHistoryForWFItem]
	@WFItemInfoID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	SELECT ID, CreatedBy, HistoryText, HistoryUser, [System], DateCreated, HistoryType FROM tbl_WFITEMINFOHISTORY WHERE WFItemInfoID = @WFItemInfoID ORDER BY DateCreated, ID
END
--END
GO
-- Notes
--[sp_InsertNoteRow]
CREATE PROCEDURE [dbo].[sp_InsertNoteRow]
	@CreatedBy nvarchar(255) = NULL,
	@NoteText nvarchar(max) = NULL,
	@ID int = NULL OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO tbl_NOTES (NoteText, CreatedBy, DateCreated, Deleted, Version) VALUES (@NoteText, @CreatedBy, GETDATE(), 0, 1)
	SET @ID = SCOPE_IDENTITY()
END
--END
GO
--[sp_InsertDocInfoXNoteRow]
CREATE PROCEDURE [dbo].[sp_InsertDocInfoXNoteRow]
	@DocInfoID int = NULL,
	@NoteID int = NULL,
	@ID int = NULL OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO tbl_DOCINFOXNOTES (DocInfoID, NoteID) VALUES (@DocInfoID, @NoteID)
	SET @ID = SCOPE_IDENTITY()
END
--END
GO
--[sp_InsertWFItemInfoXNoteRow]
CREATE PROCEDURE [dbo].[sp_InsertWFItemInfoXNoteRow]
	@WFItemInfoID int = NULL,
	@NoteID int = NULL,
	@ID int = NULL OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO tbl_WFITEMINFOXNOTES (WFItemInfoID, NoteID) VALUES (@WFItemInfoID, @NoteID)
	SET @ID = SCOPE_IDENTITY()
END
--END
GO
--[sp_ImportNoteToDocInfo]
CREATE PROCEDURE [dbo].[sp_ImportNoteToDocInfo]
	@DocInfoID int = NULL,
	@CreatedBy nvarchar(255) = NULL,
	@NoteText nvarchar(max) = NULL,
	@DateCreated datetime = NULL,
	@ID int = NULL OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO tbl_NOTES (NoteText, CreatedBy, DateCreated, Deleted, Version) VALUES (@NoteText, @CreatedBy, ISNULL(@DateCreated, GETDATE()), 0, 1)
	SET @ID = SCOPE_IDENTITY()
	INSERT INTO tbl_DOCINFOXNOTES (DocInfoID, NoteID) VALUES (@DocInfoID, @ID)
END
--END
GO
--[sp_ImportNoteToWFItemInfo]
CREATE PROCEDURE [dbo].[sp_ImportNoteToWFItemInfo]
	@WFItemInfoID int = NULL,
	@CreatedBy nvarchar(255) = NULL,
	@NoteText nvarchar(max) = NULL,
	@DateCreated datetime = NULL,
	@ID int = NULL OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO tbl_NOTES (NoteText, CreatedBy, DateCreated, Deleted, Version) VALUES (@NoteText, @CreatedBy, ISNULL(@DateCreated, GETDATE()), 0, 1)
	SET @ID = SCOPE_IDENTITY()
	INSERT INTO tbl_WFITEMINFOXNOTES (WFItemInfoID, NoteID) VALUES (@WFItemInfoID, @ID)
END
--END
GO
--[sp_EditNote]
CREATE PROCEDURE [dbo].[sp_EditNote]
	@ID int = NULL,
	@ModifiedBy nvarchar(255) = NULL,
	@NoteText nvarchar(max) = NULL
AS
BEGIN
	SET NOCOUNT ON
	UPDATE tbl_NOTES SET NoteText = @NoteText, ModifiedBy = @ModifiedBy, DateModified = GETDATE(), Version = Version + 1 WHERE ID = @ID
END
--END
GO
--[sp_DeleteNote]
CREATE PROCEDURE [dbo].[sp_DeleteNote]
	@ID int = NULL,
	@DeletedBy nvarchar(255) = NULL
AS
BEGIN
	SET NOCOUNT ON
	UPDATE tbl_NOTES SET Deleted = 1, DeletedBy = @DeletedBy, DateDeleted = GETDATE() WHERE ID = @ID
END
--END
GO
--[sp_GetDocumentIDByNoteID]
CREATE PROCEDURE [dbo].[sp_GetDocumentIDByNoteID]
	@NoteID int = NULL,
	@DocInfoID int = NULL OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	SET @DocInfoID = ISNULL((SELECT MAX(DocInfoID) FROM tbl_DOCINFOXNOTES WHERE NoteID = @NoteID), 0)
END
--END
GO
--[sp_GetWFItemIDByNoteID]
CREATE PROCEDURE [dbo].[sp_GetWFItemIDByNoteID]
	@NoteID int = NULL,
	@WFItemInfoID int = NULL OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	SET @WFItemInfoID = ISNULL((SELECT MAX(WFItemInfoID) FROM tbl_WFITEMINFOXNOTES WHERE NoteID = @NoteID), 0)
END
--END
GO
--[sp_GetNotesForDocument]
CREATE PROCEDURE [dbo].[sp_GetNotesForDocument]
	@DocInfoID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	SELECT n.ID, n.NoteText, n.CreatedBy, n.ModifiedBy, n.DeletedBy, n.DateCreated, n.DateModified, n.DateDeleted, n.Deleted, n.Version
	FROM tbl_NOTES n INNER JOIN tbl_DOCINFOXNOTES l ON l.NoteID = n.ID WHERE l.DocInfoID = @DocInfoID AND n.Deleted = 0 ORDER BY n.DateCreated, n.ID
END
--END
GO
--[sp_GetNotesForWFItem]
CREATE PROCEDURE [dbo].[sp_GetNotesForWFItem]
	@WFItemInfoID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	SELECT n.ID, n.NoteText, n.CreatedBy, n.ModifiedBy, n.DeletedBy, n.DateCreated, n.DateModified, n.DateDeleted, n.Deleted, n.Version
	FROM tbl_NOTES n INNER JOIN tbl_WFITEMINFOXNOTES l ON l.NoteID = n.ID WHERE l.WFItemInfoID = @WFItemInfoID AND n.Deleted = 0 ORDER BY n.DateCreated, n.ID
END
--END
GO
-- Legacy custom data
--[sp_InsertCustomDataRow]
CREATE PROCEDURE [dbo].[sp_InsertCustomDataRow]
	@ColumnNames nvarchar(max) = NULL,
	@ColumnValues nvarchar(max) = NULL,
	@CustomDataID int = NULL OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	DECLARE @Count int, @Index int, @Name nvarchar(255), @Columns nvarchar(max), @Values nvarchar(max), @Sql nvarchar(max)
	SET @ColumnValues = REPLACE(@ColumnValues, N'''''', N'')
	SET @Count = dbo.fn_GetListItemCount(@ColumnNames, N',')
	SET @Index = 1
	SET @Columns = N''
	SET @Values = N''
	WHILE @Index <= @Count
	BEGIN
		SET @Name = LTRIM(RTRIM(dbo.fn_GetListItem(@ColumnNames, N',', @Index)))
		IF @Name <> N'ID' AND EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = N'tbl_CUSTOMDATA' AND COLUMN_NAME = @Name)
		BEGIN
			SET @Columns = @Columns + CASE WHEN @Columns = N'' THEN N'' ELSE N', ' END + N'[' + REPLACE(@Name, N']', N']]') + N']'
			SET @Values = @Values + CASE WHEN @Values = N'' THEN N'' ELSE N', ' END + N'ISNULL(dbo.fn_GetListItem(@ColumnValues, NCHAR(31), ' + CAST(@Index AS nvarchar(10)) + N'), N'''')'
		END
		SET @Index = @Index + 1
	END
	SET @CustomDataID = 0
	IF @Columns = N'' RETURN
	SET @Sql = N'INSERT INTO tbl_CUSTOMDATA (' + @Columns + N') VALUES (' + @Values + N') SET @NewID = SCOPE_IDENTITY()'
	EXEC sp_executesql @Sql, N'@ColumnValues nvarchar(max), @NewID int OUTPUT', @ColumnValues = @ColumnValues, @NewID = @CustomDataID OUTPUT
END
--END
GO
--[sp_InsertDocInfoXCustomDataRow]
CREATE PROCEDURE [dbo].[sp_InsertDocInfoXCustomDataRow]
	@CustomDataID int = NULL,
	@DocInfoID int = NULL,
	@Version int = NULL,
	@Username nvarchar(255) = NULL,
	@ID int = NULL OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO tbl_DOCINFOXCUSTOMDATA (DocInfoID, CustomDataID, Version, Username, DateCreated) VALUES (@DocInfoID, @CustomDataID, ISNULL(@Version, 1), @Username, GETDATE())
	SET @ID = SCOPE_IDENTITY()
END
--END
GO
--[sp_GetDocumentCustomDataInfo]
CREATE PROCEDURE [dbo].[sp_GetDocumentCustomDataInfo]
	@DocInfoID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	SELECT ID, CustomDataID, Version, DateCreated, Username FROM tbl_DOCINFOXCUSTOMDATA WHERE DocInfoID = @DocInfoID ORDER BY ID
END
--END
GO
--[sp_GetDocumentCustomData]
CREATE PROCEDURE [dbo].[sp_GetDocumentCustomData]
	@CustomDataID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	DECLARE @Position int, @Last int, @Name nvarchar(255), @Columns nvarchar(max), @Sql nvarchar(max)
	SET @Columns = N''
	SET @Position = 1
	SELECT @Last = MAX(ORDINAL_POSITION) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = N'tbl_CUSTOMDATA'
	WHILE @Position <= @Last
	BEGIN
		SET @Name = NULL
		SELECT @Name = COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = N'tbl_CUSTOMDATA' AND ORDINAL_POSITION = @Position
		IF @Name IS NOT NULL AND @Name <> N'ID'
			SET @Columns = @Columns + CASE WHEN @Columns = N'' THEN N'' ELSE N', ' END + N'c.[' + REPLACE(@Name, N']', N']]') + N']'
		SET @Position = @Position + 1
	END
	IF @Columns = N''
		SET @Columns = N'c.ID'
	SET @Sql = N'SELECT ' + @Columns + N' FROM tbl_CUSTOMDATA c WHERE c.ID = @CustomDataID'
	EXEC sp_executesql @Sql, N'@CustomDataID int', @CustomDataID = @CustomDataID
END
--END
GO
--[sp_QueryDocumentCustomData]
CREATE PROCEDURE [dbo].[sp_QueryDocumentCustomData]
	@ColumnName nvarchar(255) = NULL,
	@ColumnValue nvarchar(1000) = NULL,
	@Operand nvarchar(10) = NULL
AS
BEGIN
	SET NOCOUNT ON
	DECLARE @Sql nvarchar(max)
	IF ISNULL(@ColumnName, N'') = N'ID' OR NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = N'tbl_CUSTOMDATA' AND COLUMN_NAME = @ColumnName)
		RETURN
	SET @ColumnValue = ISNULL(@ColumnValue, N'')
	SET @Sql = N'
	SELECT d.ID, d.DocumentName, CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_WFITEMINFOXDOCINFO wl WHERE wl.DocInfoID = d.ID) THEN 1 ELSE 0 END AS bit) AS IsInWorkFlow,
		CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_DOCINFOXFILEINFO fl INNER JOIN tbl_FILEINFO f ON f.ID = fl.FileInfoID WHERE fl.DocInfoID = d.ID AND f.Deleted = 0) THEN 1 ELSE 0 END AS bit) AS HasFile,
		d.BatchesID, d.Note, CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_ANNOTATIONS a WHERE a.DocInfoID = d.ID AND a.Deleted = 0) THEN 1 ELSE 0 END AS bit) AS HasAnnotations,
		d.Enabled, d.Deleted, d.SecurityCode, d.CreatedBy, d.ModifiedBy, d.DeletedBy, d.Version, d.ItemNamingInfoID, n.ItemNamingName, n.ItemNamingString,
		d.AutoFolderInfoID, af.AutoFolderName, af.AutoFolderString, d.DateAdded, d.DateModified, d.DateDeleted, d.ShowAnnotations, CAST(0 AS bit) AS IsPossibleMatch
	FROM tbl_DOCINFO d LEFT JOIN tbl_ITEMNAMINGINFO n ON n.ID = d.ItemNamingInfoID LEFT JOIN tbl_AUTOFOLDERINFO af ON af.ID = d.AutoFolderInfoID
	WHERE d.Deleted = 0 AND EXISTS (SELECT 1 FROM tbl_DOCINFOXCUSTOMDATA l INNER JOIN tbl_CUSTOMDATA c ON c.ID = l.CustomDataID WHERE l.DocInfoID = d.ID AND '
		+ CASE @Operand WHEN N'NOT' THEN N'NOT ' ELSE N'' END + N'c.[' + REPLACE(@ColumnName, N']', N']]') + N']'
		+ CASE @Operand WHEN N'EQUAL' THEN N' = @ColumnValue' ELSE N' LIKE N''%'' + @ColumnValue + N''%''' END + N') ORDER BY d.ID'
	EXEC sp_executesql @Sql, N'@ColumnValue nvarchar(1000)', @ColumnValue = @ColumnValue
END
--END
GO
--[sp_QueryWFItemsByDocumentCustomData]
CREATE PROCEDURE [dbo].[sp_QueryWFItemsByDocumentCustomData]
	@ColumnName nvarchar(255) = NULL,
	@ColumnValue nvarchar(1000) = NULL,
	@Operand nvarchar(10) = NULL
AS
BEGIN
	SET NOCOUNT ON
	DECLARE @Sql nvarchar(max)
	IF ISNULL(@ColumnName, N'') = N'ID' OR NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = N'tbl_CUSTOMDATA' AND COLUMN_NAME = @ColumnName)
		RETURN
	SET @ColumnValue = ISNULL(@ColumnValue, N'')
	SET @Sql = N'
	SELECT w.*, g.GroupName AS ItemGroupName, t.TypeName AS ItemTypeName,
		CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_WFITEMINFOXPOSSIBLEMATCH p WHERE p.WFItemInfoID = w.ID AND p.Declined = 0) THEN 1 ELSE 0 END AS bit) AS HasPossibleMatches
	FROM tbl_WFITEMINFO w LEFT JOIN tbl_WFITEMGROUP g ON g.ID = w.ItemGroup LEFT JOIN tbl_WFITEMTYPE t ON t.ID = w.ItemType
	WHERE w.Deleted = 0 AND EXISTS (SELECT 1 FROM tbl_WFITEMINFOXDOCINFO wl INNER JOIN tbl_DOCINFO d ON d.ID = wl.DocInfoID INNER JOIN tbl_DOCINFOXCUSTOMDATA l ON l.DocInfoID = d.ID
		INNER JOIN tbl_CUSTOMDATA c ON c.ID = l.CustomDataID WHERE wl.WFItemInfoID = w.ID AND d.Deleted = 0 AND '
		+ CASE @Operand WHEN N'NOT' THEN N'NOT ' ELSE N'' END + N'c.[' + REPLACE(@ColumnName, N']', N']]') + N']'
		+ CASE @Operand WHEN N'EQUAL' THEN N' = @ColumnValue' ELSE N' LIKE N''%'' + @ColumnValue + N''%''' END + N') ORDER BY w.ID'
	EXEC sp_executesql @Sql, N'@ColumnValue nvarchar(1000)', @ColumnValue = @ColumnValue
END
--END
GO
-- Extended custom data
--[sp_CreateCustomDataEXColumn]
CREATE PROCEDURE [dbo].[sp_CreateCustomDataEXColumn]
	@ColumnName nvarchar(255) = NULL,
	@ColumnLabel nvarchar(255) = NULL,
	@DataTypeName nvarchar(50) = NULL,
	@IsVisible bit = NULL,
	@IsQueryable bit = NULL,
	@IsLookup bit = NULL,
	@IsTitle bit = NULL,
	@IsRecordKey bit = NULL,
	@CustomDataColumnID int = NULL OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO tbl_CDEX_CUSTOMDATACOLUMNS (ColumnName, ColumnLabel, DataTypeName, DataTypeID, IsVisible, IsQueryable, IsLookup, IsTitle, IsRecordKey)
	VALUES (@ColumnName, @ColumnLabel, ISNULL(@DataTypeName, N'String'),
		CASE @DataTypeName WHEN N'Int32' THEN 2 WHEN N'Int64' THEN 3 WHEN N'Double' THEN 4 WHEN N'DateTime' THEN 5 ELSE 1 END,
		ISNULL(@IsVisible, 1), ISNULL(@IsQueryable, 1), ISNULL(@IsLookup, 0), ISNULL(@IsTitle, 0), ISNULL(@IsRecordKey, 0))
	SET @CustomDataColumnID = SCOPE_IDENTITY()
END
--END
GO
--[sp_GetCustomDataEXColumns]
CREATE PROCEDURE [dbo].[sp_GetCustomDataEXColumns]
AS
BEGIN
	SET NOCOUNT ON
	SELECT ID, ColumnName, ColumnLabel, DataTypeName, DataTypeID, IsVisible, IsLookup, IsTitle, IsRecordKey, IsQueryable FROM tbl_CDEX_CUSTOMDATACOLUMNS ORDER BY ID
END
--END
GO
--[sp_InsertCustomDataEXRow]
CREATE PROCEDURE [dbo].[sp_InsertCustomDataEXRow]
	@CustomDataColumnID int = NULL,
	@ValueString nvarchar(800) = NULL,
	@ValueInt int = NULL,
	@ValueLong bigint = NULL,
	@ValueDouble float = NULL,
	@ValueDate datetime = NULL,
	@CustomDataEXID int = NULL OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO tbl_CDEX_CUSTOMDATADATA (CustomDataColumnID, ValueString, ValueInt, ValueLong, ValueDouble, ValueDate) VALUES (@CustomDataColumnID, @ValueString, @ValueInt, @ValueLong, @ValueDouble, @ValueDate)
	SET @CustomDataEXID = SCOPE_IDENTITY()
END
--END
GO
--[sp_InsertDocInfoXCustomDataEXRow]
CREATE PROCEDURE [dbo].[sp_InsertDocInfoXCustomDataEXRow]
	@CustomDataEXID int = NULL,
	@DocInfoID int = NULL,
	@Version int = NULL,
	@Username nvarchar(255) = NULL,
	@ID int = NULL OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO tbl_DOCINFOXCUSTOMDATAEX (DocInfoID, CustomDataEXID, Version, Username, DateCreated) VALUES (@DocInfoID, @CustomDataEXID, ISNULL(@Version, 1), @Username, GETDATE())
	SET @ID = SCOPE_IDENTITY()
END
--END
GO
--[sp_UpdateCustomDataEXRow]
CREATE PROCEDURE [dbo].[sp_UpdateCustomDataEXRow]
	@CustomDataEXID int = NULL,
	@ValueString nvarchar(800) = NULL,
	@ValueInt int = NULL,
	@ValueLong bigint = NULL,
	@ValueDouble float = NULL,
	@ValueDate datetime = NULL
AS
BEGIN
	SET NOCOUNT ON
	UPDATE tbl_CDEX_CUSTOMDATADATA SET ValueString = @ValueString, ValueInt = @ValueInt, ValueLong = @ValueLong, ValueDouble = @ValueDouble, ValueDate = @ValueDate WHERE ID = @CustomDataEXID
	UPDATE tbl_DOCINFOXCUSTOMDATAEX SET Version = Version + 1 WHERE CustomDataEXID = @CustomDataEXID
END
--END
GO
--[sp_DeleteCustomDataEXRow]
CREATE PROCEDURE [dbo].[sp_DeleteCustomDataEXRow]
	@CustomDataEXID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	DELETE FROM tbl_DOCINFOXCUSTOMDATAEX WHERE CustomDataEXID = @CustomDataEXID
	DELETE FROM tbl_CDEX_CUSTOMDATADATA WHERE ID = @CustomDataEXID
END
--END
GO
--[sp_GetDocumentIDByCustomDataEXID]
CREATE PROCEDURE [dbo].[sp_GetDocumentIDByCustomDataEXID]
	@CustomDataEXID int = NULL,
	@DocInfoID int = NULL OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	SET @DocInfoID = ISNULL((SELECT MAX(DocInfoID) FROM tbl_DOCINFOXCUSTOMDATAEX WHERE CustomDataEXID = @CustomDataEXID), 0)
END
--END
GO
--[sp_GetDocumentCustomDataEX]
CREATE PROCEDURE [dbo].[sp_GetDocumentCustomDataEX]
	@DocInfoID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	SELECT v.ID, c.ID AS ColumnID, c.ColumnName, c.ColumnLabel, c.DataTypeName, c.IsVisible, c.IsQueryable, c.IsLookup, c.IsTitle, c.IsRecordKey,
		v.ValueString, v.ValueInt, v.ValueLong, v.ValueDouble, v.ValueDate, l.Version, l.DateCreated, l.Username
	FROM tbl_DOCINFOXCUSTOMDATAEX l INNER JOIN tbl_CDEX_CUSTOMDATADATA v ON v.ID = l.CustomDataEXID INNER JOIN tbl_CDEX_CUSTOMDATACOLUMNS c ON c.ID = v.CustomDataColumnID
	WHERE l.DocInfoID = @DocInfoID ORDER BY c.ID, v.ID
END
--END
GO
--[sp_GetCustomDataEXLookup]
CREATE PROCEDURE [dbo].[sp_GetCustomDataEXLookup]
	@CustomDataColumnID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	SELECT DISTINCT ValueString FROM tbl_CDEX_CUSTOMDATADATA WHERE CustomDataColumnID = @CustomDataColumnID AND ValueString IS NOT NULL ORDER BY ValueString
END
--END
GO
--[sp_GetCustomDataEXRecordSet]
CREATE PROCEDURE [dbo].[sp_GetCustomDataEXRecordSet]
	@ColumnID int = NULL,
	@ValueString nvarchar(1000) = NULL
AS
BEGIN
	SET NOCOUNT ON
	DECLARE @DocInfoID int
	SELECT @DocInfoID = MAX(l.DocInfoID) FROM tbl_DOCINFOXCUSTOMDATAEX l INNER JOIN tbl_CDEX_CUSTOMDATADATA v ON v.ID = l.CustomDataEXID
		INNER JOIN tbl_DOCINFO d ON d.ID = l.DocInfoID WHERE v.CustomDataColumnID = @ColumnID AND v.ValueString = @ValueString AND d.Deleted = 0
	SELECT v.ID, c.ID AS ColumnID, c.ColumnName, c.ColumnLabel, c.DataTypeName, c.IsVisible, c.IsQueryable, c.IsLookup, c.IsTitle, c.IsRecordKey,
		v.ValueString, v.ValueInt, v.ValueLong, v.ValueDouble, v.ValueDate, l.Version, l.DateCreated, l.Username
	FROM tbl_DOCINFOXCUSTOMDATAEX l INNER JOIN tbl_CDEX_CUSTOMDATADATA v ON v.ID = l.CustomDataEXID INNER JOIN tbl_CDEX_CUSTOMDATACOLUMNS c ON c.ID = v.CustomDataColumnID
	WHERE l.DocInfoID = @DocInfoID ORDER BY c.ID, v.ID
END
--END
GO
-- Queries
--[sp_QueryDocumentByCustomDataEX]
CREATE PROCEDURE [dbo].[sp_QueryDocumentByCustomDataEX]
	@ValueString nvarchar(1000) = NULL,
	@ColumnID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	SELECT d.ID, d.DocumentName, CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_WFITEMINFOXDOCINFO wl WHERE wl.DocInfoID = d.ID) THEN 1 ELSE 0 END AS bit) AS IsInWorkFlow,
		CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_DOCINFOXFILEINFO fl INNER JOIN tbl_FILEINFO f ON f.ID = fl.FileInfoID WHERE fl.DocInfoID = d.ID AND f.Deleted = 0) THEN 1 ELSE 0 END AS bit) AS HasFile,
		d.BatchesID, d.Note, CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_ANNOTATIONS a WHERE a.DocInfoID = d.ID AND a.Deleted = 0) THEN 1 ELSE 0 END AS bit) AS HasAnnotations,
		d.Enabled, d.Deleted, d.SecurityCode, d.CreatedBy, d.ModifiedBy, d.DeletedBy, d.Version, d.ItemNamingInfoID, n.ItemNamingName, n.ItemNamingString,
		d.AutoFolderInfoID, af.AutoFolderName, af.AutoFolderString, d.DateAdded, d.DateModified, d.DateDeleted, d.ShowAnnotations, CAST(0 AS bit) AS IsPossibleMatch
	FROM tbl_DOCINFO d LEFT JOIN tbl_ITEMNAMINGINFO n ON n.ID = d.ItemNamingInfoID LEFT JOIN tbl_AUTOFOLDERINFO af ON af.ID = d.AutoFolderInfoID
	WHERE d.Deleted = 0 AND EXISTS (SELECT 1 FROM tbl_DOCINFOXCUSTOMDATAEX l INNER JOIN tbl_CDEX_CUSTOMDATADATA v ON v.ID = l.CustomDataEXID INNER JOIN tbl_CDEX_CUSTOMDATACOLUMNS c ON c.ID = v.CustomDataColumnID
		WHERE l.DocInfoID = d.ID AND (c.ID = @ColumnID OR (ISNULL(@ColumnID, -1) <= 0 AND c.IsQueryable = 1)) AND v.ValueString LIKE N'%' + ISNULL(@ValueString, N'') + N'%')
	ORDER BY d.ID
END
--END
GO
--[sp_QueryWFItemsByDocumentCustomDataEX]
CREATE PROCEDURE [dbo].[sp_QueryWFItemsByDocumentCustomDataEX]
	@ValueString nvarchar(1000) = NULL,
	@ColumnID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	SELECT w.*, g.GroupName AS ItemGroupName, t.TypeName AS ItemTypeName,
		CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_WFITEMINFOXPOSSIBLEMATCH p WHERE p.WFItemInfoID = w.ID AND p.Declined = 0) THEN 1 ELSE 0 END AS bit) AS HasPossibleMatches
	FROM tbl_WFITEMINFO w LEFT JOIN tbl_WFITEMGROUP g ON g.ID = w.ItemGroup LEFT JOIN tbl_WFITEMTYPE t ON t.ID = w.ItemType
	WHERE w.Deleted = 0 AND EXISTS (SELECT 1 FROM tbl_WFITEMINFOXDOCINFO wl INNER JOIN tbl_DOCINFO d ON d.ID = wl.DocInfoID INNER JOIN tbl_DOCINFOXCUSTOMDATAEX l ON l.DocInfoID = d.ID
		INNER JOIN tbl_CDEX_CUSTOMDATADATA v ON v.ID = l.CustomDataEXID INNER JOIN tbl_CDEX_CUSTOMDATACOLUMNS c ON c.ID = v.CustomDataColumnID
		WHERE wl.WFItemInfoID = w.ID AND d.Deleted = 0 AND (c.ID = @ColumnID OR (ISNULL(@ColumnID, -1) <= 0 AND c.IsQueryable = 1)) AND v.ValueString LIKE N'%' + ISNULL(@ValueString, N'') + N'%')
	ORDER BY w.ID
END
--END
GO
--[sp_QueryDocumentByCustomDataEXMulti]
CREATE PROCEDURE [dbo].[sp_QueryDocumentByCustomDataEXMulti]
	@ValueString nvarchar(1000) = NULL
AS
BEGIN
	SET NOCOUNT ON
	SELECT d.ID, d.DocumentName, CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_WFITEMINFOXDOCINFO wl WHERE wl.DocInfoID = d.ID) THEN 1 ELSE 0 END AS bit) AS IsInWorkFlow,
		CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_DOCINFOXFILEINFO fl INNER JOIN tbl_FILEINFO f ON f.ID = fl.FileInfoID WHERE fl.DocInfoID = d.ID AND f.Deleted = 0) THEN 1 ELSE 0 END AS bit) AS HasFile,
		d.BatchesID, d.Note, CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_ANNOTATIONS a WHERE a.DocInfoID = d.ID AND a.Deleted = 0) THEN 1 ELSE 0 END AS bit) AS HasAnnotations,
		d.Enabled, d.Deleted, d.SecurityCode, d.CreatedBy, d.ModifiedBy, d.DeletedBy, d.Version, d.ItemNamingInfoID, n.ItemNamingName, n.ItemNamingString,
		d.AutoFolderInfoID, af.AutoFolderName, af.AutoFolderString, d.DateAdded, d.DateModified, d.DateDeleted, d.ShowAnnotations, CAST(0 AS bit) AS IsPossibleMatch
	FROM tbl_DOCINFO d LEFT JOIN tbl_ITEMNAMINGINFO n ON n.ID = d.ItemNamingInfoID LEFT JOIN tbl_AUTOFOLDERINFO af ON af.ID = d.AutoFolderInfoID
	WHERE d.Deleted = 0 AND dbo.fn_DocumentMatchesAllWords(d.ID, @ValueString) = 1 ORDER BY d.ID
END
--END
GO
--[sp_QueryWFItemsByDocumentCustomDataEXMulti]
CREATE PROCEDURE [dbo].[sp_QueryWFItemsByDocumentCustomDataEXMulti]
	@ValueString nvarchar(1000) = NULL
AS
BEGIN
	SET NOCOUNT ON
	SELECT w.*, g.GroupName AS ItemGroupName, t.TypeName AS ItemTypeName,
		CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_WFITEMINFOXPOSSIBLEMATCH p WHERE p.WFItemInfoID = w.ID AND p.Declined = 0) THEN 1 ELSE 0 END AS bit) AS HasPossibleMatches
	FROM tbl_WFITEMINFO w LEFT JOIN tbl_WFITEMGROUP g ON g.ID = w.ItemGroup LEFT JOIN tbl_WFITEMTYPE t ON t.ID = w.ItemType
	WHERE w.Deleted = 0 AND EXISTS (SELECT 1 FROM tbl_WFITEMINFOXDOCINFO wl INNER JOIN tbl_DOCINFO d ON d.ID = wl.DocInfoID
		WHERE wl.WFItemInfoID = w.ID AND d.Deleted = 0 AND dbo.fn_DocumentMatchesAllWords(d.ID, @ValueString) = 1)
	ORDER BY w.ID
END
--END
GO
--[sp_QueryDocumentByCustomDataEXRange]
CREATE PROCEDURE [dbo].[sp_QueryDocumentByCustomDataEXRange]
	@ColumnID int = NULL,
	@ValueFrom nvarchar(1000) = NULL,
	@ValueTo nvarchar(1000) = NULL
AS
BEGIN
	SET NOCOUNT ON
	SELECT d.ID, d.DocumentName, CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_WFITEMINFOXDOCINFO wl WHERE wl.DocInfoID = d.ID) THEN 1 ELSE 0 END AS bit) AS IsInWorkFlow,
		CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_DOCINFOXFILEINFO fl INNER JOIN tbl_FILEINFO f ON f.ID = fl.FileInfoID WHERE fl.DocInfoID = d.ID AND f.Deleted = 0) THEN 1 ELSE 0 END AS bit) AS HasFile,
		d.BatchesID, d.Note, CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_ANNOTATIONS a WHERE a.DocInfoID = d.ID AND a.Deleted = 0) THEN 1 ELSE 0 END AS bit) AS HasAnnotations,
		d.Enabled, d.Deleted, d.SecurityCode, d.CreatedBy, d.ModifiedBy, d.DeletedBy, d.Version, d.ItemNamingInfoID, n.ItemNamingName, n.ItemNamingString,
		d.AutoFolderInfoID, af.AutoFolderName, af.AutoFolderString, d.DateAdded, d.DateModified, d.DateDeleted, d.ShowAnnotations, CAST(0 AS bit) AS IsPossibleMatch
	FROM tbl_DOCINFO d LEFT JOIN tbl_ITEMNAMINGINFO n ON n.ID = d.ItemNamingInfoID LEFT JOIN tbl_AUTOFOLDERINFO af ON af.ID = d.AutoFolderInfoID
	WHERE d.Deleted = 0 AND EXISTS (SELECT 1 FROM tbl_DOCINFOXCUSTOMDATAEX l INNER JOIN tbl_CDEX_CUSTOMDATADATA v ON v.ID = l.CustomDataEXID
		WHERE l.DocInfoID = d.ID AND v.CustomDataColumnID = @ColumnID AND dbo.fn_IsCustomDataEXInRange(v.ID, @ValueFrom, @ValueTo) = 1)
	ORDER BY d.ID
END
--END
GO
--[sp_QueryWFItemsByDocumentCustomDataEXRange]
CREATE PROCEDURE [dbo].[sp_QueryWFItemsByDocumentCustomDataEXRange]
	@ColumnID int = NULL,
	@ValueFrom nvarchar(1000) = NULL,
	@ValueTo nvarchar(1000) = NULL
AS
BEGIN
	SET NOCOUNT ON
	SELECT w.*, g.GroupName AS ItemGroupName, t.TypeName AS ItemTypeName,
		CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_WFITEMINFOXPOSSIBLEMATCH p WHERE p.WFItemInfoID = w.ID AND p.Declined = 0) THEN 1 ELSE 0 END AS bit) AS HasPossibleMatches
	FROM tbl_WFITEMINFO w LEFT JOIN tbl_WFITEMGROUP g ON g.ID = w.ItemGroup LEFT JOIN tbl_WFITEMTYPE t ON t.ID = w.ItemType
	WHERE w.Deleted = 0 AND EXISTS (SELECT 1 FROM tbl_WFITEMINFOXDOCINFO wl INNER JOIN tbl_DOCINFO d ON d.ID = wl.DocInfoID INNER JOIN tbl_DOCINFOXCUSTOMDATAEX l ON l.DocInfoID = d.ID
		INNER JOIN tbl_CDEX_CUSTOMDATADATA v ON v.ID = l.CustomDataEXID
		WHERE wl.WFItemInfoID = w.ID AND d.Deleted = 0 AND v.CustomDataColumnID = @ColumnID AND dbo.fn_IsCustomDataEXInRange(v.ID, @ValueFrom, @ValueTo) = 1)
	ORDER BY w.ID
END
--END
GO
--[sp_GetQueryColumnsResultFine]
CREATE PROCEDURE [dbo].[sp_GetQueryColumnsResultFine]
	@ValueString nvarchar(1000) = NULL
AS
BEGIN
	SET NOCOUNT ON
	SELECT c.ID, c.ColumnName, c.ColumnLabel, c.DataTypeName, c.DataTypeID, c.IsVisible, c.IsLookup, c.IsTitle, c.IsRecordKey, c.IsQueryable,
		COUNT(DISTINCT l.DocInfoID) AS DocumentCount, ISNULL(@ValueString, N'') AS ValueString
	FROM tbl_CDEX_CUSTOMDATACOLUMNS c INNER JOIN tbl_CDEX_CUSTOMDATADATA v ON v.CustomDataColumnID = c.ID INNER JOIN tbl_DOCINFOXCUSTOMDATAEX l ON l.CustomDataEXID = v.ID
		INNER JOIN tbl_DOCINFO d ON d.ID = l.DocInfoID
	WHERE c.IsQueryable = 1 AND d.Deleted = 0 AND v.ValueString LIKE N'%' + ISNULL(@ValueString, N'') + N'%'
	GROUP BY c.ID, c.ColumnName, c.ColumnLabel, c.DataTypeName, c.DataTypeID, c.IsVisible, c.IsLookup, c.IsTitle, c.IsRecordKey, c.IsQueryable
	ORDER BY c.ID
END
--END
GO
--[sp_GetWFItemsByFilter]
CREATE PROCEDURE [dbo].[sp_GetWFItemsByFilter]
	@SelectCommand nvarchar(max) = NULL,
	@ItemDateFrom datetime = NULL,
	@ItemDateTo datetime = NULL
AS
BEGIN
	SET NOCOUNT ON
	EXEC sp_executesql @SelectCommand, N'@ItemDateFrom datetime, @ItemDateTo datetime', @ItemDateFrom = @ItemDateFrom, @ItemDateTo = @ItemDateTo
END
--END
GO
-- Work items
--[sp_InsertWFItemInfoRow]
CREATE PROCEDURE [dbo].[sp_InsertWFItemInfoRow]
	@GUID uniqueidentifier = NULL,
	@GuidString nvarchar(50) = NULL,
	@Note nvarchar(max) = NULL,
	@ItemID nvarchar(255) = NULL,
	@ItemType int = NULL,
	@ItemStatus smallint = NULL,
	@ItemGroup int = NULL,
	@ItemTitle nvarchar(255) = NULL,
	@OwnedBy nvarchar(255) = NULL,
	@DateDue datetime = NULL,
	@State nvarchar(max) = NULL,
	@CreatedBy nvarchar(255) = NULL,
	@WFItemInfoID int = NULL OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO tbl_WFITEMINFO (GUID, GuidString, Note, ItemID, ItemType, ItemStatus, ItemGroup, ItemTitle, OwnedBy, DateDue, State, CreatedBy, DateCreated, CheckedOut, TimesCheckedOut, Completed, Deleted, Exported)
	VALUES (@GUID, @GuidString, @Note, @ItemID, ISNULL(@ItemType, 0), ISNULL(@ItemStatus, 0), ISNULL(@ItemGroup, 0), @ItemTitle, @OwnedBy, @DateDue, @State, @CreatedBy, GETDATE(), 0, 0, 0, 0, 0)
	SET @WFItemInfoID = SCOPE_IDENTITY()
END
--END
GO
--[sp_ImportWFItemInfoRow]
CREATE PROCEDURE [dbo].[sp_ImportWFItemInfoRow]
	@GUID uniqueidentifier = NULL,
	@GuidString nvarchar(50) = NULL,
	@Note nvarchar(max) = NULL,
	@ItemID nvarchar(255) = NULL,
	@ItemType int = NULL,
	@ItemStatus smallint = NULL,
	@ItemGroup int = NULL,
	@ItemTitle nvarchar(255) = NULL,
	@OwnedBy nvarchar(255) = NULL,
	@DateDue datetime = NULL,
	@State nvarchar(max) = NULL,
	@DateCreated datetime = NULL,
	@CheckedOutBy nvarchar(255) = NULL,
	@PreviouslyCheckedOutBy nvarchar(255) = NULL,
	@CreatedBy nvarchar(255) = NULL,
	@WFItemInfoID int = NULL OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO tbl_WFITEMINFO (GUID, GuidString, Note, ItemID, ItemType, ItemStatus, ItemGroup, ItemTitle, OwnedBy, DateDue, State, CreatedBy, DateCreated,
		CheckedOutBy, PreviouslyCheckedOutBy, CheckedOut, TimesCheckedOut, Completed, Deleted, Exported)
	VALUES (@GUID, @GuidString, @Note, @ItemID, ISNULL(@ItemType, 0), ISNULL(@ItemStatus, 0), ISNULL(@ItemGroup, 0), @ItemTitle, @OwnedBy, @DateDue, @State, @CreatedBy, ISNULL(@DateCreated, GETDATE()),
		@CheckedOutBy, @PreviouslyCheckedOutBy, 0, 0, 0, 0, 0)
	SET @WFItemInfoID = SCOPE_IDENTITY()
END
--END
GO
--[sp_UpdateWFItemInfoRow]
CREATE PROCEDURE [dbo].[sp_UpdateWFItemInfoRow]
	@WFItemInfoID int = NULL,
	@Note nvarchar(max) = NULL,
	@ItemType int = NULL,
	@ItemStatus smallint = NULL,
	@ItemGroup int = NULL,
	@ItemTitle nvarchar(255) = NULL,
	@CheckedOut bit = NULL,
	@OwnedBy nvarchar(255) = NULL,
	@CheckedOutBy nvarchar(255) = NULL,
	@PreviouslyCheckedOutBy nvarchar(255) = NULL,
	@DateDue datetime = NULL,
	@State nvarchar(max) = NULL
AS
BEGIN
	SET NOCOUNT ON
	UPDATE tbl_WFITEMINFO SET Note = @Note, ItemType = ISNULL(@ItemType, ItemType), ItemStatus = ISNULL(@ItemStatus, ItemStatus), ItemGroup = ISNULL(@ItemGroup, ItemGroup),
		ItemTitle = @ItemTitle, CheckedOut = ISNULL(@CheckedOut, CheckedOut), OwnedBy = @OwnedBy, CheckedOutBy = @CheckedOutBy,
		PreviouslyCheckedOutBy = @PreviouslyCheckedOutBy, DateDue = @DateDue, State = @State
	WHERE ID = @WFItemInfoID
END
--END
GO
--[sp_ModifyWFItemOwner]
CREATE PROCEDURE [dbo].[sp_ModifyWFItemOwner]
	@WFItemInfoID int = NULL,
	@OwnedBy nvarchar(255) = NULL
AS
BEGIN
	SET NOCOUNT ON
	UPDATE tbl_WFITEMINFO SET OwnedBy = @OwnedBy WHERE ID = @WFItemInfoID
END
--END
GO
--[sp_GetWFItemByID]
CREATE PROCEDURE [dbo].[sp_GetWFItemByID]
	@WFItemInfoID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	SELECT w.*, g.GroupName AS ItemGroupName, t.TypeName AS ItemTypeName,
		CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_WFITEMINFOXPOSSIBLEMATCH p WHERE p.WFItemInfoID = w.ID AND p.Declined = 0) THEN 1 ELSE 0 END AS bit) AS HasPossibleMatches
	FROM tbl_WFITEMINFO w LEFT JOIN tbl_WFITEMGROUP g ON g.ID = w.ItemGroup LEFT JOIN tbl_WFITEMTYPE t ON t.ID = w.ItemType
	WHERE w.ID = @WFItemInfoID
END
--END
GO
--[sp_GetWFItemByItemTitle]
CREATE PROCEDURE [dbo].[sp_GetWFItemByItemTitle]
	@ItemTitle nvarchar(255) = NULL
AS
BEGIN
	SET NOCOUNT ON
	SELECT w.*, g.GroupName AS ItemGroupName, t.TypeName AS ItemTypeName,
		CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_WFITEMINFOXPOSSIBLEMATCH p WHERE p.WFItemInfoID = w.ID AND p.Declined = 0) THEN 1 ELSE 0 END AS bit) AS HasPossibleMatches
	FROM tbl_WFITEMINFO w LEFT JOIN tbl_WFITEMGROUP g ON g.ID = w.ItemGroup LEFT JOIN tbl_WFITEMTYPE t ON t.ID = w.ItemType
	WHERE w.ItemTitle = @ItemTitle AND w.Deleted = 0 ORDER BY w.ID DESC
END
--END
GO
--[sp_GetWFItemByMissingDocumentID]
CREATE PROCEDURE [dbo].[sp_GetWFItemByMissingDocumentID]
	@DocInfoID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	SELECT w.*, g.GroupName AS ItemGroupName, t.TypeName AS ItemTypeName,
		CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_WFITEMINFOXPOSSIBLEMATCH p WHERE p.WFItemInfoID = w.ID AND p.Declined = 0) THEN 1 ELSE 0 END AS bit) AS HasPossibleMatches
	FROM tbl_WFITEMINFO w LEFT JOIN tbl_WFITEMGROUP g ON g.ID = w.ItemGroup LEFT JOIN tbl_WFITEMTYPE t ON t.ID = w.ItemType
	WHERE EXISTS (SELECT 1 FROM tbl_WFITEMINFOXMISSINGDOCINFO m WHERE m.WFItemInfoID = w.ID AND m.DocInfoID = @DocInfoID) ORDER BY w.ID
END
--END
GO
--[sp_GetWFItemByDocumentID]
CREATE PROCEDURE [dbo].[sp_GetWFItemByDocumentID]
	@DocInfoID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	SELECT w.*, g.GroupName AS ItemGroupName, t.TypeName AS ItemTypeName,
		CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_WFITEMINFOXPOSSIBLEMATCH p WHERE p.WFItemInfoID = w.ID AND p.Declined = 0) THEN 1 ELSE 0 END AS bit) AS HasPossibleMatches
	FROM tbl_WFITEMINFO w LEFT JOIN tbl_WFITEMGROUP g ON g.ID = w.ItemGroup LEFT JOIN tbl_WFITEMTYPE t ON t.ID = w.ItemType
	WHERE EXISTS (SELECT 1 FROM tbl_WFITEMINFOXDOCINFO wl WHERE wl.WFItemInfoID = w.ID AND wl.DocInfoID = @DocInfoID) ORDER BY w.ID
END
--END
GO
--[sp_StartWFItem]
CREATE PROCEDURE [dbo].[sp_StartWFItem]
	@WFItemID int = NULL,
	@ItemStatus smallint = NULL
AS
BEGIN
	SET NOCOUNT ON
	UPDATE tbl_WFITEMINFO SET DateStarted = GETDATE(), ItemStatus = ISNULL(@ItemStatus, ItemStatus) WHERE ID = @WFItemID
END
--END
GO
--[sp_ChangeWFItemStatus]
CREATE PROCEDURE [dbo].[sp_ChangeWFItemStatus]
	@WFItemID int = NULL,
	@ItemStatus smallint = NULL
AS
BEGIN
	SET NOCOUNT ON
	UPDATE tbl_WFITEMINFO SET ItemStatus = ISNULL(@ItemStatus, ItemStatus) WHERE ID = @WFItemID
END
--END
GO
--[sp_WFItemCompleted]
CREATE PROCEDURE [dbo].[sp_WFItemCompleted]
	@WFItemInfoID int = NULL,
	@CompletedBy nvarchar(255) = NULL,
	@ItemStatus smallint = NULL
AS
BEGIN
	SET NOCOUNT ON
	UPDATE tbl_WFITEMINFO SET Completed = 1, CompletedBy = @CompletedBy, DateCompleted = GETDATE(), ItemStatus = ISNULL(@ItemStatus, 100) WHERE ID = @WFItemInfoID
END
--END
GO
--[sp_WFItemCheckOut]
CREATE PROCEDURE [dbo].[sp_WFItemCheckOut]
	@WFItemInfoID int = NULL,
	@CheckedOutBy nvarchar(255) = NULL
AS
BEGIN
	SET NOCOUNT ON
	UPDATE tbl_WFITEMINFO SET CheckedOut = 1, PreviouslyCheckedOutBy = CheckedOutBy, CheckedOutBy = @CheckedOutBy, DateLastCheckOut = GETDATE(),
		TimesCheckedOut = TimesCheckedOut + 1
	WHERE ID = @WFItemInfoID
END
--END
GO
--[sp_WFItemCheckIn]
CREATE PROCEDURE [dbo].[sp_WFItemCheckIn]
	@WFItemInfoID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	UPDATE tbl_WFITEMINFO SET CheckedOut = 0 WHERE ID = @WFItemInfoID
END
--END
GO
-- Documents in work items
--[sp_InsertWFItemInfoXDocInfoRow]
CREATE PROCEDURE [dbo].[sp_InsertWFItemInfoXDocInfoRow]
	@WFItemInfoID int = NULL,
	@DocInfoID int = NULL,
	@ID int = NULL OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	SELECT @ID = ID FROM tbl_WFITEMINFOXDOCINFO WHERE WFItemInfoID = @WFItemInfoID AND DocInfoID = @DocInfoID
	IF @ID IS NULL
	BEGIN
		INSERT INTO tbl_WFITEMINFOXDOCINFO (WFItemInfoID, DocInfoID) VALUES (@WFItemInfoID, @DocInfoID)
		SET @ID = SCOPE_IDENTITY()
	END
END
--END
GO
--[sp_DeleteWFItemInfoXDocInfoRow]
CREATE PROCEDURE [dbo].[sp_DeleteWFItemInfoXDocInfoRow]
	@WFItemInfoID int = NULL,
	@DocInfoID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	DELETE FROM tbl_WFITEMINFOXDOCINFO WHERE WFItemInfoID = @WFItemInfoID AND DocInfoID = @DocInfoID
END
--END
GO
--[sp_GetWFItemDocuments]
CREATE PROCEDURE [dbo].[sp_GetWFItemDocuments]
	@WFItemID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	SELECT d.ID, d.DocumentName, CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_WFITEMINFOXDOCINFO wl WHERE wl.DocInfoID = d.ID) THEN 1 ELSE 0 END AS bit) AS IsInWorkFlow,
		CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_DOCINFOXFILEINFO fl INNER JOIN tbl_FILEINFO f ON f.ID = fl.FileInfoID WHERE fl.DocInfoID = d.ID AND f.Deleted = 0) THEN 1 ELSE 0 END AS bit) AS HasFile,
		d.BatchesID, d.Note, CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_ANNOTATIONS a WHERE a.DocInfoID = d.ID AND a.Deleted = 0) THEN 1 ELSE 0 END AS bit) AS HasAnnotations,
		d.Enabled, d.Deleted, d.SecurityCode, d.CreatedBy, d.ModifiedBy, d.DeletedBy, d.Version, d.ItemNamingInfoID, n.ItemNamingName, n.ItemNamingString,
		d.AutoFolderInfoID, af.AutoFolderName, af.AutoFolderString, d.DateAdded, d.DateModified, d.DateDeleted, d.ShowAnnotations, CAST(0 AS bit) AS IsPossibleMatch
	FROM tbl_DOCINFO d LEFT JOIN tbl_ITEMNAMINGINFO n ON n.ID = d.ItemNamingInfoID LEFT JOIN tbl_AUTOFOLDERINFO af ON af.ID = d.AutoFolderInfoID
	INNER JOIN tbl_WFITEMINFOXDOCINFO x ON x.DocInfoID = d.ID
	WHERE x.WFItemInfoID = @WFItemID AND d.Deleted = 0 ORDER BY d.ID
END
--END
GO
--[sp_InsertWFItemInfoXMissingDocInfoRow]
CREATE PROCEDURE [dbo].[sp_InsertWFItemInfoXMissingDocInfoRow]
	@WFItemInfoID int = NULL,
	@DocInfoID int = NULL,
	@ID int = NULL OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	SELECT @ID = ID FROM tbl_WFITEMINFOXMISSINGDOCINFO WHERE WFItemInfoID = @WFItemInfoID AND DocInfoID = @DocInfoID
	IF @ID IS NULL
	BEGIN
		INSERT INTO tbl_WFITEMINFOXMISSINGDOCINFO (WFItemInfoID, DocInfoID) VALUES (@WFItemInfoID, @DocInfoID)
		SET @ID = SCOPE_IDENTITY()
	END
END
--END
GO
--[sp_DeleteWFItemInfoXMissingDocInfoRow]
CREATE PROCEDURE [dbo].[sp_DeleteWFItemInfoXMissingDocInfoRow]
	@WFItemInfoID int = NULL,
	@DocInfoID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	DELETE FROM tbl_WFITEMINFOXMISSINGDOCINFO WHERE WFItemInfoID = @WFItemInfoID AND DocInfoID = @DocInfoID
END
--END
GO
--[sp_GetWFItemMissingDocuments]
CREATE PROCEDURE [dbo].[sp_GetWFItemMissingDocuments]
	@WFItemID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	SELECT d.ID, d.DocumentName, CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_WFITEMINFOXDOCINFO wl WHERE wl.DocInfoID = d.ID) THEN 1 ELSE 0 END AS bit) AS IsInWorkFlow,
		CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_DOCINFOXFILEINFO fl INNER JOIN tbl_FILEINFO f ON f.ID = fl.FileInfoID WHERE fl.DocInfoID = d.ID AND f.Deleted = 0) THEN 1 ELSE 0 END AS bit) AS HasFile,
		d.BatchesID, d.Note, CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_ANNOTATIONS a WHERE a.DocInfoID = d.ID AND a.Deleted = 0) THEN 1 ELSE 0 END AS bit) AS HasAnnotations,
		d.Enabled, d.Deleted, d.SecurityCode, d.CreatedBy, d.ModifiedBy, d.DeletedBy, d.Version, d.ItemNamingInfoID, n.ItemNamingName, n.ItemNamingString,
		d.AutoFolderInfoID, af.AutoFolderName, af.AutoFolderString, d.DateAdded, d.DateModified, d.DateDeleted, d.ShowAnnotations, CAST(0 AS bit) AS IsPossibleMatch
	FROM tbl_DOCINFO d LEFT JOIN tbl_ITEMNAMINGINFO n ON n.ID = d.ItemNamingInfoID LEFT JOIN tbl_AUTOFOLDERINFO af ON af.ID = d.AutoFolderInfoID
	INNER JOIN tbl_WFITEMINFOXMISSINGDOCINFO x ON x.DocInfoID = d.ID
	WHERE x.WFItemInfoID = @WFItemID AND d.Deleted = 0 ORDER BY d.ID
END
--END
GO
--[sp_GetAllMissingDocuments]
CREATE PROCEDURE [dbo].[sp_GetAllMissingDocuments]
AS
BEGIN
	SET NOCOUNT ON
	SELECT d.ID, d.DocumentName, CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_WFITEMINFOXDOCINFO wl WHERE wl.DocInfoID = d.ID) THEN 1 ELSE 0 END AS bit) AS IsInWorkFlow,
		CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_DOCINFOXFILEINFO fl INNER JOIN tbl_FILEINFO f ON f.ID = fl.FileInfoID WHERE fl.DocInfoID = d.ID AND f.Deleted = 0) THEN 1 ELSE 0 END AS bit) AS HasFile,
		d.BatchesID, d.Note, CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_ANNOTATIONS a WHERE a.DocInfoID = d.ID AND a.Deleted = 0) THEN 1 ELSE 0 END AS bit) AS HasAnnotations,
		d.Enabled, d.Deleted, d.SecurityCode, d.CreatedBy, d.ModifiedBy, d.DeletedBy, d.Version, d.ItemNamingInfoID, n.ItemNamingName, n.ItemNamingString,
		d.AutoFolderInfoID, af.AutoFolderName, af.AutoFolderString, d.DateAdded, d.DateModified, d.DateDeleted, d.ShowAnnotations, CAST(0 AS bit) AS IsPossibleMatch
	FROM tbl_DOCINFO d LEFT JOIN tbl_ITEMNAMINGINFO n ON n.ID = d.ItemNamingInfoID LEFT JOIN tbl_AUTOFOLDERINFO af ON af.ID = d.AutoFolderInfoID
	WHERE d.Deleted = 0 AND EXISTS (SELECT 1 FROM tbl_WFITEMINFOXMISSINGDOCINFO x INNER JOIN tbl_WFITEMINFO w ON w.ID = x.WFItemInfoID
		WHERE x.DocInfoID = d.ID AND w.Completed = 0 AND w.Deleted = 0)
	ORDER BY d.ID
END
--END
GO
--[sp_AddPossibleMatchedDocumentToWFItem]
CREATE PROCEDURE [dbo].[sp_AddPossibleMatchedDocumentToWFItem]
	@WFItemInfoID int = NULL,
	@DocInfoID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	IF NOT EXISTS (SELECT 1 FROM tbl_WFITEMINFOXPOSSIBLEMATCH WHERE WFItemInfoID = @WFItemInfoID AND DocInfoID = @DocInfoID)
		AND NOT EXISTS (SELECT 1 FROM tbl_WFITEMINFOXDOCINFO WHERE WFItemInfoID = @WFItemInfoID AND DocInfoID = @DocInfoID)
		INSERT INTO tbl_WFITEMINFOXPOSSIBLEMATCH (WFItemInfoID, DocInfoID, DateCreated, Declined) VALUES (@WFItemInfoID, @DocInfoID, GETDATE(), 0)
END
--END
GO
--[sp_RemovePossibleMatchedDocumentFromWFItem]
CREATE PROCEDURE [dbo].[sp_RemovePossibleMatchedDocumentFromWFItem]
	@WFItemInfoID int = NULL,
	@DocInfoID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	DELETE FROM tbl_WFITEMINFOXPOSSIBLEMATCH WHERE WFItemInfoID = @WFItemInfoID AND DocInfoID = @DocInfoID
END
--END
GO
--[sp_GetWFItemPossibleMatchedDocuments]
CREATE PROCEDURE [dbo].[sp_GetWFItemPossibleMatchedDocuments]
	@WFItemID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	SELECT d.ID, d.DocumentName, CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_WFITEMINFOXDOCINFO wl WHERE wl.DocInfoID = d.ID) THEN 1 ELSE 0 END AS bit) AS IsInWorkFlow,
		CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_DOCINFOXFILEINFO fl INNER JOIN tbl_FILEINFO f ON f.ID = fl.FileInfoID WHERE fl.DocInfoID = d.ID AND f.Deleted = 0) THEN 1 ELSE 0 END AS bit) AS HasFile,
		d.BatchesID, d.Note, CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_ANNOTATIONS a WHERE a.DocInfoID = d.ID AND a.Deleted = 0) THEN 1 ELSE 0 END AS bit) AS HasAnnotations,
		d.Enabled, d.Deleted, d.SecurityCode, d.CreatedBy, d.ModifiedBy, d.DeletedBy, d.Version, d.ItemNamingInfoID, n.ItemNamingName, n.ItemNamingString,
		d.AutoFolderInfoID, af.AutoFolderName, af.AutoFolderString, d.DateAdded, d.DateModified, d.DateDeleted, d.ShowAnnotations, CAST(1 AS bit) AS IsPossibleMatch
	FROM tbl_DOCINFO d LEFT JOIN tbl_ITEMNAMINGINFO n ON n.ID = d.ItemNamingInfoID LEFT JOIN tbl_AUTOFOLDERINFO af ON af.ID = d.AutoFolderInfoID
	INNER JOIN tbl_WFITEMINFOXPOSSIBLEMATCH x ON x.DocInfoID = d.ID
	WHERE x.WFItemInfoID = @WFItemID AND x.Declined = 0 AND d.Deleted = 0 ORDER BY d.ID
END
--END
GO
--[sp_AcceptPossibleMatchedDocument]
CREATE PROCEDURE [dbo].[sp_AcceptPossibleMatchedDocument]
	@WFItemInfoID int = NULL,
	@DocInfoID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	IF NOT EXISTS (SELECT 1 FROM tbl_WFITEMINFOXDOCINFO WHERE WFItemInfoID = @WFItemInfoID AND DocInfoID = @DocInfoID)
		INSERT INTO tbl_WFITEMINFOXDOCINFO (WFItemInfoID, DocInfoID) VALUES (@WFItemInfoID, @DocInfoID)
	DELETE FROM tbl_WFITEMINFOXPOSSIBLEMATCH WHERE WFItemInfoID = @WFItemInfoID AND DocInfoID = @DocInfoID
END
--END
GO
--[sp_DeclinePossibleMatchedDocument]
CREATE PROCEDURE [dbo].[sp_DeclinePossibleMatchedDocument]
	@WFItemInfoID int = NULL,
	@DocInfoID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	UPDATE tbl_WFITEMINFOXPOSSIBLEMATCH SET Declined = 1 WHERE WFItemInfoID = @WFItemInfoID AND DocInfoID = @DocInfoID
END
--END
GO
-- Item types, groups and task templates
--[sp_GetWFItemTypeByID]
CREATE PROCEDURE [dbo].[sp_GetWFItemTypeByID]
	@WFItemTypeID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	SELECT ID, TypeName, DisplayName, TypeFilterString, Note, DefaultDaysBeforeOverDue, Version FROM tbl_WFITEMTYPE WHERE ID = @WFItemTypeID
END
--END
GO
--[sp_GetWFItemTypes]
CREATE PROCEDURE [dbo].[sp_GetWFItemTypes]
AS
BEGIN
	SET NOCOUNT ON
	SELECT ID, TypeName, DisplayName, TypeFilterString, Note, DefaultDaysBeforeOverDue, Version FROM tbl_WFITEMTYPE ORDER BY ID
END
--END
GO
--[sp_GetWFItemTypesForItemGroup]
CREATE PROCEDURE [dbo].[sp_GetWFItemTypesForItemGroup]
	@WFItemGroupID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	SELECT t.ID, t.TypeName, t.DisplayName, t.TypeFilterString, t.Note, t.DefaultDaysBeforeOverDue, t.Version
	FROM tbl_WFITEMTYPE t INNER JOIN tbl_WFITEMGROUPXWFITEMTYPE x ON x.WFItemTypeID = t.ID WHERE x.WFItemGroupID = @WFItemGroupID ORDER BY t.ID
END
--END
GO
--[sp_InsertWFItemTypeRow]
CREATE PROCEDURE [dbo].[sp_InsertWFItemTypeRow]
	@TypeName nvarchar(255) = NULL,
	@DisplayName nvarchar(255) = NULL,
	@TypeFilterString nvarchar(1000) = NULL,
	@Note nvarchar(max) = NULL,
	@DefaultDaysBeforeOverDue smallint = NULL,
	@Version int = NULL,
	@ID int = NULL OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO tbl_WFITEMTYPE (TypeName, DisplayName, TypeFilterString, Note, DefaultDaysBeforeOverDue, Version)
	VALUES (@TypeName, @DisplayName, @TypeFilterString, @Note, ISNULL(@DefaultDaysBeforeOverDue, 0), ISNULL(@Version, 1))
	SET @ID = SCOPE_IDENTITY()
END
--END
GO
--[sp_UpdateWFItemTypeRow]
CREATE PROCEDURE [dbo].[sp_UpdateWFItemTypeRow]
	@WFItemTypeID int = NULL,
	@TypeName nvarchar(255) = NULL,
	@DisplayName nvarchar(255) = NULL,
	@TypeFilterString nvarchar(1000) = NULL,
	@Note nvarchar(max) = NULL,
	@DefaultDaysBeforeOverDue smallint = NULL,
	@Version int = NULL
AS
BEGIN
	SET NOCOUNT ON
	UPDATE tbl_WFITEMTYPE SET TypeName = @TypeName, DisplayName = @DisplayName, TypeFilterString = @TypeFilterString, Note = @Note,
		DefaultDaysBeforeOverDue = ISNULL(@DefaultDaysBeforeOverDue, 0), Version = ISNULL(@Version, Version)
	WHERE ID = @WFItemTypeID
END
--END
GO
--[sp_DeleteWFItemType]
CREATE PROCEDURE [dbo].[sp_DeleteWFItemType]
	@WFItemTypeID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	DELETE FROM tbl_WFITEMGROUPXWFITEMTYPE WHERE WFItemTypeID = @WFItemTypeID
	DELETE FROM tbl_WFITEMTYPEXTASKTEMPLATE WHERE WFItemTypeID = @WFItemTypeID
	DELETE FROM tbl_WFITEMTYPE WHERE ID = @WFItemTypeID
END
--END
GO
--[sp_GetWFItemGroupByID]
CREATE PROCEDURE [dbo].[sp_GetWFItemGroupByID]
	@WFItemGroupID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	SELECT ID, GroupName, DisplayName, Version FROM tbl_WFITEMGROUP WHERE ID = @WFItemGroupID
END
--END
GO
--[sp_GetWFItemGroups]
CREATE PROCEDURE [dbo].[sp_GetWFItemGroups]
AS
BEGIN
	SET NOCOUNT ON
	SELECT ID, GroupName, DisplayName, Version FROM tbl_WFITEMGROUP ORDER BY ID
END
--END
GO
--[sp_InsertWFItemGroupRow]
CREATE PROCEDURE [dbo].[sp_InsertWFItemGroupRow]
	@GroupName nvarchar(255) = NULL,
	@DisplayName nvarchar(255) = NULL,
	@Version int = NULL,
	@ID int = NULL OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO tbl_WFITEMGROUP (GroupName, DisplayName, Version) VALUES (@GroupName, @DisplayName, ISNULL(@Version, 1))
	SET @ID = SCOPE_IDENTITY()
END
--END
GO
--[sp_UpdateWFItemGroupRow]
CREATE PROCEDURE [dbo].[sp_UpdateWFItemGroupRow]
	@WFItemGroupID int = NULL,
	@GroupName nvarchar(255) = NULL,
	@DisplayName nvarchar(255) = NULL,
	@Version int = NULL
AS
BEGIN
	SET NOCOUNT ON
	UPDATE tbl_WFITEMGROUP SET GroupName = @GroupName, DisplayName = @DisplayName, Version = ISNULL(@Version, Version) WHERE ID = @WFItemGroupID
END
--END
GO
--[sp_DeleteWFItemGroup]
CREATE PROCEDURE [dbo].[sp_DeleteWFItemGroup]
	@WFItemGroupID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	DELETE FROM tbl_WFITEMGROUPXWFITEMTYPE WHERE WFItemGroupID = @WFItemGroupID
	DELETE FROM tbl_WFITEMGROUP WHERE ID = @WFItemGroupID
END
--END
GO
--[sp_GetWFItemGroupsForWFItemType]
CREATE PROCEDURE [dbo].[sp_GetWFItemGroupsForWFItemType]
	@WFItemTypeID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	SELECT g.ID, g.GroupName, g.DisplayName, g.Version
	FROM tbl_WFITEMGROUP g INNER JOIN tbl_WFITEMGROUPXWFITEMTYPE x ON x.WFItemGroupID = g.ID WHERE x.WFItemTypeID = @WFItemTypeID ORDER BY g.ID
END
--END
GO
--[sp_InsertWFItemGroupXWFItemTypeRow]
CREATE PROCEDURE [dbo].[sp_InsertWFItemGroupXWFItemTypeRow]
	@WFItemTypeID int = NULL,
	@WFItemGroupID int = NULL,
	@ID int = NULL OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	SELECT @ID = ID FROM tbl_WFITEMGROUPXWFITEMTYPE WHERE WFItemTypeID = @WFItemTypeID AND WFItemGroupID = @WFItemGroupID
	IF @ID IS NULL
	BEGIN
		INSERT INTO tbl_WFITEMGROUPXWFITEMTYPE (WFItemGroupID, WFItemTypeID) VALUES (@WFItemGroupID, @WFItemTypeID)
		SET @ID = SCOPE_IDENTITY()
	END
END
--END
GO
--[sp_DeleteWFItemGroupXWFItemTypeRow]
CREATE PROCEDURE [dbo].[sp_DeleteWFItemGroupXWFItemTypeRow]
	@WFItemTypeID int = NULL,
	@WFItemGroupID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	DELETE FROM tbl_WFITEMGROUPXWFITEMTYPE WHERE WFItemTypeID = @WFItemTypeID AND WFItemGroupID = @WFItemGroupID
END
--END
GO
--[sp_GetTaskTemplates]
CREATE PROCEDURE [dbo].[sp_GetTaskTemplates]
AS
BEGIN
	SET NOCOUNT ON
	SELECT ID, TemplateName, Priority, Category, DefaultDaysBeforeDue, Note FROM tbl_TASKTEMPLATE ORDER BY ID
END
--END
GO
--[sp_GetTaskTemplateByID]
CREATE PROCEDURE [dbo].[sp_GetTaskTemplateByID]
	@TaskTemplateID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	SELECT ID, TemplateName, Priority, Category, DefaultDaysBeforeDue, Note FROM tbl_TASKTEMPLATE WHERE ID = @TaskTemplateID
END
--END
GO
--[sp_GetTaskTemplatesForWFItemType]
CREATE PROCEDURE [dbo].[sp_GetTaskTemplatesForWFItemType]
	@WFItemTypeID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	SELECT t.ID, t.TemplateName, t.Priority, t.Category, t.DefaultDaysBeforeDue, t.Note
	FROM tbl_TASKTEMPLATE t INNER JOIN tbl_WFITEMTYPEXTASKTEMPLATE x ON x.TaskTemplateID = t.ID WHERE x.WFItemTypeID = @WFItemTypeID ORDER BY t.ID
END
--END
GO
--[sp_InsertTaskTemplateRow]
CREATE PROCEDURE [dbo].[sp_InsertTaskTemplateRow]
	@TemplateName nvarchar(255) = NULL,
	@Priority int = NULL,
	@Category int = NULL,
	@DefaultDaysBeforeDue int = NULL,
	@Note nvarchar(max) = NULL,
	@ID int = NULL OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO tbl_TASKTEMPLATE (TemplateName, Priority, Category, DefaultDaysBeforeDue, Note)
	VALUES (@TemplateName, ISNULL(@Priority, 0), ISNULL(@Category, 0), ISNULL(@DefaultDaysBeforeDue, 0), @Note)
	SET @ID = SCOPE_IDENTITY()
END
--END
GO
--[sp_UpdateTaskTemplateRow]
CREATE PROCEDURE [dbo].[sp_UpdateTaskTemplateRow]
	@TaskTemplateID int = NULL,
	@TemplateName nvarchar(255) = NULL,
	@Priority int = NULL,
	@Category int = NULL,
	@DefaultDaysBeforeDue int = NULL,
	@Note nvarchar(max) = NULL
AS
BEGIN
	SET NOCOUNT ON
	UPDATE tbl_TASKTEMPLATE SET TemplateName = @TemplateName, Priority = ISNULL(@Priority, 0), Category = ISNULL(@Category, 0),
		DefaultDaysBeforeDue = ISNULL(@DefaultDaysBeforeDue, 0), Note = @Note
	WHERE ID = @TaskTemplateID
END
--END
GO
--[sp_DeleteTaskTemplate]
CREATE PROCEDURE [dbo].[sp_DeleteTaskTemplate]
	@TaskTemplateID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	DELETE FROM tbl_WFITEMTYPEXTASKTEMPLATE WHERE TaskTemplateID = @TaskTemplateID
	DELETE FROM tbl_TASKTEMPLATE WHERE ID = @TaskTemplateID
END
--END
GO
--[sp_InsertWFItemTypeXTaskTemplateRow]
CREATE PROCEDURE [dbo].[sp_InsertWFItemTypeXTaskTemplateRow]
	@WFItemTypeID int = NULL,
	@TaskTemplateID int = NULL,
	@ID int = NULL OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	SELECT @ID = ID FROM tbl_WFITEMTYPEXTASKTEMPLATE WHERE WFItemTypeID = @WFItemTypeID AND TaskTemplateID = @TaskTemplateID
	IF @ID IS NULL
	BEGIN
		INSERT INTO tbl_WFITEMTYPEXTASKTEMPLATE (WFItemTypeID, TaskTemplateID) VALUES (@WFItemTypeID, @TaskTemplateID)
		SET @ID = SCOPE_IDENTITY()
	END
END
--END
GO
--[sp_DeleteWFItemTypeXTaskTemplateRow]
CREATE PROCEDURE [dbo].[sp_DeleteWFItemTypeXTaskTemplateRow]
	@WFItemTypeID int = NULL,
	@TaskTemplateID int = NULL
AS
BEGIN
	SET NOCOUNT ON
	DELETE FROM tbl_WFITEMTYPEXTASKTEMPLATE WHERE WFItemTypeID = @WFItemTypeID AND TaskTemplateID = @TaskTemplateID
END
--END
GO
