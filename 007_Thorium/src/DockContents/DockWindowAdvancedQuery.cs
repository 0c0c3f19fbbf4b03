/*
 * A dockable window that hosts one advanced query control filling its whole client area. Beyond
 * designer setup and disposing its component container, it has no logic of its own.
 */
using Platform.WinFormsUIControls.DockControls;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Thorium.DockContents
{
	public class DockWindowAdvancedQuery : DockContent
	{
		#region Windows Form Designer generated code

		private Thorium.Controls.AdvancedQueryControl advancedQueryControl1;
		private IContainer components = null;

		public DockWindowAdvancedQuery()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.advancedQueryControl1 = new Thorium.Controls.AdvancedQueryControl();
			this.SuspendLayout();
			// 
			// advancedQueryControl1
			// 
			this.advancedQueryControl1.BackColor = System.Drawing.Color.Transparent;
			this.advancedQueryControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.advancedQueryControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.advancedQueryControl1.Location = new System.Drawing.Point(0, 0);
			this.advancedQueryControl1.Name = "advancedQueryControl1";
			this.advancedQueryControl1.Size = new System.Drawing.Size(474, 462);
			this.advancedQueryControl1.TabIndex = 0;
			// 
			// DockWindowAdvancedQuery
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(474, 462);
			this.Controls.Add(this.advancedQueryControl1);
			this.Name = "DockWindowAdvancedQuery";
			this.TabText = "DockWinowAdvancedQuery";
			this.Text = "DockWinowAdvancedQuery";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
