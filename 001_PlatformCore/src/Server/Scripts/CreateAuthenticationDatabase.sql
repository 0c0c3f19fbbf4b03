-- Authentication database of ProtiumServer: run batch by batch (GO lines); replace the name Authentication to make another database
IF DB_ID(N'Authentication') IS NULL CREATE DATABASE [Authentication]
GO
USE [Authentication]
GO
CREATE TABLE [dbo].[tbl_USERS] (
	ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	FirstName nvarchar(255) NULL,
	LastName nvarchar(255) NULL,
	DisplayName nvarchar(255) NULL,
	UserName nvarchar(255) NOT NULL,
	Phone nvarchar(50) NULL,
	Mobile nvarchar(50) NULL,
	Email nvarchar(255) NULL,
	IsAccountActive bit NOT NULL DEFAULT 1,
	Password nvarchar(255) NULL,
	Description nvarchar(1000) NULL,
	SystemAppModules int NOT NULL DEFAULT 0)
CREATE TABLE [dbo].[tbl_GROUPS] (
	ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	GroupName nvarchar(255) NOT NULL,
	DisplayName nvarchar(255) NULL,
	Description nvarchar(1000) NULL)
CREATE TABLE [dbo].[tbl_DATABASES] (
	ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	DatabaseName nvarchar(255) NULL,
	DatabaseConnectionString nvarchar(1000) NULL,
	Description nvarchar(1000) NULL)
CREATE TABLE [dbo].[tbl_SECURITYKEYS] (
	ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	KeyName nvarchar(255) NULL,
	KeyValue nvarchar(1000) NULL,
	Description nvarchar(1000) NULL)
CREATE TABLE [dbo].[tbl_USERXGROUP] (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, UserID int NOT NULL, GroupID int NOT NULL)
CREATE TABLE [dbo].[tbl_GROUPXDATABASE] (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, GroupID int NOT NULL, DatabaseID int NOT NULL)
CREATE TABLE [dbo].[tbl_USERXDATABASE] (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, UserID int NOT NULL, DatabaseID int NOT NULL)
CREATE TABLE [dbo].[tbl_GROUPXSECURITYKEY] (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, GroupID int NOT NULL, SecurityKeyID int NOT NULL)
CREATE TABLE [dbo].[tbl_USERXSECURITYKEY] (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, UserID int NOT NULL, SecurityKeyID int NOT NULL)
CREATE UNIQUE INDEX IX_tbl_USERS_UserName ON [dbo].[tbl_USERS] (UserName)
CREATE UNIQUE INDEX IX_tbl_USERXGROUP ON [dbo].[tbl_USERXGROUP] (UserID, GroupID)
CREATE UNIQUE INDEX IX_tbl_GROUPXDATABASE ON [dbo].[tbl_GROUPXDATABASE] (GroupID, DatabaseID)
CREATE UNIQUE INDEX IX_tbl_USERXDATABASE ON [dbo].[tbl_USERXDATABASE] (UserID, DatabaseID)
CREATE UNIQUE INDEX IX_tbl_GROUPXSECURITYKEY ON [dbo].[tbl_GROUPXSECURITYKEY] (GroupID, SecurityKeyID)
CREATE UNIQUE INDEX IX_tbl_USERXSECURITYKEY ON [dbo].[tbl_USERXSECURITYKEY] (UserID, SecurityKeyID)
GO
-- Users and logon
CREATE PROCEDURE [dbo].[spLoginUser]
	@UserID int = 0,
	@UserName nvarchar(255) = NULL,
	@Password nvarchar(255) = NULL,
	@LoginResult nvarchar(255) = N'' OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	DECLARE @ID int, @Active bit, @Stored nvarchar(255)
	SELECT @ID = ID, @Active = IsAccountActive, @Stored = Password FROM tbl_USERS WHERE ID = @UserID OR UserName = @UserName
	IF @ID IS NULL
		SET @LoginResult = N'USER_DOES_NOT_EXIST'
	ELSE IF CAST(ISNULL(@Stored, N'') AS varbinary(512)) <> CAST(ISNULL(@Password, N'') AS varbinary(512))
		SET @LoginResult = N'BAD_PASSWORD'
	ELSE IF @Active = 0
		SET @LoginResult = N'ACCOUNT_INACTIVE'
	ELSE
		SET @LoginResult = N'LOGIN_OK'
