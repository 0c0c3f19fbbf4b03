-- Seed of the authentication database on the SQL Server stand-in, run by seed.sh (which puts the
-- stand-in's port in place of STANDIN_PORT): one active user who may work cases (security key EditWorkflow)
-- and one platform database given to that user.
DECLARE @UserID int, @DatabaseID int, @LinkID int, @KeyID int
EXEC spInsertUser @FirstName = N'Demo', @LastName = N'User', @DisplayName = N'Demo User', @UserName = N'demo',
	@IsAccountActive = 1, @Password = N'demo', @Description = N'Seeded user', @ID = @UserID OUTPUT
-- RETRIEVAL | SCAN | WORKFLOW | Worker
UPDATE tbl_USERS SET SystemAppModules = 480 WHERE ID = @UserID
EXEC spInsertSecurityKey @KeyName = N'EditWorkflow', @Description = N'Check out and work cases', @ID = @KeyID OUTPUT
EXEC spAddSecurityKeyToUser @SecurityKeyID = @KeyID, @UserID = @UserID, @ID = @LinkID OUTPUT
EXEC spInsertDatabase @DatabaseName = N'Platform', @Description = N'Seeded platform database', @ID = @DatabaseID OUTPUT,
	@DatabaseConnectionString = N'Data Source=127.0.0.1,STANDIN_PORT;Initial Catalog=Platform;User ID=sa;Password=sa'
EXEC spAddDatabaseToUser @DatabaseID = @DatabaseID, @UserID = @UserID, @ID = @LinkID OUTPUT
