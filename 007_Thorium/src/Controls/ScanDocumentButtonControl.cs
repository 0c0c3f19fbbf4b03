/*
 * Holds one GlassButton whose click raises ScanDocument. Callers set the button text through
 * ButtonScanText and the caption of the docking window through Title. The View attribute ties the
 * class to MainTask under the name ScanDocumentButtonView.
 */
using System;
using System.Windows.Forms;
using Platform.Core.MVP.Core.Configuration.Views;
using Platform.Core.MVP.WinForms;
using Platform.Core.Presenter;
using Platform.Core.Presenter.ViewInterfaces;
using Platform.WinFormsUIControls.Controls;
using DockContent = Platform.WinFormsUIControls.DockControls.DockContent;

namespace Thorium.Controls
{
    /// <summary>
    /// The scan button of the scan window; a click opens the scan dialog through its presenter.
    /// </summary>
    [View(typeof(MainTask), "ScanDocumentButtonView")]
    public class ScanDocumentButtonControl : WinUserControlView, IScanDocumentButtonView
    {
        #region Designer fields
        private GlassButton btnScan;
        #endregion

        #region Constructor
        public ScanDocumentButtonControl()
        {
            InitializeComponent();
            btnScan.Click += delegate
            {
                if (ScanDocument != null)
                    ScanDocument(this, EventArgs.Empty);
            };
        }

        /// <summary>
        /// The button is anchored left and right, so it stretches with the width of the control.
        /// </summary>
        private void InitializeComponent()
        {
            btnScan = new GlassButton();
            SuspendLayout();
            // 
            // btnScan
            // 
            btnScan.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            btnScan.BackColor = System.Drawing.Color.SteelBlue;
            btnScan.Location = new System.Drawing.Point(12, 15);
            btnScan.Name = "btnScan";
            btnScan.Size = new System.Drawing.Size(291, 30);
            btnScan.TabIndex = 0;
            btnScan.Text = "Scan Document";
            // 
            // ScanDocumentButtonControl
            // 
            Controls.Add(btnScan);
            Name = "ScanDocumentButtonControl";
            Size = new System.Drawing.Size(315, 60);
            ResumeLayout(false);
        }
        #endregion

        #region IScanDocumentButtonView Members
        public string Title
        {
            set
            {
                // Only a DockContent parent gets the caption, as both window text and tab text.
                // With any other parent the value is unused.
                DockContent objParent = Parent as DockContent;
                if (objParent != null)
                {
                    objParent.Text = value;
                    objParent.TabText = value;
                }
            }
        }

        public string ButtonScanText
        {
            set { btnScan.Text = value; }
        }

        public event EventHandler ScanDocument;
        #endregion
    }
}