END
GO
CREATE PROCEDURE [dbo].[spGetUser]
	@UserID int = 0,
	@UserName nvarchar(255) = NULL
AS
BEGIN
	SET NOCOUNT ON
	SELECT ID, FirstName, LastName, DisplayName, UserName, Phone, Mobile, Email, Description, IsAccountActive, SystemAppModules FROM tbl_USERS WHERE ID = @UserID OR UserName = @UserName
END
GO
CREATE PROCEDURE [dbo].[spGetAllUsers]
AS
BEGIN
	SET NOCOUNT ON
	SELECT ID, FirstName, LastName, DisplayName, UserName, Phone, Mobile, Email, Description, IsAccountActive, SystemAppModules FROM tbl_USERS ORDER BY ID
END
GO
CREATE PROCEDURE [dbo].[spGetGroupUsers]
	@GroupID int = 0
AS
BEGIN
	SET NOCOUNT ON
	SELECT u.ID, u.FirstName, u.LastName, u.DisplayName, u.UserName, u.Phone, u.Mobile, u.Email, u.Description, u.IsAccountActive, u.SystemAppModules
	FROM tbl_USERS u INNER JOIN tbl_USERXGROUP x ON x.UserID = u.ID WHERE x.GroupID = @GroupID ORDER BY u.ID
END
GO
CREATE PROCEDURE [dbo].[spInsertUser]
	@FirstName nvarchar(255) = NULL,
	@LastName nvarchar(255) = NULL,
	@DisplayName nvarchar(255) = NULL,
	@UserName nvarchar(255) = NULL,
	@Phone nvarchar(50) = NULL,
	@Mobile nvarchar(50) = NULL,
	@Email nvarchar(255) = NULL,
	@IsAccountActive bit = 1,
	@Password nvarchar(255) = NULL,
	@Description nvarchar(1000) = NULL,
	@ID int = NULL OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	IF ISNULL(@UserName, N'') = N'' OR EXISTS (SELECT 1 FROM tbl_USERS WHERE UserName = @UserName)
	BEGIN
		RAISERROR('The user name is empty or already exists', 16, 1)
		RETURN
	END
	INSERT INTO tbl_USERS (FirstName, LastName, DisplayName, UserName, Phone, Mobile, Email, IsAccountActive, Password, Description)
	VALUES (@FirstName, @LastName, @DisplayName, @UserName, @Phone, @Mobile, @Email, ISNULL(@IsAccountActive, 1), @Password, @Description)
	SET @ID = SCOPE_IDENTITY()
END
GO
CREATE PROCEDURE [dbo].[spModifyUser]
	@UserID int = 0,
	@FirstName nvarchar(255) = NULL,
	@LastName nvarchar(255) = NULL,
	@DisplayName nvarchar(255) = NULL,
	@UserName nvarchar(255) = NULL,
	@Phone nvarchar(50) = NULL,
	@Mobile nvarchar(50) = NULL,
	@Email nvarchar(255) = NULL,
	@IsAccountActive bit = NULL,
	@Description nvarchar(1000) = NULL,
	@ChangeResult nvarchar(255) = N'' OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	IF EXISTS (SELECT 1 FROM tbl_USERS WHERE UserName = @UserName AND ID <> @UserID) OR NOT EXISTS (SELECT 1 FROM tbl_USERS WHERE ID = @UserID)
	BEGIN
		SET @ChangeResult = N'0'
		RETURN
	END
	UPDATE tbl_USERS SET FirstName = @FirstName, LastName = @LastName, DisplayName = @DisplayName, UserName = ISNULL(@UserName, UserName), Phone = @Phone,
		Mobile = @Mobile, Email = @Email, IsAccountActive = ISNULL(@IsAccountActive, IsAccountActive), Description = @Description
	WHERE ID = @UserID
	SET @ChangeResult = N'1'
END
GO
CREATE PROCEDURE [dbo].[spDeleteUser]
	@UserID int = 0,
	@UserName nvarchar(255) = NULL
AS
BEGIN
	SET NOCOUNT ON
	DECLARE @ID int
	SELECT @ID = ID FROM tbl_USERS WHERE ID = @UserID OR UserName = @UserName
	DELETE FROM tbl_USERXGROUP WHERE UserID = @ID
	DELETE FROM tbl_USERXDATABASE WHERE UserID = @ID
	DELETE FROM tbl_USERXSECURITYKEY WHERE UserID = @ID
	DELETE FROM tbl_USERS WHERE ID = @ID
