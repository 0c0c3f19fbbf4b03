/*
 * Builds a query form at runtime from a list of column descriptions, then turns what the user
 * types into query parameters for a listener to act on. Setting QueryColumnInfos lays out one
 * label and text box per queryable column, plus a second "to" box for any column whose type is not
 * string. Each box's Tag holds its column description, and the two boxes of a column are paired
 * only by name: ColumnName + "_FROM" and ColumnName + "_TO". The listener handles PerformQuery and
 * reads Queries, and calls QueryStarted and QueryCompleted around the run to switch the buttons
 * and the progress bar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Platform.Core.MVP.Core.Configuration.Views;
using Platform.Core.MVP.WinForms;
using Platform.Core.Objects;
using Platform.Core.Presenter;
using Platform.Core.Presenter.ViewInterfaces;
using Platform.WinFormsUIControls.Controls;

using MainTask=Platform.Core.Presenter.MainTask;

namespace Thorium.Controls
{
	[View(typeof (MainTask), "AdvancedQueryView")]
	public class AdvancedQueryControl : WinUserControlView, IAdvancedQueryView
	{
		public AdvancedQueryControl()
		{
			InitializeComponent();
			CreateEventHandlers();

			// Assigned after InitializeComponent because the gradient panel only exists from then
			// on; it hosts both the generated controls and the fixed buttons, so loops over it
			// filter by type.
			DynamicControlsParent = xpGradientPanel1;
		}

		private void CreateEventHandlers()
		{
			btnPerformQuery.Click += delegate { SetupAndRunQuery(); };
			// Raising ClearResults does not empty the boxes itself; QueryCleared does that. The
			// button hides itself again right after.
			btnClearQueryResults.Click += delegate
			                              	{
			                              		if (ClearResults != null)
			                              			ClearResults(this, EventArgs.Empty);
			                              		btnClearQueryResults.Visible = false;
			                              	};
			btnCancelQuery.Click += delegate
			                        	{
			                        		if (CancelQuery != null)
			                        			CancelQuery(this, EventArgs.Empty);
			                        	};
		}

		/// <summary>
		/// Enter in any query box runs the query. The Clear button's visibility is then recomputed
		/// on every key release, including after Enter.
		/// </summary>
		private void TextBoxes_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return
			    || (e.KeyCode == Keys.Return && PerformQuery != null))
			{
				SetupAndRunQuery();
			}

			//make sure this goes last
			btnClearQueryResults.Visible = !CheckAllTextBoxesAreEmpty();
		}

		/// <summary>
		/// Checks both the From and To boxes. Returns true when the panel holds no text boxes at
		/// all.
		/// </summary>
		private bool CheckAllTextBoxesAreEmpty()
		{
			//make sure range To and From are checked
			foreach (Control c in DynamicControlsParent.Controls)
			{
				if (c is TextBoxCore && !string.IsNullOrEmpty(c.Text))
					return false;
			}

			return true;
		}

		private readonly Control DynamicControlsParent;
		/// <summary>
		/// Null until the first query runs, then replaced by a fresh collection on each run.
		/// </summary>
		private QueryParameterCollection m_queries;
		private XPanderPanelList xPanderPanelList1;
		private XPanderPanel xPanderPanel1;
		private XPGradientPanel xpGradientPanel1;
		private GlassButton btnPerformQuery;
		private GlassButton btnCancelQuery;
		private GlassButton btnClearQueryResults;
		private ProgressBar progressBar1;
		private IContainer components = null;

		/// <summary>
		/// Works in two passes. The first pass measures the widest label so every text box column
		/// starts at the same X. The second pass places the rows. spaceForQueryButton tracks the
		/// right edge that the progress bar and buttons line up with.
		/// </summary>
		private void SetupControlUI(IEnumerable<CustomDataEXInfo> value)
		{
			SuspendLayout();
			Point textBoxLocationXY = new Point(4, 40);
			int maxControlLabelWidth = 0;
			int spaceForQueryButton = 0;

			Font captionTextFont = (new LabelCore()).Font;
			// Used only for measuring, and disposed as soon as the widths are known.
			Graphics graphicsObj = CreateGraphics();

			//find the control with the widest label width and make that the offset to position the text boxes
			foreach (ICustomDataEXInfo i in value)
			{
				SizeF labelWidth = graphicsObj.MeasureString(i.ColumnLabel, captionTextFont);
				if (labelWidth.Width > maxControlLabelWidth)
					maxControlLabelWidth = (int) labelWidth.Width;
			}
			graphicsObj.Dispose();
			// Adds a 15 px gap. For example, a widest label of 82.6 px is truncated to 82, so the
			// boxes start at X = 97.
			maxControlLabelWidth += 15;

			//for each control on the doc class control info, build a dynamic control based on the data
			//each should have a label - for any and every search param
			//each should have a text box for the query
			//depending on the value type, they will also need a 'to' text box - something that we would query against a range

			foreach (CustomDataEXInfo val in value)
			{
				if (val.IsQueryable)
				{
					//add label
					LabelCore controlLabel = new LabelCore();
					controlLabel.Text = val.ColumnLabel;
					controlLabel.BackColor = Color.Transparent;
					controlLabel.ForeColor = Color.White;
					controlLabel.AutoSize = true;

					//position it next to it
					controlLabel.Location = textBoxLocationXY;

					//add to screen
					DynamicControlsParent.Controls.Add(controlLabel);
					controlLabel.BringToFront();

					//add a text box next to it
					textBoxLocationXY.X = maxControlLabelWidth;
					TextBoxCore textControl = new TextBoxCore();
					textControl.Tag = val;
					// The "_FROM" suffix is what SetupAndRunQuery looks for, so even single-box
					// string columns use it.
					textControl.Name = val.ColumnName + "_FROM";
					textControl.Location = textBoxLocationXY;
					textControl.KeyUp += TextBoxes_KeyUp;

					//add to screen
					DynamicControlsParent.Controls.Add(textControl);
					spaceForQueryButton = Math.Max(spaceForQueryButton, textBoxLocationXY.X + textControl.Width);

					//check to see if we need another
					if (val.DataType != typeof(String))
					{
						textBoxLocationXY.X += textControl.Width + 4;

						LabelCore dashLabel = new LabelCore();
						dashLabel.Text = "-";
						dashLabel.AutoSize = true;
						dashLabel.ForeColor = Color.White;
						dashLabel.Location = textBoxLocationXY;

						//add to screen
						DynamicControlsParent.Controls.Add(dashLabel);

						textBoxLocationXY.X += dashLabel.Width + 4;

						TextBoxCore textControlTo = new TextBoxCore();
						textControlTo.Tag = val;
						textControlTo.Name = val.ColumnName + "_TO";
						textControlTo.Location = textBoxLocationXY;
						textControlTo.KeyUp += TextBoxes_KeyUp;

						//add to screen
						DynamicControlsParent.Controls.Add(textControlTo);
						spaceForQueryButton = textBoxLocationXY.X + textControlTo.Width;
					}

					// Next row: X returns to the label column, and Y advances by the box height
					// plus a 4 px gap.
					textBoxLocationXY.X = 4;
					textBoxLocationXY.Y += textControl.Height + 4;
				}
			}

			#region bottom buttons

			textBoxLocationXY.Y += 8;

			//progress
			textBoxLocationXY.X = maxControlLabelWidth;

			// The bar spans from the box column to the right edge. For example, 97 and 300 give a
			// width of 203.
			progressBar1.Width = spaceForQueryButton - maxControlLabelWidth;
			progressBar1.Location = textBoxLocationXY;
			progressBar1.Anchor = AnchorStyles.Top | AnchorStyles.Left;

			//query
			textBoxLocationXY.Y += 8 + (progressBar1.Height);
			// Right-aligns the Query button with that edge. For example, 300 - 86 puts it at X =
			// 214.
			spaceForQueryButton -= btnPerformQuery.Width;
			textBoxLocationXY.X = spaceForQueryButton;
			btnPerformQuery.Location = textBoxLocationXY;
			// Anchors are reset from the designer's Bottom|Right so the buttons stay at the
			// computed positions when the control is resized.
			btnPerformQuery.Anchor = AnchorStyles.Top | AnchorStyles.Left;

			//clear
			textBoxLocationXY.Y += btnPerformQuery.Height + 4;

			// Clear and Cancel are stacked beneath Query at the same width.
			btnClearQueryResults.Width = btnPerformQuery.Width;
			btnClearQueryResults.Location = textBoxLocationXY;
			btnClearQueryResults.Anchor = AnchorStyles.Top | AnchorStyles.Left;

			//cancel
			textBoxLocationXY.Y += btnClearQueryResults.Height + 4;

			btnCancelQuery.Width = btnPerformQuery.Width;
			btnCancelQuery.Location = textBoxLocationXY;
			btnCancelQuery.Anchor = AnchorStyles.Top | AnchorStyles.Left;

			#endregion

			ResumeLayout();
		}

		/// <summary>
		/// Only From boxes that hold text become parameters, so a To value alone is ignored. For
		/// example, Amount_FROM "10" and Amount_TO " 20 " give Value "10", IsRange true, ValueFrom
		/// "10" and ValueTo "20".
		/// </summary>
		private void SetupAndRunQuery()
		{
			m_queries = new QueryParameterCollection();

			foreach (Control c in DynamicControlsParent.Controls)
			{
				if (IsRangeFromControl(c))
				{
					TextBoxCore tbxQueryFrom = (TextBoxCore) c;
					CustomDataEXInfo t = (CustomDataEXInfo)(tbxQueryFrom.Tag);
					QueryParameter param = new QueryParameter(t.ID, tbxQueryFrom.Text.Trim());

					if (RangeToControlExists(tbxQueryFrom))
					{
						TextBoxCore tbxQueryTo = GetRangeToControl(tbxQueryFrom);
						if (!string.IsNullOrEmpty(tbxQueryTo.Text))
						{
							param.IsRange = true;
							param.ValueFrom = param.Value;
							param.ValueTo = tbxQueryTo.Text.Trim();
						}
					}

					m_queries.Add(param);
				}
			}

			if (PerformQuery != null)
				PerformQuery(this, EventArgs.Empty);
		}

		private static bool IsRangeFromControl(Control rangeFromCtrl)
		{
			// String columns also match, since their only box ends in "_FROM".
			return rangeFromCtrl is TextBoxCore 
				&& !string.IsNullOrEmpty(rangeFromCtrl.Text) 
				&& rangeFromCtrl.Name.EndsWith("_FROM");
		}

		private TextBoxCore GetRangeToControl(Control cnt)
		{
			// Searches the whole control tree and takes the first match. Call RangeToControlExists
			// first, because indexing an empty result throws.
			return ((TextBoxCore) Controls.Find(cnt.Name.Replace("_FROM", "_TO"), true)[0]);
		}

		private bool RangeToControlExists(Control cnt)
		{
			return Controls.Find(cnt.Name.Replace("_FROM", "_TO"), true).Length > 0;
		}

		/// <summary>
		/// Sets the panel caption and, if already attached, the direct parent's text.
		/// </summary>
		public string Title
		{
			set
			{
				xPanderPanel1.Text = value;
				if (Parent != null)
					Parent.Text = value;
			}
		}

		public string ParentControlText
		{
			set
			{
				if (Parent != null)
				{
					// Walks up the ancestors to the first DockContent and sets its tab text. If
					// there is none, nothing changes.
					for (Control c = Parent; c != null; c = c.Parent)
					{
						if (c is Platform.WinFormsUIControls.DockControls.DockContent)
						{
							((Platform.WinFormsUIControls.DockControls.DockContent) c).TabText = value;
							c.Text = value;
							break;
						}
					}
				}
			}
		}

		public string QueryButtonText
		{
			set { btnPerformQuery.Text = value; }
		}

		public string ClearQueryButtonText
		{
			set { btnClearQueryResults.Text = value; }
		}

		public string CancelQueryButtonText
		{
			set { btnCancelQuery.Text = value; }
		}

		/// <summary>
		/// Setting this value builds the controls; nothing stores the list.
		/// </summary>
		public System.Collections.Generic.List<Platform.Core.Objects.CustomDataEXInfo> QueryColumnInfos
		{
			set { SetupControlUI(value); }
		}

		public QueryParameterCollection Queries
		{
			get { return m_queries; }
		}

		public void QueryStarted()
		{
			// Re-enters through Invoke when called off the UI thread, so a worker thread may call
			// it. Needs a Parent for the cursor.
			if (InvokeRequired)
				Invoke(new MethodInvoker(QueryStarted));
			else
			{
				// We cannot disable this control when the query is run as its business parent
				// needs to look at its own controls to work out what to do when the user prepares to change active task.

				Parent.Cursor = Cursors.WaitCursor;
				btnPerformQuery.Enabled = false;
				btnClearQueryResults.Enabled = false;
				btnCancelQuery.Visible = true;

				progressBar1.Visible = true;
				progressBar1.Enabled = true;
			}
		}

		/// <summary>
		/// Mirror of QueryStarted: restores the cursor and buttons and hides the progress bar.
		/// </summary>
		public void QueryCompleted()
		{
			if (InvokeRequired)
				Invoke(new MethodInvoker(QueryCompleted));
			else
			{
				Parent.Cursor = Cursors.Default;
				btnPerformQuery.Enabled = true;
				btnClearQueryResults.Enabled = true;
				btnCancelQuery.Visible = false;

				progressBar1.Visible = false;
				progressBar1.Enabled = false;
			}
		}

		/// <summary>
		/// Empties every query box but leaves the Clear button's visibility alone.
		/// </summary>
		public void QueryCleared()
		{
			foreach (Control c in DynamicControlsParent.Controls)
			{
				if (c is TextBoxCore && !string.IsNullOrEmpty(c.Text))
					c.Text = string.Empty;
			}
		}

		#region IAdvancedQuery Members

		public event EventHandler PerformQuery;

		public event EventHandler ClearResults;

		public event EventHandler CancelQuery;

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets the initial layout. The positions and anchors of the buttons and progress bar are
		/// later overwritten by SetupControlUI. Cancel, Clear and the marquee progress bar start
		/// hidden.
		/// </summary>
		private void InitializeComponent()
		{
			xPanderPanelList1 = new XPanderPanelList();
			xPanderPanel1 = new XPanderPanel();
			xpGradientPanel1 = new XPGradientPanel();
			btnPerformQuery = new GlassButton();
			btnCancelQuery = new GlassButton();
			btnClearQueryResults = new GlassButton();
			progressBar1 = new ProgressBar();
			xPanderPanelList1.SuspendLayout();
			xPanderPanel1.SuspendLayout();
			xpGradientPanel1.SuspendLayout();
			SuspendLayout();
			// 
			// xPanderPanelList1
			// 
			xPanderPanelList1.CaptionStyle = CaptionStyle.Normal;
			xPanderPanelList1.ColorScheme = ColorScheme.Custom;
			xPanderPanelList1.Controls.Add(xPanderPanel1);
			xPanderPanelList1.Dock = DockStyle.Fill;
			xPanderPanelList1.GradientBackground = Color.Empty;
			xPanderPanelList1.Location = new Point(0, 0);
			xPanderPanelList1.Name = "xPanderPanelList1";
			xPanderPanelList1.Padding = new Padding(3);
			xPanderPanelList1.PanelStyle = PanelStyle.Office2007;
			xPanderPanelList1.ShowBorder = false;
			xPanderPanelList1.Size = new Size(627, 620);
			xPanderPanelList1.TabIndex = 15;
			xPanderPanelList1.Text = "xPanderPanelList1";
			// 
			// xPanderPanel1
			// 
			xPanderPanel1.BackColor = Color.Transparent;
			xPanderPanel1.BorderColor = Color.FromArgb(242, 242, 242);
			xPanderPanel1.CaptionFont = new Font("Segoe UI", 8f, FontStyle.Bold);
			xPanderPanel1.CaptionForeColor = Color.White;
			xPanderPanel1.CaptionHeight = 30;
			xPanderPanel1.CloseIconForeColor = SystemColors.ActiveCaptionText;
			xPanderPanel1.ColorCaptionGradientBegin = Color.Black;
			xPanderPanel1.ColorCaptionGradientEnd = SystemColors.ActiveCaptionText;
			xPanderPanel1.ColorCaptionGradientMiddle = Color.FromArgb(242, 242, 242);
			xPanderPanel1.ColorFlatCaptionGradientBegin = Color.FromArgb(248, 248, 248);
			xPanderPanel1.ColorFlatCaptionGradientEnd = Color.FromArgb(252, 252, 252);
			xPanderPanel1.ColorScheme = ColorScheme.Custom;
			xPanderPanel1.Controls.Add(xpGradientPanel1);
			xPanderPanel1.Expand = true;
			xPanderPanel1.ForeColor = SystemColors.ControlText;
			xPanderPanel1.Image = null;
			xPanderPanel1.InnerBorderColor = Color.White;
			xPanderPanel1.Name = "xPanderPanel1";
			xPanderPanel1.PanelStyle = PanelStyle.Office2007;
			xPanderPanel1.Size = new Size(621, 614);
			xPanderPanel1.TabIndex = 0;
			xPanderPanel1.Text = "xPanderPanel1";
			// 
			// xpGradientPanel1
			// 
			xpGradientPanel1.Controls.Add(progressBar1);
			xpGradientPanel1.Controls.Add(btnPerformQuery);
			xpGradientPanel1.Controls.Add(btnCancelQuery);
			xpGradientPanel1.Controls.Add(btnClearQueryResults);
			xpGradientPanel1.Dock = DockStyle.Fill;
			xpGradientPanel1.EndColor = Color.Blue;
			xpGradientPanel1.Gradient = LinearGradientMode.Vertical;
			xpGradientPanel1.Location = new Point(0, 30);
			xpGradientPanel1.Name = "xpGradientPanel1";
			xpGradientPanel1.Size = new Size(621, 584);
			xpGradientPanel1.StartColor = Color.Black;
			xpGradientPanel1.TabIndex = 14;
			// 
			// btnPerformQuery
			// 
			btnPerformQuery.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnPerformQuery.BackColor = Color.Lime;
			btnPerformQuery.Cursor = Cursors.Hand;
			btnPerformQuery.Font = new Font("Verdana", 9f, FontStyle.Bold);
			btnPerformQuery.GlowColor = Color.White;
			btnPerformQuery.InnerBorderColor = Color.Silver;
			btnPerformQuery.Location = new Point(532, 555);
			btnPerformQuery.Name = "btnPerformQuery";
			btnPerformQuery.OuterBorderColor = Color.Gainsboro;
			btnPerformQuery.ShineColor = Color.Lime;
			btnPerformQuery.Size = new Size(86, 26);
			btnPerformQuery.TabIndex = 11;
			btnPerformQuery.Text = "Query";
			// 
			// btnCancelQuery
			// 
			btnCancelQuery.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnCancelQuery.BackColor = Color.Red;
			btnCancelQuery.Cursor = Cursors.Hand;
			btnCancelQuery.Font = new Font("Verdana", 9f, FontStyle.Bold);
			btnCancelQuery.GlowColor = Color.White;
			btnCancelQuery.InnerBorderColor = Color.DimGray;
			btnCancelQuery.Location = new Point(451, 555);
			btnCancelQuery.Name = "btnCancelQuery";
			btnCancelQuery.OuterBorderColor = Color.GhostWhite;
			btnCancelQuery.ShineColor = Color.Red;
			btnCancelQuery.Size = new Size(75, 26);
			btnCancelQuery.TabIndex = 12;
			btnCancelQuery.Text = "Cancel";
			btnCancelQuery.Visible = false;
			// 
			// btnClearQueryResults
			// 
			btnClearQueryResults.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnClearQueryResults.BackColor = Color.Yellow;
			btnClearQueryResults.Cursor = Cursors.Hand;
			btnClearQueryResults.Font = new Font("Verdana", 9f, FontStyle.Bold);
			btnClearQueryResults.GlowColor = Color.White;
			btnClearQueryResults.InnerBorderColor = Color.DimGray;
			btnClearQueryResults.Location = new Point(370, 555);
			btnClearQueryResults.Name = "btnClearQueryResults";
			btnClearQueryResults.OuterBorderColor = Color.GhostWhite;
			btnClearQueryResults.ShineColor = Color.Yellow;
			btnClearQueryResults.Size = new Size(75, 26);
			btnClearQueryResults.TabIndex = 13;
			btnClearQueryResults.Text = "Clear";
			btnClearQueryResults.Visible = false;
			// 
			// progressBar1
			// 
			progressBar1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			progressBar1.Enabled = false;
			progressBar1.Location = new Point(331, 512);
			progressBar1.MarqueeAnimationSpeed = 20;
			progressBar1.Name = "progressBar1";
			progressBar1.Size = new Size(287, 23);
			progressBar1.Style = ProgressBarStyle.Marquee;
			progressBar1.TabIndex = 14;
			progressBar1.Visible = false;
			// 
			// AdvancedQueryControl
			// 
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.Transparent;
			Controls.Add(xPanderPanelList1);
			Font = new Font("Microsoft Sans Serif", 8.25f);
			Name = "AdvancedQueryControl";
			Size = new Size(627, 620);
			xPanderPanelList1.ResumeLayout(false);
			xPanderPanel1.ResumeLayout(false);
			xpGradientPanel1.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
