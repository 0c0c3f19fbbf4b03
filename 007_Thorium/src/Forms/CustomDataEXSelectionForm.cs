using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Platform.Core.MVP.WinForms.Configuration;
using Platform.Core.Objects;
using Platform.Core.Presenter;
using Platform.Core.Presenter.ViewInterfaces;

namespace Thorium.Forms
{
    /// <summary>
    /// Asks in which column a searched value was meant, when it was found in several: one row per
    /// column with the value and the number of documents, and a first row that keeps them all.
    /// </summary>
    [WinFormsView(typeof(MainTask), "CustomDataEXSelectionView", ShowModal = true)]
    public class CustomDataEXSelectionForm : ColumnListSelectionForm, ICustomDataEXSelectionView
    {
        #region Private fields
        private readonly ListViewItem m_objAllColumnsItem = new ListViewItem(new string[] { string.Empty, string.Empty, string.Empty });
        #endregion

        #region Constructor
        public CustomDataEXSelectionForm()
        {
            colFirst.Width = 160;
            colSecond.Width = 180;
            colThird.Width = 80;
            Name = "CustomDataEXSelectionForm";
            lstRows.Items.Add(m_objAllColumnsItem);
            m_objAllColumnsItem.Selected = true;
        }
        #endregion

        protected override void OnRowSelected()
        {
            if (CustomDataEXColumnSelected != null)
                CustomDataEXColumnSelected(this, EventArgs.Empty);
        }

        #region ICustomDataEXSelectionView Members
        public string MessageText
        {
            set { lblMessage.Text = value; }
        }

        public string CustomDataEXNameColumnLabel
        {
            set { colFirst.Text = value; }
        }

        public string CustomDataEXValueColumnLabel
        {
            set { colSecond.Text = value; }
        }

        public string CustomDataEXItemsFoundColumnLable
        {
            set { colThird.Text = value; }
        }

        public string SelectAllNamesText
        {
            set { m_objAllColumnsItem.SubItems[0].Text = value; }
        }

        public string SelectAllValuesText
        {
            set { m_objAllColumnsItem.SubItems[1].Text = value; }
        }

        public string SelectAllFoundItemsText
        {
            set { m_objAllColumnsItem.SubItems[2].Text = value; }
        }

        /// <summary>
        /// The chosen row: 0 keeps all columns, n the n-th column; -1 when none is selected.
        /// </summary>
        public int SelectedColumnIndex
        {
            get { return lstRows.SelectedIndices.Count > 0 ? lstRows.SelectedIndices[0] : -1; }
        }

        /// <summary>
        /// The chosen column, or null when all are kept.
        /// </summary>
        public ICustomDataEXInfo SelectedEXColumn
        {
            get { return lstRows.SelectedItems.Count > 0 ? lstRows.SelectedItems[0].Tag as ICustomDataEXInfo : null; }
        }

        public List<CustomDataEXInfo> PossibleColumns
        {
            set
            {
                lstRows.Items.Clear();
                lstRows.Items.Add(m_objAllColumnsItem);
                if (value != null)
                    foreach (CustomDataEXInfo objColumn in value)
                        AddRow(objColumn, objColumn.ColumnLabel, objColumn.ValueString, objColumn.DocumentCount.ToString());
                m_objAllColumnsItem.Selected = true;
            }
        }

        public event EventHandler CustomDataEXColumnSelected;
        #endregion
    }
}