END
GO
CREATE PROCEDURE [dbo].[spChangeUserPassword]
	@UserID int = 0,
	@UserName nvarchar(255) = NULL,
	@OldPassword nvarchar(255) = NULL,
	@NewPassword nvarchar(255) = NULL,
	@ChangeResult nvarchar(255) = N'' OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	DECLARE @ID int, @Stored nvarchar(255)
	SELECT @ID = ID, @Stored = Password FROM tbl_USERS WHERE ID = @UserID OR UserName = @UserName
	IF @ID IS NULL OR CAST(ISNULL(@Stored, N'') AS varbinary(512)) <> CAST(ISNULL(@OldPassword, N'') AS varbinary(512))
	BEGIN
		SET @ChangeResult = N'0'
		RETURN
	END
	UPDATE tbl_USERS SET Password = @NewPassword WHERE ID = @ID
	SET @ChangeResult = N'1'
END
GO
CREATE PROCEDURE [dbo].[spSetUserPassword]
	@UserID int = 0,
	@UserName nvarchar(255) = NULL,
	@NewPassword nvarchar(255) = NULL,
	@ChangeResult nvarchar(255) = N'' OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	UPDATE tbl_USERS SET Password = @NewPassword WHERE ID = @UserID OR UserName = @UserName
	SET @ChangeResult = CASE WHEN @@ROWCOUNT > 0 THEN N'1' ELSE N'0' END
END
GO
CREATE PROCEDURE [dbo].[spInactivateAccount]
	@UserID int = 0,
	@UserName nvarchar(255) = NULL,
	@IsAccountActive int = 0 OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	UPDATE tbl_USERS SET IsAccountActive = 0 WHERE ID = @UserID OR UserName = @UserName
	EXEC spIsAccountActive @UserID = @UserID, @UserName = @UserName, @IsAccountActive = @IsAccountActive OUTPUT
END
GO
CREATE PROCEDURE [dbo].[spActivateAccount]
	@UserID int = 0,
	@UserName nvarchar(255) = NULL,
	@IsAccountActive int = 0 OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	UPDATE tbl_USERS SET IsAccountActive = 1 WHERE ID = @UserID OR UserName = @UserName
	EXEC spIsAccountActive @UserID = @UserID, @UserName = @UserName, @IsAccountActive = @IsAccountActive OUTPUT
END
GO
CREATE PROCEDURE [dbo].[spIsAccountActive]
	@UserID int = 0,
	@UserName nvarchar(255) = NULL,
	@IsAccountActive int = 0 OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	SET @IsAccountActive = ISNULL((SELECT MAX(CAST(IsAccountActive AS int)) FROM tbl_USERS WHERE ID = @UserID OR UserName = @UserName), 0)
END
GO
-- Groups
CREATE PROCEDURE [dbo].[spInsertGroup]
	@GroupName nvarchar(255) = NULL,
	@DisplayName nvarchar(255) = NULL,
	@Description nvarchar(1000) = NULL,
	@ID int = NULL OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	IF ISNULL(@GroupName, N'') = N'' OR EXISTS (SELECT 1 FROM tbl_GROUPS WHERE GroupName = @GroupName)
	BEGIN
		RAISERROR('The group name is empty or already exists', 16, 1)
		RETURN
	END
	INSERT INTO tbl_GROUPS (GroupName, DisplayName, Description) VALUES (@GroupName, @DisplayName, @Description)
	SET @ID = SCOPE_IDENTITY()
END
GO
CREATE PROCEDURE [dbo].[spModifyGroup]
	@GroupID int = 0,
	@GroupName nvarchar(255) = NULL,
	@DisplayName nvarchar(255) = NULL,
	@Description nvarchar(1000) = NULL,
	@ChangeResult nvarchar(255) = N'' OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	IF EXISTS (SELECT 1 FROM tbl_GROUPS WHERE GroupName = @GroupName AND ID <> @GroupID) OR NOT EXISTS (SELECT 1 FROM tbl_GROUPS WHERE ID = @GroupID)
	BEGIN
		SET @ChangeResult = N'0'
		RETURN
	END
	UPDATE tbl_GROUPS SET GroupName = ISNULL(@GroupName, GroupName), DisplayName = @DisplayName, Description = @Description WHERE ID = @GroupID
	SET @ChangeResult = N'1'
