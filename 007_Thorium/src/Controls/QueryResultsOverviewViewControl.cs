/*
 * Shows four result counts side by side as labels. Each write-only property puts its string into
 * one label unchanged, so the caller formats the numbers and wording. The View attribute ties this
 * control to MainTask under the name "QueryResultsOverviewView".
 */
using System.Windows.Forms;
using Platform.Core.MVP.WinForms;
using Platform.WinFormsUIControls.Controls;
using Platform.Core.Presenter.ViewInterfaces;
using Platform.Core.MVP.Core.Configuration.Views;
using Platform.Core.Presenter;


namespace Thorium.Controls
{
    [View(typeof(MainTask), "QueryResultsOverviewView")]
    public class QueryResultsOverviewViewControl : Platform.Core.MVP.WinForms.WinUserControlView,  IQueryResultsOverviewView
    {
        public QueryResultsOverviewViewControl()
        {
              InitializeComponent();
        }

        /// <summary>
        /// Replaces the placeholder text the designer puts in the label.
        /// </summary>
        public string TotalDocumentsFound
        {
            set
            {
                lblTotalDocuments.Text = value;
            }
        }

        public string TotalWFItemsFound
        {
            set
            {
                lblTotalWFItems.Text = value;
            }
        }

        public string HiddenDocumentsFound
        {
            set
            {
                lblHiddenDocuments.Text = value;
            }
        }

        public string HiddenWFItemsFound
        {
            set
            {
                lblHiddenWFItems.Text = value;
            }
        }

        #region Component Designer generated code

        private Platform.WinFormsUIControls.Controls.LabelCore lblTotalDocuments;
        private Platform.WinFormsUIControls.Controls.LabelCore lblHiddenDocuments;
        private Platform.WinFormsUIControls.Controls.LabelCore lblTotalWFItems;
        private Platform.WinFormsUIControls.Controls.LabelCore lblHiddenWFItems;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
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
        /// The auto-sized labels flow left to right inside a panel that fills the 350 by 20
        /// control; each label starts with placeholder text until its property is set.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblTotalDocuments = new Platform.WinFormsUIControls.Controls.LabelCore(this.components);
            this.lblHiddenDocuments = new Platform.WinFormsUIControls.Controls.LabelCore(this.components);
            this.lblTotalWFItems = new Platform.WinFormsUIControls.Controls.LabelCore(this.components);
            this.lblHiddenWFItems = new Platform.WinFormsUIControls.Controls.LabelCore(this.components);
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTotalDocuments
            // 
            this.lblTotalDocuments.AutoSize = true;
            this.lblTotalDocuments.BackColor = System.Drawing.Color.Transparent;
            this.lblTotalDocuments.Font = new System.Drawing.Font("Verdana", 9F);
            this.lblTotalDocuments.Location = new System.Drawing.Point(3, 0);
            this.lblTotalDocuments.Name = "lblTotalDocuments";
            this.lblTotalDocuments.Size = new System.Drawing.Size(75, 14);
            this.lblTotalDocuments.TabIndex = 0;
            this.lblTotalDocuments.Text = "labelCore1";
            // 
            // lblHiddenDocuments
            // 
            this.lblHiddenDocuments.AutoSize = true;
            this.lblHiddenDocuments.BackColor = System.Drawing.Color.Transparent;
            this.lblHiddenDocuments.Font = new System.Drawing.Font("Verdana", 9F);
            this.lblHiddenDocuments.Location = new System.Drawing.Point(84, 0);
            this.lblHiddenDocuments.Name = "lblHiddenDocuments";
            this.lblHiddenDocuments.Size = new System.Drawing.Size(75, 14);
            this.lblHiddenDocuments.TabIndex = 1;
            this.lblHiddenDocuments.Text = "labelCore2";
            // 
            // lblTotalWFItems
            // 
            this.lblTotalWFItems.AutoSize = true;
            this.lblTotalWFItems.BackColor = System.Drawing.Color.Transparent;
            this.lblTotalWFItems.Font = new System.Drawing.Font("Verdana", 9F);
            this.lblTotalWFItems.Location = new System.Drawing.Point(165, 0);
            this.lblTotalWFItems.Name = "lblTotalWFItems";
            this.lblTotalWFItems.Size = new System.Drawing.Size(75, 14);
            this.lblTotalWFItems.TabIndex = 2;
            this.lblTotalWFItems.Text = "labelCore3";
            // 
            // lblHiddenWFItems
            // 
            this.lblHiddenWFItems.AutoSize = true;
            this.lblHiddenWFItems.BackColor = System.Drawing.Color.Transparent;
            this.lblHiddenWFItems.Font = new System.Drawing.Font("Verdana", 9F);
            this.lblHiddenWFItems.Location = new System.Drawing.Point(246, 0);
            this.lblHiddenWFItems.Name = "lblHiddenWFItems";
            this.lblHiddenWFItems.Size = new System.Drawing.Size(75, 14);
            this.lblHiddenWFItems.TabIndex = 3;
            this.lblHiddenWFItems.Text = "labelCore4";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.lblTotalDocuments);
            this.flowLayoutPanel1.Controls.Add(this.lblHiddenDocuments);
            this.flowLayoutPanel1.Controls.Add(this.lblTotalWFItems);
            this.flowLayoutPanel1.Controls.Add(this.lblHiddenWFItems);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(350, 20);
            this.flowLayoutPanel1.TabIndex = 1;
            // 
            // QueryResultsOverviewViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "QueryResultsOverviewViewControl";
            this.Size = new System.Drawing.Size(350, 20);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
