using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Platform.Core;
using Platform.Core.Collections;
using Platform.Core.Objects;
using Platform.Core.Server;
using Platform.Core.Tests;
using Platform.WinFormsUIControls.Controls.DropDownCheckBox;
using Thorium.Controls;
using Thorium.DockContents;
using Thorium.Forms;
using Xunit;

namespace Thorium.Tests
{
    /// <summary>
    /// The steps of the case tests: cases made in the fixture's database, the inbox, the case viewer
    /// and the answers to its dialogs. Shared with the case tests through the server program.
    /// </summary>
    public abstract class CaseTestBase
    {
        protected const int COLUMN_TYPE = 2, COLUMN_GROUP = 4, COLUMN_NOTIFICATION = 5, COLUMN_MATCHES = 6;
        protected readonly string m_strConnection;

        protected CaseTestBase(ThoriumFixture fixture)
        {
            m_strConnection = fixture.ConnectionString;
        }

        protected static frmMain LogIn()
        {
            // The pool of case viewers is one per process: the viewers of an earlier run leave it, and so do
            // the release handlers of its main window.
            ObjectPool<DockWindowWFItemViewer> objPool = Singleton<ObjectPool<DockWindowWFItemViewer>>.Instance();
            while (objPool.GetObjectFromPool() != null)
            {
            }
            objPool.GetType().GetField("ObjectPoolObjectReleased", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(objPool, null);
            ThoriumRunner.LogIn(AuthenticationFixture.UserName, AuthenticationFixture.Password);
            frmMain objMain = null;
            ThoriumRunner.WaitFor(() => (objMain = ThoriumRunner.Window<frmMain>()) != null);
            return objMain;
        }

        protected static ServerSide Server
        {
            get { return Singleton<ServerSide>.Instance(); }
        }

        /// <summary>
        /// Makes a case of the fixture's group and type, with the given documents.
        /// </summary>
        protected WFItem AddCase(string strTitle, params int[] arrDocumentIDs)
        {
            return AddCase(strTitle, "Claims", "Claim", arrDocumentIDs);
        }

        protected WFItem AddCase(string strTitle, string strGroup, string strType, params int[] arrDocumentIDs)
        {
            WFItemGroup objGroup = Server.GetAllWFItemGroups(m_strConnection).Single(g => g.DisplayName == strGroup);
            WFItemType objType = Server.GetAllWFItemTypes(m_strConnection).Single(t => t.DisplayName == strType);
            int intID = Server.AddNewWFItem(m_strConnection, new WFItem { ItemTitle = strTitle, ItemTypeID = objType.ID, ItemGroupID = objGroup.ID,
                DateDue = DateTime.Today.AddDays(7) }, arrDocumentIDs, AuthenticationFixture.UserName);
            return Stored(intID);
        }

        protected static WFItemsListControl Inbox(frmMain main)
        {
            return ThoriumRunner.Find<WFItemsListControl>(main, "wfItemsListControl1");
        }

        protected static ListView InboxList(frmMain main)
        {
            return ThoriumRunner.Find<ListView>(Inbox(main), "lstWFItems");
        }

        /// <summary>
        /// Brings the inbox to the front, refreshes it and returns its rows by title, once it shows some.
        /// </summary>
        protected static Dictionary<string, ListViewItem> RefreshInbox(frmMain main)
        {
            ((DockWindowWFItemsList)Inbox(main).Parent).Activate();
            InboxList(main).Items.Clear();
            ThoriumRunner.Find<Button>(Inbox(main), "btnRefresh").PerformClick();
            ThoriumRunner.WaitFor(() => InboxList(main).Items.Count > 0);
            Dictionary<string, ListViewItem> dicRows = new Dictionary<string, ListViewItem>();
            foreach (ListViewItem objRow in InboxList(main).Items)
                dicRows[((WFItem)objRow.Tag).ItemTitle] = objRow;
            return dicRows;
        }

        /// <summary>
        /// Selects the cases with the given titles in the inbox.
        /// </summary>
        protected static void SelectInInbox(frmMain main, params string[] arrTitles)
        {
            Dictionary<string, ListViewItem> dicRows = RefreshInbox(main);
            foreach (string strTitle in arrTitles)
                dicRows[strTitle].Selected = true;
            Application.DoEvents();
        }

        /// <summary>
        /// Opens the case from the inbox and returns its viewer.
        /// </summary>
        protected static DockWindowWFItemViewer OpenCase(frmMain main, string strTitle)
        {
            SelectInInbox(main, strTitle);
            Invoke(InboxList(main), "OnDoubleClick", EventArgs.Empty);
            DockWindowWFItemViewer objViewer = null;
            ThoriumRunner.WaitFor(() => (objViewer = Application.OpenForms.OfType<DockWindowWFItemViewer>().FirstOrDefault(v => v.Visible && v.Text == strTitle)) != null);
            return objViewer;
        }

        /// <summary>
        /// Calls a protected event raiser of a control, as a click on it would.
        /// </summary>
        protected static void Invoke(object control, string strMethod, EventArgs args)
        {
            control.GetType().GetMethod(strMethod, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { args.GetType() }, null).Invoke(control, new object[] { args });
        }

        protected static void ClickLink(Control parent, string strName)
        {
            LinkLabel objLink = ThoriumRunner.Find<LinkLabel>(parent, strName);
            Invoke(objLink, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(objLink.Links[0]));
        }

        protected WFItem Stored(int intID)
        {
            return Server.GetWFItemByID(m_strConnection, intID);
        }

        /// <summary>
        /// Chooses the entry with the given text in a list dialog and confirms it.
        /// </summary>
        protected static void Choose(ListSelectionForm dialog, string strText)
        {
            ListBox objList = ThoriumRunner.Find<ListBox>(dialog, "lstItems");
            objList.SelectedIndex = objList.Items.Cast<object>().ToList().FindIndex(o => objList.GetItemText(o) == strText);
            ClickOK(dialog);
        }

        protected static void ChooseDate(DateSelectionForm dialog, DateTime datDate)
        {
            ThoriumRunner.Find<DateTimePicker>(dialog, "dtpNewDate").Value = datDate;
            ClickOK(dialog);
        }

        protected static void CheckFilter(frmMain main, string strDropDown, string strText, bool blnChecked)
        {
            ThoriumRunner.Find<DropDownCheckBox>(Inbox(main), strDropDown).CheckBoxItems[strText].Checked = blnChecked;
        }

        protected static void ChooseFilter(frmMain main, string strComboBox, string strText)
        {
            ComboBox objCombo = ThoriumRunner.Find<ComboBox>(Inbox(main), strComboBox);
            objCombo.SelectedIndex = objCombo.Items.Cast<object>().ToList().FindIndex(o => o.ToString() == strText);
        }

        /// <summary>
        /// Which of the given cases the refreshed inbox shows.
        /// </summary>
        protected static string[] Shown(frmMain main, params string[] arrTitles)
        {
            Dictionary<string, ListViewItem> dicRows = RefreshInbox(main);
            return arrTitles.Where(dicRows.ContainsKey).ToArray();
        }

        /// <summary>
        /// Adds the group with a type of its own, unless it is there.
        /// </summary>
        protected void AddGroupWithType(string strGroup, string strType)
        {
            if (Server.GetAllWFItemGroups(m_strConnection).Any(g => g.DisplayName == strGroup))
                return;
            int intGroupID = Server.AddNewWFItemGroup(m_strConnection, new WFItemGroup(strGroup, strGroup), AuthenticationFixture.UserName);
            Server.AddNewWFItemType(m_strConnection, new WFItemType { TypeName = strType, DisplayName = strType,
                Groups = new List<WFItemGroup> { Server.GetWFItemGroupByID(m_strConnection, intGroupID) } }, AuthenticationFixture.UserName);
        }

        /// <summary>
        /// Opens the inbox's context menu with a right click and clicks the item.
        /// </summary>
        protected static void ClickContextMenu(frmMain main, string strItem)
        {
            Invoke(InboxList(main), "OnMouseClick", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
            object objItem = typeof(WFItemsListControl).GetField(strItem, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Inbox(main));
            Invoke(objItem, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        }

        /// <summary>
        /// Asserts that the stored case has the given owner, due date, group and type.
        /// </summary>
        protected void AssertStored(int intID, string strOwner, DateTime datDue, string strGroup, string strType)
        {
            WFItem objCase = Stored(intID);
            Assert.Equal(new object[] { strOwner, datDue, strGroup, strType }, new object[] { objCase.OwnedBy, objCase.DateDue, objCase.ItemGroupName, objCase.ItemTypeName });
        }

        /// <summary>
        /// Chooses the document with the given name among the viewer's documents.
        /// </summary>
        protected static void SelectDocument(DockWindowWFItemViewer viewer, string strName)
        {
            ListBox objDocuments = ThoriumRunner.Find<ListBox>(viewer, "lstDocuments");
            objDocuments.SelectedIndex = objDocuments.Items.Cast<Document>().ToList().FindIndex(d => d.DocumentName == strName);
            Application.DoEvents();
        }


        /// <summary>
        /// Chooses the test user as owner, the due date, the group and the type in the dialogs that
        /// the four openers show, in that order.
        /// </summary>
        protected static void ChooseOwnerDueDateGroupAndType(DateTime datDue, string strGroup, string strType, params Action[] arrOpeners)
        {
            ThoriumRunner.Answer<WFItemOwnerSelectionForm>(owner => Choose(owner, "User " + AuthenticationFixture.UserName));
            arrOpeners[0]();
            ThoriumRunner.Answer<DateSelectionForm>(date => ChooseDate(date, datDue));
            arrOpeners[1]();
            ThoriumRunner.Answer<WFItemGroupSelectionForm>(group => Choose(group, strGroup));
            arrOpeners[2]();
            ThoriumRunner.Answer<WFItemTypeSelectionForm>(type => Choose(type, strType));
            arrOpeners[3]();
        }

        /// <summary>
        /// Clicks the dialog's OK button, which must lie inside the dialog.
        /// </summary>
        protected static void ClickOK(Form dialog)
        {
            Button objOK = ThoriumRunner.Find<Button>(dialog, "btnOK");
            Assert.True(dialog.ClientRectangle.Contains(dialog.RectangleToClient(objOK.RectangleToScreen(objOK.ClientRectangle))));
            objOK.PerformClick();
        }

        /// <summary>
        /// Clicks a button that lies in a folded panel, as a click on it would.
        /// </summary>
        protected static void ClickFolded(Button button)
        {
            Invoke(button, "OnClick", EventArgs.Empty);
        }
    }
}
