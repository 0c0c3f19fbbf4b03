/*
 * Presents one workflow item and its documents in a numbered viewer window. Assigning a view fills
 * in its captions, colors and valid columns, and a view with a positive number also gets this
 * presenter's event handlers. Opening a viewer raises WFItemViewerOpened, whose handler picks
 * read-only or edit mode from permission and check-out state. It then sets CurrentWFItem, whose
 * setter pushes the item into the view and selects its first document. Later handlers change the
 * item, its documents, notes, custom data and files, often through dialogs whose WindowResult is
 * read once ActivateView returns, and then redraw the view. The query columns chosen by
 * SetQueryResultsInView sit in a static list shared by every instance.
 */
using System;
using System.Collections.Generic;
using Platform.Core.MVP.Core;
using Platform.Core.Presenter.ViewInterfaces;
using Platform.Core.Objects;
using Platform.Core.MVP.WinForms;
using System.Threading;
using System.Drawing;
using System.Drawing.Printing;
using Platform.Core.UIResources;

namespace Platform.Core.Presenter.Presenters {
  /// <summary>
  /// Binds MainTask to an IWFItemViewerView. Each instance tracks its own viewer through
  /// ViewNumber, along with its current item and document and the custom-data row and file last
  /// selected in that viewer.
  /// </summary>
  public class WFItemViewerPresenter : PresenterBase<MainTask, IWFItemViewerView> {
    
    #region Fields
    /// <summary>
    /// Set by viewer_CustomDataEXSelected and read by viewer_CustomDataEXDeleted, so a delete acts
    /// on whichever row was selected last.
    /// </summary>
    private CustomDataEX m_SelectedCustomDataEx;
    /// <summary>
    /// Set by viewer_FileSelected and cleared after a confirmed delete in viewer_FileDeleted.
    /// </summary>
    private FileInformation m_SelectedFileInfo;
    /// <summary>
    /// Static, so the columns from the last SetQueryResultsInView call are shared by all viewer
    /// presenters and appear in any viewer opened or refreshed later; null when the last result had
    /// no columns.
    /// </summary>
    private static List<CustomDataEXInfo> m_lstQueriedCustomDataEXs;
    /// <summary>
    /// Backing field of CurrentWFItem; the property setter performs all view updates, so assign
    /// through the property.
    /// </summary>
    private WFItem m_CurrentWFItem;
    #endregion Fields

    #region Override interface
    
    
    
    /// <summary>
    /// Assigning a view always fills its static texts, colors and valid columns, but only a view
    /// with a positive ViewNumber gets the event subscriptions, so a view numbered 0 shows text yet
    /// raises nothing handled here.
    /// </summary>
    public override IWFItemViewerView View {
      get {
        return base.View;
      }
      set {
        base.View = value;
        SetDefaultViewProperties();
        if (value.ViewNumber > 0) {//if ViewNumber = 0, then this instance is for an editor somewhere
          CreateEventHandlers(value.ViewNumber);
        }
      }
    }

    /// <summary>
    /// Looks the viewer up by number in the views manager rather than using View, then attaches
    /// every handler; as with any += subscription, calling this twice for one viewer would run each
    /// handler twice.
    /// </summary>
    private void CreateEventHandlers(int viewerNumber) {
      IWFItemViewerView view = (IWFItemViewerView)UITask.Navigator.ViewsManager.GetView(MainTask.WFItemViewerView, viewerNumber);

      #region view.WFItemSet
      view.WFItemSetDueDate += new EventHandler(viewer_WFItemSetDueDate);
      view.WFItemSetGroup += new EventHandler(viewer_WFItemSetGroup);
      view.WFItemSetType += new EventHandler(viewer_WFItemSetType);
      view.WFItemSetOwner += new EventHandler(viewer_WFItemSetOwner);
      #endregion

      #region view.SelectedDocumentChanged
      view.SelectedDocumentChanged += new EventHandler<SelectedItemEventArgs>(View_SelectedDocumentChanged);
      #endregion

      #region view.OpenSelectedDocument
      view.OpenSelectedDocument += new EventHandler<SelectedItemEventArgs>(View_OpenSelectedDocument);
      #endregion

      #region view.DeleteSelectedDocument
      view.DeleteSelectedDocument += new EventHandler(View_DeleteSelectedDocument);
      #endregion

      #region view.AddNewDocument
      view.AddNewDocument += new EventHandler(viewer_AddNewDocument);
      #endregion

      #region view.MoveDocument
      view.MoveDocument += new EventHandler(viewer_MoveDocument);
      #endregion

      #region view.CustomDataEXs
      view.CustomDataEXAdded += new EventHandler<CustomDataEXEventArgs>(viewer_CustomDataEXAdded);
      view.CustomDataEXChanged += new EventHandler<CustomDataEXEventArgs>(viewer_CustomDataEXChanged);
      view.CustomDataEXSelected += new EventHandler<CustomDataEXEventArgs>(viewer_CustomDataEXSelected);
      view.CustomDataEXDeleted += new EventHandler(viewer_CustomDataEXDeleted);
      view.CrossReferenceQuery += new EventHandler<CustomDataEXEventArgs>(viewer_CrossReferenceQuery);
      #endregion

      #region view.SimpleNotes
      view.ViewSimpleNote += new EventHandler(viewer_ViewWFItemSimple);
      #endregion

      #region view.WFItemNotes
      view.WFItemNoteAdded += new EventHandler<NoteEventArgs>(viewer_WFItemNoteAdded);
      view.WFItemNoteChanged += new EventHandler<NoteEventArgs>(viewer_WFItemNoteChanged);
      view.WFItemNoteDeleted += new EventHandler<NoteEventArgs>(viewer_WFItemNoteDeleted);
      #endregion

      #region view.DocumentNotes
      view.NoteAdded += new EventHandler<NoteEventArgs>(viewer_DocumentNoteAdded);
      view.NoteChanged += new EventHandler<NoteEventArgs>(viewer_DocumentNoteChanged);
      view.NoteDeleted += new EventHandler<NoteEventArgs>(viewer_DocumentNoteDeleted);
      #endregion

      #region view.FileInfo
      view.ViewSelectedItem += new EventHandler<SelectedItemEventArgs>(viewer_ViewSelectedItem);
      view.FileAdded += new EventHandler<FileInfoEventArgs>(viewer_FileAdded);
      view.FileChanged += new EventHandler<FileInfoEventArgs>(viewer_FileChanged);
      view.FileDeleted += new EventHandler(viewer_FileDeleted);
      view.FileSelected += new EventHandler<FileInfoEventArgs>(viewer_FileSelected);
      #endregion

      #region view.Viewer
      // These two subscribe to this presenter's own events, not the view's, so they run only when
      // a caller invokes OnWFItemViewerOpened or OnWFItemViewerClosed.
      this.WFItemViewerOpened += new EventHandler<ViewerEventArgs>(viewer_WFItemViewerOpened);
      this.WFItemViewerClosed += new EventHandler<ViewerEventArgs>(viewer_WFItemViewerClosed);
      #endregion

      #region view.WFItem
      view.WFItemIncomplete += new EventHandler(viewer_WFItemIncomplete);
      view.WFItemCompleted += new EventHandler<SelectedItemEventArgs>(viewer_WFItemCompleted);
      view.WFItemWorkInProgress += new EventHandler<SelectedItemEventArgs>(viewer_WFItemWorkInProgress);
      #endregion

      view.DocumentAddExternalCustomData += new EventHandler<SelectedItemEventArgs>(viewer_DocumentAddExternalCustomData);
      view.DocumentPagePrinted += new EventHandler<DocumentPrintEventArgs>(viewer_DocumentPagePrinted);

      view.AcceptPossibleMatch += new EventHandler<SelectedItemEventArgs>(viewer_AcceptPossibleMatch);
      view.DeclinePossibleMatch += new EventHandler<SelectedItemEventArgs>(viewer_DeclinePossibleMatch);
    }

