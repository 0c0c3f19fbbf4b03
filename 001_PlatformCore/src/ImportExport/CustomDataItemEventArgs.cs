/*
 * Carries one custom field value, keyed by a numeric column ID, with an optional column name. The
 * value itself stays text, and only the column ID is converted to a number.
 */
using System;

namespace Platform.Core.ImportExport
{
    public class CustomDataItemEventArgs : EventArgs
    {
        #region Constructor
        /// <summary>
        /// The result of TryParse is ignored, and a failed parse sets number to 0. So "12" gives
        /// CustomDataEXID 12, while "abc" or null gives 0 and cannot be told apart from a real 0.
        /// ColumnName stays null with this constructor.
        /// </summary>
        public CustomDataItemEventArgs(string columnID, string value)
        {
            int number;
            int.TryParse(columnID, out number);
            CustomDataEXID = number;
            Value = value;
        }

        public CustomDataItemEventArgs(string columnID, string value, string columnName)
        {
            int number;
            int.TryParse(columnID, out number);
            CustomDataEXID = number;
            Value = value;
            ColumnName = columnName;
        }
        #endregion Constructor

        #region Variables
        private string columnName;
        private int customDataEXID;
        private string value;
        #endregion Variables

        #region Properties

        public string ColumnName
        {
            get { return columnName; }
            set { columnName = value; }
        }

        public int CustomDataEXID
        {
            get { return customDataEXID; }
            set { customDataEXID = value; }
        }

        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }
        #endregion Properties
    }
}
