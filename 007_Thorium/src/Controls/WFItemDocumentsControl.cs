/*
 * Lists a case's documents by title in a ListBox, with a column of Add, Delete and Move buttons on
 * the right. Callers replace the items through WFItemDocuments, and the private SelectedDocument
 * reads the chosen item back for each selection-based event. Selection and double-click events
 * pass the document with its ID and ItemType.Document. Delete and Move carry no document.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Platform.Core.MVP.WinForms;
using Platform.Core.Objects;
using Platform.Core.Presenter.ViewInterfaces;

namespace Thorium.Controls
{
    /// <summary>
    /// The documents of a case: selecting one shows it, a double-click opens it; the buttons add a
    /// document, delete the selected one or move it to another case.
    /// </summary>
    public class WFItemDocumentsControl : WinUserControlView, IWFItemDocumentsView
    {
        #region Designer fields
        private Label lblHeader;
        private ListBox lstDocuments;
        private FlowLayoutPanel pnlButtons;
        private Button btnAdd;
        private Button btnDelete;
        private Button btnMove;
        #endregion

        #region Constructor
        public WFItemDocumentsControl()
        {
            InitializeComponent();
            CreateEventHandlers();
        }

        /// <summary>
        /// The list is added first, so the Top header and the Right button panel claim their edges
        /// before the list fills the rest. DisplayMember shows each item's DocumentTitle. With
        /// IntegralHeight off, the list takes its exact docked height.
        /// </summary>
        private void InitializeComponent()
        {
            lblHeader = new Label();
            lstDocuments = new ListBox();
            pnlButtons = new FlowLayoutPanel();
            btnAdd = new Button();
            btnDelete = new Button();
            btnMove = new Button();
            pnlButtons.SuspendLayout();
            SuspendLayout();
            // 
            // lblHeader
            // 
            lblHeader.Dock = DockStyle.Top;
            lblHeader.Font = new Font("Verdana", 8.25F, FontStyle.Bold);
            lblHeader.Name = "lblHeader";
            lblHeader.Size = new Size(242, 16);
            lblHeader.TabIndex = 0;
            // 
            // lstDocuments
            // 
            lstDocuments.DisplayMember = "DocumentTitle";
            lstDocuments.Dock = DockStyle.Fill;
            lstDocuments.IntegralHeight = false;
            lstDocuments.Name = "lstDocuments";
            lstDocuments.TabIndex = 1;
            // 
            // pnlButtons
            // 
            pnlButtons.Controls.AddRange(new Control[] { btnAdd, btnDelete, btnMove });
            pnlButtons.Dock = DockStyle.Right;
            pnlButtons.FlowDirection = FlowDirection.TopDown;
            pnlButtons.Name = "pnlButtons";
            pnlButtons.Size = new Size(76, 81);
            pnlButtons.TabIndex = 2;
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(70, 23);
            btnAdd.Text = "Add";
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(70, 23);
            btnDelete.Text = "Delete";
            btnMove.Name = "btnMove";
            btnMove.Size = new Size(70, 23);
            btnMove.Text = "Move";
            // 
            // WFItemDocumentsControl
            // 
            Controls.Add(lstDocuments);
            Controls.Add(pnlButtons);
            Controls.Add(lblHeader);
            Name = "WFItemDocumentsControl";
            Size = new Size(242, 97);
            pnlButtons.ResumeLayout(false);
            ResumeLayout(false);
        }

        private void CreateEventHandlers()
        {
            lstDocuments.SelectedIndexChanged += delegate
            {
                // Skipped when the selection is cleared.
                if (SelectedDocument != null && SelectedDocumentChanged != null)
                    SelectedDocumentChanged(this, new SelectedItemEventArgs(ItemType.Document, SelectedDocument.ID, SelectedDocument));
            };
            lstDocuments.DoubleClick += delegate
            {
                if (SelectedDocument != null && OpenSelectedDocument != null)
                    OpenSelectedDocument(this, new SelectedItemEventArgs(ItemType.Document, SelectedDocument.ID, SelectedDocument));
            };
            btnAdd.Click += delegate
            {
                // Add needs no selection.
                if (AddNewDocument != null)
                    AddNewDocument(this, EventArgs.Empty);
            };
            btnDelete.Click += delegate
            {
                if (SelectedDocument != null && DeleteSelectedDocument != null)
                    DeleteSelectedDocument(this, EventArgs.Empty);
            };
            btnMove.Click += delegate
            {
                if (SelectedDocument != null && MoveDocument != null)
                    MoveDocument(this, EventArgs.Empty);
            };
        }
        #endregion

        #region Private properties
        private Document SelectedDocument
        {
            // "as" yields null when nothing is selected or the item is not a Document, and every
            // handler treats null as no selection.
            get { return lstDocuments.SelectedItem as Document; }
        }
        #endregion

        #region IWFItemDocumentsView Members
        public string Title
        {
            // Unlike the other views here, the title goes to the header label rather than to the
            // parent's caption.
            set { lblHeader.Text = value; }
        }

        public string ButtonAddDocumentText
        {
            set { btnAdd.Text = value; }
        }

        public string ButtonDeleteDocumentText
        {
            set { btnDelete.Text = value; }
        }

        public string ButtonMoveDocumentText
        {
            set { btnMove.Text = value; }
        }

        public bool ControlEnabled
        {
            // Only the buttons are switched, so documents can still be selected and opened.
            set { btnAdd.Enabled = btnDelete.Enabled = btnMove.Enabled = value; }
        }

        public List<Document> WFItemDocuments
        {
            set
            {
                // Clearing drops the current selection, and a null list leaves the box empty.
                lstDocuments.Items.Clear();
                if (value != null)
                    lstDocuments.Items.AddRange(value.ToArray());
            }
        }

        public event EventHandler<SelectedItemEventArgs> SelectedDocumentChanged;
        public event EventHandler<SelectedItemEventArgs> OpenSelectedDocument;
        public event EventHandler AddNewDocument;
        public event EventHandler DeleteSelectedDocument;
        public event EventHandler MoveDocument;
        #endregion
    }
}
