/*
 * Edits the notes of one container through a list, a text box and four buttons. Selecting a row
 * copies that note's text into the box. Add, OK and Delete raise events carrying a note, the box
 * text and the container type set through ContainerType, and leave storing the change to their
 * handlers. Each row keeps its Note in Tag, which the private SelectedNote reads back.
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
    /// The notes of a document or a case: the list, and below it the text of a new note or of the
    /// selected one. Add raises NoteAdded with the text, OK NoteChanged for the selected note, Delete
    /// NoteDeleted; Cancel drops the selection and the text.
    /// </summary>
    public class NotesControl : WinUserControlView, INotesView
    {
        #region Designer fields
        private ListView lstNotes;
        private ColumnHeader colDate;
        private ColumnHeader colUser;
        private ColumnHeader colText;
        private TextBox txtNote;
        private FlowLayoutPanel pnlButtons;
        private Button btnAdd;
        private Button btnOK;
        private Button btnCancel;
        private Button btnDelete;
        #endregion

        #region Private fields
        /// <summary>
        /// Stays Nothing until ContainerType is set, and is passed unchanged with every
        /// NoteEventArgs.
        /// </summary>
        private ItemType m_enuContainerType = ItemType.Nothing;
        #endregion

        #region Constructor
        public NotesControl()
        {
            InitializeComponent();
            CreateEventHandlers();
        }

        private void InitializeComponent()
        {
            lstNotes = new ListView();
            colDate = new ColumnHeader();
            colUser = new ColumnHeader();
            colText = new ColumnHeader();
            txtNote = new TextBox();
            pnlButtons = new FlowLayoutPanel();
            btnAdd = new Button();
            btnOK = new Button();
            btnCancel = new Button();
            btnDelete = new Button();
            pnlButtons.SuspendLayout();
            SuspendLayout();
            // 
            // lstNotes
            // 
            lstNotes.Columns.AddRange(new ColumnHeader[] { colDate, colUser, colText });
            lstNotes.Dock = DockStyle.Fill;
            lstNotes.FullRowSelect = true;
            lstNotes.HideSelection = false;
            lstNotes.MultiSelect = false;
            lstNotes.Name = "lstNotes";
            lstNotes.TabIndex = 0;
            lstNotes.View = View.Details;
            colDate.Text = "Date";
            colDate.Width = 110;
            colUser.Text = "User";
            colUser.Width = 70;
            colText.Text = "Note";
            colText.Width = 200;
            // 
            // txtNote
            // 
            txtNote.Dock = DockStyle.Bottom;
            txtNote.Multiline = true;
            txtNote.Name = "txtNote";
            txtNote.Size = new Size(242, 48);
            txtNote.TabIndex = 1;
            // 
            // pnlButtons
            // 
            pnlButtons.AutoSize = true;
            pnlButtons.Controls.AddRange(new Control[] { btnAdd, btnOK, btnCancel, btnDelete });
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.Name = "pnlButtons";
            pnlButtons.TabIndex = 2;
            btnAdd.AutoSize = true;
            btnAdd.Name = "btnAdd";
            btnAdd.Text = "Add";
            btnOK.AutoSize = true;
            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnCancel.AutoSize = true;
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancel";
            btnDelete.AutoSize = true;
            btnDelete.Name = "btnDelete";
            btnDelete.Text = "Delete";
            // 
            // NotesControl
            // 
            Controls.Add(lstNotes);
            Controls.Add(txtNote);
            Controls.Add(pnlButtons);
            Name = "NotesControl";
            Size = new Size(242, 160);
            pnlButtons.ResumeLayout(false);
            pnlButtons.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private void CreateEventHandlers()
        {
            lstNotes.SelectedIndexChanged += delegate
            {
                // Moving the selection overwrites any text typed into the box, and clearing the
                // selection empties it.
                txtNote.Text = SelectedNote != null ? SelectedNote.NoteText : string.Empty;
            };
            btnAdd.Click += delegate
            {
                // Blank or whitespace-only text is ignored. Otherwise the untrimmed text is used
                // both for the new Note and as the event text, and the box and selection stay as
                // they are.
                if (txtNote.Text.Trim() != string.Empty && NoteAdded != null)
                    NoteAdded(this, new NoteEventArgs(new Note(txtNote.Text), txtNote.Text, m_enuContainerType));
            };
            btnOK.Click += delegate
            {
                // The selected Note is passed as it is, with the edited text given separately, so
                // applying the text is left to the handler.
                if (SelectedNote != null && NoteChanged != null)
                    NoteChanged(this, new NoteEventArgs(SelectedNote, txtNote.Text, m_enuContainerType));
            };
            btnDelete.Click += delegate
            {
                if (SelectedNote != null && NoteDeleted != null)
                    NoteDeleted(this, new NoteEventArgs(SelectedNote, string.Empty, m_enuContainerType));
            };
            btnCancel.Click += delegate
            {
                // Drops the selection and the typed text without raising any note event.
                lstNotes.SelectedItems.Clear();
                txtNote.Clear();
            };
        }
        #endregion

        #region Private properties
        private Note SelectedNote
        {
            get { return lstNotes.SelectedItems.Count > 0 ? (Note)lstNotes.SelectedItems[0].Tag : null; }
        }
        #endregion

        #region INotesView Members
        public List<Note> Notes
        {
            set
            {
                lstNotes.Items.Clear();
                // Replacing the list also empties the text box, so text typed against the old list
                // is lost.
                txtNote.Clear();
                if (value == null)
                    return;
                foreach (Note objNote in value)
                {
                    ListViewItem objItem = new ListViewItem(new string[] { objNote.DateCreated.ToString("g"), objNote.CreatedBy, objNote.NoteText });
                    objItem.Tag = objNote;
                    lstNotes.Items.Add(objItem);
                }
            }
        }

        public string Title
        {
            set
            {
                if (Parent != null)
                    Parent.Text = value;
            }
        }

        public bool ControlEnabled
        {
            set
            {
                // The box is made read-only rather than disabled, so existing note text can still
                // be selected and copied. Cancel stays enabled.
                txtNote.ReadOnly = !value;
                btnAdd.Enabled = btnOK.Enabled = btnDelete.Enabled = value;
            }
        }

        public ItemType ContainerType
        {
            set { m_enuContainerType = value; }
        }

        public string ButtonOKText
        {
            set { btnOK.Text = value; }
        }

        public string ButtonCancelText
        {
            set { btnCancel.Text = value; }
        }

        public string ButtonAddText
        {
            set { btnAdd.Text = value; }
        }

        public string ButtonDeleteText
        {
            set { btnDelete.Text = value; }
        }

        /// <summary>
        /// No Apply or Save button exists here, so these texts are ignored.
        /// </summary>
        public string ButtonApplyText
        {
            set { }
        }

        public string ButtonSaveText
        {
            set { }
        }

        public event EventHandler<NoteEventArgs> NoteAdded;
        public event EventHandler<NoteEventArgs> NoteDeleted;
        public event EventHandler<NoteEventArgs> NoteChanged;
        #endregion
    }
}