END
GO
CREATE PROCEDURE [dbo].[spDeleteGroup]
	@GroupID int = 0,
	@GroupName nvarchar(255) = NULL
AS
BEGIN
	SET NOCOUNT ON
	DECLARE @ID int
	SELECT @ID = ID FROM tbl_GROUPS WHERE ID = @GroupID OR GroupName = @GroupName
	DELETE FROM tbl_USERXGROUP WHERE GroupID = @ID
	DELETE FROM tbl_GROUPXDATABASE WHERE GroupID = @ID
	DELETE FROM tbl_GROUPXSECURITYKEY WHERE GroupID = @ID
	DELETE FROM tbl_GROUPS WHERE ID = @ID
END
GO
CREATE PROCEDURE [dbo].[spGetGroup]
	@GroupID int = 0,
	@GroupName nvarchar(255) = NULL
AS
BEGIN
	SET NOCOUNT ON
	SELECT ID, GroupName, DisplayName, Description FROM tbl_GROUPS WHERE ID = @GroupID OR GroupName = @GroupName
END
GO
CREATE PROCEDURE [dbo].[spGetAllGroups]
AS
BEGIN
	SET NOCOUNT ON
	SELECT ID, GroupName, DisplayName, Description FROM tbl_GROUPS ORDER BY ID
END
GO
CREATE PROCEDURE [dbo].[spGetUserGroups]
	@UserID int = 0
AS
BEGIN
	SET NOCOUNT ON
	SELECT g.ID, g.GroupName, g.DisplayName, g.Description FROM tbl_GROUPS g INNER JOIN tbl_USERXGROUP x ON x.GroupID = g.ID WHERE x.UserID = @UserID ORDER BY g.ID
END
GO
CREATE PROCEDURE [dbo].[spAddUserToGroup]
	@UserID int = 0,
	@GroupID int = 0,
	@ID int = 0 OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	SET @ID = NULL
	SELECT @ID = ID FROM tbl_USERXGROUP WHERE UserID = @UserID AND GroupID = @GroupID
	IF @ID IS NULL
	BEGIN
		INSERT INTO tbl_USERXGROUP (UserID, GroupID) VALUES (@UserID, @GroupID)
		SET @ID = SCOPE_IDENTITY()
	END
END
GO
CREATE PROCEDURE [dbo].[spRemoveUserFromGroup]
	@UserID int = 0,
	@GroupID int = 0
AS
BEGIN
	SET NOCOUNT ON
	DELETE FROM tbl_USERXGROUP WHERE UserID = @UserID AND GroupID = @GroupID
END
GO
-- Databases
CREATE PROCEDURE [dbo].[spInsertDatabase]
	@DatabaseName nvarchar(255) = NULL,
	@DatabaseConnectionString nvarchar(1000) = NULL,
	@Description nvarchar(1000) = NULL,
	@ID int = 0 OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO tbl_DATABASES (DatabaseName, DatabaseConnectionString, Description) VALUES (@DatabaseName, @DatabaseConnectionString, @Description)
	SET @ID = SCOPE_IDENTITY()
END
GO
CREATE PROCEDURE [dbo].[spModifyDatabase]
	@DatabaseID int = 0,
	@DatabaseName nvarchar(255) = NULL,
	@DatabaseConnectionString nvarchar(1000) = NULL,
	@Description nvarchar(1000) = NULL,
	@ChangeResult nvarchar(255) = N'' OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	UPDATE tbl_DATABASES SET DatabaseName = @DatabaseName, DatabaseConnectionString = @DatabaseConnectionString, Description = @Description WHERE ID = @DatabaseID
	SET @ChangeResult = CASE WHEN @@ROWCOUNT > 0 THEN N'1' ELSE N'0' END
END
GO
CREATE PROCEDURE [dbo].[spDeleteDatabase]
	@DatabaseID int = 0,
	@DatabaseName nvarchar(255) = NULL
AS
BEGIN
	SET NOCOUNT ON
	DECLARE @ID int
	SELECT @ID = ID FROM tbl_DATABASES WHERE ID = @DatabaseID OR DatabaseName = @DatabaseName
	DELETE FROM tbl_GROUPXDATABASE WHERE DatabaseID = @ID
	DELETE FROM tbl_USERXDATABASE WHERE DatabaseID = @ID
	DELETE FROM tbl_DATABASES WHERE ID = @ID