    /// <summary>
    /// The decline is recorded on the item of the viewer named in the event, then this presenter's
    /// view is fully redrawn from its CurrentWFItem.
    /// </summary>
    private void viewer_DeclinePossibleMatch(object sender, SelectedItemEventArgs e) {
      IWFItemViewerView viewer = (IWFItemViewerView)UITask.Navigator.ViewsManager.GetView(MainTask.WFItemViewerView, e.ViewerNumber);
      viewer.CurrentWFItem.DeclinePossibleMatch((Document)e.SelectedObject);
      RefreshWFItemInCurrentViewer();
    }

    /// <summary>
    /// Mirror of the decline handler: the accept goes to the item in the event's viewer, followed
    /// by a full redraw including the document list.
    /// </summary>
    private void viewer_AcceptPossibleMatch(object sender, SelectedItemEventArgs e) {
      IWFItemViewerView viewer = (IWFItemViewerView)UITask.Navigator.ViewsManager.GetView(MainTask.WFItemViewerView, e.ViewerNumber);
      viewer.CurrentWFItem.AcceptPossibleMatch((Document)e.SelectedObject);
      RefreshWFItemInCurrentViewer();
    }

    /// <summary>
    /// Fetches external custom data for the current document. It first looks for the row with
    /// ColumnID 1 and queries under "Försnr"; only if that yields null does it try the row with
    /// ColumnID 4 under "Avtal". customDataEx records whether either row existed, which decides
    /// which notification is shown when nothing was fetched.
    /// </summary>
    private void viewer_DocumentAddExternalCustomData(object sender, SelectedItemEventArgs e) {
      // Only document selections are handled; any other item type returns at once.
      if(e.SelectedItemType != ItemType.Document)
        return;

      // Uses this presenter's ViewNumber, not the viewer number in the event.
      IWFItemViewerView v = (IWFItemViewerView)UITask.Navigator.ViewsManager.GetView(MainTask.WFItemViewerView, this.ViewNumber);

      List<CustomDataEX> customDataEXs = null;
      bool customDataEx = false;
      string columnLabel = string.Empty;
      string columnValue = string.Empty;
      IDocument doc = v.CurrentDocument;
      if(doc == null) return;

      CustomDataEX cdEx = doc.CustomDataEXs.Find(delegate(CustomDataEX custdata) { return custdata.ColumnID == 1; ; });
      if(cdEx != null) {
        customDataEXs = CustomDataEX.GetExternalCustomDataEX("Försnr", cdEx.Value);
        columnLabel = cdEx.ColumnLabel;
        columnValue = cdEx.Value;
        customDataEx = true;
      }
      // Example: a ColumnID 1 row whose lookup returns null plus a ColumnID 4 row whose lookup
      // returns a list ends with the Avtal data, and label and value taken from the ColumnID 4
      // row.
      if(customDataEXs == null) {
        cdEx = doc.CustomDataEXs.Find(delegate(CustomDataEX custdata) { return custdata.ColumnID == 4; ; });
        if(cdEx != null) {
          customDataEXs = CustomDataEX.GetExternalCustomDataEX("Avtal", cdEx.Value);
          columnLabel = cdEx.ColumnLabel;
          columnValue = cdEx.Value;
          customDataEx = true;
        }
      }
      // Still null here means either neither row exists or every lookup that was tried returned
      // null.
      if(customDataEXs == null) {
        INotificationView notification;
        
        // No identifying row at all, so the user is told one of the two values has to be entered
        // before fetching.
        if(!customDataEx) {
          notification = (INotificationView)UITask.Navigator.ViewsManager.GetView(MainTask.NotificationView);
          notification.MessageText = "Försäkringsnummer eller Avtalsnummer saknas på dokumentet:\r\n" + doc.ToString() +
            "\r\nNågot av dessa värden måste anges innan hämtning från ITM kan ske.";
          notification.FormText = "Saknar Försnr/Avtal";
          notification.Buttons = System.Windows.Forms.MessageBoxButtons.OK;
          UITask.Navigator.ActivateView(MainTask.NotificationView);
        } else {
          string message;
          // When both the label and value of the last tried row are non-empty, the message names
          // them; otherwise a generic message with the document's text is used.
          if(columnLabel != string.Empty && columnValue != string.Empty)
            message = string.Format("Hittade inte {0} : {1} i ITM.\r\nKontrollera angivet {0} för detta dokument.", columnLabel, columnValue);
          else
            message = "Kan inte hämta data från ITM för dokumentet:\r\n" + doc.ToString() +
              "\r\nKontrollera Försäkringsnummer/Avtalsnummer för detta dokument.";
          notification = (INotificationView)UITask.Navigator.ViewsManager.GetView(MainTask.NotificationView);
          notification.MessageText = message;
          notification.FormText = "Hittade inte data i ITM";
          notification.Buttons = System.Windows.Forms.MessageBoxButtons.OK;
          UITask.Navigator.ActivateView(MainTask.NotificationView);
        }
      } else {
        // Lookup succeeded: the rows are merged into the document, its custom data and history are
        // redrawn, and the same document is refreshed in the main query result list.
        doc.AddExternalCustomDataEXs(customDataEXs);
        v.CurrentCustomDataEXs = doc.CustomDataEXs;
        v.Histories = doc.History;
        ((MainPresenter)UITask.Navigator.GetPresenter(MainTask.MainView)).RefreshDocInQueryResult(doc);
      }
    }

    /// <summary>
    /// Sets the item of the event's viewer to Started and redraws this presenter's view.
    /// </summary>
    private void viewer_WFItemWorkInProgress(object sender, SelectedItemEventArgs e) {
      IWFItemViewerView v = (IWFItemViewerView)UITask.Navigator.ViewsManager.GetView(MainTask.WFItemViewerView, e.ViewerNumber);
      v.CurrentWFItem.ChangeStatus(WFItemStatus.Started);
      RefreshWFItemInCurrentViewer();
    }

