/*
 * A dockable window that shows a document information panel filling its client area. It docks
 * right by default and takes a fifth of the side when auto-hidden.
 */
using System.Windows.Forms;
using Platform.WinFormsUIControls.DockControls;
using DockState = WeifenLuo.WinFormsUI.Docking.DockState;
using Thorium.Panels;

namespace Thorium.DockContents
{
    /// <summary>
    /// It has no close button or control box, and HideOnClose is set. Closing it therefore only
    /// hides it, so the same instance and panel can be shown again.
    /// </summary>
    public class DockWindowDocProps : DockContent
    {
        private DocViewerDocProperties documentInformationPanel1;

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Windows Forms designer support. Do not change the method contents inside the
        /// source code editor. The Forms designer might not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            documentInformationPanel1 = new DocViewerDocProperties();
            SuspendLayout();
            // 
            // documentInformationPanel1
            // 
            documentInformationPanel1.BackColor = System.Drawing.Color.Transparent;
            documentInformationPanel1.Dock = DockStyle.Fill;
            documentInformationPanel1.Location = new System.Drawing.Point(0, 0);
            documentInformationPanel1.Name = "documentInformationPanel1";
            documentInformationPanel1.Size = new System.Drawing.Size(307, 573);
            documentInformationPanel1.TabIndex = 0;
            // 
            // DockWindowDocProps
            // 
            AutoHidePortion = 0.2D;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(307, 573);
            CloseButton = false;
            ControlBox = false;
            Controls.Add(documentInformationPanel1);
            HideOnClose = true;
            Name = "DockWindowDocProps";
            ShowHint = DockState.DockRight;
            TabText = "DockWindowDocProps";
            Text = "Document Properties";
            ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components = null;

        public DockWindowDocProps()
        {
            InitializeComponent();
        }
    }
}