END
GO
CREATE PROCEDURE [dbo].[spGetDatabase]
	@DatabaseID int = 0,
	@DatabaseName nvarchar(255) = NULL
AS
BEGIN
	SET NOCOUNT ON
	SELECT ID, DatabaseName, DatabaseConnectionString, Description FROM tbl_DATABASES WHERE ID = @DatabaseID OR DatabaseName = @DatabaseName
END
GO
CREATE PROCEDURE [dbo].[spGetAllDatabases]
AS
BEGIN
	SET NOCOUNT ON
	SELECT ID, DatabaseName, DatabaseConnectionString, Description FROM tbl_DATABASES ORDER BY ID
END
GO
CREATE PROCEDURE [dbo].[spGetUserDatabases]
	@UserID int = 0
AS
BEGIN
	SET NOCOUNT ON
	SELECT d.ID, d.DatabaseName, d.DatabaseConnectionString, d.Description FROM tbl_DATABASES d INNER JOIN tbl_USERXDATABASE x ON x.DatabaseID = d.ID WHERE x.UserID = @UserID ORDER BY d.ID
END
GO
CREATE PROCEDURE [dbo].[spGetGroupDatabases]
	@GroupID int = 0
AS
BEGIN
	SET NOCOUNT ON
	SELECT d.ID, d.DatabaseName, d.DatabaseConnectionString, d.Description FROM tbl_DATABASES d INNER JOIN tbl_GROUPXDATABASE x ON x.DatabaseID = d.ID WHERE x.GroupID = @GroupID ORDER BY d.ID
END
GO
CREATE PROCEDURE [dbo].[spAddDatabaseToGroup]
	@DatabaseID int = 0,
	@GroupID int = 0,
	@ID int = 0 OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	SET @ID = NULL
	SELECT @ID = ID FROM tbl_GROUPXDATABASE WHERE DatabaseID = @DatabaseID AND GroupID = @GroupID
	IF @ID IS NULL
	BEGIN
		INSERT INTO tbl_GROUPXDATABASE (GroupID, DatabaseID) VALUES (@GroupID, @DatabaseID)
		SET @ID = SCOPE_IDENTITY()
	END
END
GO
CREATE PROCEDURE [dbo].[spAddDatabaseToUser]
	@DatabaseID int = 0,
	@UserID int = 0,
	@ID int = 0 OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	SET @ID = NULL
	SELECT @ID = ID FROM tbl_USERXDATABASE WHERE DatabaseID = @DatabaseID AND UserID = @UserID
	IF @ID IS NULL
	BEGIN
		INSERT INTO tbl_USERXDATABASE (UserID, DatabaseID) VALUES (@UserID, @DatabaseID)
		SET @ID = SCOPE_IDENTITY()
	END
END
GO
CREATE PROCEDURE [dbo].[spRemoveDatabaseFromGroup]
	@DatabaseID int = 0,
	@GroupID int = 0
AS
BEGIN
	SET NOCOUNT ON
	DELETE FROM tbl_GROUPXDATABASE WHERE DatabaseID = @DatabaseID AND GroupID = @GroupID
END
GO
CREATE PROCEDURE [dbo].[spRemoveDatabaseFromUser]
	@DatabaseID int = 0,
	@UserID int = 0
AS
BEGIN
	SET NOCOUNT ON
	DELETE FROM tbl_USERXDATABASE WHERE DatabaseID = @DatabaseID AND UserID = @UserID
END
GO
-- Security keys
CREATE PROCEDURE [dbo].[spInsertSecurityKey]
	@KeyName nvarchar(255) = NULL,
	@KeyValue nvarchar(1000) = NULL,
	@Description nvarchar(1000) = NULL,
	@ID int = NULL OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO tbl_SECURITYKEYS (KeyName, KeyValue, Description) VALUES (@KeyName, @KeyValue, @Description)
	SET @ID = SCOPE_IDENTITY()
END
GO
CREATE PROCEDURE [dbo].[spModifySecurityKey]
	@KeyID int = 0,
	@KeyName nvarchar(255) = NULL,
	@KeyValue nvarchar(1000) = NULL,
	@Description nvarchar(1000) = NULL,
	@ChangeResult nvarchar(255) = N'' OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	UPDATE tbl_SECURITYKEYS SET KeyName = @KeyName, KeyValue = @KeyValue, Description = @Description WHERE ID = @KeyID
	SET @ChangeResult = CASE WHEN @@ROWCOUNT > 0 THEN N'1' ELSE N'0' END
