/*
 * Shows the facts of one document as name and value rows in a two-column list under a bold header.
 * Callers set CurrentDocument to refill the rows, CurrentDocumentTitle for the header and Title
 * for the caption of the hosting parent. The control raises no events.
 */
using System.Drawing;
using System.Windows.Forms;
using Platform.Core.MVP.WinForms;
using Platform.Core.Objects;
using Platform.Core.Presenter.ViewInterfaces;

namespace Thorium.Controls
{
    /// <summary>
    /// The facts of the current document: title, number, dates and who made the changes.
    /// </summary>
    public class DocumentInfoControl : WinUserControlView, IDocumentInfoView
    {
        #region Designer fields
        private Label lblHeader;
        private ListView lstInfo;
        private ColumnHeader colName;
        private ColumnHeader colValue;
        #endregion

        #region Constructor
        public DocumentInfoControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The list is added before the header, so the Top-docked header takes its strip first and
        /// the Fill-docked list gets the rest. HeaderStyle None hides the column captions.
        /// </summary>
        private void InitializeComponent()
        {
            lblHeader = new Label();
            lstInfo = new ListView();
            colName = new ColumnHeader();
            colValue = new ColumnHeader();
            SuspendLayout();
            // 
            // lblHeader
            // 
            lblHeader.AutoEllipsis = true;
            lblHeader.Dock = DockStyle.Top;
            lblHeader.Font = new Font("Verdana", 8.25F, FontStyle.Bold);
            lblHeader.Name = "lblHeader";
            lblHeader.Size = new Size(165, 18);
            lblHeader.TabIndex = 0;
            // 
            // lstInfo
            // 
            lstInfo.Columns.AddRange(new ColumnHeader[] { colName, colValue });
            lstInfo.Dock = DockStyle.Fill;
            lstInfo.HeaderStyle = ColumnHeaderStyle.None;
            lstInfo.Name = "lstInfo";
            lstInfo.TabIndex = 1;
            lstInfo.View = View.Details;
            colName.Width = 90;
            colValue.Width = 150;
            // 
            // DocumentInfoControl
            // 
            Controls.Add(lstInfo);
            Controls.Add(lblHeader);
            Name = "DocumentInfoControl";
            Size = new Size(165, 147);
            ResumeLayout(false);
        }
        #endregion

        #region IDocumentInfoView Members
        public string Title
        {
            set
            {
                // Without a parent there is no caption to set, and the value is dropped.
                if (Parent != null)
                    Parent.Text = value;
            }
        }

        public IDocument CurrentDocument
        {
            set
            {
                // Rows are cleared first, so a null document leaves an empty list rather than the
                // previous document's facts.
                lstInfo.Items.Clear();
                if (value == null)
                    return;
                AddInfo("Number", value.ID.ToString());
                AddInfo("Title", value.DocumentTitle);
                // The "g" pattern gives the short date plus short time of the current culture.
                AddInfo("Added", value.DateAdded.ToString("g"));
                AddInfo("Added by", value.CreatedBy);
                AddInfo("Modified", value.DateModified.ToString("g"));
                AddInfo("Modified by", value.ModifiedBy);
                AddInfo("Version", value.Version.ToString());
                // A null file list is shown as zero files.
                AddInfo("Files", value.Files == null ? "0" : value.Files.Count.ToString());
            }
        }

        public string CurrentDocumentTitle
        {
            set { lblHeader.Text = value; }
        }
        #endregion

        #region Private methods
        private void AddInfo(string name, string value)
        {
            lstInfo.Items.Add(new ListViewItem(new string[] { name, value }));
        }
        #endregion
    }
}