    /// <summary>
    /// Shows a reminder first; only an OK answer sets the status to Completed and makes the viewer
    /// read-only, otherwise the item is left as it was.
    /// </summary>
    private void viewer_WFItemCompleted(object sender, SelectedItemEventArgs e) {
      INotificationView notification = (INotificationView)UITask.Navigator.ViewsManager.GetView(MainTask.NotificationView);
      notification.MessageText = UIStringResources.Notify_RememberGetExternalDataMessage;
      notification.FormText = UIStringResources.Notify_RememberGetExternalDataTitle;
      UITask.Navigator.ActivateView(MainTask.NotificationView);
      if(notification.WindowResult == DialogWindowResultTypes.OK) {
        IWFItemViewerView v = (IWFItemViewerView)UITask.Navigator.ViewsManager.GetView(MainTask.WFItemViewerView, e.ViewerNumber);
        v.CurrentWFItem.ChangeStatus(WFItemStatus.Completed);
        v.ReadOnlyViewer = true;
        RefreshWFItemInCurrentViewer();
      }
    }

    /// <summary>
    /// Hands the current item to the missing-document dialog's presenter before opening it, and
    /// redraws only when the dialog closes with OK.
    /// </summary>
    private void viewer_WFItemIncomplete(object sender, EventArgs e) {
      IAddEditMissingDocumentView view = (IAddEditMissingDocumentView)UITask.Navigator.ViewsManager.GetView(MainTask.AddEditMissingDocumentView);
      AddEditMissingDocumentPresenter presenter = (AddEditMissingDocumentPresenter)UITask.Navigator.GetPresenter(MainTask.AddEditMissingDocumentView);
      presenter.CurrentWFItem = this.CurrentWFItem;
      UITask.Navigator.ActivateView(MainTask.AddEditMissingDocumentView);
      if(view.WindowResult == DialogWindowResultTypes.OK)
        RefreshWFItemInCurrentViewer();
    }

    /// <summary>
    /// On each printed page, draws the current item's title in 18 pt blue Arial, 10 units from the
    /// left and 20 units above the bottom margin; the font is disposed right after drawing.
    /// </summary>
    private void viewer_DocumentPagePrinted(object sender, DocumentPrintEventArgs e) {
      using(Font font = new Font("Arial", 18)) {
        e.Graphics.DrawString(CurrentWFItem.ItemTitle, font, Brushes.Blue, new PointF(10, e.MarginBounds.Bottom - 20));
      }
    }

    #endregion

    #region Interface Event Handlers

    #region WFItemViewerOpened
    /// <summary>
    /// Backing delegate for the explicit add and remove accessors below; null until the first
    /// subscription.
    /// </summary>
    private event EventHandler<ViewerEventArgs> _wfItemViewerOpened;
    /// <summary>
    /// Raise the <see cref="WFItemViewerOpened"/> event.
    /// </summary>
    public virtual void OnWFItemViewerOpened(ViewerEventArgs ea) {
      if(_wfItemViewerOpened != null) {
        _wfItemViewerOpened(this, ea);
      }
    }
    /// <summary>
    /// Occurs when a new <see cref="WFItemViewer"/> was opened.
    /// </summary>
    public event EventHandler<ViewerEventArgs> WFItemViewerOpened {
      add {
        _wfItemViewerOpened += value;
      }
      remove {
        _wfItemViewerOpened -= value;
      }
    }
    #endregion

    #region WFItemViewerClosed
    /// <summary>
    /// Backing delegate for WFItemViewerClosed, managed by the accessors below.
    /// </summary>
    private event EventHandler<ViewerEventArgs> _wfItemViewerClosed;
    /// <summary>
    /// Raise the <see cref="WFItemViewerClosed"/> event.
    /// </summary>
    public virtual void OnWFItemViewerClosed(ViewerEventArgs ea) {
      if(_wfItemViewerClosed != null) {
        _wfItemViewerClosed(this, ea);
      }
    }
    /// <summary>
    /// Occurs when a <see cref="WFItemViewer"/> was closed.
    /// </summary>
    public event EventHandler<ViewerEventArgs> WFItemViewerClosed {
      add {
        _wfItemViewerClosed += value;
      }
      remove {
        _wfItemViewerClosed -= value;
      }
    }
    #endregion

    #region DocumentNoteAdded
    /// <summary>
    /// Adds the note to CurrentDocument, then reassigns the note and history lists so the view
    /// redraws them; CurrentDocument has to be set.
    /// </summary>
    private void viewer_DocumentNoteAdded(object sender, NoteEventArgs e) {
      CurrentDocument.AddNote(e.Note);
      View.Notes = CurrentDocument.Notes;
      View.Histories = CurrentDocument.History;
    }
    #endregion

    #region DocumentNoteChanged
    /// <summary>
    /// Finds the stored note with the event note's FindPredicate, edits its text, reloads the
    /// document, and only then redraws notes and history so the edit appears.
    /// </summary>
    private void viewer_DocumentNoteChanged(object sender, NoteEventArgs e) {
      INote note = CurrentDocument.Notes.Find(e.Note.FindPredicate);
      note.EditNote(e.NewNoteText);
      CurrentDocument.Refresh();
      View.Notes = CurrentDocument.Notes;
      View.Histories = CurrentDocument.History;
    }
    #endregion

    #region DocumentNoteDeleted
    /// <summary>
    /// Removes the note from CurrentDocument and redraws the two document lists.
    /// </summary>
    private void viewer_DocumentNoteDeleted(object sender, NoteEventArgs e) {
      CurrentDocument.RemoveNote(e.Note);
      View.Notes = CurrentDocument.Notes;
      View.Histories = CurrentDocument.History;
    }
    #endregion

    #region WFItemNoteAdded
    /// <summary>
    /// Item-level notes go to CurrentWFItem and trigger a full viewer refresh, whereas document
    /// notes redraw only two lists.
    /// </summary>
    private void viewer_WFItemNoteAdded(object sender, NoteEventArgs e) {
      CurrentWFItem.AddNote(e.Note);
      RefreshWFItemInCurrentViewer();
    }
    #endregion
    #region WFItemNoteChanged
    /// <summary>
    /// Same find, edit and reload sequence as for document notes, applied to the item before a full
    /// refresh.
    /// </summary>
    private void viewer_WFItemNoteChanged(object sender, NoteEventArgs e) {
      INote note = CurrentWFItem.Notes.Find(e.Note.FindPredicate);
      note.EditNote(e.NewNoteText);
      CurrentWFItem.Refresh();
      RefreshWFItemInCurrentViewer();
    }
    #endregion

    #region WFItemNoteDeleted
    private void viewer_WFItemNoteDeleted(object sender, NoteEventArgs e) {
      CurrentWFItem.RemoveNote(e.Note);
      RefreshWFItemInCurrentViewer();
    }
    #endregion

