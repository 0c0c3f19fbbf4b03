namespace Thorium.Panels
{
    public class WFItemInfoPanel2 : System.Windows.Forms.UserControl
    {
        public Thorium.Controls.CustomDataEXControl customDataEXControl1;
        
        public Thorium.Controls.DocumentNotesControl documentNotesControl1;
        
        public Thorium.Controls.DocumentHistoryControl documentHistoryControl1;
        
        public Thorium.Controls.DocumentInfoControl documentInfoControl1;
        
        public Thorium.Controls.WFItemNotesControl wfItemNotesControl1;
        
        public Thorium.Controls.WFItemHistoryControl wfItemHistoryControl1;
        
        public Thorium.Controls.FileInfoControl fileInfoControl1;
        
        internal Platform.WinFormsUIControls.Controls.XPanderPanel xpandPnlCUstomDataEX;
        
        internal Platform.WinFormsUIControls.Controls.XPanderPanel xpandPnlDocumentNotes;
        
        internal Platform.WinFormsUIControls.Controls.XPanderPanel xpandPnlDocumentHistory;
        
        internal Platform.WinFormsUIControls.Controls.XPanderPanel xpandPnlDocumentInfo;
        
        internal Platform.WinFormsUIControls.Controls.XPanderPanel xpandPnlFileInfo;
        
        internal Platform.WinFormsUIControls.Controls.XPanderPanel xpandPnlWFItemHistory;
        
        internal Platform.WinFormsUIControls.Controls.XPanderPanel xpandPnlWFItemNotes;
        
        internal Platform.WinFormsUIControls.Controls.XPanderPanelList xPanderPanelList1;
        
        private System.ComponentModel.IContainer components = null;
        
        #region Construtor
        public WFItemInfoPanel2()
        {
            //
            // Necesario para admitir el Diseñador de Windows Forms
            //
            InitializeComponent();
        }
        #endregion
        
        #region Limpieza de recursos
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        
        #region Código generado por el Diseñador de componentes
        //NOTA: el Diseñador de componentes necesita el siguiente método
        //Se puede modificar utilizando el Diseñador de Windows Forms.
        //No lo modifique con el editor de código.
        private void InitializeComponent()
        {
            this.xPanderPanelList1 = new Platform.WinFormsUIControls.Controls.XPanderPanelList();
            this.xpandPnlCUstomDataEX = new Platform.WinFormsUIControls.Controls.XPanderPanel();
            this.customDataEXControl1 = new Thorium.Controls.CustomDataEXControl();
            this.xpandPnlDocumentNotes = new Platform.WinFormsUIControls.Controls.XPanderPanel();
            this.documentNotesControl1 = new Thorium.Controls.DocumentNotesControl();
            this.xpandPnlDocumentHistory = new Platform.WinFormsUIControls.Controls.XPanderPanel();
            this.documentHistoryControl1 = new Thorium.Controls.DocumentHistoryControl();
            this.xpandPnlDocumentInfo = new Platform.WinFormsUIControls.Controls.XPanderPanel();
            this.documentInfoControl1 = new Thorium.Controls.DocumentInfoControl();
            this.xpandPnlFileInfo = new Platform.WinFormsUIControls.Controls.XPanderPanel();
            this.fileInfoControl1 = new Thorium.Controls.FileInfoControl();
            this.xpandPnlWFItemNotes = new Platform.WinFormsUIControls.Controls.XPanderPanel();
            this.wfItemNotesControl1 = new Thorium.Controls.WFItemNotesControl();
            this.xpandPnlWFItemHistory = new Platform.WinFormsUIControls.Controls.XPanderPanel();
            this.wfItemHistoryControl1 = new Thorium.Controls.WFItemHistoryControl();
            this.xPanderPanelList1.SuspendLayout();
            this.xpandPnlCUstomDataEX.SuspendLayout();
            this.xpandPnlDocumentNotes.SuspendLayout();
            this.xpandPnlDocumentHistory.SuspendLayout();
            this.xpandPnlDocumentInfo.SuspendLayout();
            this.xpandPnlFileInfo.SuspendLayout();
            this.xpandPnlWFItemNotes.SuspendLayout();
            this.xpandPnlWFItemHistory.SuspendLayout();
            this.SuspendLayout();
            // 
            // xPanderPanelList1
            // 
            this.xPanderPanelList1.BackColor = System.Drawing.Color.Transparent;
            this.xPanderPanelList1.CaptionStyle = Platform.WinFormsUIControls.Controls.CaptionStyle.Normal;
            this.xPanderPanelList1.ColorScheme = Platform.WinFormsUIControls.Controls.ColorScheme.CustomColor;
            this.xPanderPanelList1.Controls.Add(this.xpandPnlCUstomDataEX);
            this.xPanderPanelList1.Controls.Add(this.xpandPnlDocumentNotes);
            this.xPanderPanelList1.Controls.Add(this.xpandPnlDocumentHistory);
            this.xPanderPanelList1.Controls.Add(this.xpandPnlDocumentInfo);
            this.xPanderPanelList1.Controls.Add(this.xpandPnlFileInfo);
            this.xPanderPanelList1.Controls.Add(this.xpandPnlWFItemNotes);
            this.xPanderPanelList1.Controls.Add(this.xpandPnlWFItemHistory);
            this.xPanderPanelList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xPanderPanelList1.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.xPanderPanelList1.GradientBackground = System.Drawing.Color.Empty;
            this.xPanderPanelList1.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.xPanderPanelList1.Location = new System.Drawing.Point(0, 0);
            this.xPanderPanelList1.Name = "xPanderPanelList1";
            this.xPanderPanelList1.Padding = new System.Windows.Forms.Padding(3);
            this.xPanderPanelList1.PanelStyle = Platform.WinFormsUIControls.Controls.PanelStyle.VS2005;
            this.xPanderPanelList1.ShowBorder = false;
            this.xPanderPanelList1.ShowGradientBackground = true;
            this.xPanderPanelList1.Size = new System.Drawing.Size(397, 627);
            this.xPanderPanelList1.TabIndex = 1;
            this.xPanderPanelList1.Text = "xPanderPanelList1";
            // 
            // xpandPnlCUstomDataEX
            // 
            this.xpandPnlCUstomDataEX.BackColor = System.Drawing.Color.Transparent;
            this.xpandPnlCUstomDataEX.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xpandPnlCUstomDataEX.CaptionFont = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            this.xpandPnlCUstomDataEX.CaptionForeColor = System.Drawing.Color.White;
            this.xpandPnlCUstomDataEX.CloseIconForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.xpandPnlCUstomDataEX.ColorCaptionGradientBegin = System.Drawing.Color.Purple;
            this.xpandPnlCUstomDataEX.ColorCaptionGradientEnd = System.Drawing.Color.DarkMagenta;
            this.xpandPnlCUstomDataEX.ColorCaptionGradientMiddle = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xpandPnlCUstomDataEX.ColorFlatCaptionGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.xpandPnlCUstomDataEX.ColorFlatCaptionGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.xpandPnlCUstomDataEX.ColorScheme = Platform.WinFormsUIControls.Controls.ColorScheme.CustomColor;
            this.xpandPnlCUstomDataEX.Controls.Add(this.customDataEXControl1);
            this.xpandPnlCUstomDataEX.ForeColor = System.Drawing.SystemColors.ControlText;
            this.xpandPnlCUstomDataEX.Image = null;
            this.xpandPnlCUstomDataEX.InnerBorderColor = System.Drawing.Color.White;
            this.xpandPnlCUstomDataEX.Name = "xpandPnlCUstomDataEX";
            this.xpandPnlCUstomDataEX.PanelStyle = Platform.WinFormsUIControls.Controls.PanelStyle.VS2005;
            this.xpandPnlCUstomDataEX.Size = new System.Drawing.Size(391, 25);
            this.xpandPnlCUstomDataEX.TabIndex = 4;
            this.xpandPnlCUstomDataEX.Text = "xpandPnlCUstomDataEX";
            // 
            // customDataEXControl1
            // 
            this.customDataEXControl1.BackColor = System.Drawing.Color.Transparent;
            this.customDataEXControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.customDataEXControl1.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.customDataEXControl1.Location = new System.Drawing.Point(0, 25);
            this.customDataEXControl1.MinimumSize = new System.Drawing.Size(165, 147);
            this.customDataEXControl1.Name = "customDataEXControl1";
            this.customDataEXControl1.Size = new System.Drawing.Size(391, 147);
            this.customDataEXControl1.TabIndex = 0;
            // 
            // xpandPnlDocumentNotes
            // 
            this.xpandPnlDocumentNotes.BackColor = System.Drawing.Color.Transparent;
            this.xpandPnlDocumentNotes.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xpandPnlDocumentNotes.CaptionFont = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            this.xpandPnlDocumentNotes.CaptionForeColor = System.Drawing.Color.White;
            this.xpandPnlDocumentNotes.CloseIconForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.xpandPnlDocumentNotes.ColorCaptionGradientBegin = System.Drawing.Color.Purple;
            this.xpandPnlDocumentNotes.ColorCaptionGradientEnd = System.Drawing.Color.DarkMagenta;
            this.xpandPnlDocumentNotes.ColorCaptionGradientMiddle = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xpandPnlDocumentNotes.ColorFlatCaptionGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.xpandPnlDocumentNotes.ColorFlatCaptionGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.xpandPnlDocumentNotes.ColorScheme = Platform.WinFormsUIControls.Controls.ColorScheme.CustomColor;
            this.xpandPnlDocumentNotes.Controls.Add(this.documentNotesControl1);
            this.xpandPnlDocumentNotes.ForeColor = System.Drawing.SystemColors.ControlText;
            this.xpandPnlDocumentNotes.Image = null;
            this.xpandPnlDocumentNotes.InnerBorderColor = System.Drawing.Color.White;
            this.xpandPnlDocumentNotes.Name = "xpandPnlDocumentNotes";
            this.xpandPnlDocumentNotes.PanelStyle = Platform.WinFormsUIControls.Controls.PanelStyle.VS2005;
            this.xpandPnlDocumentNotes.Size = new System.Drawing.Size(391, 25);
            this.xpandPnlDocumentNotes.TabIndex = 0;
            this.xpandPnlDocumentNotes.Text = "xpandPnlDocumentNotes";
            // 
            // documentNotesControl1
            // 
            this.documentNotesControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.documentNotesControl1.Location = new System.Drawing.Point(0, 25);
            this.documentNotesControl1.Name = "documentNotesControl1";
            this.documentNotesControl1.Size = new System.Drawing.Size(391, 0);
            this.documentNotesControl1.TabIndex = 0;
            // 
            // xpandPnlDocumentHistory
            // 
            this.xpandPnlDocumentHistory.BackColor = System.Drawing.Color.Transparent;
            this.xpandPnlDocumentHistory.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xpandPnlDocumentHistory.CaptionFont = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            this.xpandPnlDocumentHistory.CaptionForeColor = System.Drawing.Color.White;
            this.xpandPnlDocumentHistory.CloseIconForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.xpandPnlDocumentHistory.ColorCaptionGradientBegin = System.Drawing.Color.Purple;
            this.xpandPnlDocumentHistory.ColorCaptionGradientEnd = System.Drawing.Color.DarkMagenta;
            this.xpandPnlDocumentHistory.ColorCaptionGradientMiddle = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xpandPnlDocumentHistory.ColorFlatCaptionGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.xpandPnlDocumentHistory.ColorFlatCaptionGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.xpandPnlDocumentHistory.ColorScheme = Platform.WinFormsUIControls.Controls.ColorScheme.CustomColor;
            this.xpandPnlDocumentHistory.Controls.Add(this.documentHistoryControl1);
            this.xpandPnlDocumentHistory.ForeColor = System.Drawing.SystemColors.ControlText;
            this.xpandPnlDocumentHistory.Image = null;
            this.xpandPnlDocumentHistory.InnerBorderColor = System.Drawing.Color.White;
            this.xpandPnlDocumentHistory.Name = "xpandPnlDocumentHistory";
            this.xpandPnlDocumentHistory.PanelStyle = Platform.WinFormsUIControls.Controls.PanelStyle.VS2005;
            this.xpandPnlDocumentHistory.Size = new System.Drawing.Size(391, 25);
            this.xpandPnlDocumentHistory.TabIndex = 1;
            this.xpandPnlDocumentHistory.Text = "xpandPnlDocumentHistory";
            // 
            // documentHistoryControl1
            // 
            this.documentHistoryControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.documentHistoryControl1.Location = new System.Drawing.Point(0, 25);
            this.documentHistoryControl1.Name = "documentHistoryControl1";
            this.documentHistoryControl1.Size = new System.Drawing.Size(391, 0);
            this.documentHistoryControl1.TabIndex = 0;
            // 
            // xpandPnlDocumentInfo
            // 
            this.xpandPnlDocumentInfo.BackColor = System.Drawing.Color.Transparent;
            this.xpandPnlDocumentInfo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xpandPnlDocumentInfo.CaptionFont = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            this.xpandPnlDocumentInfo.CaptionForeColor = System.Drawing.Color.White;
            this.xpandPnlDocumentInfo.CloseIconForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.xpandPnlDocumentInfo.ColorCaptionGradientBegin = System.Drawing.Color.Purple;
            this.xpandPnlDocumentInfo.ColorCaptionGradientEnd = System.Drawing.Color.DarkMagenta;
            this.xpandPnlDocumentInfo.ColorCaptionGradientMiddle = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xpandPnlDocumentInfo.ColorFlatCaptionGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.xpandPnlDocumentInfo.ColorFlatCaptionGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.xpandPnlDocumentInfo.ColorScheme = Platform.WinFormsUIControls.Controls.ColorScheme.CustomColor;
            this.xpandPnlDocumentInfo.Controls.Add(this.documentInfoControl1);
            this.xpandPnlDocumentInfo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.xpandPnlDocumentInfo.Image = null;
            this.xpandPnlDocumentInfo.InnerBorderColor = System.Drawing.Color.White;
            this.xpandPnlDocumentInfo.Name = "xpandPnlDocumentInfo";
            this.xpandPnlDocumentInfo.PanelStyle = Platform.WinFormsUIControls.Controls.PanelStyle.VS2005;
            this.xpandPnlDocumentInfo.Size = new System.Drawing.Size(391, 25);
            this.xpandPnlDocumentInfo.TabIndex = 2;
            this.xpandPnlDocumentInfo.Text = "xpandPnlDocumentInfo";
            this.xpandPnlDocumentInfo.Visible = false;
            // 
            // documentInfoControl1
            // 
            this.documentInfoControl1.BackColor = System.Drawing.Color.Transparent;
            this.documentInfoControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.documentInfoControl1.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.documentInfoControl1.Location = new System.Drawing.Point(0, 25);
            this.documentInfoControl1.MinimumSize = new System.Drawing.Size(165, 147);
            this.documentInfoControl1.Name = "documentInfoControl1";
            this.documentInfoControl1.Size = new System.Drawing.Size(391, 147);
            this.documentInfoControl1.TabIndex = 0;
            // 
            // xpandPnlFileInfo
            // 
            this.xpandPnlFileInfo.BackColor = System.Drawing.Color.Transparent;
            this.xpandPnlFileInfo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xpandPnlFileInfo.CaptionFont = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            this.xpandPnlFileInfo.CaptionForeColor = System.Drawing.Color.White;
            this.xpandPnlFileInfo.CloseIconForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.xpandPnlFileInfo.ColorCaptionGradientBegin = System.Drawing.Color.Purple;
            this.xpandPnlFileInfo.ColorCaptionGradientEnd = System.Drawing.Color.DarkMagenta;
            this.xpandPnlFileInfo.ColorCaptionGradientMiddle = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xpandPnlFileInfo.ColorFlatCaptionGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.xpandPnlFileInfo.ColorFlatCaptionGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.xpandPnlFileInfo.ColorScheme = Platform.WinFormsUIControls.Controls.ColorScheme.CustomColor;
            this.xpandPnlFileInfo.Controls.Add(this.fileInfoControl1);
            this.xpandPnlFileInfo.Expand = true;
            this.xpandPnlFileInfo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.xpandPnlFileInfo.Image = null;
            this.xpandPnlFileInfo.InnerBorderColor = System.Drawing.Color.White;
            this.xpandPnlFileInfo.Name = "xpandPnlFileInfo";
            this.xpandPnlFileInfo.PanelStyle = Platform.WinFormsUIControls.Controls.PanelStyle.VS2005;
            this.xpandPnlFileInfo.Size = new System.Drawing.Size(391, 471);
            this.xpandPnlFileInfo.TabIndex = 3;
            this.xpandPnlFileInfo.Text = "xpandPnlFileInfo";
            this.xpandPnlFileInfo.Visible = false;
            // 
            // fileInfoControl1
            // 
            this.fileInfoControl1.BackColor = System.Drawing.Color.Transparent;
            this.fileInfoControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileInfoControl1.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.fileInfoControl1.Location = new System.Drawing.Point(0, 25);
            this.fileInfoControl1.MinimumSize = new System.Drawing.Size(165, 147);
            this.fileInfoControl1.Name = "fileInfoControl1";
            this.fileInfoControl1.Size = new System.Drawing.Size(391, 446);
            this.fileInfoControl1.TabIndex = 0;
            // 
            // xpandPnlWFItemNotes
            // 
            this.xpandPnlWFItemNotes.BackColor = System.Drawing.Color.Transparent;
            this.xpandPnlWFItemNotes.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xpandPnlWFItemNotes.CaptionFont = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            this.xpandPnlWFItemNotes.CaptionForeColor = System.Drawing.Color.White;
            this.xpandPnlWFItemNotes.CloseIconForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.xpandPnlWFItemNotes.ColorCaptionGradientBegin = System.Drawing.Color.Blue;
            this.xpandPnlWFItemNotes.ColorCaptionGradientEnd = System.Drawing.Color.DarkBlue;
            this.xpandPnlWFItemNotes.ColorCaptionGradientMiddle = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xpandPnlWFItemNotes.ColorFlatCaptionGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.xpandPnlWFItemNotes.ColorFlatCaptionGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.xpandPnlWFItemNotes.ColorScheme = Platform.WinFormsUIControls.Controls.ColorScheme.CustomColor;
            this.xpandPnlWFItemNotes.Controls.Add(this.wfItemNotesControl1);
            this.xpandPnlWFItemNotes.ForeColor = System.Drawing.SystemColors.ControlText;
            this.xpandPnlWFItemNotes.Image = null;
            this.xpandPnlWFItemNotes.InnerBorderColor = System.Drawing.Color.White;
            this.xpandPnlWFItemNotes.Name = "xpandPnlWFItemNotes";
            this.xpandPnlWFItemNotes.PanelStyle = Platform.WinFormsUIControls.Controls.PanelStyle.VS2005;
            this.xpandPnlWFItemNotes.Size = new System.Drawing.Size(391, 25);
            this.xpandPnlWFItemNotes.TabIndex = 6;
            this.xpandPnlWFItemNotes.Text = "xpandPnlWFItemNotes";
            // 
            // wfItemNotesControl1
            // 
            this.wfItemNotesControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wfItemNotesControl1.Location = new System.Drawing.Point(0, 25);
            this.wfItemNotesControl1.Name = "wfItemNotesControl1";
            this.wfItemNotesControl1.Size = new System.Drawing.Size(391, 0);
            this.wfItemNotesControl1.TabIndex = 20;
            // 
            // xpandPnlWFItemHistory
            // 
            this.xpandPnlWFItemHistory.BackColor = System.Drawing.Color.Transparent;
            this.xpandPnlWFItemHistory.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xpandPnlWFItemHistory.CaptionFont = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            this.xpandPnlWFItemHistory.CaptionForeColor = System.Drawing.Color.White;
            this.xpandPnlWFItemHistory.CloseIconForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.xpandPnlWFItemHistory.ColorCaptionGradientBegin = System.Drawing.Color.Blue;
            this.xpandPnlWFItemHistory.ColorCaptionGradientEnd = System.Drawing.Color.DarkBlue;
            this.xpandPnlWFItemHistory.ColorCaptionGradientMiddle = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xpandPnlWFItemHistory.ColorFlatCaptionGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.xpandPnlWFItemHistory.ColorFlatCaptionGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.xpandPnlWFItemHistory.ColorScheme = Platform.WinFormsUIControls.Controls.ColorScheme.CustomColor;
            this.xpandPnlWFItemHistory.Controls.Add(this.wfItemHistoryControl1);
            this.xpandPnlWFItemHistory.ForeColor = System.Drawing.SystemColors.ControlText;
            this.xpandPnlWFItemHistory.Image = null;
            this.xpandPnlWFItemHistory.InnerBorderColor = System.Drawing.Color.White;
            this.xpandPnlWFItemHistory.Name = "xpandPnlWFItemHistory";
            this.xpandPnlWFItemHistory.PanelStyle = Platform.WinFormsUIControls.Controls.PanelStyle.VS2005;
            this.xpandPnlWFItemHistory.Size = new System.Drawing.Size(391, 25);
            this.xpandPnlWFItemHistory.TabIndex = 7;
            this.xpandPnlWFItemHistory.Text = "xpandPnlWFItemHistory";
            // 
            // wfItemHistoryControl1
            // 
            this.wfItemHistoryControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wfItemHistoryControl1.Location = new System.Drawing.Point(0, 25);
            this.wfItemHistoryControl1.Name = "wfItemHistoryControl1";
            this.wfItemHistoryControl1.Size = new System.Drawing.Size(391, 0);
            this.wfItemHistoryControl1.TabIndex = 21;
            // 
            // WFItemInfoPanel2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xPanderPanelList1);
            this.Name = "WFItemInfoPanel2";
            this.Size = new System.Drawing.Size(397, 627);
            this.xPanderPanelList1.ResumeLayout(false);
            this.xpandPnlCUstomDataEX.ResumeLayout(false);
            this.xpandPnlDocumentNotes.ResumeLayout(false);
            this.xpandPnlDocumentHistory.ResumeLayout(false);
            this.xpandPnlDocumentInfo.ResumeLayout(false);
            this.xpandPnlFileInfo.ResumeLayout(false);
            this.xpandPnlWFItemNotes.ResumeLayout(false);
            this.xpandPnlWFItemHistory.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
