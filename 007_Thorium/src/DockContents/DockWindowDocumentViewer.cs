/*
 * Puts a viewer control and a document-properties panel side by side in one document window, and
 * offers both to the MVP engine as an IDocumentView. The constructor builds the layout, takes the
 * view name from the View attribute, and forwards the viewer's page-print events to this window's
 * own events. The presenter therefore only has to subscribe here. Calls to view, print or preview
 * a document, and every label text, pass straight through to the viewer. The title sets both the
 * window caption and the dock tab.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Platform.Core.MVP.Core;
using Platform.Core.MVP.Core.Configuration.Views;
using Platform.Core.MVP.WinForms;
using Platform.Core.Presenter;
using Platform.Core.Presenter.ViewInterfaces;
using Platform.WinFormsUIControls.Controls;
using Platform.WinFormsUIControls.DockControls;
using Thorium.Panels;

namespace Thorium.DockContents
{
    /// <summary>
    /// The document viewer window: the viewer with the document's properties beside it.
    /// </summary>
    [View(typeof(MainTask), "DocumentView")]
    public class DockWindowDocumentViewer : DockContent, IDocumentView, IWinControlView<DockContent>
    {
        #region Designer fields
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Platform.WinFormsUIControls.Controls.ViewerControl.Viewer viewer1;
        private Thorium.Panels.DocViewerDocProperties docViewerDocProperties1;
        #endregion

        #region Private fields
        /// <summary>
        /// Backs UseInMVP; it starts true, so the view is used unless the designer turns it off.
        /// </summary>
        private bool m_blnUseInMVP = true;
        #endregion

        #region Constructor
        public DockWindowDocumentViewer()
        {
            InitializeComponent();
            // Each View attribute found, inherited ones included, overwrites ViewName, so the last
            // one returned wins; with none found, ViewName stays null.
            foreach (ViewAttribute objAttribute in GetType().GetCustomAttributes(typeof(ViewAttribute), true))
                ViewName = objAttribute.ViewName;
            // Both handlers test the event for null each time they fire, so subscribers added
            // after construction still receive the viewer's print events. Having no subscribers
            // does no harm.
            viewer1.PagePrinting += delegate(object sender, PagePrintEventArgs e)
            {
                if (PagePrinting != null)
                    PagePrinting(sender, e);
            };
            viewer1.PagePrinted += delegate(object sender, PagePrintEventArgs e)
            {
                if (PagePrinted != null)
                    PagePrinted(sender, e);
            };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// With FixedPanel set to Panel2, a resize keeps the properties panel at its width and only
        /// the viewer grows or shrinks; the splitter starts at 440 of the 754-pixel width.
        /// </summary>
        private void InitializeComponent()
        {
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            viewer1 = new Platform.WinFormsUIControls.Controls.ViewerControl.Viewer();
            docViewerDocProperties1 = new Thorium.Panels.DocViewerDocProperties();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            splitContainer1.Location = new System.Drawing.Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(viewer1);
            splitContainer1.Panel2.Controls.Add(docViewerDocProperties1);
            splitContainer1.Size = new System.Drawing.Size(754, 664);
            splitContainer1.SplitterDistance = 440;
            splitContainer1.TabIndex = 0;
            // 
            // viewer1
            // 
            viewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            viewer1.Location = new System.Drawing.Point(0, 0);
            viewer1.Name = "viewer1";
            viewer1.Size = new System.Drawing.Size(440, 664);
            viewer1.TabIndex = 0;
            // 
            // docViewerDocProperties1
            // 
            docViewerDocProperties1.BackColor = System.Drawing.Color.Transparent;
            docViewerDocProperties1.Dock = System.Windows.Forms.DockStyle.Fill;
            docViewerDocProperties1.Location = new System.Drawing.Point(0, 0);
            docViewerDocProperties1.Name = "docViewerDocProperties1";
            docViewerDocProperties1.Size = new System.Drawing.Size(310, 664);
            docViewerDocProperties1.TabIndex = 0;
            // 
            // DockWindowDocumentViewer
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(754, 664);
            Controls.Add(splitContainer1);
            Font = new System.Drawing.Font("Verdana", 8.25F);
            Name = "DockWindowDocumentViewer";
            ShowInTaskbar = false;
            TabText = "Document";
            Text = "Document";
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion

        #region IDocumentView Members
        /// <summary>
        /// The setter is write-only, and the same text becomes both the window caption and the dock
        /// tab text.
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
        /// This setter and the ParentControlText setter accept the value and drop it, so this view
        /// shows no notes flag and no parent text.
        /// </summary>
        public bool DocumentHasNotes
        {
            set { }
        }

        public string ParentControlText
        {
            set { }
        }

        /// <summary>
        /// Each label text goes unchanged to the viewer's property of the same name;
        /// PrintPageSetupText alone maps to a different name, the viewer's PageSetupText.
        /// </summary>
        public string PageOfPageText { set { viewer1.PageOfPageText = value; } }
        public string NextPageText { set { viewer1.NextPageText = value; } }
        public string PreviousPageText { set { viewer1.PreviousPageText = value; } }
        public string FirstPageText { set { viewer1.FirstPageText = value; } }
        public string LastPageText { set { viewer1.LastPageText = value; } }
        public string ZoomInText { set { viewer1.ZoomInText = value; } }
        public string ZoomOutText { set { viewer1.ZoomOutText = value; } }
        public string ZoomSpecialText { set { viewer1.ZoomSpecialText = value; } }
        public string FitPageText { set { viewer1.FitPageText = value; } }
        public string FitHeightText { set { viewer1.FitHeightText = value; } }
        public string FitWidthText { set { viewer1.FitWidthText = value; } }
        public string FitFullPageText { set { viewer1.FitFullPageText = value; } }
        public string RotateText { set { viewer1.RotateText = value; } }
        public string RotateLeftText { set { viewer1.RotateLeftText = value; } }
        public string RotateRightText { set { viewer1.RotateRightText = value; } }
        public string FlipPageText { set { viewer1.FlipPageText = value; } }
        public string MirrorPageText { set { viewer1.MirrorPageText = value; } }
        public string PrintText { set { viewer1.PrintText = value; } }
        public string PrintPageText { set { viewer1.PrintPageText = value; } }
        public string PrintDocumentText { set { viewer1.PrintDocumentText = value; } }
        public string PrintPreviewText { set { viewer1.PrintPreviewText = value; } }
        public string PrintPageSetupText { set { viewer1.PageSetupText = value; } }
        public string SaveDocumentText { set { viewer1.SaveDocumentText = value; } }

        /// <summary>
        /// Both overloads hand the document to the viewer: this one as a file path, the next as
        /// bytes together with a file name.
        /// </summary>
        public void ViewDocument(string documentFile)
        {
            viewer1.ViewDocument(documentFile);
        }

        public void ViewDocument(byte[] documentBytes, string fileName)
        {
            viewer1.ViewDocument(documentBytes, fileName);
        }

        /// <summary>
        /// The print, page-setup and preview commands all run in the viewer, which does the actual
        /// work.
        /// </summary>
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

        public event EventHandler<ImageChangedEventArgs> ImageLoaded;
        /// <summary>
        /// Both print events are raised from the constructor's handlers with the viewer as sender,
        /// not this window.
        /// </summary>
        public event EventHandler<PagePrintEventArgs> PagePrinting;
        public event EventHandler<PagePrintEventArgs> PagePrinted;
        #endregion

        #region IView Members
        /// <summary>
        /// Presenter, ViewName and ViewNumber are plain stored values; Presenter is null and
        /// ViewNumber is 0 until someone sets them.
        /// </summary>
        public virtual IPresenter Presenter { get; set; }

        public virtual string ViewName { get; set; }

        public virtual int ViewNumber { get; set; }

        /// <summary>
        /// These attributes list UseInMVP under the MVP category in the property grid.
        /// DefaultValue(true) matches the field's starting value, so the designer writes the
        /// property out only after it is changed.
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
        /// Returns the window itself, so anyone holding it as an IWinControlView gets a DockContent
        /// to dock or show.
        /// </summary>
        public DockContent ViewControl
        {
            get { return this; }
        }
        #endregion
    }
}