    #region WFItemSimple
    /// <summary>
    /// Opens the simple-note editor for the current item, read-only when this viewer is, and
    /// afterwards redraws the item without touching the document pane, whatever way the dialog
    /// closed.
    /// </summary>
    private void viewer_ViewWFItemSimple(object sender, EventArgs e) {
      ((SimpleNotePresenter)UITask.Navigator.GetPresenter(MainTask.SimpleNoteView)).CurrentWFItem = this.CurrentWFItem;
      ISimpleNoteView view = (ISimpleNoteView)UITask.Navigator.ViewsManager.GetView(MainTask.SimpleNoteView);
      view.ReadOnly = this.View.ReadOnlyViewer;
      UITask.Navigator.ActivateView(MainTask.SimpleNoteView);
      RefreshWFItemInCurrentViewerNotDoc();
    }
    #endregion

    #region CustomDataEXAdded
    /// <summary>
    /// Ignores a null row or one with an empty value. Otherwise it adds the row to the document of
    /// this presenter's viewer, redraws custom data and history, and refreshes that document in the
    /// main query result.
    /// </summary>
    private void viewer_CustomDataEXAdded(object sender, CustomDataEXEventArgs e) {
      IWFItemViewerView v = (IWFItemViewerView)UITask.Navigator.ViewsManager.GetView(MainTask.WFItemViewerView, this.ViewNumber);

      if(e.CustomData != null && e.CustomData.Value != string.Empty) {
        IDocument doc = v.CurrentDocument;
        if(doc == null) return;
        doc.AddCustomDataEX(e.CustomData);
        v.CurrentCustomDataEXs = doc.CustomDataEXs;
        v.Histories = doc.History;

        ((MainPresenter)UITask.Navigator.GetPresenter(MainTask.MainView)).RefreshDocInQueryResult(doc);
      }
    }
    #endregion

    #region CustomDataEXChanged
    /// <summary>
    /// Applies the new value through the row itself and waits 150 ms. It then refreshes the main
    /// query result and the viewer's custom data and history from the viewer's document.
    /// </summary>
    private void viewer_CustomDataEXChanged(object sender, CustomDataEXEventArgs e) {
      IWFItemViewerView v = (IWFItemViewerView)UITask.Navigator.ViewsManager.GetView(MainTask.WFItemViewerView, this.ViewNumber);
      IDocument doc = v.CurrentDocument;
      e.CustomData.ModifyCustomDataEX(e.NewValue);

      Thread.Sleep(150);

      ((MainPresenter)UITask.Navigator.GetPresenter(MainTask.MainView)).RefreshDocInQueryResult(doc);
      v.CurrentCustomDataEXs = doc.CustomDataEXs;
      v.Histories = doc.History;
    }
    #endregion

    #region CustomDataEXSelected
    /// <summary>
    /// Remembers the row, because the later delete event carries no arguments and relies on this
    /// selection.
    /// </summary>
    private void viewer_CustomDataEXSelected(object sender, CustomDataEXEventArgs e) {
      m_SelectedCustomDataEx = e.CustomData;
    }
    #endregion

    #region CustomDataEXDeleted
    /// <summary>
    /// Asks for confirmation naming the selected row's label and value. On OK it removes the row
    /// from the viewer's document, waits 150 ms, and redraws and refreshes the same way as the
    /// change handler; a row must have been selected first.
    /// </summary>
    private void viewer_CustomDataEXDeleted(object sender, EventArgs e) {
      string message = string.Format(UIStringResources.Object_DeleteNameValueQuestion, m_SelectedCustomDataEx.ColumnLabel, m_SelectedCustomDataEx.Value);
      INotificationView delView = (INotificationView)UITask.Navigator.ViewsManager.GetView(MainTask.NotificationView);
      delView.FormText = UIStringResources.CustomData_DeleteCaption;
      delView.MessageText = message;
      UITask.Navigator.ActivateView(MainTask.NotificationView);
      if(delView.WindowResult == DialogWindowResultTypes.OK) {
        IWFItemViewerView v = (IWFItemViewerView)UITask.Navigator.ViewsManager.GetView(MainTask.WFItemViewerView, this.ViewNumber);
        IDocument doc = v.CurrentDocument;
        doc.RemoveCustomDataEX(m_SelectedCustomDataEx);

        Thread.Sleep(150);

        v.CurrentCustomDataEXs = doc.CustomDataEXs;
        v.Histories = doc.History;
        ((MainPresenter)UITask.Navigator.GetPresenter(MainTask.MainView)).RefreshDocInQueryResult(doc);
      }
    }
    #endregion

    #region CrossReferenceQuery
    /// <summary>
    /// Starts a global search over documents and work items for this row's column and value,
    /// replacing any earlier query parameters with this single one.
    /// </summary>
    private void viewer_CrossReferenceQuery(object sender, CustomDataEXEventArgs e) {
      QueryParameter qp = new QueryParameter(e.CustomData.ColumnID, e.CustomData.Value);
      UITask.SystemQuery.QueryParameters.ItemsToQuery = ItemType.Document | ItemType.WFItem;
      UITask.SystemQuery.QueryParameters.Clear();
      UITask.SystemQuery.QueryParameters.Add(qp);
      UITask.SystemQuery.ExecuteQuery();
    }
    #endregion

    #region FileAdded
    /// <summary>
    /// Adds the file to CurrentDocument and redraws the file list and history.
    /// </summary>
    private void viewer_FileAdded(object sender, FileInfoEventArgs e) {
      CurrentDocument.AddFile(e.FileInfo);
      View.CurrentFileInfos = CurrentDocument.Files;
      View.Histories = CurrentDocument.History;
    }
    #endregion

    #region FileChanged
    private void viewer_FileChanged(object sender, FileInfoEventArgs e) {
    }
    #endregion

    #region FileDeleted
    /// <summary>
    /// Confirms deletion of the file last chosen through viewer_FileSelected; on OK it removes the
    /// file, redraws file list and history, and clears the selection.
    /// </summary>
    private void viewer_FileDeleted(object sender, EventArgs e) {
      string message = string.Format(UIStringResources.FileInfo_DeleteFileQuestionText, m_SelectedFileInfo.FileName);
      INotificationView delView = (INotificationView)UITask.Navigator.ViewsManager.GetView(MainTask.NotificationView);
      delView.FormText = UIStringResources.FileInfo_DeleteFileCaption;
      delView.MessageText = message;
      UITask.Navigator.ActivateView(MainTask.NotificationView);
      if(delView.WindowResult == DialogWindowResultTypes.OK) {
        CurrentDocument.RemoveFile(m_SelectedFileInfo);
        View.CurrentFileInfos = CurrentDocument.Files;
        View.Histories = CurrentDocument.History;
        m_SelectedFileInfo = null;
      }
    }
    #endregion

    #region FileSelected
    private void viewer_FileSelected(object sender, FileInfoEventArgs e) {
      m_SelectedFileInfo = e.FileInfo;
    }
    #endregion

