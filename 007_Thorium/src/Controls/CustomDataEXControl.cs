/*
 * Shows a list of custom data entries as a two-column name/value grid and turns user actions into
 * events that its subscribers handle. Data comes in through write-only setters. ValidCustomDataEXs
 * and the button texts are stored for later dialogs, QueriedCustomDataEXs is stored for
 * highlighting, and CurrentCustomDataEXs rebuilds every row, keeping each item in its row's Tag.
 * Selecting a cell, pressing Delete and double-clicking a label cell raise events carrying that
 * item. Add, or a double-click on a value cell, opens a modal AddEditCustomDataEXForm whose add
 * and change events are re-raised here. QueriedCustomDataEXs is only read while rows are built, so
 * set it before CurrentCustomDataEXs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Platform.Core.Objects;
using Platform.Core.Presenter.ViewInterfaces;
using Platform.WinFormsUIControls.Controls.ToolStrip;
using Platform.WinFormsUIControls.DockControls;
using DockContent = Platform.WinFormsUIControls.DockControls.DockContent;
using System.Windows.Forms.VisualStyles;
using System.Drawing;
using System.Collections;
using Platform.Core.Presenter;
using Platform.WinFormsUIControls.Controls;
using Platform.Core.MVP.Core.Configuration.Views;
using Platform.Core.MVP.WinForms;


namespace Thorium.Controls
{
    public class CustomDataEXControl : Platform.Core.MVP.WinForms.WinUserControlView, ICustomDataEXView, IButtonTexts
    {
        #region Private Memberes
        /// <summary>
        /// Handed as-is to every add/edit dialog as its list of valid entries; stays null until
        /// ValidCustomDataEXs is assigned.
        /// </summary>
        List<CustomDataEXInfo> m_lstValidCustomDataEXs;
        /// <summary>
        /// With exactly one entry, the matching row is shown dark green with white text; with
        /// several, every matching row is light green.
        /// </summary>
        List<CustomDataEXInfo> m_QueriedCustomDataEXs;
        string m_strButtonCancelText;
        string m_strDeleteCustomDataTitle, m_strDeleteNameValueQuestion;
        string m_strButtonOKText;
        /// <summary>
        /// Starts true, so the buttons and dialogs stay editable until ControlEnabled is set to
        /// false.
        /// </summary>
        bool m_blnControlEnabled = true;

        #endregion

        public CustomDataEXControl()
        {
              InitializeComponent();
              // Must follow InitializeComponent, because the grid and buttons only exist after it.
              CreateEventHandlers();
        }

        #region EventHandling
        private void CreateEventHandlers()
        {
            dgvCustomItems.DoubleClick += dgvCustomItems_DoubleClick;
            dgvCustomItems.SelectionChanged += dgvCustomItems_SelectionChanged;
            btnDelete.Click += btnDelete_Click;
            btnAdd.Click += btnAdd_Click;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // A null entry with edit mode off opens an empty dialog for a new entry.
            ShowAddEditCustmDataEXFormForm(null, false, false);
        }

        /// <summary>
        /// Builds the modal dialog, fills it from this control's stored texts and lists, re-raises
        /// its events as this control's own, then shows and disposes it. The title is read from
        /// Parent.Text, so the control needs a parent when this runs.
        /// </summary>
        public void ShowAddEditCustmDataEXFormForm(CustomDataEX currentCustomDataEx, bool editExistingCustomData, bool controlEnabled)
        {
            AddEditCustomDataEXForm _form = new AddEditCustomDataEXForm();
            _form.Title = this.Parent.Text;
            _form.ButtonOKText = m_strButtonOKText;
            _form.ButtonCancelText = m_strButtonCancelText;

            _form.ValidCustomDataEXs = m_lstValidCustomDataEXs;
            _form.CurrentCustomDataEX = currentCustomDataEx;
            _form.IsInEditMode = editExistingCustomData;

            // A non-queryable entry opens read-only; for a new entry (null) the dialog's own
            // default applies.
            if (currentCustomDataEx != null)
                _form.IsReadOnly = !currentCustomDataEx.IsQueryable;

            // The dialog is passed on as sender, so subscribers see the dialog rather than this
            // control as the source; with no subscriber the event is dropped.
            _form.CustomDataEXAdded += (sender, e) =>
                {
                    if (CustomDataEXAdded != null)
                        CustomDataEXAdded(sender, e);
                };

            _form.CustomDataEXChanged += (sender, e) =>
                {
                    if (CustomDataEXChanged != null)
                        CustomDataEXChanged(sender, e);
                };

            // Runs after the queryable check, so a disabled control forces read-only whatever the
            // entry allows.
            if(!ControlEnabled)
                _form.IsReadOnly = true;

            _form.StartPosition = FormStartPosition.CenterParent;
            // Blocks until the dialog closes; the forwarded events fire while it is open, and it
            // is disposed right after.
            _form.ShowDialog(this);
            _form.Dispose();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Carries no item; subscribers need the entry they last received through
            // CustomDataEXSelected.
            if (CustomDataEXDeleted != null)
                CustomDataEXDeleted(this, EventArgs.Empty);
        }

        void dgvCustomItems_DoubleClick(object sender, EventArgs e)
        {
            // The grid allows a single cell only (MultiSelect off, CellSelect mode), so the first
            // selected cell is the one clicked.
            if(dgvCustomItems.SelectedCells.Count <= 0)
                return;

            // Column 0 is the name column, column 1 the value column.
            bool blnIsColumnLabelCell = dgvCustomItems.SelectedCells[0].ColumnIndex == 0;

            // The Tag is set when rows are built; if it is not a CustomDataEX the cast gives null
            // and the double-click does nothing.
            CustomDataEX currentCustomDataEx = dgvCustomItems.Rows[dgvCustomItems.SelectedCells[0].RowIndex].Tag as CustomDataEX;

            // Three outcomes. A name cell of a queryable entry with a subscriber starts a
            // cross-reference query. Any value cell opens the edit dialog. A name cell in every
            // other case does nothing.
            if (currentCustomDataEx != null)
            {
                //Crossreference Queries are started by double-clicking on a name-column!!!!
                if (CrossReferenceQuery != null && blnIsColumnLabelCell == true && currentCustomDataEx.IsQueryable)
                {
                    CustomDataEXEventArgs _args = new CustomDataEXEventArgs(currentCustomDataEx);
                    CrossReferenceQuery(this, _args);
                }
                else if (!blnIsColumnLabelCell)
                {
                    ShowAddEditCustmDataEXFormForm(currentCustomDataEx, true, !ControlEnabled);
                }
            }
        }

        void dgvCustomItems_SelectionChanged(object sender, EventArgs e)
        {
            //Selected Item??
            if(dgvCustomItems.SelectedCells.Count > 0)
            {
                // The item may be null if the row's Tag is not a CustomDataEX; the event is still
                // raised.
                CustomDataEX currentCustomDataEx = dgvCustomItems.Rows[dgvCustomItems.SelectedCells[0].RowIndex].Tag as CustomDataEX;
                CustomDataEXEventArgs _args = new CustomDataEXEventArgs(currentCustomDataEx);
                if (CustomDataEXSelected != null)
                    CustomDataEXSelected(this, _args);
            }
        }
        #endregion

        #region Public Members

        /// <summary>
        /// Climbs the parent chain to the nearest DockContent and sets both its tab text and
        /// caption. Nothing changes when there is no parent or no DockContent above.
        /// </summary>
        public string ParentControlText
        {
            set
            {
                if (this.Parent != null)
                {
                    Control _ControlHelp = this.Parent;
                    while (_ControlHelp != null)
                    {
                        if (_ControlHelp is DockContent)
                        {
                            (_ControlHelp as DockContent).TabText = value;
                            _ControlHelp.Text = value;
                            break;
                        }
                        _ControlHelp = _ControlHelp.Parent ;
                    }
                }
            }
        }

        /// <summary>
        /// Changes only the immediate parent's text, with no search for a DockContent.
        /// </summary>
        public string Title
        {
            set
            {
                if (this.Parent != null)
                {
                    if (this.Parent != null)
                    {
                        this.Parent.Text = value;
                    }
                }
            }
        }

        #endregion

        #region ICustomDataOverviewView Members

        /// <summary>
        /// Only the Add and Delete buttons are toggled, so the grid can still be selected and can
        /// still start cross-reference queries. The flag also forces every dialog opened later to
        /// be read-only.
        /// </summary>
        public bool ControlEnabled
        {
            get
            {
                return m_blnControlEnabled;
            }
            set
            {
                btnAdd.Enabled = value;
                btnDelete.Enabled = value;
                m_blnControlEnabled = value;
            }
        }

        /// <summary>
        /// Each assignment discards all rows and rebuilds them from the new list.
        /// </summary>
        public List<CustomDataEX>  CurrentCustomDataEXs
        {
            set
            {
                SetCurrentCustomDataEX(value);
            }
        }  

        public List<CustomDataEXInfo> ValidCustomDataEXs
        {
            set
            {
                m_lstValidCustomDataEXs = value;
            }
        }    
    
        /// <summary>
        /// Takes effect only at the next CurrentCustomDataEXs assignment.
        /// </summary>
        public List<CustomDataEXInfo> QueriedCustomDataEXs
        {
            set
            {
                m_QueriedCustomDataEXs = value;
            }
        }

        private void SetCurrentCustomDataEX(IEnumerable<CustomDataEX> value)
        {
            //Clear out existing items
            dgvCustomItems.Rows.Clear();
            if(value == null)
                return;
            //Populate existing items
            dgvCustomItems.SuspendLayout();
            DataGridViewRow _row;
            foreach (ICustomDataEX _item in value)
            {
                // Hidden entries get no row, so grid row indexes need not match list positions.
                if (_item.IsVisible == false)
                    continue;

                _row = new DataGridViewRow();
                _row.CreateCells(dgvCustomItems);
                // Value order follows the column order, name first and then value.
                _row.SetValues(new object[] { _item.ColumnLabel, _item.Value });
                // The item is kept on the row so the selection and double-click handlers can map a
                // cell back to its entry.
                _row.Tag = _item;
                //
                //Row Contains IsQueryable flag, that informaion later reflects, 
                //whether this property can be used for "Crossreference" query
                //Use this to mark it
                if (_item.IsQueryable == false)
                {
                    // Light gray marks entries that cannot start a cross-reference query. The
                    // queried highlighting below is applied afterwards and replaces this color.
                    _row.Cells[0].Style.BackColor = System.Drawing.Color.LightGray;
                    _row.Cells[1].Style.BackColor = System.Drawing.Color.LightGray;
                }

                if (m_QueriedCustomDataEXs != null)
                {
                    // Example: queried IDs {7} make the row with ColumnID 7 dark green with white
                    // text. Queried IDs {3, 7} make both rows light green and keep their text
                    // color. An empty list highlights nothing.
                    if (m_QueriedCustomDataEXs.Count==1)
                    {
                        if (_item.ColumnID == m_QueriedCustomDataEXs[0].ID)
                        {
                            _row.Cells[0].Style.BackColor = System.Drawing.Color.DarkGreen;
                            _row.Cells[1].Style.BackColor = System.Drawing.Color.DarkGreen;
                            _row.Cells[0].Style.ForeColor = System.Drawing.Color.White;
                            _row.Cells[1].Style.ForeColor = System.Drawing.Color.White;
                        }
                    }
                    else if (m_QueriedCustomDataEXs.Count > 1)
                    {
                        foreach (ICustomDataEXInfo _customDataEXInfo in m_QueriedCustomDataEXs)
                        {
                            if (_item.ColumnID == _customDataEXInfo.ID)
                            {
                                _row.Cells[0].Style.BackColor = System.Drawing.Color.LightGreen;
                                _row.Cells[1].Style.BackColor = System.Drawing.Color.LightGreen;
                            }
                        }
                    }
                }

                dgvCustomItems.Rows.Add(_row);
                
            }
            //Just make sure no row is selected, let user put focus somewhere else and/or act according menu context
            if(dgvCustomItems.SelectedCells.Count > 0)
                dgvCustomItems.SelectedCells[0].Selected = false;
            dgvCustomItems.ResumeLayout();

        }

        #endregion

        #region ICustomDataEXView Members

        public string CurrentDocumentTitle
        {
            set
            {
                lblHeaderLabel.Text = value;
            }
        }

        public string DeleteCustomDataTitle
        {
            set
            {
                m_strDeleteCustomDataTitle = value;
            }
        }

        public string DeleteNameValueQuestion
        {
            set
            {
                m_strDeleteNameValueQuestion = value;
            }
        }

        #endregion

        #region IButtonTexts Members

        public string ButtonAddText
        {
            set { btnAdd.Text = value; }
        }

        public string ButtonDeleteText
        {
            set { btnDelete.Text = value; }
        }

        /// <summary>
        /// This control has no Apply or Save button, so these texts are discarded.
        /// </summary>
        public string ButtonApplyText
        {
            set {}
        }

        public string ButtonSaveText
        {
            set {}
        }

        public string ButtonOKText
        {
            set
            {
                // Read only when a dialog opens, so a change affects later dialogs only.
                m_strButtonOKText = value;
            }
        }

        public string ButtonCancelText
        {
            set
            {
                m_strButtonCancelText = value;
            }
        }

        #endregion

        #region ICustomDataEXView Members

        /// <summary>
        /// Changed and Added come only from an open add/edit dialog. Selected comes from grid
        /// selection, Deleted from the Delete button, and CrossReferenceQuery from a double-click
        /// on a name cell.
        /// </summary>
        public event EventHandler<CustomDataEXEventArgs> CustomDataEXChanged;

        public event EventHandler<CustomDataEXEventArgs> CustomDataEXAdded;
        public event EventHandler<CustomDataEXEventArgs> CustomDataEXSelected;
        public event EventHandler CustomDataEXDeleted;
        public event EventHandler<CustomDataEXEventArgs> CrossReferenceQuery;
        #endregion

        #region Component Designer generated code

        private System.Windows.Forms.ToolStripContainer toolStripContainerMain;
        private Platform.WinFormsUIControls.Controls.ToolStrip.VistaToolStrip toolStripTopStrip;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel lblHeaderLabel;
        /// <summary>
        /// Read-only grid with no row or column headers; users cannot add or delete rows in it
        /// directly.
        /// </summary>
        private Platform.WinFormsUIControls.Controls.DataGridViewEX dgvCustomItems;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLabel;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private System.Windows.Forms.ToolStripButton btnAdd;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A tool strip container fills the control. Its top strip holds Add, Delete, a separator
        /// and the header label, and the grid fills its content panel. The name column sizes to its
        /// contents and the value column takes the remaining width.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomDataEXControl));
            this.toolStripContainerMain = new System.Windows.Forms.ToolStripContainer();
            this.dgvCustomItems = new Platform.WinFormsUIControls.Controls.DataGridViewEX();
            this.colLabel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStripTopStrip = new Platform.WinFormsUIControls.Controls.ToolStrip.VistaToolStrip();
            this.btnAdd = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.lblHeaderLabel = new System.Windows.Forms.ToolStripLabel();
            this.toolStripContainerMain.ContentPanel.SuspendLayout();
            this.toolStripContainerMain.TopToolStripPanel.SuspendLayout();
            this.toolStripContainerMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCustomItems)).BeginInit();
            this.toolStripTopStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainerMain
            // 
            this.toolStripContainerMain.ContentPanel.Controls.Add(this.dgvCustomItems);
            this.toolStripContainerMain.ContentPanel.Size = new System.Drawing.Size(256, 167);
            this.toolStripContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainerMain.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainerMain.Name = "toolStripContainerMain";
            this.toolStripContainerMain.Size = new System.Drawing.Size(256, 198);
            this.toolStripContainerMain.TabIndex = 0;
            this.toolStripContainerMain.Text = "toolStripContainer1";
            this.toolStripContainerMain.TopToolStripPanel.Controls.Add(this.toolStripTopStrip);
            // 
            // dgvCustomItems
            // 
            this.dgvCustomItems.AllowUserToAddRows = false;
            this.dgvCustomItems.AllowUserToDeleteRows = false;
            this.dgvCustomItems.AllowUserToResizeRows = false;
            this.dgvCustomItems.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvCustomItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvCustomItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCustomItems.ColumnHeadersVisible = false;
            this.dgvCustomItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colLabel,
            this.colValue});
            this.dgvCustomItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCustomItems.Location = new System.Drawing.Point(0, 0);
            this.dgvCustomItems.MultiSelect = false;
            this.dgvCustomItems.Name = "dgvCustomItems";
            this.dgvCustomItems.ReadOnly = true;
            this.dgvCustomItems.RowHeadersVisible = false;
            this.dgvCustomItems.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvCustomItems.Size = new System.Drawing.Size(256, 167);
            this.dgvCustomItems.TabIndex = 0;
            // 
            // colLabel
            // 
            this.colLabel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colLabel.HeaderText = "Name";
            this.colLabel.Name = "colLabel";
            this.colLabel.Width = 5;
            // 
            // colValue
            // 
            this.colValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colValue.HeaderText = "Value";
            this.colValue.Name = "colValue";
            this.colValue.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // toolStripTopStrip
            // 
            this.toolStripTopStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripTopStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripTopStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStripTopStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAdd,
            this.btnDelete,
            this.toolStripSeparator1,
            this.lblHeaderLabel});
            this.toolStripTopStrip.Location = new System.Drawing.Point(3, 0);
            this.toolStripTopStrip.Name = "toolStripTopStrip";
            this.toolStripTopStrip.Size = new System.Drawing.Size(65, 31);
            this.toolStripTopStrip.Stretch = true;
            this.toolStripTopStrip.TabIndex = 0;
            // 
            // btnAdd
            // 
            this.btnAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
            this.btnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(28, 28);
            this.btnAdd.Text = "Add";
            // 
            // btnDelete
            // 
            this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(28, 28);
            this.btnDelete.Text = "Delete";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
            // 
            // lblHeaderLabel
            // 
            this.lblHeaderLabel.Font = new System.Drawing.Font("Verdana", 7F);
            this.lblHeaderLabel.Name = "lblHeaderLabel";
            this.lblHeaderLabel.Size = new System.Drawing.Size(0, 28);
            // 
            // CustomDataEXControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.toolStripContainerMain);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.MinimumSize = new System.Drawing.Size(165, 147);
            this.Name = "CustomDataEXControl";
            this.Size = new System.Drawing.Size(256, 198);
            this.toolStripContainerMain.ContentPanel.ResumeLayout(false);
            this.toolStripContainerMain.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainerMain.TopToolStripPanel.PerformLayout();
            this.toolStripContainerMain.ResumeLayout(false);
            this.toolStripContainerMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCustomItems)).EndInit();
            this.toolStripTopStrip.ResumeLayout(false);
            this.toolStripTopStrip.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
