/*
 * Shows one workflow item in a dockable WinForms window: a document list, a page viewer, an item
 * info header, a side panel of notes, history, custom data and file info, and a row of status
 * buttons. The window works as an MVP view. The presenter pushes data, captions and colours in
 * through setter-only properties, and the window re-raises its child controls' events as its own,
 * often adding ViewNumber, the current item or the current document. All handlers are wired once
 * in the constructor, after the controls exist. Hiding the window raises Disposing and clears
 * document state, so the same instance can be shown again for other data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Platform.Core;
using Platform.Core.Collections;
using Platform.Core.MVP;
using Platform.Core.MVP.Core;
using Platform.Core.MVP.Core.Configuration.Views;
using Platform.Core.MVP.Core.Views;
using Platform.Core.MVP.WinForms;
using Platform.Core.Objects;
using Platform.Core.Presenter;
using Platform.Core.Presenter.ViewInterfaces;
using Platform.WinFormsUIControls.DockControls;
using DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas;

namespace Thorium.DockContents
{
    /// <summary>
    /// The view attribute is read back by SetupView to give ViewName its base value. The class
    /// exposes almost everything as write-only properties and events, so the presenter never reads
    /// UI state except through the few getters below.
    /// </summary>
    [View(typeof(MainTask), "WFItemViewerView", IsMultiInstanceView = true, ViewInstancesCount = 10)]
    public class DockWindowWFItemViewer : DockContent, IWFItemViewerView, IWFItemDocumentsView, INotesView, IDocumentView, ICustomDataEXView, IWFItemInfoView, IHistoryView, IFileInfoView, IButtonTexts, IDocumentInfoView, IWinControlView<DockContent>, IView, IObjectPoolObject
    {
        #region Designer fields
        /// <summary>
        /// Container that owns non-control components. The tooltip created in SetupButtonTooltips
        /// is added to it, so Dispose releases the tooltip together with the window.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Thorium.Controls.WFItemDocumentsControl wfItemDocumentsControl1;
        private Thorium.Controls.WFItemInfoControl2 wfItemInfoControl21;
        private System.Windows.Forms.TableLayoutPanel tblControlLayoutTable1;
        private Platform.WinFormsUIControls.Controls.GlassButton btnSimpleNote;
        private Platform.WinFormsUIControls.Controls.GlassButton btnGetExternalCustomDataForDoc;
        private Platform.WinFormsUIControls.Controls.GlassButton btnIncomplete;
        private Platform.WinFormsUIControls.Controls.GlassButton btnComplete;
        private Platform.WinFormsUIControls.Controls.GlassButton btnReview;
        private Platform.WinFormsUIControls.Controls.GlassButton btnClose;
        private System.Windows.Forms.SplitContainer splitContainerMiddle;
        private System.Windows.Forms.Button btnWFItemHasNotes;
        private System.Windows.Forms.Button btnWFItemHasSimpleNote;
        private System.Windows.Forms.Button btnDocumentHasNotes;
        /// <summary>
        /// Page viewer that fills the left pane of splitContainerMiddle. Its caption properties are
        /// set here and can be overwritten later through the IDocumentView text setters.
        /// </summary>
        private Platform.WinFormsUIControls.Controls.ViewerControl.Viewer viewer1;
        private Thorium.Panels.WFItemInfoPanel2 wfItemInfoPanel21;
        private Thorium.Controls.AcceptDeclineMatchControl acceptDeclineMatchControl1;
        #endregion

        #region Private fields
        /// <summary>
        /// Document that the accept/decline and external-data handlers act on. It is written by the
        /// CurrentDocument setter and by the WFItemDocuments setter, which picks the first
        /// document. It is read back by those handlers, so it must be non-null before their events
        /// fire.
        /// </summary>
        private Document m_currentDocument;
        /// <summary>
        /// True while the possible-match prompt replaces the item info header. While it is true the
        /// viewer controls are kept disabled, whatever ReadOnlyViewer says.
        /// </summary>
        private bool m_blnShowAcceptDeclinePossibleMatch = false;
        #endregion

        #region Constructor

        /// <summary>
        /// Order matters here. InitializeComponent must create the child controls before
        /// CreateEventHandlers subscribes to them, because the handler setup dereferences every
        /// control field and would throw on nulls. SetupView only needs the type's attributes, so
        /// its position between the two is free.
        /// </summary>
        public DockWindowWFItemViewer()
        {
            InitializeComponent();
            SetupView();
            CreateEventHandlers();
        }

        /// <summary>
        /// Disposes the components container, which holds the tooltip, and then lets the base class
        /// dispose the child controls. Skipping this when disposing is false follows the usual
        /// finalizer rule of not touching managed objects.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. A one-row table of eight columns holds the status buttons in columns
        /// 0, 1, 2, 3, 5 and 7, so columns 4 and 6 stay empty as gaps. The notes indicator buttons
        /// sit over the viewer in the split container's left pane, and the info panel fills the
        /// right pane. acceptDeclineMatchControl1 and wfItemInfoControl21 share location (257, 9),
        /// so only one of them should be visible at a time. btnClose is the form's CancelButton
        /// with DialogResult.Cancel, so Escape clicks it and that hides the window.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(DockWindowWFItemViewer));
            tblControlLayoutTable1 = new System.Windows.Forms.TableLayoutPanel();
            btnClose = new Platform.WinFormsUIControls.Controls.GlassButton();
            btnIncomplete = new Platform.WinFormsUIControls.Controls.GlassButton();
            btnReview = new Platform.WinFormsUIControls.Controls.GlassButton();
            btnSimpleNote = new Platform.WinFormsUIControls.Controls.GlassButton();
            btnGetExternalCustomDataForDoc = new Platform.WinFormsUIControls.Controls.GlassButton();
            btnComplete = new Platform.WinFormsUIControls.Controls.GlassButton();
            splitContainerMiddle = new System.Windows.Forms.SplitContainer();
            btnWFItemHasNotes = new System.Windows.Forms.Button();
            btnWFItemHasSimpleNote = new System.Windows.Forms.Button();
            btnDocumentHasNotes = new System.Windows.Forms.Button();
            viewer1 = new Platform.WinFormsUIControls.Controls.ViewerControl.Viewer();
            wfItemInfoPanel21 = new Thorium.Panels.WFItemInfoPanel2();
            wfItemDocumentsControl1 = new Thorium.Controls.WFItemDocumentsControl();
            wfItemInfoControl21 = new Thorium.Controls.WFItemInfoControl2();
            acceptDeclineMatchControl1 = new Thorium.Controls.AcceptDeclineMatchControl();
            tblControlLayoutTable1.SuspendLayout();
            splitContainerMiddle.Panel1.SuspendLayout();
            splitContainerMiddle.Panel2.SuspendLayout();
            splitContainerMiddle.SuspendLayout();
            SuspendLayout();
            // 
            // tblControlLayoutTable1
            // 
            tblControlLayoutTable1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            tblControlLayoutTable1.ColumnCount = 8;
            tblControlLayoutTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            tblControlLayoutTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            tblControlLayoutTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            tblControlLayoutTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            tblControlLayoutTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            tblControlLayoutTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            tblControlLayoutTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            tblControlLayoutTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 328F));
            tblControlLayoutTable1.Controls.Add(btnClose, 7, 0);
            tblControlLayoutTable1.Controls.Add(btnIncomplete, 0, 0);
            tblControlLayoutTable1.Controls.Add(btnReview, 1, 0);
            tblControlLayoutTable1.Controls.Add(btnSimpleNote, 2, 0);
            tblControlLayoutTable1.Controls.Add(btnGetExternalCustomDataForDoc, 3, 0);
            tblControlLayoutTable1.Controls.Add(btnComplete, 5, 0);
            tblControlLayoutTable1.Location = new System.Drawing.Point(12, 625);
            tblControlLayoutTable1.Margin = new System.Windows.Forms.Padding(0);
            tblControlLayoutTable1.Name = "tblControlLayoutTable1";
            tblControlLayoutTable1.RowCount = 1;
            tblControlLayoutTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tblControlLayoutTable1.Size = new System.Drawing.Size(729, 30);
            tblControlLayoutTable1.TabIndex = 0;
            // 
            // btnClose
            // 
            btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnClose.FadeOnFocus = true;
            btnClose.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnClose.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            btnClose.GlowColor = System.Drawing.Color.Gainsboro;
            btnClose.Location = new System.Drawing.Point(633, 3);
            btnClose.Name = "btnClose";
            btnClose.ShineColor = System.Drawing.Color.DimGray;
            btnClose.Size = new System.Drawing.Size(84, 23);
            btnClose.TabIndex = 5;
            btnClose.Text = "Stäng";
            // 
            // btnIncomplete
            // 
            btnIncomplete.BackColor = System.Drawing.Color.Yellow;
            btnIncomplete.FadeOnFocus = true;
            btnIncomplete.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnIncomplete.ForeColor = System.Drawing.SystemColors.ControlText;
            btnIncomplete.GlowColor = System.Drawing.Color.OrangeRed;
            btnIncomplete.Location = new System.Drawing.Point(3, 3);
            btnIncomplete.Name = "btnIncomplete";
            btnIncomplete.ShineColor = System.Drawing.Color.Gold;
            btnIncomplete.Size = new System.Drawing.Size(84, 23);
            btnIncomplete.TabIndex = 0;
            btnIncomplete.Text = "Komplettering";
            // 
            // btnReview
            // 
            btnReview.BackColor = System.Drawing.Color.Green;
            btnReview.FadeOnFocus = true;
            btnReview.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnReview.ForeColor = System.Drawing.SystemColors.ControlText;
            btnReview.GlowColor = System.Drawing.Color.Green;
            btnReview.Location = new System.Drawing.Point(93, 3);
            btnReview.Name = "btnReview";
            btnReview.Size = new System.Drawing.Size(84, 23);
            btnReview.TabIndex = 1;
            btnReview.Text = "Under Bearb.";
            // 
            // btnSimpleNote
            // 
            btnSimpleNote.BackColor = System.Drawing.Color.Orange;
            btnSimpleNote.FadeOnFocus = true;
            btnSimpleNote.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnSimpleNote.ForeColor = System.Drawing.SystemColors.ControlText;
            btnSimpleNote.GlowColor = System.Drawing.Color.SaddleBrown;
            btnSimpleNote.Location = new System.Drawing.Point(183, 3);
            btnSimpleNote.Name = "btnSimpleNote";
            btnSimpleNote.Size = new System.Drawing.Size(84, 23);
            btnSimpleNote.TabIndex = 2;
            btnSimpleNote.Text = "Notis";
            // 
            // btnGetExternalCustomDataForDoc
            // 
            btnGetExternalCustomDataForDoc.BackColor = System.Drawing.Color.WhiteSmoke;
            btnGetExternalCustomDataForDoc.FadeOnFocus = true;
            btnGetExternalCustomDataForDoc.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnGetExternalCustomDataForDoc.ForeColor = System.Drawing.SystemColors.ControlText;
            btnGetExternalCustomDataForDoc.GlowColor = System.Drawing.Color.Gray;
            btnGetExternalCustomDataForDoc.Location = new System.Drawing.Point(273, 3);
            btnGetExternalCustomDataForDoc.Name = "btnGetExternalCustomDataForDoc";
            btnGetExternalCustomDataForDoc.ShineColor = System.Drawing.Color.Silver;
            btnGetExternalCustomDataForDoc.Size = new System.Drawing.Size(84, 23);
            btnGetExternalCustomDataForDoc.TabIndex = 3;
            btnGetExternalCustomDataForDoc.Text = "Hämta Data";
            // 
            // btnComplete
            // 
            btnComplete.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            btnComplete.FadeOnFocus = true;
            btnComplete.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnComplete.ForeColor = System.Drawing.SystemColors.ControlText;
            btnComplete.GlowColor = System.Drawing.Color.FromArgb(64, 64, 64);
            btnComplete.Location = new System.Drawing.Point(453, 3);
            btnComplete.Name = "btnComplete";
            btnComplete.Size = new System.Drawing.Size(84, 23);
            btnComplete.TabIndex = 4;
            btnComplete.Text = "Klar";
            // 
            // splitContainerMiddle
            // 
            splitContainerMiddle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            splitContainerMiddle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            splitContainerMiddle.Location = new System.Drawing.Point(12, 112);
            splitContainerMiddle.Name = "splitContainerMiddle";
            splitContainerMiddle.Panel1.Controls.Add(btnWFItemHasNotes);
            splitContainerMiddle.Panel1.Controls.Add(btnWFItemHasSimpleNote);
            splitContainerMiddle.Panel1.Controls.Add(btnDocumentHasNotes);
            splitContainerMiddle.Panel1.Controls.Add(viewer1);
            splitContainerMiddle.Panel2.Controls.Add(wfItemInfoPanel21);
            splitContainerMiddle.Size = new System.Drawing.Size(730, 510);
            splitContainerMiddle.SplitterDistance = 499;
            splitContainerMiddle.TabIndex = 2;
            // 
            // btnWFItemHasNotes
            // 
            btnWFItemHasNotes.BackColor = System.Drawing.Color.Blue;
            btnWFItemHasNotes.Location = new System.Drawing.Point(0, 40);
            btnWFItemHasNotes.Name = "btnWFItemHasNotes";
            btnWFItemHasNotes.Size = new System.Drawing.Size(24, 24);
            btnWFItemHasNotes.TabIndex = 9;
            btnWFItemHasNotes.UseVisualStyleBackColor = false;
            // 
            // btnWFItemHasSimpleNote
            // 
            btnWFItemHasSimpleNote.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnWFItemHasSimpleNote.BackColor = System.Drawing.Color.Yellow;
            btnWFItemHasSimpleNote.Location = new System.Drawing.Point(-2, 484);
            btnWFItemHasSimpleNote.Name = "btnWFItemHasSimpleNote";
            btnWFItemHasSimpleNote.Size = new System.Drawing.Size(24, 24);
            btnWFItemHasSimpleNote.TabIndex = 8;
            btnWFItemHasSimpleNote.UseVisualStyleBackColor = false;
            // 
            // btnDocumentHasNotes
            // 
            btnDocumentHasNotes.BackColor = System.Drawing.Color.Purple;
            btnDocumentHasNotes.Location = new System.Drawing.Point(0, 70);
            btnDocumentHasNotes.Name = "btnDocumentHasNotes";
            btnDocumentHasNotes.Size = new System.Drawing.Size(24, 24);
            btnDocumentHasNotes.TabIndex = 9;
            btnDocumentHasNotes.UseVisualStyleBackColor = false;
            // 
            // viewer1
            // 
            viewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            viewer1.FirstPageText = "First Page";
            viewer1.FitFullPageText = "Fit Full Page";
            viewer1.FitHeightText = "Fit Height";
            viewer1.FitPageText = "Fit Page";
            viewer1.FitWidthText = "Fit Width";
            viewer1.FlipPageText = "Flip";
            viewer1.LastPageText = "Last Page";
            viewer1.Location = new System.Drawing.Point(0, 0);
            viewer1.MirrorPageText = "Mirror";
            viewer1.Name = "viewer1";
            viewer1.NextPageText = "Next Page";
            viewer1.PageOfPageText = "{0} of {1}";
            viewer1.PageSetupText = "Page Setup...";
            viewer1.PreviousPageText = "Previous Page";
            viewer1.PrintDocumentText = "Print...";
            viewer1.PrintPageText = "Print Page";
            viewer1.PrintPreviewText = "Print Preview...";
            viewer1.PrintText = "Print";
            viewer1.RotateLeftText = "Rotate Left";
            viewer1.RotateRightText = "Rotate Right";
            viewer1.RotateText = "Rotate Page";
            viewer1.SaveDocumentText = "toolStripSplitButton1";
            viewer1.Size = new System.Drawing.Size(497, 508);
            viewer1.TabIndex = 0;
            viewer1.ZoomInText = "Zoom In";
            viewer1.ZoomOutText = "Zoom Out";
            viewer1.ZoomSpecialText = "Zoom";
            // 
            // wfItemInfoPanel21
            // 
            wfItemInfoPanel21.Dock = System.Windows.Forms.DockStyle.Fill;
            wfItemInfoPanel21.Location = new System.Drawing.Point(0, 0);
            wfItemInfoPanel21.Name = "wfItemInfoPanel21";
            wfItemInfoPanel21.Size = new System.Drawing.Size(225, 508);
            wfItemInfoPanel21.TabIndex = 0;
            // 
            // wfItemDocumentsControl1
            // 
            wfItemDocumentsControl1.BackColor = System.Drawing.Color.Transparent;
            wfItemDocumentsControl1.Location = new System.Drawing.Point(12, 9);
            wfItemDocumentsControl1.Name = "wfItemDocumentsControl1";
            wfItemDocumentsControl1.Size = new System.Drawing.Size(242, 97);
            wfItemDocumentsControl1.TabIndex = 0;
            wfItemDocumentsControl1.UseInMVP = false;
            // 
            // wfItemInfoControl21
            // 
            wfItemInfoControl21.BackColor = System.Drawing.Color.Transparent;
            wfItemInfoControl21.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            wfItemInfoControl21.Location = new System.Drawing.Point(257, 9);
            wfItemInfoControl21.Margin = new System.Windows.Forms.Padding(0);
            wfItemInfoControl21.MaximumSize = new System.Drawing.Size(555, 82);
            wfItemInfoControl21.Name = "wfItemInfoControl21";
            wfItemInfoControl21.Size = new System.Drawing.Size(484, 82);
            wfItemInfoControl21.TabIndex = 3;
            wfItemInfoControl21.UseInMVP = false;
            // 
            // acceptDeclineMatchControl1
            // 
            acceptDeclineMatchControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            acceptDeclineMatchControl1.BackColor = System.Drawing.SystemColors.Control;
            acceptDeclineMatchControl1.Location = new System.Drawing.Point(257, 9);
            acceptDeclineMatchControl1.Name = "acceptDeclineMatchControl1";
            acceptDeclineMatchControl1.Size = new System.Drawing.Size(485, 97);
            acceptDeclineMatchControl1.TabIndex = 1;
            // 
            // DockWindowWFItemViewer
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnClose;
            ClientSize = new System.Drawing.Size(754, 664);
            Controls.Add(acceptDeclineMatchControl1);
            Controls.Add(wfItemDocumentsControl1);
            Controls.Add(wfItemInfoControl21);
            Controls.Add(tblControlLayoutTable1);
            Controls.Add(splitContainerMiddle);
            DockAreas = DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom | DockAreas.Document;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "DockWindowWFItemViewer";
            ShowInTaskbar = false;
            TabText = "DockWindowWFItemViewer";
            Text = "DockWindowWFItemViewer";
            tblControlLayoutTable1.ResumeLayout(false);
            splitContainerMiddle.Panel1.ResumeLayout(false);
            splitContainerMiddle.Panel2.ResumeLayout(false);
            splitContainerMiddle.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion

        #region View controls handlers

        #region DockCOntent handlers
        
        /// <summary>
        /// Wires every handler group once. The hide handler and btnClose come first, then the
        /// forwarding of events from each child control. The keyboard shortcuts are attached last
        /// of the handlers, then the tooltips. Calling this twice would subscribe every handler
        /// twice, so each event would be raised twice.
        /// </summary>
        private void CreateEventHandlers()
        {
            // Runs whenever the dock content is hidden, including through btnClose and Escape. It
            // reports the instance through Disposing with its number and name, then clears the
            // current document, the queried custom data and the read-only flag, so a later reuse
            // does not show stale data.
            DockContentHidden += delegate {
                // Disposing is the IObjectPoolObject event declared below, not Component.Disposed.
                // If nobody is subscribed, the state below is still cleared.
                if (Disposing != null)
                    Disposing(this, new ObjectPoolEventArgs(ViewNumber, ViewName));
                // Goes through the property, not the field, so documentInfoControl1 is cleared as
                // well.
                CurrentDocument = null;
                QueriedCustomDataEXs = null;
                // Writes the field directly and does not call EnableViewerControls, so the buttons
                // keep their current enabled state until ReadOnlyViewer or ControlEnabled is set
                // again.
                m_blnReadOnlyViewer = false;
            };
            // Hide rather than Close, so the instance and its subscriptions survive and the
            // DockContentHidden handler above does the cleanup.
            btnClose.Click += delegate { Hide(); };
            
            // Each call below forwards one child control's events. The order among them has no
            // effect, because each one touches a separate set of events.
            WFItemDocumentsControlHandlers();
            CustomDataEXControlHandlders();
            NotesEventHandlers();
            FileInfoEventHandlers();
            WFItemInfoEventHandlers();
            WFItemButtonsControlHandlers();
            DocumentViewerHandlers();
            AcceptDeclineMatchHandlers();

            // Starts at the form itself, so every control present after InitializeComponent gets
            // the shortcut handler. Controls added later are not covered.
            SetupKeyboardShortCutEventHandlers(this);

            // The tooltip texts must match the key cases in SetupKeyboardShortCutEventHandlers.
            // Change both together.
            SetupButtonTooltips();
        }
        #endregion

        #region Keyboard Shortcut

        /// <summary>
        /// Walks the control tree depth-first. It attaches a KeyUp handler to each child and
        /// recurses into children that have their own children, so a key released in any nested
        /// control, such as a text box inside the info panel, still reaches the shortcut switch.
        /// </summary>
        private void SetupKeyboardShortCutEventHandlers(Control control)
        {
            // Only the children of the given control are visited. The control passed in is not
            // itself subscribed.
            foreach (Control ctrl in control.Controls)
            {
                var tmp = ctrl;
                // The lambda reads only ModifierKeys and e.KeyCode, not the loop variable, so
                // capturing tmp has no effect on which control is handled.
                tmp.KeyUp += (sender, e) =>
                             {
                                 // ModifierKeys is read at key-up time. For example, holding Ctrl
                                 // and releasing S gives KeyCode S with the Control bit set, which
                                 // clicks btnComplete. Releasing S after Ctrl has already been let
                                 // go does nothing.
                                 if ((ModifierKeys & Keys.Control) == Keys.Control)
                                 {
                                     // PerformClick goes through the normal Click handlers, so a
                                     // shortcut respects the Enabled state that
                                     // DisableViewerControls sets. PerformClick does nothing on a
                                     // disabled button.
                                     switch (e.KeyCode)
                                     {
                                         case Keys.Q:
                                             btnClose.PerformClick();
                                             break;
                                         case Keys.S:
                                             btnComplete.PerformClick();
                                             break;
                                         case Keys.H:
                                             btnGetExternalCustomDataForDoc.PerformClick();
                                             break;
                                         case Keys.U:
                                             btnReview.PerformClick();
                                             break;
                                         case Keys.N:
                                             btnSimpleNote.PerformClick();
                                             break;
                                         case Keys.K:
                                             btnIncomplete.PerformClick();
                                             break;
                                     }
                                 }
                             };
                // The recursion runs after this control's own handler is attached, so both parent
                // and child get one. A key event raised on the child does not also fire on the
                // parent, so the shortcut does not run twice.
                if (ctrl.HasChildren)
                    SetupKeyboardShortCutEventHandlers(ctrl);
            }
        }
        #endregion

        #region Tooltips for button

        /// <summary>
        /// Tooltips show the shortcut for each status button. They are registered on a single
        /// ToolTip owned by components, so Dispose releases them.
        /// </summary>
        private void SetupButtonTooltips()
        {
            // Passing components adds the ToolTip to the container that Dispose releases.
            var toolTip = new ToolTip(components);
            toolTip.SetToolTip(btnClose, "CTRL + Q");
            toolTip.SetToolTip(btnComplete, "CTRL + S");
            toolTip.SetToolTip(btnGetExternalCustomDataForDoc, "CTRL + H");
            toolTip.SetToolTip(btnReview, "CTRL + U");
            toolTip.SetToolTip(btnSimpleNote, "CTRL + N");
            toolTip.SetToolTip(btnIncomplete, "CTRL + K");
        }
        #endregion

        #region AcceptDeclineControl

        /// <summary>
        /// Forwards the match prompt's two answers as events about the current document, carrying
        /// m_currentDocument and this view's number. The prompt is hidden only when a subscriber
        /// exists. With no subscriber, clicking leaves the prompt showing and the controls
        /// disabled.
        /// </summary>
        private void AcceptDeclineMatchHandlers()
        {
            acceptDeclineMatchControl1.Accepted += delegate
                                                       {
                                                           if (AcceptPossibleMatch != null)
                                                           {
                                                               // m_currentDocument is dereferenced for its ID, so a
                                                               // document must be set before the prompt is
                                                               // answered.
                                                               AcceptPossibleMatch(this, new SelectedItemEventArgs(ItemType.Document, m_currentDocument.ID, m_currentDocument, ViewNumber));
                                                               // Going through the property restores the enabled
                                                               // state from ReadOnlyViewer and swaps the item info
                                                               // header back in.
                                                               ShowAcceptDeclinePossibleMatch = false;
                                                           }
                                                       };
            acceptDeclineMatchControl1.Declined += delegate
                                                       {
                                                           if (DeclinePossibleMatch != null)
                                                           {
                                                               DeclinePossibleMatch(this, new SelectedItemEventArgs(ItemType.Document, m_currentDocument.ID, m_currentDocument, ViewNumber));
                                                               ShowAcceptDeclinePossibleMatch = false;
                                                           }
                                                       };
        }
        #endregion
        #region Document Viewer Handlers

        /// <summary>
        /// Each viewer print callback is re-raised twice. It goes out once unchanged, with the
        /// viewer as sender, for IDocumentView subscribers, and once as a DocumentPrintEventArgs
        /// that wraps the same graphics, bounds, settings and page numbers with the current
        /// workflow item and view number.
        /// </summary>
        private void DocumentViewerHandlers()
        {
            viewer1.PagePrinting += delegate(object sender, Platform.WinFormsUIControls.Controls.PagePrintEventArgs e)
                {
                    // Raised first, so a subscriber here runs before the DocumentPagePrinting
                    // subscribers on the same page.
                    if (PagePrinting != null)
                        PagePrinting(sender, e);

                    if (DocumentPagePrinting != null)
                    {
                        // CurrentWFItem is dereferenced for its ID, so it must be set whenever
                        // DocumentPagePrinting has subscribers. The item type is WFItem even
                        // though a document page is being printed.
                        var args = new DocumentPrintEventArgs(ItemType.WFItem, CurrentWFItem.ID, CurrentWFItem, ViewNumber, e.Graphics, e.MarginBounds, e.PageBounds, e.PageSettings, e.CurrentPageNumber, e.TotalPages);
                        DocumentPagePrinting(this, args);
                    }
                };
            // Mirror of the PagePrinting handler for the after-page callback, with the same order
            // and the same CurrentWFItem requirement.
            viewer1.PagePrinted += delegate(object sender, Platform.WinFormsUIControls.Controls.PagePrintEventArgs e)
                {
                    if (PagePrinted != null)
                        PagePrinted(sender, e);

                    if (DocumentPagePrinted != null)
                    {
                        var args = new DocumentPrintEventArgs(ItemType.WFItem, CurrentWFItem.ID, CurrentWFItem, ViewNumber, e.Graphics, e.MarginBounds, e.PageBounds, e.PageSettings, e.CurrentPageNumber, e.TotalPages);
                        DocumentPagePrinted(this, args);
                    }
                };
        }
        #endregion

        #region WFIetmButtonControl handlers
        /// <summary>
        /// Turns the status buttons into view events. Complete and Review send the current workflow
        /// item with the view number. Incomplete sends empty args, so its subscriber must read the
        /// item from the view. External data sends the current document without a view number.
        /// </summary>
        private void WFItemButtonsControlHandlers()
        {
            btnIncomplete.Click += delegate
                                      {
                                          if (WFItemIncomplete != null)
                                              WFItemIncomplete(this, EventArgs.Empty);
                                      };
            btnComplete.Click += delegate
                                      {
                                          if (WFItemCompleted != null)
                                          {
                                              // CurrentWFItem must be non-null when
                                              // WFItemCompleted has subscribers, because its ID is
                                              // read here.
                                              var args = new SelectedItemEventArgs(ItemType.WFItem,
                                                                                   CurrentWFItem.ID, CurrentWFItem,
                                                                                   ViewNumber);
                                              WFItemCompleted(this, args);
                                          }
                                      };
            btnReview.Click += delegate
                                   {
                                       if (WFItemWorkInProgress != null)
                                       {
                                           var args = new SelectedItemEventArgs(ItemType.WFItem, CurrentWFItem.ID,
                                                                                CurrentWFItem, ViewNumber);
                                           WFItemWorkInProgress(this, args);
                                       }
                                   };
            // Uses the three-argument SelectedItemEventArgs constructor, so the view number is not
            // included, unlike the other button events. CurrentDocument must be set.
            btnGetExternalCustomDataForDoc.Click += delegate
                                                        {
                                                            if (DocumentAddExternalCustomData != null)
                                                            {
                                                                var args =
                                                                    new SelectedItemEventArgs(ItemType.Document,
                                                                                              CurrentDocument.ID,
                                                                                              CurrentDocument);
                                                                DocumentAddExternalCustomData(this, args);
                                                            }
                                                        };
        }
        #endregion
        #region Document control handler

        /// <summary>
        /// Re-raises the document list's events. The two selection events are rebuilt so they carry
        /// this view's number. The sender is still the documents control, not this window. Delete,
        /// add and move pass their args through unchanged.
        /// </summary>
        private void WFItemDocumentsControlHandlers()
        {
            wfItemDocumentsControl1.SelectedDocumentChanged +=
                delegate(object sender, SelectedItemEventArgs eArgs)
                    {
                        // Copies type, ID and object from the control's args and adds ViewNumber.
                        // If several viewer instances are open, subscribers can tell which one
                        // raised the event.
                        SelectedItemEventArgs args = new SelectedItemEventArgs(eArgs.SelectedItemType,
                                                                               eArgs.ItemID,
                                                                               eArgs.SelectedObject, ViewNumber);
                        if (SelectedDocumentChanged != null)
                            SelectedDocumentChanged(sender, args);
                    };
            wfItemDocumentsControl1.OpenSelectedDocument +=
                delegate(object sender, SelectedItemEventArgs eArgs)
                    {
                        SelectedItemEventArgs args = new SelectedItemEventArgs(eArgs.SelectedItemType,
                                                                               eArgs.ItemID,
                                                                               eArgs.SelectedObject, ViewNumber);
                        if (OpenSelectedDocument != null)
                            OpenSelectedDocument(sender, args);
                    };
            wfItemDocumentsControl1.DeleteSelectedDocument +=
                delegate(object sender, EventArgs eArgs)
                    {
                        if (DeleteSelectedDocument != null)
                            DeleteSelectedDocument(sender, eArgs);
                    };
            wfItemDocumentsControl1.AddNewDocument +=
                delegate(object sender, EventArgs eArgs)
                    {
                        if (AddNewDocument != null)
                            AddNewDocument(sender, eArgs);
                    };
            wfItemDocumentsControl1.MoveDocument += delegate(object sender, EventArgs e)
                {
                    if (MoveDocument != null)
                        MoveDocument(sender, e);
                };
        }
        #endregion

        #region CustomDataEX handlers

        /// <summary>
        /// Re-raises the custom data control's add, select, delete, change and cross-reference
        /// events one to one, keeping the inner control as sender and the original args.
        /// </summary>
        private void CustomDataEXControlHandlders()
        {
            wfItemInfoPanel21.customDataEXControl1.CustomDataEXAdded += delegate(object sender, CustomDataEXEventArgs e)
                {
                    if (CustomDataEXAdded != null)
                        CustomDataEXAdded(sender, e);
                };
            wfItemInfoPanel21.customDataEXControl1.CustomDataEXSelected +=
                delegate(object sender, CustomDataEXEventArgs e)
                    {
                        if (CustomDataEXSelected != null)
                            CustomDataEXSelected(sender, e);
                    };
            wfItemInfoPanel21.customDataEXControl1.CustomDataEXDeleted += delegate(object sender, EventArgs e)
                {
                    if (CustomDataEXDeleted != null)
                        CustomDataEXDeleted(sender, e);
                };
            wfItemInfoPanel21.customDataEXControl1.CustomDataEXChanged +=
                delegate(object sender, CustomDataEXEventArgs e)
                    {
                        if (CustomDataEXChanged != null)
                            CustomDataEXChanged(sender, e);
                    };
            wfItemInfoPanel21.customDataEXControl1.CrossReferenceQuery += delegate(object sender, CustomDataEXEventArgs e)
                {
                    if (CrossReferenceQuery != null)
                        CrossReferenceQuery(sender, e);
                };
        }
        #endregion

        #region Notes handlers
        /// <summary>
        /// Connects the notes indicator buttons and the two notes controls. The blue and purple
        /// indicators expand the matching side panel section. The yellow indicator and the Notis
        /// button both raise ViewSimpleNote. Document note events map to NoteAdded, NoteChanged and
        /// NoteDeleted, and workflow item note events map to the WFItemNote events.
        /// </summary>
        private void NotesEventHandlers()
        {
            // Expand is called on the panel list with the section to open, so clicking an
            // indicator reveals the notes it signals without a separate presenter round trip.
            btnWFItemHasNotes.Click += delegate
            {
                wfItemInfoPanel21.xPanderPanelList1.Expand(wfItemInfoPanel21.xpandPnlWFItemNotes);
            };
            btnDocumentHasNotes.Click += delegate
            {
                wfItemInfoPanel21.xPanderPanelList1.Expand(wfItemInfoPanel21.xpandPnlDocumentNotes);
            };
            // Shares ViewSimpleNote with btnSimpleNote. The presenter cannot tell from the args
            // which of the two buttons was clicked.
            btnWFItemHasSimpleNote.Click += delegate
            {
                if (ViewSimpleNote != null)
                    ViewSimpleNote(this, EventArgs.Empty);
            };
            btnSimpleNote.Click += delegate
                                       {
                                           if (ViewSimpleNote != null)
                                               ViewSimpleNote(this, EventArgs.Empty);
                                       };
            // Document notes and workflow item notes use the same event argument type. The split
            // between the two controls is the only thing that decides which view event is raised.
            wfItemInfoPanel21.documentNotesControl1.NoteAdded += delegate(object sender, NoteEventArgs e)
                {
                    if (NoteAdded != null)
                        NoteAdded(sender, e);
                };
            wfItemInfoPanel21.documentNotesControl1.NoteChanged += delegate(object sender, NoteEventArgs e)
                {
                    if (NoteChanged != null)
                        NoteChanged(sender, e);
                };
            wfItemInfoPanel21.documentNotesControl1.NoteDeleted += delegate(object sender, NoteEventArgs e)
                {
                    if (NoteDeleted != null)
                        NoteDeleted(sender, e);
                };
            wfItemInfoPanel21.wfItemNotesControl1.NoteAdded += delegate(object sender, NoteEventArgs e)
                {
                    if (WFItemNoteAdded != null)
                        WFItemNoteAdded(sender, e);
                };
            wfItemInfoPanel21.wfItemNotesControl1.NoteChanged += delegate(object sender, NoteEventArgs e)
                {
                    if (WFItemNoteChanged != null)
                        WFItemNoteChanged(sender, e);
                };
            wfItemInfoPanel21.wfItemNotesControl1.NoteDeleted += delegate(object sender, NoteEventArgs e)
                {
                    if (WFItemNoteDeleted != null)
                        WFItemNoteDeleted(sender, e);
                };
        }
        #endregion

        #region FileInfo handlers

        /// <summary>
        /// Re-raises the file info control's add, change, delete and select events, and its
        /// ViewSelectedItem request, each with the inner control as sender.
        /// </summary>
        private void FileInfoEventHandlers()
        {
            wfItemInfoPanel21.fileInfoControl1.FileAdded += delegate(object sender, FileInfoEventArgs e)
                {
                    if (FileAdded != null)
                        FileAdded(sender, e);
                };
            wfItemInfoPanel21.fileInfoControl1.FileChanged += delegate(object sender, FileInfoEventArgs e)
                {
                    if (FileChanged != null)
                        FileChanged(sender, e);
                };
            wfItemInfoPanel21.fileInfoControl1.FileDeleted += delegate(object sender, EventArgs e)
                {
                    if (FileDeleted != null)
                        FileDeleted(sender, e);
                };
            wfItemInfoPanel21.fileInfoControl1.FileSelected += delegate(object sender, FileInfoEventArgs e)
                {
                    if (FileSelected != null)
                        FileSelected(sender, e);
                };
            wfItemInfoPanel21.fileInfoControl1.ViewSelectedItem += delegate(object sender, SelectedItemEventArgs e)
                {
                    if (ViewSelectedItem != null)
                        ViewSelectedItem(sender, e);
                };
        }
        #endregion

        #region WFItemInfo handlers

        /// <summary>
        /// Forwards the item header's four edit requests (due date, group, type, owner) as plain
        /// events. The subscriber has to read the current item from the view or presenter state.
        /// </summary>
        private void WFItemInfoEventHandlers()
        {
            wfItemInfoControl21.WFItemSetDueDate += delegate(object sender, EventArgs e)
                {
                    if (WFItemSetDueDate != null)
                        WFItemSetDueDate(sender, e);
                };
            wfItemInfoControl21.WFItemSetGroup += delegate(object sender, EventArgs e)
                {
                    if (WFItemSetGroup != null)
                        WFItemSetGroup(sender, e);
                };
            wfItemInfoControl21.WFItemSetType += delegate(object sender, EventArgs e)
                {
                    if (WFItemSetType != null)
                        WFItemSetType(sender, e);
                };
            wfItemInfoControl21.WFItemSetOwner += delegate(object sender, EventArgs e)
                {
                    if (WFItemSetOwner != null)
                        WFItemSetOwner(sender, e);
                };
        }
        #endregion
        #endregion

        #region Public properties

        /// <summary>
        /// Sets both the window caption and the dock tab caption, so the two never disagree.
        /// </summary>
        public string Title
        {
            set
            {
                Text = value;
                TabText = value;
            }
        }

        /// <summary>
        /// Shows or hides the purple indicator directly. The Notes setter also sets the same
        /// visibility from the note count, so the later of the two writes wins.
        /// </summary>
        public bool DocumentHasNotes
        {
            set { btnDocumentHasNotes.Visible = value; }
        }

        /// <summary>
        /// Inverted alias of ReadOnlyViewer. For example, ControlEnabled = false sets
        /// ReadOnlyViewer = true and disables the buttons.
        /// </summary>
        public bool ControlEnabled
        {
            set
            {
                ReadOnlyViewer = !value;
            }
        }

        private bool m_blnReadOnlyViewer = false;
        /// <summary>
        /// Read-only mode disables the three status buttons, the external data button, and the edit
        /// features of the header, document list, notes, file info and custom data controls.
        /// btnClose and btnSimpleNote stay usable. Setting this does not check
        /// ShowAcceptDeclinePossibleMatch, so setting false while the match prompt shows enables
        /// the controls again.
        /// </summary>
        public bool ReadOnlyViewer
        {
            get { return m_blnReadOnlyViewer; }
            set
            {
                m_blnReadOnlyViewer = value;
                if (value)
                    DisableViewerControls();
                else
                    EnableViewerControls();
            }
        }

        /// <summary>
        /// Switches between the match prompt and the item info header, which occupy the same spot.
        /// While the prompt shows, the controls are disabled. When it is turned off, the read-only
        /// flag decides whether they come back, so a read-only viewer stays disabled after the
        /// prompt closes.
        /// </summary>
        public bool ShowAcceptDeclinePossibleMatch
        {
            get { return m_blnShowAcceptDeclinePossibleMatch; }
            set
            {
                m_blnShowAcceptDeclinePossibleMatch = value;
                // Disabling here ensures no status change can be sent until the user accepts or
                // declines.
                if (value)
                    DisableViewerControls();
                else
                {
                    if (ReadOnlyViewer)
                        DisableViewerControls();
                    else
                        EnableViewerControls();
                }
                // Exactly one of the two controls is visible after each set.
                acceptDeclineMatchControl1.Visible = value;
                wfItemInfoControl21.Visible = !value;
            }
        }

        public string ParentControlText
        {
            set {  }
        }

        /// <summary>
        /// The list goes straight to the file info control. This view keeps no copy.
        /// </summary>
        public List<FileInformation> CurrentFileInfos
        {
            set { wfItemInfoPanel21.fileInfoControl1.CurrentFileInfos = value; }
        }

        public bool WFItemHasSimpleNote
        {
            set { btnWFItemHasSimpleNote.Visible = value; }
        }
        #endregion

        #region IWFItemViewerView Members

        /// <summary>
        /// Auto-property read by the button, print and completion handlers. It must be set before
        /// those events can fire with subscribers attached.
        /// </summary>
        public WFItem CurrentWFItem { get; set; }

        /// <summary>
        /// The getter returns the stored Document. The setter also pushes the value into the
        /// document info section.
        /// </summary>
        public IDocument CurrentDocument
        {
            get { return m_currentDocument; }
            set
            {
                // The cast assumes any non-null value is a Document. A null value passes through
                // and clears both the field and the info section.
                m_currentDocument = (Document)value;
                wfItemInfoPanel21.documentInfoControl1.CurrentDocument = value;
            }
        }

        /// <summary>
        /// Hands the list to the document list control and makes the first entry current. It writes
        /// the field, not the property, so documentInfoControl1 is not refreshed here. A null or
        /// empty list leaves the previous current document in place.
        /// </summary>
        public List<Document> WFItemDocuments
        {
            set
            {
                wfItemDocumentsControl1.WFItemDocuments = value;
                if (value != null && value.Count > 0)
                    m_currentDocument = value[0];

            }
        }

        public string ButtonAddDocumentText
        {
            set { wfItemDocumentsControl1.ButtonAddDocumentText = value; }
        }

        public string ButtonDeleteDocumentText
        {
            set { wfItemDocumentsControl1.ButtonDeleteDocumentText = value; }
        }

        public string ButtonMoveDocumentText
        {
            set { wfItemDocumentsControl1.ButtonMoveDocumentText = value; }
        }

        public string DocumentHistoryCaption
        {
            set { wfItemInfoPanel21.documentHistoryControl1.Title = value; }
        }

        public string WFItemHistoryCaption
        {
            set { wfItemInfoPanel21.wfItemHistoryControl1.Title = value; }
        }

        public string DocumentNotesCaption
        {
            set { wfItemInfoPanel21.documentNotesControl1.Title = value; }
        }

        public string WFItemNotesCaption
        {
            set { wfItemInfoPanel21.wfItemNotesControl1.Title = value; }
        }
        public string CustomDataEXCaption
        {
            set { wfItemInfoPanel21.customDataEXControl1.Title = value; }
        }

        public string FileInfoCaption
        {
            set { wfItemInfoPanel21.fileInfoControl1.Title = value; }
        }

        public string DocumentInfoCaption
        {
            set { wfItemInfoPanel21.documentInfoControl1.Title = value; }
        }

        public List<History> Histories
        {
            set { wfItemInfoPanel21.documentHistoryControl1.Histories = value; }
        }

        public List<History> WFItemHistories
        {
            set { wfItemInfoPanel21.wfItemHistoryControl1.Histories = value; }
        }

        public List<Note> Notes
        {
            // Also drives the purple indicator. A null or empty list hides it, and one or more
            // notes shows it.
            set { wfItemInfoPanel21.documentNotesControl1.Notes = value; btnDocumentHasNotes.Visible = (value != null && value.Count > 0); }
        }

        /// <summary>
        /// Same rule for workflow item notes and the blue indicator.
        /// </summary>
        public List<Note> WFItemNotes
        {
            set { wfItemInfoPanel21.wfItemNotesControl1.Notes = value; btnWFItemHasNotes.Visible = (value != null && value.Count > 0); }
        }

        public string ItemTitleHeader
        {
            set { wfItemInfoControl21.ItemTitleHeader = value; }
        }

        public string ItemDueDateHeader
        {
            set { wfItemInfoControl21.ItemDueDateHeader = value; }
        }

        public string ItemDateHeader
        {
            set { wfItemInfoControl21.ItemDateHeader = value; }
        }

        public string ItemStateHeader
        {
            set { wfItemInfoControl21.ItemStateHeader = value; }
        }

        public string ItemOwnerHeader
        {
            set { wfItemInfoControl21.ItemOwnerHeader = value; }
        }

        public string ItemUserHeader
        {
            set { wfItemInfoControl21.ItemUserHeader = value; }
        }

        public string ItemTypeHeader
        {
            set { wfItemInfoControl21.ItemTypeHeader = value; }
        }

        public string ItemGroupHeader
        {
            set { wfItemInfoControl21.ItemGroupHeader = value; }
        }

        /// <summary>
        /// Goes only to the header control. CurrentWFItem is a separate property and is not changed
        /// by this setter.
        /// </summary>
        public IWFItem CurrentWFItemInfo
        {
            set
            {
                wfItemInfoControl21.CurrentWFItemInfo = value;
            }
        }

        /// <summary>
        /// Clears only the header control. Lists, notes and the viewer keep their contents.
        /// </summary>
        public void ClearContents()
        {
            wfItemInfoControl21.ClearContents();
        }

        #region Events

        public event EventHandler WFItemSetDueDate;

        public event EventHandler WFItemSetGroup;
        public event EventHandler WFItemSetType;
        public event EventHandler WFItemSetOwner;

        #endregion
        #endregion

        #region IWFItemDocumentsView Members


        /// <summary>
        /// One caption fans out to the dialogs of both notes controls and the custom data control,
        /// so the three stay worded alike.
        /// </summary>
        public string ButtonOKText
        {
            set
            {
                wfItemInfoPanel21.wfItemNotesControl1.ButtonOKText = value;
                wfItemInfoPanel21.documentNotesControl1.ButtonOKText = value;
                wfItemInfoPanel21.customDataEXControl1.ButtonOKText = value;
            }
        }

        public string ButtonCancelText
        {
            set
            {
                wfItemInfoPanel21.wfItemNotesControl1.ButtonCancelText = value;
                wfItemInfoPanel21.documentNotesControl1.ButtonCancelText = value;
                wfItemInfoPanel21.customDataEXControl1.ButtonCancelText = value;
            }
        }

        /// <summary>
        /// The add caption goes to four controls. File info has no OK or Cancel buttons in these
        /// setters, which is why it appears here and in ButtonDeleteText but not above.
        /// </summary>
        public string ButtonAddText
        {
            set
            {
                wfItemInfoPanel21.customDataEXControl1.ButtonAddText = value;
                wfItemInfoPanel21.documentNotesControl1.ButtonAddText = value;
                wfItemInfoPanel21.wfItemNotesControl1.ButtonAddText = value;
                wfItemInfoPanel21.fileInfoControl1.ButtonAddText = value;
            }
        }

        public string ButtonDeleteText
        {
            set
            {
                wfItemInfoPanel21.customDataEXControl1.ButtonDeleteText = value;
                wfItemInfoPanel21.documentNotesControl1.ButtonDeleteText = value;
                wfItemInfoPanel21.wfItemNotesControl1.ButtonDeleteText = value;
                wfItemInfoPanel21.fileInfoControl1.ButtonDeleteText = value;
            }
        }

        public string ButtonAcceptText
        {
            set { acceptDeclineMatchControl1.AcceptButtonText = value; }
        }

        public string ButtonDeclineText
        {
            set { acceptDeclineMatchControl1.DeclineButtonText = value; }
        }

        public string ButtonApplyText
        {
            set { }
        }

        public string ButtonSaveText
        {
            set { }
        }

        /// <summary>
        /// Shown in both the custom data and file info sections, so entries there can name the
        /// document they belong to.
        /// </summary>
        public string CurrentDocumentTitle
        {
            set
            {
                wfItemInfoPanel21.customDataEXControl1.CurrentDocumentTitle = value;
                wfItemInfoPanel21.fileInfoControl1.CurrentDocumentTitle = value;
            }
        }

        public string DeleteCustomDataTitle
        {
            set { wfItemInfoPanel21.customDataEXControl1.DeleteCustomDataTitle = value; }
        }

        public string DeleteNameValueQuestion
        {
            set { wfItemInfoPanel21.customDataEXControl1.DeleteNameValueQuestion = value; }
        }

        #region Events
        
        public event EventHandler<SelectedItemEventArgs> ViewSelectedItem;

        public event EventHandler<CustomDataEXEventArgs> CustomDataEXChanged;
        
        public event EventHandler<CustomDataEXEventArgs> CustomDataEXAdded;

        public event EventHandler<CustomDataEXEventArgs> CustomDataEXSelected;

        public event EventHandler CustomDataEXDeleted;

        public event EventHandler<CustomDataEXEventArgs> CrossReferenceQuery;

        #endregion

        #endregion

        #region ICustomDataEXView Members

        /// <summary>
        /// Sorts the list in place before display, so the caller's list order changes as well. Sort
        /// uses the elements' default comparer and throws if CustomDataEX has none. Null is passed
        /// through and clears the control.
        /// </summary>
        public List<CustomDataEX> CurrentCustomDataEXs
        {
            set {
                if(value != null)
                {
                    value.Sort();
                    wfItemInfoPanel21.customDataEXControl1.CurrentCustomDataEXs = value;
                }
                else
                    wfItemInfoPanel21.customDataEXControl1.CurrentCustomDataEXs = value;
            }
        }

        public List<CustomDataEXInfo> QueriedCustomDataEXs
        {
            set { wfItemInfoPanel21.customDataEXControl1.QueriedCustomDataEXs = value; }
        }

        /// <summary>
        /// A null list is ignored, so the control keeps its previous valid entries. Otherwise the
        /// list is sorted in place and handed over.
        /// </summary>
        public List<CustomDataEXInfo> ValidCustomDataEXs
        {
            set
            {
                if (value == null)
                    return;
                value.Sort();
                wfItemInfoPanel21.customDataEXControl1.ValidCustomDataEXs = value;
            }
        }

        public List<string> ValidDocumentTypes
        {
            set { value.Sort(); }
        }
        #endregion

        #region IFileInfoView Members

        public string SelectFileToAddText
        {
            set { wfItemInfoPanel21.fileInfoControl1.SelectFileToAddText = value; }
        }

        #region Events

        public event EventHandler<FileInfoEventArgs> FileChanged;
        
        public event EventHandler<FileInfoEventArgs> FileAdded;

        public event EventHandler FileDeleted;
        
        public event EventHandler<FileInfoEventArgs> FileSelected;

        #endregion

        #endregion

        #region IDocumentView Members

        #region Public properties

        #endregion

        #region IDocumentView Members

        string IDocumentView.ParentControlText
        {
            set { }
        }

        /// <summary>
        /// The IDocumentView text setters below each copy one caption into the viewer and overwrite
        /// the defaults from InitializeComponent.
        /// </summary>
        public string PageOfPageText
        {
            set { viewer1.PageOfPageText = value; }
        }

        public string NextPageText
        {
            set { viewer1.NextPageText = value; }
        }

        public string PreviousPageText
        {
            set { viewer1.PreviousPageText = value; }
        }

        public string FirstPageText
        {
            set { viewer1.FirstPageText = value; }
        }

        public string LastPageText
        {
            set { viewer1.LastPageText = value; }
        }

        public string ZoomInText
        {
            set { viewer1.ZoomInText = value; }
        }

        public string ZoomOutText
        {
            set { viewer1.ZoomOutText = value; }
        }

        public string ZoomSpecialText
        {
            set { viewer1.ZoomSpecialText = value; }
        }

        public string FitPageText
        {
            set { viewer1.FitPageText = value; }
        }

        public string FitHeightText
        {
            set { viewer1.FitHeightText = value; }
        }

        public string FitWidthText
        {
            set { viewer1.FitWidthText = value; }
        }

        public string FitFullPageText
        {
            set { viewer1.FitFullPageText = value; }
        }

        public string RotateText
        {
            set { viewer1.RotateText = value; }
        }

        public string RotateLeftText
        {
            set { viewer1.RotateLeftText = value; }
        }

        public string RotateRightText
        {
            set { viewer1.RotateRightText = value; }
        }

        public string FlipPageText
        {
            set { viewer1.FlipPageText = value; }
        }

        public string MirrorPageText
        {
            set { viewer1.MirrorPageText = value; }
        }

        public string PrintText
        {
            set { viewer1.PrintText = value; }
        }

        public string PrintPageText
        {
            set { viewer1.PrintPageText = value; }
        }

        public string PrintDocumentText
        {
            set { viewer1.PrintDocumentText = value; }
        }

        public string PrintPreviewText
        {
            set { viewer1.PrintPreviewText = value; }
        }

        /// <summary>
        /// Maps to the viewer's PageSetupText. The names differ only here.
        /// </summary>
        public string PrintPageSetupText
        {
            set { viewer1.PageSetupText = value; }
        }

        public string SaveDocumentText
        {
            set { viewer1.SaveDocumentText = value; }
        }

        /// <summary>
        /// Both ViewDocument overloads and the print methods delegate straight to viewer1. Page
        /// printing then raises the events wired in DocumentViewerHandlers.
        /// </summary>
        public void ViewDocument(string DocumentFile)
        {
            viewer1.ViewDocument(DocumentFile);
        }

        public void ViewDocument(byte[] documentBytes, string fileName)
        {
            viewer1.ViewDocument(documentBytes, fileName);
        }
        public void PrintDocument()
        {
            viewer1.PrintDocument();
        }

        public void PrintPage()
        {
            viewer1.PrintPage();
        }

        public void PrintPageSetup()
        {
            viewer1.PrintPageSetup();
        }

        public void PrintPreviewDocument()
        {
            viewer1.PrintPreviewDocument();
        }

        #endregion

        #region Events

        public event EventHandler<Platform.WinFormsUIControls.Controls.ImageChangedEventArgs> ImageLoaded;

        public event EventHandler<Platform.WinFormsUIControls.Controls.PagePrintEventArgs> PagePrinting;

        public event EventHandler<Platform.WinFormsUIControls.Controls.PagePrintEventArgs> PagePrinted;
        #endregion
        #endregion

        #region IWFItemViewerView Members

        /// <summary>
        /// Colour 1 is the caption gradient start, 2 the gradient end and 3 the caption text, each
        /// applied to the five document-related sections of the side panel.
        /// </summary>
        public System.Drawing.Color DocumentsPanelColor1
        {
            set
            {
                wfItemInfoPanel21.xpandPnlCUstomDataEX.ColorCaptionGradientBegin = value;
                wfItemInfoPanel21.xpandPnlDocumentNotes.ColorCaptionGradientBegin = value;
                wfItemInfoPanel21.xpandPnlDocumentHistory.ColorCaptionGradientBegin = value;
                wfItemInfoPanel21.xpandPnlDocumentInfo.ColorCaptionGradientBegin = value;
                wfItemInfoPanel21.xpandPnlFileInfo.ColorCaptionGradientBegin = value;
            }
        }

        public System.Drawing.Color DocumentsPanelColor2
        {
            set
            {
                wfItemInfoPanel21.xpandPnlCUstomDataEX.ColorCaptionGradientEnd = value;
                wfItemInfoPanel21.xpandPnlDocumentNotes.ColorCaptionGradientEnd = value;
                wfItemInfoPanel21.xpandPnlDocumentHistory.ColorCaptionGradientEnd = value;
                wfItemInfoPanel21.xpandPnlDocumentInfo.ColorCaptionGradientEnd = value;
                wfItemInfoPanel21.xpandPnlFileInfo.ColorCaptionGradientEnd = value;
            }
        }

        public System.Drawing.Color DocumentsPanelColor3
        {
            set
            {
                wfItemInfoPanel21.xpandPnlCUstomDataEX.CaptionForeColor = value;
                wfItemInfoPanel21.xpandPnlDocumentNotes.CaptionForeColor = value;
                wfItemInfoPanel21.xpandPnlDocumentHistory.CaptionForeColor = value;
                wfItemInfoPanel21.xpandPnlDocumentInfo.CaptionForeColor = value;
                wfItemInfoPanel21.xpandPnlFileInfo.CaptionForeColor = value;
            }
        }

        /// <summary>
        /// Same three-colour scheme for the two workflow item sections (notes and history), so item
        /// and document sections can be told apart.
        /// </summary>
        public System.Drawing.Color WFItemPanelColor1
        {
            set
            {
                wfItemInfoPanel21.xpandPnlWFItemNotes.ColorCaptionGradientBegin = value;
                wfItemInfoPanel21.xpandPnlWFItemHistory.ColorCaptionGradientBegin = value;
            }
        }

        public System.Drawing.Color WFItemPanelColor2
        {
            set
            {
                wfItemInfoPanel21.xpandPnlWFItemNotes.ColorCaptionGradientEnd = value;
                wfItemInfoPanel21.xpandPnlWFItemHistory.ColorCaptionGradientEnd = value;
            }
        }

        public System.Drawing.Color WFItemPanelColor3
        {
            set
            {
                wfItemInfoPanel21.xpandPnlWFItemNotes.CaptionForeColor = value;
                wfItemInfoPanel21.xpandPnlWFItemHistory.CaptionForeColor = value;
            }
        }

        /// <summary>
        /// Text shown above the accept and decline buttons. It is visible only while
        /// ShowAcceptDeclinePossibleMatch is true.
        /// </summary>
        public string AcceptDeclinePossibleMatchMessage
        {
            set { acceptDeclineMatchControl1.MessageText = value; }
        }
        #endregion

        #region Private function
        /// <summary>
        /// Mirror of DisableViewerControls. The two lists must name the same controls, or a control
        /// disabled in one mode would never be enabled again.
        /// </summary>
        private void EnableViewerControls()
        {
            btnComplete.Enabled = true;
            btnIncomplete.Enabled = true;
            btnReview.Enabled = true;
            btnGetExternalCustomDataForDoc.Enabled = true;
            wfItemInfoControl21.ControlEnabled = true;
            wfItemDocumentsControl1.ControlEnabled = true;
            wfItemInfoPanel21.wfItemNotesControl1.ControlEnabled = true;
            wfItemInfoPanel21.documentNotesControl1.ControlEnabled = true;
            wfItemInfoPanel21.fileInfoControl1.ControlEnabled = true;
            wfItemInfoPanel21.customDataEXControl1.ControlEnabled = true;
        }

        /// <summary>
        /// Disables status changes and editing in every child control. btnClose, btnSimpleNote, the
        /// notes indicators and the viewer stay active, so the item can still be read, printed and
        /// closed.
        /// </summary>
        private void DisableViewerControls()
        {
            btnComplete.Enabled = false;
            btnIncomplete.Enabled = false;
            btnReview.Enabled = false;
            btnGetExternalCustomDataForDoc.Enabled = false;
            wfItemInfoControl21.ControlEnabled = false;
            wfItemDocumentsControl1.ControlEnabled = false;
            wfItemInfoPanel21.wfItemNotesControl1.ControlEnabled = false;
            wfItemInfoPanel21.documentNotesControl1.ControlEnabled = false;
            wfItemInfoPanel21.fileInfoControl1.ControlEnabled = false;
            wfItemInfoPanel21.customDataEXControl1.ControlEnabled = false;


        }

        #endregion

        #region IWFItemDocumentsView Members

        public Platform.Core.Objects.ItemType ContainerType
        {
            set { }
        }

        #region Events

        /// <summary>
        /// Each event here is raised only from the forwarding handlers wired in
        /// CreateEventHandlers. None is raised directly from a property setter.
        /// </summary>
        public event EventHandler<SelectedItemEventArgs> SelectedDocumentChanged;

        public event EventHandler<SelectedItemEventArgs> OpenSelectedDocument;

        public event EventHandler AddNewDocument;

        public event EventHandler DeleteSelectedDocument;

        public event EventHandler MoveDocument;

        public event EventHandler<NoteEventArgs> NoteAdded;

        public event EventHandler<NoteEventArgs> NoteDeleted;

        public event EventHandler<NoteEventArgs> NoteChanged;

        public event EventHandler<NoteEventArgs> WFItemNoteAdded;
        
        public event EventHandler<NoteEventArgs> WFItemNoteChanged;

        public event EventHandler<NoteEventArgs> WFItemNoteDeleted;

        public event EventHandler ViewSimpleNote;
        
        public event EventHandler<SelectedItemEventArgs> WFItemWorkInProgress;

        public event EventHandler<SelectedItemEventArgs> WFItemCompleted;

        public event EventHandler WFItemIncomplete;
        
        public event EventHandler<SelectedItemEventArgs> DocumentAddExternalCustomData;
        
        public event EventHandler<SelectedItemEventArgs> AcceptPossibleMatch;

        public event EventHandler<SelectedItemEventArgs> DeclinePossibleMatch;

        public event EventHandler<DocumentPrintEventArgs> DocumentPagePrinting;

        public event EventHandler<DocumentPrintEventArgs> DocumentPagePrinted;
        #endregion

        #endregion

        #region IEditableObjectView members

        /// <summary>
        /// Set by the MVP framework. This class never reads it.
        /// </summary>
        public virtual Platform.Core.MVP.Core.IPresenter Presenter { get; set; }

        public virtual string ViewName { get; set; }

        public virtual int ViewNumber { get; set; }

        /// <summary>
        /// Defaults to true. The setter only stores the flag, with no effect inside this class.
        /// </summary>
        private bool m_blnUseInMVP = true;
        /// <summary>
        /// Use this control in the MVP framework or not
        /// </summary>
        [Category("MVP")]
        [Description("Use this view in the MVP engine")]
        [DefaultValue(true)]
        public bool UseInMVP
        {
            get { return m_blnUseInMVP; }
            set { m_blnUseInMVP = value; }
        }

        /// <summary>
        /// Stores the number and, when it is positive, appends it to the current ViewName. For
        /// example, "WFItemViewerView" with 3 becomes "WFItemViewerView3", while 0 leaves the name
        /// unchanged. Each call appends to whatever ViewName already holds, so a second call with 3
        /// gives "WFItemViewerView33".
        /// </summary>
        public void SetViewNumber(int viewNumber)
        {
            this.ViewNumber = viewNumber;
            if (ViewNumber > 0)
            {
                ViewName = ViewName + ViewNumber;
            }
        }

        /// <summary>
        /// Returns this window itself, so the framework can dock it directly.
        /// </summary>
        public DockContent ViewControl
        {
            get { return this; }
        }
        #endregion

        #region IViewObjectView members

        /// <summary>
        /// Finds the first attribute whose runtime type is exactly ViewAttribute and copies its
        /// ViewName. For this class that yields "WFItemViewerView". A subclass of ViewAttribute
        /// would not match the exact type test, and with no match ViewName stays null.
        /// </summary>
        public void SetupView()
        {
            //Get the attributes decorated for the view
            object[] attributes = GetType().GetCustomAttributes(true);

            for (int counter1 = 0; counter1 < attributes.Length; counter1++)
            {
                //Check for the view attribute type.
                if (attributes[counter1].GetType() == typeof(ViewAttribute))
                {
                    ViewName = ((ViewAttribute)attributes[counter1]).ViewName;
                    break;
                }
            }
        }
        #endregion

        #region IBindable<int,string> Members

        /// <summary>
        /// ID and ObjectName reuse the view number and view name, so pool lookups and MVP lookups
        /// identify the same instance.
        /// </summary>
        public int ID
        {
            get { return ViewNumber; }
        }

        public string ObjectName
        {
            get { return ViewName; }
        }

        public void SetupObject(int objectID, string name, params object[] setupParameters)
        {

        }

        /// <summary>
        /// Raised by the DockContentHidden handler, not by Dispose, so it marks the end of one use
        /// of the window rather than its destruction.
        /// </summary>
        public event EventHandler<ObjectPoolEventArgs> Disposing;

        /// <summary>
        /// Returns the WinForms control name set in InitializeComponent ("DockWindowWFItemViewer"),
        /// not ViewName, so it is the same for every instance.
        /// </summary>
        string IObjectPoolObject.Name
        {
            get { return base.Name; }
        }
        #endregion

        #region IWinControlView Members

        #endregion
    }
}