    #region SelectedItemChanged
    /// <summary>
    /// Only file selections with a positive ID are shown. The loop scans every file, so if IDs
    /// repeat the last match wins, and its bytes go to the view cast as IDocumentView.
    /// </summary>
    private void viewer_ViewSelectedItem(object sender, SelectedItemEventArgs e) {
      if(e.SelectedItemType == ItemType.File && e.ItemID > 0) {
        IFileInformation fileInfo = null;
        foreach(IFileInformation f in CurrentDocument.Files) {
          if(f.ID == e.ItemID)
            fileInfo = f;
        }

        if(fileInfo != null && View != null)
          ((IDocumentView)View).ViewDocument(fileInfo.GetFileBytes(), fileInfo.FileName);
      }
    }
    #endregion

    #endregion Interface Event Handlers

    #region Other Event Handlers

    #region WFItemSetType
    /// <summary>
    /// Each Set handler gives the current item to the selection dialog's presenter, opens the
    /// dialog, and on OK redraws the item without reloading the document pane.
    /// </summary>
    private void viewer_WFItemSetType(object sender, EventArgs e) {
      ((WFItemTypeSelectionPresenter)UITask.Navigator.GetPresenter(MainTask.WFItemTypeSelectionView)).CurrentWFItem = CurrentWFItem;
      IWFItemTypeSelectionView view = (IWFItemTypeSelectionView)UITask.Navigator.ViewsManager.GetView(MainTask.WFItemTypeSelectionView);
      UITask.Navigator.ActivateView(MainTask.WFItemTypeSelectionView);
      if(view.WindowResult == DialogWindowResultTypes.OK) RefreshWFItemInCurrentViewerNotDoc();
    }
    #endregion

    #region WFItemSetGroup
    /// <summary>
    /// Same pattern as the type selection, for the item's group.
    /// </summary>
    private void viewer_WFItemSetGroup(object sender, EventArgs e) {
      ((WFItemGroupSelectionPresenter)UITask.Navigator.GetPresenter(MainTask.WFItemGroupSelectionView)).CurrentWFItem = CurrentWFItem;
      IWFItemGroupSelectionView view = (IWFItemGroupSelectionView)UITask.Navigator.ViewsManager.GetView(MainTask.WFItemGroupSelectionView);
      UITask.Navigator.ActivateView(MainTask.WFItemGroupSelectionView);
      if(view.WindowResult == DialogWindowResultTypes.OK)
        RefreshWFItemInCurrentViewerNotDoc();
    }
    #endregion

    #region WFItemSetDueDate
    /// <summary>
    /// Same pattern, for the due date chosen in the date dialog.
    /// </summary>
    private void viewer_WFItemSetDueDate(object sender, EventArgs e) {
      ((DateSelectionPresenter)UITask.Navigator.GetPresenter(MainTask.DateSelectionView)).CurrentWFItem = CurrentWFItem;
      IDateSelectionView view = (IDateSelectionView)UITask.Navigator.ViewsManager.GetView(MainTask.DateSelectionView);
      UITask.Navigator.ActivateView(MainTask.DateSelectionView);
      if(view.WindowResult == DialogWindowResultTypes.OK)
        RefreshWFItemInCurrentViewerNotDoc();
    }
    #endregion

    #region WFItemSetOwner
    /// <summary>
    /// Same pattern, for the item's owner.
    /// </summary>
    private void viewer_WFItemSetOwner(object sender, EventArgs e) {
      ((WFItemOwnerSelectionPresenter)UITask.Navigator.GetPresenter(MainTask.WFItemOwnerSelectionView)).CurrentWFItem = CurrentWFItem;
      IWFItemOwnerSelectionView view = (IWFItemOwnerSelectionView)UITask.Navigator.ViewsManager.GetView(MainTask.WFItemOwnerSelectionView);
      UITask.Navigator.ActivateView(MainTask.WFItemOwnerSelectionView);
      if(view.WindowResult == DialogWindowResultTypes.OK)
        RefreshWFItemInCurrentViewerNotDoc();
    }
    #endregion

    #region SetQueryResultsInView
    /// <summary>
    /// Chooses which custom-data columns viewers show for a query result. A result with exactly one
    /// column is used as is. Otherwise, if the main presenter's current query has exactly one
    /// parameter with ColumnID other than -1, only that column is kept. In any other case every
    /// result column whose ID matches a parameter is kept, once per matching parameter, in result
    /// order.
    /// </summary>
    public void SetQueryResultsInView(IQueryResult queryResults) {
      if(queryResults != null && queryResults.Columns != null) {
        QueryParameterCollection parameters = ((MainPresenter)UITask.Navigator.GetPresenter(MainTask.MainView)).CurrentQueryParameters;
        List<CustomDataEXInfo> columns = new List<CustomDataEXInfo>();

        // Example: result columns 3, 5, 7 with parameters on columns 5 and 3 give [3, 5]; one
        // parameter on column 5 gives [5]; one parameter with ColumnID -1 keeps only columns whose
        // ID is -1.
        if(queryResults.Columns.Count == 1)
          columns = queryResults.Columns;
        else {
          //see if we searched only and exactly one parameter;
          if(parameters.Count == 1 && parameters[0].ColumnID != -1) {
            foreach(CustomDataEXInfo cdInfo in queryResults.Columns) {
              if(cdInfo.ID == parameters[0].ColumnID) {
                columns.Add(cdInfo);
                break;
              }
            }
          }
          else {
            for(int i = 0; i < queryResults.Columns.Count; i++) {
              foreach(QueryParameter query in parameters) {
                if(query.ColumnID == queryResults.Columns[i].ID)
                  columns.Add(queryResults.Columns[i]);
              }
            }
          }
        }
        // Stored in the static list, so it applies to every viewer on its next open or refresh.
        m_lstQueriedCustomDataEXs = columns;
      } else m_lstQueriedCustomDataEXs = null;
    }
    #endregion

    #region RefreshWFItemInCurrentViewerNotDoc
    /// <summary>
    /// Redraws title, item history, item notes, query columns and item info, but leaves the
    /// document list and document pane untouched; used after changes to item-level fields.
    /// </summary>
    public void RefreshWFItemInCurrentViewerNotDoc() {
      View.Title = CurrentWFItem.ItemTitle;
      View.WFItemHistories = CurrentWFItem.History;
      View.WFItemNotes = CurrentWFItem.Notes;
      View.QueriedCustomDataEXs = m_lstQueriedCustomDataEXs;

      View.WFItemHasSimpleNote = CurrentWFItem.Note != string.Empty;
      if(CurrentWFItem != null)
        View.CurrentWFItemInfo = CurrentWFItem;
      else
        View.ClearContents();
    }
    #endregion

