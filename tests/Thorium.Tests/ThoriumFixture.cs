using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Platform.Core.MVP.Core.Configuration;
using Platform.Core.MVP.Core.Tasks;
using Platform.Core.MVP.WinForms;
using Platform.Core.MVP.WinForms.Configuration;
using Platform.Core.Objects;
using Platform.Core.Presenter;
using Platform.Core.Server;
using Platform.Core.Tests;
using Thorium.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Thorium.Tests
{
    /// <summary>
    /// The authentication database with a platform database (customer number, customer, amount) holding
    /// two invoices, "Acme" being a customer of one and the customer number of the other, and a work
    /// item "Case 1" holding the first. Thorium's settings go to a folder of their own.
    /// </summary>
    public class ThoriumFixture : AuthenticationFixture
    {
        public static readonly string SettingsFolder = Path.Combine(Path.GetTempPath(), "thorium" + Guid.NewGuid().ToString("N"));
        private readonly string m_strConnectionString;

        public string ConnectionString
        {
            get { return m_strConnectionString; }
        }

        public ThoriumFixture()
        {
            Directory.CreateDirectory(SettingsFolder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", SettingsFolder);
            string strFolder = Path.Combine(Path.GetTempPath(), "platformdb");
            string strConnection = m_strConnectionString = PlatformDatabase.CreateDatabase("127.0.0.1," + Environment.GetEnvironmentVariable("SQLSTANDIN_PORT"), "sa", "sa",
                "Thorium" + Guid.NewGuid().ToString("N").Substring(0, 10), strFolder, strFolder, new List<CustomDataEXInfo>
                {
                    new CustomDataEXInfo("CustomerNo", "Customer number", typeof(string), true, true),
                    new CustomDataEXInfo("Customer", "Customer", typeof(string), true, true),
                    new CustomDataEXInfo("Amount", "Amount", typeof(int), true, true)
                });
            ServerSide.SetDatabaseProperties(strConnection, "Documents", strFolder);
            AddDatabase("Documents", strConnection, User.ID);
            int intInvoiceID = AddDocument(strConnection, "Invoice 1", "K100", "Acme", "120");
            AddDocument(strConnection, "Invoice 2", "Acme", "Beta", "300");
            ServerSide objServer = Platform.Core.Singleton<ServerSide>.Instance();
            int intGroupID = objServer.AddNewWFItemGroup(strConnection, new WFItemGroup("Claims", "Claims"), UserName);
            WFItemType objType = new WFItemType { TypeName = "Claim", DisplayName = "Claim", Groups = new List<WFItemGroup> { objServer.GetWFItemGroupByID(strConnection, intGroupID) } };
            objServer.AddNewWFItem(strConnection, new WFItem { ItemTitle = "Case 1", ItemTypeID = objServer.AddNewWFItemType(strConnection, objType, UserName),
                ItemGroupID = intGroupID, DateDue = DateTime.Today.AddDays(7) }, new List<int> { intInvoiceID }, UserName);
        }

        /// <summary>
        /// A user of its own (for the tests that change it) with the platform database.
        /// </summary>
        public void CreateUserWithDatabase(string strUserName, string strPassword)
        {
            AddDatabase("Documents", m_strConnectionString, CreateUser(strUserName, strPassword, true).ID);
        }

        public static int AddDocument(string strConnection, string strName, string strCustomerNo, string strCustomer, string strAmount)
        {
            Document doc = new Document();
            doc.DocumentName = strName;
            doc.CustomDataEXs = new List<CustomDataEX> { new CustomDataEX(1, strCustomerNo), new CustomDataEX(2, strCustomer), new CustomDataEX(3, strAmount) };
            return Platform.Core.Singleton<ServerSide>.Instance().AddNewDocument(strConnection, doc, UserName);
        }
    }

    [CollectionDefinition("Thorium")]
    public class ThoriumCollection : ICollectionFixture<ThoriumFixture>
    {
    }

    /// <summary>
    /// Starts Thorium the way Program.Main does (MVP configuration from Thorium's views, MainTask), runs
    /// the test and closes the windows afterwards. All of it runs on one thread, as in the program
    /// (Mono's WinForms sends background results to the first thread that made a window).
    /// </summary>
    public static class ThoriumRunner
    {
        private static readonly BlockingCollection<Action> s_colWork = new BlockingCollection<Action>();

        static ThoriumRunner()
        {
            Thread objThread = new Thread(() =>
            {
                foreach (Action objWork in s_colWork.GetConsumingEnumerable())
                    objWork();
            });
            objThread.IsBackground = true;
            objThread.SetApartmentState(ApartmentState.STA);
            objThread.Start();
        }

        public static void Run(Action<MainTask> test)
        {
            ExceptionDispatchInfo objError = null;
            ManualResetEvent objDone = new ManualResetEvent(false);
            s_colWork.Add(() =>
            {
                try
                {
                    MVPConfiguration objConfiguration = MVPConfiguration.Create(typeof(LoginForm).Assembly, new WinFormsViewInfosProvider(), typeof(WinFormsViewsManager), typeof(MainTask));
                    test((MainTask)new UITasksManager(objConfiguration).StartTask(typeof(MainTask)));
                }
                catch (Exception ex)
                {
                    objError = ExceptionDispatchInfo.Capture(ex);
                }
                finally
                {
                    foreach (Form objForm in Application.OpenForms.Cast<Form>().ToList())
                        objForm.Dispose();
                    objDone.Set();
                }
            });
            objDone.WaitOne();
            if (objError != null)
                objError.Throw();
        }

        /// <summary>
        /// The open window of the given type.
        /// </summary>
        public static T Window<T>() where T : Form
        {
            Application.DoEvents();
            return Application.OpenForms.OfType<T>().SingleOrDefault();
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Clicks the item of the main menu with the given name.
        /// </summary>
        public static void ClickMenu(Form main, string name)
        {
            Stack<ToolStripItem> stkItems = new Stack<ToolStripItem>(Find<MenuStrip>(main, "mainFormMenu1").Items.Cast<ToolStripItem>());
            while (stkItems.Peek().Name != name)
            {
                ToolStripDropDownItem objItem = stkItems.Pop() as ToolStripDropDownItem;
                if (objItem != null)
                    foreach (ToolStripItem objChild in objItem.DropDownItems)
                        stkItems.Push(objChild);
            }
            stkItems.Peek().PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Handles events until the condition holds (at most 20 seconds).
        /// </summary>
        public static void WaitFor(Func<bool> condition)
        {
            DateTime dtmEnd = DateTime.Now.AddSeconds(20);
            while (!condition() && DateTime.Now < dtmEnd)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(condition());
        }

        /// <summary>
        /// Answers the next modal window of the given type, once it is shown, with the given action.
        /// </summary>
        public static void Answer<T>(Action<T> answer) where T : Form
        {
            System.Windows.Forms.Timer objTimer = new System.Windows.Forms.Timer { Interval = 100 };
            objTimer.Tick += delegate
            {
                T objForm = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (objForm == null)
                    return;
                objTimer.Dispose();
                answer(objForm);
            };
            objTimer.Start();
        }

        /// <summary>
        /// Logs in through the login window.
        /// </summary>
        public static void LogIn(string strUserName, string strPassword)
        {
            LoginForm objLogin = Window<LoginForm>();
            objLogin.Username = strUserName;
            objLogin.Password = strPassword;
            Find<Button>(objLogin, "btnLogin").PerformClick();
            Application.DoEvents();
        }
    }
}
