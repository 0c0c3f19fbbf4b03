/*
 * Runs the server program as a separate process for the whole "Server" collection and drives its
 * WCF services from clients in this process. ServerFixture creates that process in a field
 * initializer, so it starts before ThoriumFixture's constructor and before anything reads the
 * configuration. The tests call the server through several routes: the Thorium login form, the
 * ClientSide singleton, a hand-built duplex channel and ProtiumWCFClientProxy. Stored results are
 * read back through the in-process ServerSide singleton. Because workflow calls are one-way, each
 * workflow step polls until the stored item shows its change before the next call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using Platform.Core;
using Platform.Core.Authentication;
using Platform.Core.Client;
using Platform.Core.Objects;
using Platform.Core.Proxies;
using Platform.Core.Server;
using Platform.Core.Tests;
using Platform.Core.UIResources;
using Platform.Proxies.WCFProxy;
using Platform.Tests;
using Thorium.Controls;
using Thorium.Forms;
using Thorium.Tests;
using Xunit;

namespace Platform.Server.Tests
{
    /// <summary>
    /// Thorium's test data, with the server program running on free ports and this assembly's client
    /// endpoints pointing at it.
    /// </summary>
    public class ServerFixture : ThoriumFixture, IDisposable
    {
        /// <summary> Started before the base class's constructor reads the configuration </summary>
        public readonly ServerProgram Server = new ServerProgram();

        /// <summary>
        /// xunit calls this once, after every test in the collection has run. It stops the server
        /// program and deletes its copied folder.
        /// </summary>
        public void Dispose()
        {
            Server.Dispose();
        }
    }

    /// <summary>
    /// The name must match the [Collection("Server")] on the test class, so all those tests share
    /// one ServerFixture and one server process.
    /// </summary>
    [CollectionDefinition("Server")]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
    }

    /// <summary>
    /// The jobs of the server program, each through its WCF services from a client in this process.
    /// </summary>
    [Collection("Server")]
    public class ServerTests
    {
        private readonly ServerFixture m_objFixture;
        /// <summary>
        /// This is the process-wide client. After a logon, the tests read its connection string and
        /// communication type from it.
        /// </summary>
        private readonly ClientSide m_objClient = Singleton<ClientSide>.Instance();

        public ServerTests(ServerFixture fixture)
        {
            m_objFixture = fixture;
        }

        [Fact]
        public void ThoriumLogsInOverWCFAndFindsADocumentAddedThere()
        {
            ThoriumRunner.Run(task =>
            {
                // A wrong password first checks that the login form reports the failure. The
                // correct logon follows on the same form.
                ThoriumRunner.LogIn(AuthenticationFixture.UserName, "wrong");
                Assert.Equal(UIStringResources.Login_BadPasswordText, ThoriumRunner.Find<Label>(ThoriumRunner.Window<LoginForm>(), "lblLoginInformation").Text);
                ThoriumRunner.LogIn(AuthenticationFixture.UserName, AuthenticationFixture.Password);
                frmMain objMain = null;
                // The lambda assigns objMain each time it polls, so the main window is in hand
                // once WaitFor returns.
                ThoriumRunner.WaitFor(() => (objMain = ThoriumRunner.Window<frmMain>()) != null);
                // Proves that the logon went through the server program's WCF service and not
                // through another communication type.
                Assert.Equal(ServerCommunicationType.WCFService, m_objClient.CommunicationType);

                Document doc = new Document();
                doc.DocumentName = "Invoice 3";
                // Column 1 holds "W300", which is the string the query below searches for.
                doc.CustomDataEXs = new List<CustomDataEX> { new CustomDataEX(1, "W300") };
                doc.Update();

                QueryControl objQuery = objMain.Controls.Find("queryControl1", true).OfType<QueryControl>().Single();
                ThoriumRunner.Find<TextBox>(objQuery, "txtQueryString").Text = "W300";
                ThoriumRunner.Find<Button>(objQuery, "btnPerformQuery").PerformClick();
                ListBox objResults = ThoriumRunner.Find<ListBox>(ThoriumRunner.Find<DocumentResultListControl>(objMain, "resultList1"), "lstResultListbox");
                // The result list may fill only after the click returns, so the test waits for
                // rows before comparing names.
                ThoriumRunner.WaitFor(() => objResults.Items.Count > 0);
                Assert.Equal(new[] { "Invoice 3" }, objResults.Items.Cast<Document>().Select(d => d.DocumentName));
            });
        }

        [Fact]
        public void AWorkItemCreatedOverWCFGoesThroughItsWorkflow()
        {
            // Logging on and initialising the first database info gives ClientSide the connection
            // string used by the calls below.
            LogOn(AuthenticationFixture.UserName, AuthenticationFixture.Password).DatabaseInfos[0].Initialize();
            string strConnection = m_objClient.ClientConnectionString;
            // The group is created first because the type must carry it in its Groups list.
            int intGroupID = m_objClient.AddNewWFItemGroup(strConnection, new WFItemGroup("Appeals", "Appeals"), AuthenticationFixture.UserName);
            int intTypeID = m_objClient.AddNewWFItemType(strConnection, new WFItemType { TypeName = "Appeal", DisplayName = "Appeal",
                Groups = new List<WFItemGroup> { m_objClient.GetWFItemGroupByID(strConnection, intGroupID) } }, AuthenticationFixture.UserName);
            WFItem objItem = new WFItem { ItemTitle = "Appeal 1", ItemTypeID = intTypeID, ItemGroupID = intGroupID, DateDue = DateTime.Today.AddDays(7) };
            objItem.Save();

            objItem.StartWorkFlow();
            // A DateStarted still at DateTime.MinValue means the one-way start has not reached the
            // database yet.
            WFItem objStored = WaitForItem(objItem.ID, i => i.DateStarted != DateTime.MinValue);
            Assert.NotEqual(Guid.Empty, objStored.InstanceGUID);

            // Each change waits for the stored item to show the previous one, so no one-way call
            // can overtake an earlier call.
            objItem.CheckOut();
            objStored = WaitForItem(objItem.ID, i => i.CheckedOut);
            Assert.Equal(AuthenticationFixture.UserName, objStored.CheckedOutBy);

            objItem.CheckIn();
            WaitForItem(objItem.ID, i => !i.CheckedOut);

            objItem.ChangeStatus(WFItemStatus.Review);
            WaitForItem(objItem.ID, i => i.ItemStatus == WFItemStatus.Review);

            objItem.ChangeStatus(WFItemStatus.Completed);
            // Completing sets Completed, CompletedBy, the status and DateCompleted, and all of
            // these are checked on the same stored copy.
            objStored = WaitForItem(objItem.ID, i => i.Completed);
            Assert.Equal(AuthenticationFixture.UserName, objStored.CompletedBy);
            Assert.Equal(WFItemStatus.Completed, objStored.ItemStatus);
            Assert.NotEqual(DateTime.MinValue, objStored.DateCompleted);
        }

        [Fact]
        public void LogonUserAsyncCallsBackWithTheLoggedOnUser()
        {
            LogonCallback objCallback = new LogonCallback();
            // The InstanceContext routes server callbacks to objCallback. The address comes from
            // the map that ServerProgram filled from the server's configuration, keyed by the
            // contract's full name.
            DuplexChannelFactory<IWCFServerProxyCore> objFactory = new DuplexChannelFactory<IWCFServerProxyCore>(new InstanceContext(objCallback),
                new NetTcpBinding(SecurityMode.None), m_objFixture.Server.Addresses[typeof(IWCFServerProxyCore).FullName]);
            try
            {
                // The call returns without a result. The logged-on user arrives later through
                // OnLogonUser.
                objFactory.CreateChannel().LogonUserAsync(AuthenticationFixture.UserName, AuthenticationFixture.Password);

                // Wait returns false after 20 seconds, so a missing callback fails the test
                // instead of hanging it.
                Assert.True(objCallback.User.Task.Wait(TimeSpan.FromSeconds(20)));
                Assert.Equal(LoginResult.LOGIN_OK, objCallback.User.Task.Result.Loginresult);
                Assert.Equal(AuthenticationFixture.UserName, objCallback.User.Task.Result.UserName);
            }
            finally
            {
                // Abort sits in finally, so the channel is torn down on the failure paths too.
                objFactory.Abort();
            }
        }

        [Fact]
        public void TheAdminServiceCreatesAUserWhoCanLogOn()
        {
            // This proxy uses the client endpoint that ServerProgram rewrote to point at the
            // server program.
            ProtiumWCFClientProxy objAdmin = new ProtiumWCFClientProxy();
            User objCreated = objAdmin.CreateNewUser(Guid.Empty, new User("olga", "olga-pw") { DisplayName = "Olga", IsAccountActive = true });
            objAdmin.Close();

            // A positive ID shows the server stored the new user. The logon that follows checks
            // the password it was given.
            Assert.True(objCreated.ID > 0);
            Assert.Equal(LoginResult.LOGIN_OK, LogOn("olga", "olga-pw").Loginresult);
        }

        [Fact]
        public void TheMatchingRulesArriveAsTheServerReadThem()
        {
            DBInfo objInfo = LogOn(AuthenticationFixture.UserName, AuthenticationFixture.Password).DatabaseInfos[0];
            objInfo.Initialize();

            // The rules built in this process are compared with those received from the server.
            // Each rule is projected to a "type column" string so the comparison works by value
            // and in order.
            MatchingRules objFile = new MatchingRules();
            Assert.Equal(objFile.Select(r => r.RuleType + " " + r.CustomDataEXID), objInfo.MatchingRules.Select(r => r.RuleType + " " + r.CustomDataEXID));
            Assert.Equal(objFile.FullMatchThreshold, objInfo.MatchingRules.FullMatchThreshold);
        }

        /// <summary>
        /// Returns the user whether or not the login succeeded, and callers check Loginresult
        /// themselves.
        /// </summary>
        private static User LogOn(string strUserName, string strPassword)
        {
            User user = new User(strUserName, strPassword);
            user.Login();
            return user;
        }

        /// <summary>
        /// The work item as the database holds it, once the condition holds (at most 20 seconds: the
        /// workflow calls are one-way).
        /// </summary>
        private WFItem WaitForItem(int intID, Func<WFItem, bool> condition)
        {
            WFItem objItem = null;
            // The assignment inside the lambda keeps the last stored copy read, so the item
            // returned is the one that met the condition.
            ThoriumRunner.WaitFor(() => condition(objItem = Singleton<ServerSide>.Instance().GetWFItemByID(m_objClient.ClientConnectionString, intID)));
            return objItem;
        }

        /// <summary> The client's side of the duplex logon </summary>
        [CallbackBehavior(UseSynchronizationContext = false)]
        private class LogonCallback : IClientCallbackProxy
        {
            /// <summary>
            /// A TaskCompletionSource lets the test block with a timeout until the callback
            /// arrives.
            /// </summary>
            public readonly TaskCompletionSource<User> User = new TaskCompletionSource<User>();

            public void OnLogonUser(User user)
            {
                // SetResult throws if it is called a second time, so a duplicate callback would
                // surface as an error on the callback's thread.
                User.SetResult(user);
            }
        }
    }
}