    #region RefreshWFItemInCurrentViewer
    /// <summary>
    /// Full redraw of the item including its document list; it neither reselects a document nor
    /// resets the document pane.
    /// </summary>
    public void RefreshWFItemInCurrentViewer() {
      View.CurrentWFItem = CurrentWFItem;
      View.CurrentWFItemInfo = CurrentWFItem;
      View.Title = CurrentWFItem.ItemTitle;
      View.WFItemDocuments = CurrentWFItem.Documents;
      View.WFItemHistories = CurrentWFItem.History;
      View.WFItemNotes = CurrentWFItem.Notes;
      View.QueriedCustomDataEXs = m_lstQueriedCustomDataEXs;

      View.WFItemHasSimpleNote = CurrentWFItem.Note != string.Empty;
      if(CurrentWFItem != null)
        View.CurrentWFItemInfo = CurrentWFItem;
      else
        View.ClearContents();
    }
    #endregion

    #region viewer_WFItemViewerOpened
    /// <summary>
    /// With EditWorkflow permission and an item that is not deleted and is either not checked out,
    /// checked out by this user, or forced open, the workflow is started, the viewer made editable
    /// and the item checked out; any other case is read-only. The item is then reloaded before the
    /// view is filled.
    /// </summary>
    private void viewer_WFItemViewerOpened(object sender, ViewerEventArgs e) {
      IWFItemViewerView viewer = (IWFItemViewerView)UITask.Navigator.ViewsManager.GetView(MainTask.WFItemViewerView, e.ViewerNumber);
      IWFItem wfItem = (WFItem)e.ItemObject;

      if(Session.CurrentUser.HasPermission(PredefinedSystemPermissions.EditWorkflow)) {
        if((!wfItem.CheckedOut || wfItem.IsMine || e.ForceOpen) && !wfItem.Deleted) {
          wfItem.StartWorkFlow();
          viewer.ReadOnlyViewer = false;
          wfItem.CheckOut();
        } else viewer.ReadOnlyViewer = true;
      } else viewer.ReadOnlyViewer = true;

      wfItem.Refresh();//sets us up with latest edition;

      // ViewNumber must be set before CurrentWFItem, because the setter looks the viewer up by
      // this number.
      this.ViewNumber = e.ViewerNumber;
      viewer.QueriedCustomDataEXs = m_lstQueriedCustomDataEXs;
      viewer.CurrentWFItem = (WFItem)wfItem;
      this.CurrentWFItem = (WFItem)wfItem;
    }
    #endregion

    #region viewer_WFItemViewerClosed
    /// <summary>
    /// Checks the item in and reloads it only when this user holds the check-out, so closing a
    /// read-only viewer leaves another user's check-out in place.
    /// </summary>
    private void viewer_WFItemViewerClosed(object sender, ViewerEventArgs e) {
      IWFItemViewerView viewer = (IWFItemViewerView)UITask.Navigator.ViewsManager.GetView(MainTask.WFItemViewerView, e.ViewerNumber);
      if(viewer.CurrentWFItem.CheckedOut && viewer.CurrentWFItem.IsMine) {
        viewer.CurrentWFItem.CheckIn();
        viewer.CurrentWFItem.Refresh();
      }
    }
    #endregion

    #endregion Other Event Handlers

    #region Properties
    public string ViewNameToUse { get; set; }

    /// <summary>
    /// Number of the viewer window this presenter drives; most view lookups go through it, so it
    /// must match the open viewer.
    /// </summary>
    public int ViewNumber { get; set; }
    /// <summary>
    /// Set by the CurrentWFItem setter, GetDocument and viewer_AddNewDocument; null when the item
    /// has no documents or no lookup found the ID.
    /// </summary>
    public IDocument CurrentDocument { get; set; }
    /// <summary>
    /// The getter is private, so other presenters can hand an item in but not read it back. Setting
    /// it pushes the item into the viewer numbered ViewNumber, or clears that viewer for null. It
    /// then shows the first document, or blanks every document field when there is none.
    /// </summary>
    public WFItem CurrentWFItem {
      private get { return m_CurrentWFItem; }
      set {
        m_CurrentWFItem = value;
        IWFItemViewerView view = (IWFItemViewerView)UITask.Navigator.ViewsManager.GetView(MainTask.WFItemViewerView, ViewNumber);
        view.CurrentWFItem = value;
        if(value != null) {
          view.Title = value.ItemTitle;
          view.WFItemDocuments = value.Documents;
          view.WFItemHistories = value.History;
          view.WFItemNotes = value.Notes;

          view.WFItemHasSimpleNote = value.Note != string.Empty;
          view.CurrentWFItemInfo = value;
        } else
          view.ClearContents();

        // Example: an item with three documents loads the first one's details through
        // ShowDocumentPresenterData and opens its file; an item with zero documents empties the
        // document pane.
        if((value != null) && (value.Documents != null) && (value.Documents.Count > 0)) {
          CurrentDocument = value.Documents[0];
          ShowDocumentPresenterData(new SelectedItemEventArgs(ItemType.Document, CurrentDocument.ID, CurrentDocument, ViewNumber));
          ViewDocument();
        } else {
          CurrentDocument = null;
          ((IDocumentView)view).ViewDocument(null, string.Empty);
          view.CurrentDocument = null;
          view.CurrentCustomDataEXs = null;
          view.CurrentDocumentTitle = string.Empty;
          view.Histories = null;
          view.Notes = null;
          view.CurrentFileInfos = null;
          view.ShowAcceptDeclinePossibleMatch = false;
        }
      }
    }
    

    #endregion

    #region Event Handlers

    #region View.DeleteSelectedDocument
    /// <summary>
    /// Confirms with the document's name, then removes the document, cast to Document, from the
    /// item and redraws.
    /// </summary>
    private void View_DeleteSelectedDocument(object sender, EventArgs e) {
      string message = string.Format(UIStringResources.Document_DeleteQuestion, CurrentDocument.DocumentName);
      INotificationView delView = (INotificationView)UITask.Navigator.ViewsManager.GetView(MainTask.NotificationView);
      delView.FormText = UIStringResources.Document_DeleteDocumentCaption;
      delView.MessageText = message;
      UITask.Navigator.ActivateView(MainTask.NotificationView);
      if(delView.WindowResult == DialogWindowResultTypes.OK) {
        CurrentWFItem.RemoveDocument((Document)CurrentDocument);
        RefreshWFItemInCurrentViewer();
      }
    }
    #endregion

    #region View.MoveDocument
    /// <summary>
    /// Passes the document and item to the move dialog's presenter and redraws the item whether or
    /// not anything was moved.
    /// </summary>
    private void viewer_MoveDocument(object sender, EventArgs e) {
      ((MoveDocToWFItemPresenter)UITask.Navigator.GetPresenter(MainTask.MoveDocToWFItemView)).CurrentDocument = CurrentDocument;
      ((MoveDocToWFItemPresenter)UITask.Navigator.GetPresenter(MainTask.MoveDocToWFItemView)).CurrentWFItem = CurrentWFItem;
      UITask.Navigator.ActivateView(MainTask.MoveDocToWFItemView);
      RefreshWFItemInCurrentViewer();
    }
    #endregion

