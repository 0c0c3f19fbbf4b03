/*
 * Modal editor for a case's simple note. NoteText loads the text and remembers it as a baseline.
 * Close raises SaveNote only when the note is editable and its text now differs from that
 * baseline; Delete raises DeleteNote. Both buttons then close the window. Setting ReadOnly makes
 * the box read-only and disables Delete.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Platform.Core.MVP.WinForms;
using Platform.Core.MVP.WinForms.Configuration;
using Platform.Core.Presenter;
using Platform.Core.Presenter.ViewInterfaces;

namespace Thorium.Forms
{
    /// <summary>
    /// The simple note of a case: closing keeps a changed text, Delete removes the note. A read-only
    /// case shows the note without either.
    /// </summary>
    [WinFormsView(TaskType = typeof(MainTask), ViewName = "SimpleNoteView", ShowModal = true)]
    public class SimpleNoteForm : WinFormsView, ISimpleNoteView
    {
        #region Designer fields
        private TextBox txtNote;
        private Button btnDelete;
        private Button btnClose;
        #endregion

        #region Private fields
        /// <summary>
        /// The text last set through NoteText, the baseline that the Close handler compares with to
        /// decide whether anything changed.
        /// </summary>
        private string m_strNoteText = string.Empty;
        #endregion

        #region Constructor
        public SimpleNoteForm()
        {
            InitializeComponent();
            btnClose.Click += delegate
            {
                // Example: NoteText is set to "abc" and the user leaves "abc", so no SaveNote; if
                // the user types "abcd", SaveNote is raised before Close. Escape takes this same
                // path, because btnClose is the CancelButton.
                if (!txtNote.ReadOnly && txtNote.Text != m_strNoteText && SaveNote != null)
                    SaveNote(this, EventArgs.Empty);
                Close();
            };
            btnDelete.Click += delegate
            {
                // Close follows whether or not a handler is attached.
                if (DeleteNote != null)
                    DeleteNote(this, EventArgs.Empty);
                Close();
            };
        }

        private void InitializeComponent()
        {
            txtNote = new TextBox();
            btnDelete = new Button();
            btnClose = new Button();
            SuspendLayout();
            // 
            // txtNote
            // 
            txtNote.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtNote.BackColor = Color.LightYellow;
            txtNote.Location = new Point(12, 12);
            txtNote.Multiline = true;
            txtNote.Name = "txtNote";
            txtNote.ScrollBars = ScrollBars.Vertical;
            txtNote.Size = new Size(336, 160);
            txtNote.TabIndex = 0;
            // 
            // btnDelete
            // 
            btnDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnDelete.Location = new Point(12, 185);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(75, 23);
            btnDelete.TabIndex = 1;
            btnDelete.Text = "Delete";
            // 
            // btnClose
            // 
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.Location = new Point(273, 185);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(75, 23);
            btnClose.TabIndex = 2;
            btnClose.Text = "Close";
            // 
            // SimpleNoteForm
            // 
            CancelButton = btnClose;
            ClientSize = new Size(360, 220);
            Controls.AddRange(new Control[] { txtNote, btnDelete, btnClose });
            Font = new Font("Verdana", 8.25F);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            Name = "SimpleNoteForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
        #endregion

        #region ISimpleNoteView Members
        public string Title
        {
            set { Text = value; }
        }

        public string ButtonCloseText
        {
            set { btnClose.Text = value; }
        }

        public string ButtonDeleteText
        {
            set { btnDelete.Text = value; }
        }

        /// <summary>
        /// Delete is disabled rather than hidden. Close stays usable, and its handler skips saving
        /// because the box is read-only.
        /// </summary>
        public bool ReadOnly
        {
            set
            {
                txtNote.ReadOnly = value;
                btnDelete.Enabled = !value;
            }
        }

        public string NoteText
        {
            get { return txtNote.Text; }
            set
            {
                // A null value becomes "", matching what the TextBox reports for an empty note.
                // Closing without typing then compares "" with "" and raises no SaveNote.
                m_strNoteText = value ?? string.Empty;
                txtNote.Text = m_strNoteText;
            }
        }

        public event EventHandler SaveNote;
        public event EventHandler DeleteNote;
        #endregion
    }
}
