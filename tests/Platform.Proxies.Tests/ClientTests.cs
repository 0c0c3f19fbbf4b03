/*
 * Runs client jobs against a platform database made once per test class. PlatformFixture creates
 * it with one custom-data column and registers it under the fixture's user. Each test logs on
 * through User and calls Initialize on the first DatabaseInfo, which points the shared ClientSide
 * instance at that database over a direct connection. Later calls in the same test, such as Update
 * on a document or GetDocumentByID, go through that shared client, so logging on and initializing
 * must come first. The account tests create and use their own users rather than the fixture's.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Platform.Core.Authentication;
using Platform.Core.Client;
using Platform.Core.Objects;
using Platform.Core.Plugins;
using Platform.Core.Proxies;
using Platform.Core.Server;
using Xunit;

namespace Platform.Core.Tests
{
    /// <summary>
    /// The authentication database with a platform database, made by PlatformDatabase.CreateDatabase on the
    /// SQL Server stand-in, given to the fixture's user.
    /// </summary>
    public class PlatformFixture : AuthenticationFixture
    {
        public readonly string ConnectionString;

        public PlatformFixture()
        {
            // The same temp folder is passed for both folder arguments and is not unique per run;
            // the database name instead gets ten hex digits of a new GUID, so each fixture
            // instance makes a new database.
            string strFolder = Path.Combine(Path.GetTempPath(), "platformdb");
            ConnectionString = PlatformDatabase.CreateDatabase("127.0.0.1," + Environment.GetEnvironmentVariable("SQLSTANDIN_PORT"), "sa", "sa",
                "Proxy" + Guid.NewGuid().ToString("N").Substring(0, 10), strFolder, strFolder, new List<string> { "Customer" });
            // Registers the new database as "Documents" for the fixture's user, which is why a
            // logon with that user's password lists it as DatabaseInfos[0].
            AddDatabase("Documents", ConnectionString, User.ID);
        }
    }

    /// <summary>
    /// Client jobs through ClientSide and the proxy plugins that it loads from the program folder.
    /// </summary>
    public class ClientTests : IClassFixture<PlatformFixture>
    {
        private readonly PlatformFixture m_objPlatform;
        /// <summary>
        /// Taken once per test instance; the tests read its state after Initialize, so they rely on
        /// Instance returning the same object that the logon configures.
        /// </summary>
        private readonly ClientSide m_objClient = Singleton<ClientSide>.Instance();

        public ClientTests(PlatformFixture platform)
        {
            m_objPlatform = platform;
        }

        /// <summary>
        /// Login fills Loginresult and DatabaseInfos on the returned user and does not throw on a
        /// bad password, as LogonWithAWrongPasswordGivesNoDatabase shows.
        /// </summary>
        private User LogOn(string strUserName, string strPassword)
        {
            User user = new User(strUserName, strPassword);
            user.Login();
            return user;
        }

        [Fact]
        public void LogonWithTheRightPasswordGivesTheDatabaseInformation()
        {
            User user = LogOn(AuthenticationFixture.UserName, AuthenticationFixture.Password);
            DBInfo info = user.DatabaseInfos[0];
            // The asserts below read ClientSide after this call, so Initialize must run before
            // them.
            info.Initialize();

            Assert.Equal(LoginResult.LOGIN_OK, user.Loginresult);
            Assert.Equal(ServerCommunicationType.DirectConnect, m_objClient.CommunicationType);
            Assert.Equal(AuthenticationFixture.UserName, m_objClient.CurrentUserName);
            Assert.Equal(m_objPlatform.ConnectionString, m_objClient.ClientConnectionString);
            Assert.Equal(PlatformDatabase.CurrentDatabaseVersion, info.DBVersion);
            // The custom-data column names come back exactly as the fixture passed them to
            // CreateDatabase.
            Assert.Equal(new[] { "Customer" }, info.CustomDataColumnNames);
        }

        [Fact]
        public void ThePluginsOfAPluginTypeAreFoundInTheirFile()
        {
            // The plugin file is looked up beside Platform.Core's assembly, the program folder
            // from which ClientSide loads proxy plugins.
            string strFile = Path.Combine(Path.GetDirectoryName(typeof(ClientSide).Assembly.Location), "Platform.Proxies.DCProxy.dll");

            Assert.Equal(new[] { "Platform.Proxies.DCProxy.DCClientProxy" }, PluginUtilities.GetPlugins(strFile, PluginType.Client));
        }

        [Fact]
        public void LogonWithAWrongPasswordGivesNoDatabase()
        {
            User user = LogOn(AuthenticationFixture.UserName, "wrong");

            Assert.Equal(LoginResult.LOGIN_BAD_PASSWORD, user.Loginresult);
            // A failed logon leaves DatabaseInfos empty rather than null, since Assert.Empty would
            // throw on null.
            Assert.Empty(user.DatabaseInfos);
        }

        [Fact]
        public void DocumentAddedThroughTheClientReadsBack()
        {
            LogOn(AuthenticationFixture.UserName, AuthenticationFixture.Password).DatabaseInfos[0].Initialize();
            Document doc = new Document();
            doc.DocumentName = "Letter 12";
            doc.Notes = new List<Note> { new Note("reply by Friday") };

            // Update stores the document and its note through the client that the logon
            // initialized and gives doc.ID the value the read-back uses.
            doc.Update();

            Document read = m_objClient.GetDocumentByID(m_objClient.ClientConnectionString, doc.ID);
            Assert.Equal("Letter 12", read.DocumentName);
            Note note = Assert.Single(read.Notes);
            Assert.Equal("reply by Friday", note.NoteText);
            // CreatedBy is never set on the note here, so the stored value comes from the
            // logged-on user.
            Assert.Equal(AuthenticationFixture.UserName, note.CreatedBy);
        }

        [Fact]
        public void AWorkItemGoesThroughItsWorkflowInProcess()
        {
            LogOn(AuthenticationFixture.UserName, AuthenticationFixture.Password).DatabaseInfos[0].Initialize();
            WFItem objItem = new WFItem { ItemTitle = "Claim 3", DateDue = DateTime.Today.AddDays(7) };
            objItem.Save();

            objItem.StartWorkFlow();
            objItem.CheckOut();
            // Read back from the database while checked out, so this checks the stored check-out
            // and not only the state held on objItem.
            Assert.Equal(AuthenticationFixture.UserName, m_objClient.GetWFItemByID(m_objClient.ClientConnectionString, objItem.ID).CheckedOutBy);
            objItem.CheckIn();
            objItem.ChangeStatus(WFItemStatus.Completed);

            WFItem objStored = m_objClient.GetWFItemByID(m_objClient.ClientConnectionString, objItem.ID);
            Assert.False(objStored.CheckedOut);
            Assert.True(objStored.Completed);
            Assert.Equal(AuthenticationFixture.UserName, objStored.CompletedBy);
        }

        [Fact]
        public void LockedAccountCannotLogOn()
        {
            // A new user, so locking it leaves the fixture's user able to log on in the other
            // tests of the class.
            m_objPlatform.CreateUser("hugo", "hugo-pw", true);

            // LockAccount is called on a User that has not logged on and is expected to return
            // true; the next logon then reports the account inactive rather than a bad password.
            Assert.True(new User("hugo", "hugo-pw").LockAccount());
            Assert.Equal(LoginResult.LOGIN_USER_ACCOUNT_INACTIVE, LogOn("hugo", "hugo-pw").Loginresult);
        }

        [Fact]
        public void LogOffEndsTheTicket()
        {
            m_objPlatform.CreateUser("ivan", "ivan-pw", true);
            Guid guidTicket = LogOn("ivan", "ivan-pw").UserGuid;

            Assert.True(m_objClient.LogOut("ivan"));
            // Each logon gets a new ticket: after LogOut the same credentials give a different
            // UserGuid.
            Assert.NotEqual(guidTicket, LogOn("ivan", "ivan-pw").UserGuid);
        }
    }
}