    #region View.SelectedDocumentChanged
    /// <summary>
    /// Negative IDs and non-document selections are ignored.
    /// </summary>
    private void View_SelectedDocumentChanged(object sender, SelectedItemEventArgs e) {
      if(e.ItemID >= 0 && e.SelectedItemType == ItemType.Document)
        ShowDocumentPresenterData(e);
    }
    #endregion

    #region View.OpenSelectedDocument
    /// <summary>
    /// Skips events already marked handled; otherwise it resolves the document by ID and displays
    /// its file when one was found.
    /// </summary>
    private void View_OpenSelectedDocument(object sender, SelectedItemEventArgs e) {
      if(e.EventHandled) return;
      if(e.ItemID >= 0 && e.SelectedItemType == ItemType.Document) {
        GetDocument(e);
        if(CurrentDocument != null) {
          ViewDocument();
        }
      }
    }
    #endregion

    #region View.AddNewDocument
    /// <summary>
    /// On OK the item is reloaded before the redraw so the new document appears, and the file
    /// display afterwards follows whatever CurrentDocument holds.
    /// </summary>
    private void viewer_AddNewDocument(object sender, EventArgs e) {
      IAddNewDocumentView addDocView = (IAddNewDocumentView)UITask.Navigator.ViewsManager.GetView(MainTask.AddNewDocumentView);
      AddNewDocumentPresenter addDocPresenter = (AddNewDocumentPresenter)UITask.Navigator.GetPresenter(MainTask.AddNewDocumentView);
      addDocPresenter.CurrentWFItem = CurrentWFItem;
      UITask.Navigator.ActivateView(MainTask.AddNewDocumentView);

      if(addDocView.WindowResult == DialogWindowResultTypes.OK) {
        CurrentWFItem.Refresh();
        RefreshWFItemInCurrentViewer();
        //set the last doc in list to be added...
        if(CurrentWFItem.Documents != null && CurrentWFItem.Documents.Count >= 1)
          this.CurrentDocument = CurrentWFItem.Documents[CurrentWFItem.Documents.Count - 1];
        ViewDocument();
      }
    }
    #endregion

    #endregion

    #region Private Methods
    #region GetDocument
    /// <summary>
    /// Resolves a document ID in order: the current item's documents, then the main presenter's
    /// query results, or the work-item list presenter's items when those are null, and finally the
    /// list presenter's items once more.
    /// </summary>
    private void GetDocument(SelectedItemEventArgs eArgs) {
      // Cleared first so a miss never leaves the previously selected document in place.
      this.CurrentDocument = null;
      foreach(Document doc in CurrentWFItem.Documents) {
        if(doc.ID == eArgs.ItemID) {
          this.CurrentDocument = doc;
          break;
        }
      }

      if(this.CurrentDocument != null) return;

      IQueryResult qResult = ((MainPresenter)UITask.Navigator.GetPresenter(MainTask.MainView)).QueryResults;
      if(qResult == null) {
        qResult = ((WFItemListPresenter)UITask.Navigator.GetPresenter("WFItemListView")).CurrentItems;
      }
      this.CurrentDocument = qResult == null ? null : qResult.GetDocumentByDocID(eArgs.ItemID);

      //se om finns i MyCases eller Task Items...
      if(this.CurrentDocument == null) {
        CurrentDocument = ((WFItemListPresenter)UITask.Navigator.GetPresenter("WFItemListView")).CurrentItems.GetDocumentByDocID(eArgs.ItemID);
      }
    }
    #endregion

    #region ShowDocumentPresenterData
    /// <summary>
    /// Resolves the document by ID, then copies its details, custom data, history, notes, files and
    /// possible-match flag into this presenter's viewer, or blanks all of them when nothing was
    /// found.
    /// </summary>
    private void ShowDocumentPresenterData(SelectedItemEventArgs eArgs) {
      this.GetDocument(eArgs);

      IWFItemViewerView view = (IWFItemViewerView)UITask.Navigator.ViewsManager.GetView(MainTask.WFItemViewerView, this.ViewNumber);
      if(CurrentDocument != null) {
        view.CurrentDocument = CurrentDocument;
        view.CurrentCustomDataEXs = CurrentDocument.CustomDataEXs;
        view.CurrentDocumentTitle = CurrentDocument.DocumentTitle;
        view.Histories = CurrentDocument.History;
        view.Notes = CurrentDocument.Notes;
        view.CurrentFileInfos = CurrentDocument.Files;
        view.ShowAcceptDeclinePossibleMatch = CurrentDocument.IsPossibleMatch;
      } else {
        view.CurrentDocument = null;
        view.CurrentCustomDataEXs = null;
        view.CurrentDocumentTitle = string.Empty;
        view.Histories = null;
        view.Notes = null;
        view.CurrentFileInfos = null;
        view.ShowAcceptDeclinePossibleMatch = false;
      }
    }
    #endregion

    #region ViewDocument
    /// <summary>
    /// With exactly one file, that file is shown directly. With zero or several files the
    /// file-chooser dialog opens with the document's files and its selection is shown, and ViewFile
    /// skips a null choice. Without a document or file list the viewer is emptied, provided the
    /// viewer exists.
    /// </summary>
    private void ViewDocument() {
      if(CurrentDocument != null && CurrentDocument.Files != null) {
        if(CurrentDocument.Files.Count == 1) {
          ViewFile(CurrentDocument.Files[0]);
        } else {
          IFileToViewSelectionView view = (IFileToViewSelectionView)UITask.Navigator.ViewsManager.GetView(MainTask.FileToViewSelectionView);
          ((FileToViewSelectionPresenter)UITask.Navigator.GetPresenter(MainTask.FileToViewSelectionView)).PossibleFiles = CurrentDocument.Files;
          UITask.Navigator.ActivateView(MainTask.FileToViewSelectionView);
          ViewFile(view.SelectedFile);
        }
      } else if((IWFItemViewerView)UITask.Navigator.ViewsManager.GetView(MainTask.WFItemViewerView, this.ViewNumber) != null)
        ((IDocumentView)View).ViewDocument(null, string.Empty);
    }
    #endregion

    #region ViewFile
    /// <summary>
    /// Does nothing for a null file or a null View; the bytes go to the viewer numbered ViewNumber,
    /// cast as IDocumentView.
    /// </summary>
    public void ViewFile(IFileInformation fileInfo) {
      if(fileInfo != null && View != null) {
        ((IDocumentView)((IWFItemViewerView)UITask.Navigator.ViewsManager.GetView(MainTask.WFItemViewerView, this.ViewNumber))).ViewDocument(fileInfo.GetFileBytes(), fileInfo.FileName);
      }
    }
    #endregion