END
GO
CREATE PROCEDURE [dbo].[spDeleteSecurityKey]
	@SecurityKeyID int = 0,
	@KeyName nvarchar(255) = NULL
AS
BEGIN
	SET NOCOUNT ON
	DECLARE @ID int
	SELECT @ID = ID FROM tbl_SECURITYKEYS WHERE ID = @SecurityKeyID OR KeyName = @KeyName
	DELETE FROM tbl_GROUPXSECURITYKEY WHERE SecurityKeyID = @ID
	DELETE FROM tbl_USERXSECURITYKEY WHERE SecurityKeyID = @ID
	DELETE FROM tbl_SECURITYKEYS WHERE ID = @ID
END
GO
CREATE PROCEDURE [dbo].[spGetSecurityKey]
	@KeyID int = 0,
	@KeyName nvarchar(255) = NULL
AS
BEGIN
	SET NOCOUNT ON
	SELECT ID, KeyName, KeyValue, Description FROM tbl_SECURITYKEYS WHERE ID = @KeyID OR KeyName = @KeyName
END
GO
CREATE PROCEDURE [dbo].[spGetAllSecurityKeys]
AS
BEGIN
	SET NOCOUNT ON
	SELECT ID, KeyName, KeyValue, Description FROM tbl_SECURITYKEYS ORDER BY ID
END
GO
CREATE PROCEDURE [dbo].[spGetGroupSecurityKeys]
	@GroupID int = 0
AS
BEGIN
	SET NOCOUNT ON
	SELECT k.ID, k.KeyName, k.KeyValue, k.Description FROM tbl_SECURITYKEYS k INNER JOIN tbl_GROUPXSECURITYKEY x ON x.SecurityKeyID = k.ID WHERE x.GroupID = @GroupID ORDER BY k.ID
END
GO
CREATE PROCEDURE [dbo].[spGetUserSecurityKeys]
	@UserID int = 0
AS
BEGIN
	SET NOCOUNT ON
	SELECT k.ID, k.KeyName, k.KeyValue, k.Description FROM tbl_SECURITYKEYS k INNER JOIN tbl_USERXSECURITYKEY x ON x.SecurityKeyID = k.ID WHERE x.UserID = @UserID ORDER BY k.ID
END
GO
CREATE PROCEDURE [dbo].[spAddSecurityKeyToGroup]
	@SecurityKeyID int = 0,
	@GroupID int = 0,
	@ID int = 0 OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	SET @ID = NULL
	SELECT @ID = ID FROM tbl_GROUPXSECURITYKEY WHERE SecurityKeyID = @SecurityKeyID AND GroupID = @GroupID
	IF @ID IS NULL
	BEGIN
		INSERT INTO tbl_GROUPXSECURITYKEY (GroupID, SecurityKeyID) VALUES (@GroupID, @SecurityKeyID)
		SET @ID = SCOPE_IDENTITY()
	END
END
GO
CREATE PROCEDURE [dbo].[spAddSecurityKeyToUser]
	@SecurityKeyID int = 0,
	@UserID int = 0,
	@ID int = 0 OUTPUT
AS
BEGIN
	SET NOCOUNT ON
	SET @ID = NULL
	SELECT @ID = ID FROM tbl_USERXSECURITYKEY WHERE SecurityKeyID = @SecurityKeyID AND UserID = @UserID
	IF @ID IS NULL
	BEGIN
		INSERT INTO tbl_USERXSECURITYKEY (UserID, SecurityKeyID) VALUES (@UserID, @SecurityKeyID)
		SET @ID = SCOPE_IDENTITY()
	END
END
GO
CREATE PROCEDURE [dbo].[spRemoveSecurityKeyFromGroup]
	@SecurityKeyID int = 0,
	@GroupID int = 0
AS
BEGIN
	SET NOCOUNT ON
	DELETE FROM tbl_GROUPXSECURITYKEY WHERE SecurityKeyID = @SecurityKeyID AND GroupID = @GroupID
END
GO
CREATE PROCEDURE [dbo].[spRemoveSecurityKeyFromUser]
	@SecurityKeyID int = 0,
	@UserID int = 0
AS
BEGIN
	SET NOCOUNT ON
	DELETE FROM tbl_USERXSECURITYKEY WHERE SecurityKeyID = @SecurityKeyID AND UserID = @UserID
END
GO
