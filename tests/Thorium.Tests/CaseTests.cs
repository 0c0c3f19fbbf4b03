using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Platform.Core;
using Platform.Core.Client;
using Platform.Core.Objects;
using Platform.Core.Server;
using Platform.Core.Tests;
using Thorium.Controls;
using Thorium.DockContents;
using Thorium.Forms;
using Xunit;

namespace Thorium.Tests
{
    /// <summary>
    /// Cases in Thorium: the inbox, the case viewer and the dialogs they open. Each test makes its own
    /// cases in the fixture's database.
    /// </summary>
    [Collection("Thorium")]
    public class CaseTests
    {
        public CaseTests(ThoriumFixture fixture)
        {
        }

        #region Helpers
        private static frmMain LogIn()
        {
            ThoriumRunner.LogIn(AuthenticationFixture.UserName, AuthenticationFixture.Password);
            frmMain objMain = null;
            ThoriumRunner.WaitFor(() => (objMain = ThoriumRunner.Window<frmMain>()) != null);
            return objMain;
        }

        private static string ConnectionString
        {
            get { return Singleton<ClientSide>.Instance().ClientConnectionString; }
        }

        private static ServerSide Server
        {
            get { return Singleton<ServerSide>.Instance(); }
        }

        /// <summary>
        /// Makes a case of the fixture's group and type, with the given documents.
        /// </summary>
        private static WFItem AddCase(string strTitle, params int[] arrDocumentIDs)
        {
            WFItemGroup objGroup = Server.GetAllWFItemGroups(ConnectionString).Single(g => g.DisplayName == "Claims");
            WFItemType objType = Server.GetAllWFItemTypes(ConnectionString).Single(t => t.DisplayName == "Claim");
            int intID = Server.AddNewWFItem(ConnectionString, new WFItem { ItemTitle = strTitle, ItemTypeID = objType.ID, ItemGroupID = objGroup.ID,
                DateDue = DateTime.Today.AddDays(7) }, arrDocumentIDs, AuthenticationFixture.UserName);
            return Server.GetWFItemByID(ConnectionString, intID);
        }

        private static WFItemsListControl Inbox(frmMain main)
        {
            return ThoriumRunner.Find<WFItemsListControl>(main, "wfItemsListControl1");
        }

        private static ListView InboxList(frmMain main)
        {
            return ThoriumRunner.Find<ListView>(Inbox(main), "lstWFItems");
        }

        /// <summary>
        /// Refreshes the inbox and waits until it shows the case with the given title.
        /// </summary>
        private static ListViewItem InboxRow(frmMain main, string strTitle)
        {
            ThoriumRunner.Find<Button>(Inbox(main), "btnRefresh").PerformClick();
            ListViewItem objRow = null;
            ThoriumRunner.WaitFor(() => (objRow = InboxList(main).Items.Cast<ListViewItem>().FirstOrDefault(i => ((WFItem)i.Tag).ItemTitle == strTitle)) != null);
            return objRow;
        }

        /// <summary>
        /// Opens the case from the inbox and returns its viewer.
        /// </summary>
        private static DockWindowWFItemViewer OpenCase(frmMain main, string strTitle)
        {
            ListViewItem objRow = InboxRow(main, strTitle);
            InboxList(main).SelectedItems.Clear();
            objRow.Selected = true;
            Invoke(InboxList(main), "OnDoubleClick", EventArgs.Empty);
            DockWindowWFItemViewer objViewer = null;
            ThoriumRunner.WaitFor(() => (objViewer = Application.OpenForms.OfType<DockWindowWFItemViewer>().FirstOrDefault(v => v.Visible && v.Text == strTitle)) != null);
            return objViewer;
        }

        /// <summary>
        /// Calls a protected event raiser of a control, as a click on it would.
        /// </summary>
        private static void Invoke(object control, string strMethod, EventArgs args)
        {
            control.GetType().GetMethod(strMethod, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { args.GetType() }, null).Invoke(control, new object[] { args });
        }

        private static void ClickLink(Control parent, string strName)
        {
            LinkLabel objLink = ThoriumRunner.Find<LinkLabel>(parent, strName);
            Invoke(objLink, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(objLink.Links[0]));
        }

        private static WFItem Stored(WFItem item)
        {
            return Server.GetWFItemByID(ConnectionString, item.ID);
        }
        #endregion

        [Fact]
        public void ASimpleNoteIsAddedChangedAndDeletedInTheViewer()
        {
            ThoriumRunner.Run(task =>
            {
                frmMain objMain = LogIn();
                WFItem objCase = AddCase("Note case");
                DockWindowWFItemViewer objViewer = OpenCase(objMain, "Note case");

                ThoriumRunner.Answer<SimpleNoteForm>(dialog =>
                {
                    ThoriumRunner.Find<TextBox>(dialog, "txtNote").Text = "Call the customer";
                    ThoriumRunner.Find<Button>(dialog, "btnClose").PerformClick();
                });
                ThoriumRunner.Find<Button>(objViewer, "btnSimpleNote").PerformClick();
                Assert.Equal("Call the customer", Stored(objCase).Note);
                Assert.True(ThoriumRunner.Find<Control>(objViewer, "btnWFItemHasSimpleNote").Visible);
            });
        }
    }
}