    #region PrintPage
    /// <summary>
    /// This and the following print and page-setup methods forward to the viewer with the given
    /// number, which need not be this presenter's own.
    /// </summary>
    public void PrintPage(int viewerNumber) {
      ((IWFItemViewerView)UITask.Navigator.ViewsManager.GetView(MainTask.WFItemViewerView, viewerNumber)).PrintPage();
    }
    #endregion
    #region PrintDocument
    public void PrintDocument(int viewerNumber) {
      ((IWFItemViewerView)UITask.Navigator.ViewsManager.GetView(MainTask.WFItemViewerView, viewerNumber)).PrintDocument();
    }
    #endregion

    #region PageSetup
    public void PageSetup(int viewerNumber) {
      ((IWFItemViewerView)UITask.Navigator.ViewsManager.GetView(MainTask.WFItemViewerView, viewerNumber)).PrintPageSetup();
    }
    #endregion

    #region PrintPreviewDocument
    public void PrintPreviewDocument(int viewerNumber) {
      ((IWFItemViewerView)UITask.Navigator.ViewsManager.GetView(MainTask.WFItemViewerView, viewerNumber)).PrintPreviewDocument();
    }
    #endregion

    #region SetDefaultViewProperties
    /// <summary>
    /// Runs on every View assignment, before any event wiring; the caption step also clears the
    /// view's contents.
    /// </summary>
    private void SetDefaultViewProperties() {
      this.SetupDocumentViewerProperties();
      this.SetupCaptionProperties();
      this.CustomDataEXProperties();
      this.ColorProperties();
      this.AcceptDeclineProperties();
    }

    private void SetupDocumentViewerProperties() {
      View.PageOfPageText = UIStringResources.Viewer_PageOfPageText;
      View.NextPageText = UIStringResources.Viewer_NextPageText;
      View.PreviousPageText = UIStringResources.Viewer_PreviousPageText;
      View.FirstPageText = UIStringResources.Viewer_FirstPageText;
      View.LastPageText = UIStringResources.Viewer_LastPageText;
      View.ZoomInText = UIStringResources.Viewer_ZoomInText;
      View.ZoomOutText = UIStringResources.Viewer_ZoomOutText;
      View.ZoomSpecialText = UIStringResources.Viewer_ZoomSpecialText;
      View.FitPageText = UIStringResources.Viewer_FitPageText;
      View.FitHeightText = UIStringResources.Viewer_FitHeightText;
      View.FitWidthText = UIStringResources.Viewer_FitWidthText;
      View.FitFullPageText = UIStringResources.Viewer_FitFullPageText;
      View.RotateText = UIStringResources.Viewer_RotateText;
      View.RotateLeftText = UIStringResources.Viewer_RotateLeftText;
      View.RotateRightText = UIStringResources.Viewer_RotateRightText;
      View.FlipPageText = UIStringResources.Viewer_FlipPageText;
      View.MirrorPageText = UIStringResources.Viewer_MirrorPageText;
      View.PrintText = UIStringResources.Viewer_PrintText;
      View.PrintPageText = UIStringResources.Viewer_PrintCurrentPageText;
      View.PrintDocumentText = UIStringResources.Viewer_PrintDocumentText;
      View.PrintPreviewText = UIStringResources.Viewer_PrintPreviewText;
      View.PrintPageSetupText = UIStringResources.Viewer_PageSetupText;
      View.SaveDocumentText = UIStringResources.Viewer_SaveDocumentText;
    }

    /// <summary>
    /// Panel colors come from application settings, three for the documents panel and three for the
    /// item panel.
    /// </summary>
    private void ColorProperties() {
      View.DocumentsPanelColor1 = UITask.AppSettings.DocumentsPanelColor1;
      View.DocumentsPanelColor2 = UITask.AppSettings.DocumentsPanelColor2;
      View.DocumentsPanelColor3 = UITask.AppSettings.DocumentsPanelColor3;
      View.WFItemPanelColor1 = UITask.AppSettings.WFItemsPanelColor1;
      View.WFItemPanelColor2 = UITask.AppSettings.WFItemsPanelColor2;
      View.WFItemPanelColor3 = UITask.AppSettings.WFItemsPanelColor3;
    }

    private void SetupCaptionProperties() {
      View.DocumentHistoryCaption = UIStringResources.Document_HistoryCaption;
      View.DocumentNotesCaption = UIStringResources.Document_NotesCaption;
      View.WFItemHistoryCaption = UIStringResources.WFItem_HistoryCaption;
      View.WFItemNotesCaption = UIStringResources.WFItem_NotesCaption;
      View.DocumentInfoCaption = UIStringResources.Document_DocInfoCaption;
      View.CustomDataEXCaption = UIStringResources.Document_CustomDataCaption;

      View.ButtonAddText = UIStringResources.Button_Add_Text;
      View.ButtonDeleteText = UIStringResources.Button_Delete_Text;
      View.ButtonSaveText = UIStringResources.Button_Save_Text;
      View.ButtonOKText = UIStringResources.Button_OK_Text;
      View.ButtonCancelText = UIStringResources.Button_Cancel_Text;
      View.ButtonApplyText = UIStringResources.Button_Apply_Text;

      View.ItemDateHeader = UIStringResources.WFItem_DateLabel;
      View.ItemDueDateHeader = UIStringResources.WFItem_DueDateLabel;
      View.ItemOwnerHeader = UIStringResources.WFItem_OwnerLabel;
      View.ItemStateHeader = UIStringResources.WFItem_StateLabel;
      View.ItemUserHeader = UIStringResources.WFItem_CheckedOutByLabel;
      View.ItemTitleHeader = UIStringResources.WFItem_TitleLabel;
      View.ItemTypeHeader = UIStringResources.WFItem_TypeLabel;
      View.ItemGroupHeader = UIStringResources.WFItem_GroupLabel;

      View.ClearContents();

      View.SelectFileToAddText = UIStringResources.FileInfo_SelectFileToAddText;

      View.ButtonAddDocumentText = UIStringResources.Document_AddDocumentTitle;
      View.ButtonDeleteDocumentText = UIStringResources.Document_DeleteDocumentCaption;
      View.ButtonMoveDocumentText = UIStringResources.Document_MoveDocumentTitle;
    }

    /// <summary>
    /// Offers every custom-data column of the current database as valid for entry in this viewer.
    /// </summary>
    private void CustomDataEXProperties() {
      View.ValidCustomDataEXs = Session.CurrentDatabaseInfo.CustomDataEXColumns;
    }

    /// <summary>
    /// Texts for the possible-match prompt that ShowAcceptDeclinePossibleMatch turns on when a
    /// document is a possible match.
    /// </summary>
    private void AcceptDeclineProperties() {
      View.AcceptDeclinePossibleMatchMessage = UIStringResources.WFItem_AcceptDeclineMatch_Message_Text;
      View.ButtonAcceptText = UIStringResources.Button_Accept_Text;
      View.ButtonDeclineText = UIStringResources.Button_Decline_Text;
    }
    #endregion

    #endregion Private Methods
  }
}
