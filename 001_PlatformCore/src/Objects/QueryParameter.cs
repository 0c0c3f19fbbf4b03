/*
 * One search term: a value, or a range from ValueFrom to ValueTo, in one custom-data column.
 * A ColumnID of -1 searches every column.
 */

namespace Platform.Core.Objects
{
    /// <summary>
    /// The constructor sets only the column and the single value, which may be null. IsRange starts
    /// false and both bounds start empty, so a range term is built by setting IsRange, ValueFrom
    /// and ValueTo afterwards. QueryParameterCollection.ParametersAreValid rejects a range whose
    /// ColumnID is not above zero, so a range cannot use the every-column value of -1.
    /// MakeValuesSQLSafe trims all three texts and turns null into empty.
    /// </summary>
    public class QueryParameter
    {
        #region member variables
        private int m_intColumnID;
        private string m_strValue;
        private bool m_blnIsRange;
        private string m_strValueFrom = string.Empty;
        private string m_strValueTo = string.Empty;
        #endregion

        #region Constructors
        public QueryParameter(int columnID, string value)
        {
            m_intColumnID = columnID;
            m_strValue = value;
        }
        #endregion

        #region Properties
        public int ColumnID
        {
            get { return m_intColumnID; }
            set { m_intColumnID = value; }
        }

        public string Value
        {
            get { return m_strValue; }
            set { m_strValue = value; }
        }

        public bool IsRange
        {
            get { return m_blnIsRange; }
            set { m_blnIsRange = value; }
        }

        public string ValueFrom
        {
            get { return m_strValueFrom; }
            set { m_strValueFrom = value; }
        }

        public string ValueTo
        {
            get { return m_strValueTo; }
            set { m_strValueTo = value; }
        }
        #endregion
    }
}
