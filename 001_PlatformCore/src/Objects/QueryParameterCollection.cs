/*
 * The search terms of one query, which kinds of items to search, and how the results of several
 * terms are combined (AND keeps the items every term found, OR adds them up).
 */
using System.Collections.Generic;

namespace Platform.Core.Objects
{
    public class QueryParameterCollection : List<QueryParameter>, IQueryParameterCollection
    {
        #region member variables
        private ItemType m_enmItemsToQuery = ItemType.Document | ItemType.WFItem;
        private QueryOperand m_enmOperandBetweenParameters = QueryOperand.AND;
        #endregion

        #region Constructors
        public QueryParameterCollection()
        {
        }

        public QueryParameterCollection(QueryParameter parameter)
        {
            Add(parameter);
        }
        #endregion

        #region Properties
        public ItemType ItemsToQuery
        {
            get { return m_enmItemsToQuery; }
            set { m_enmItemsToQuery = value; }
        }

        public QueryOperand OperandBetweenParameters
        {
            get { return m_enmOperandBetweenParameters; }
            set { m_enmOperandBetweenParameters = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The values reach the server as parameters, so they only lose surrounding blanks and
        /// a null becomes empty.
        /// </summary>
        public void MakeValuesSQLSafe()
        {
            foreach (QueryParameter objParameter in this)
            {
                objParameter.Value = (objParameter.Value ?? string.Empty).Trim();
                objParameter.ValueFrom = (objParameter.ValueFrom ?? string.Empty).Trim();
                objParameter.ValueTo = (objParameter.ValueTo ?? string.Empty).Trim();
            }
        }

        /// <summary>
        /// Every term needs a value; a range needs a column and both bounds.
        /// </summary>
        public bool ParametersAreValid()
        {
            foreach (QueryParameter objParameter in this)
            {
                if (objParameter == null)
                    return false;
                if (objParameter.IsRange)
                {
                    if (objParameter.ColumnID <= 0 || string.IsNullOrEmpty(objParameter.ValueFrom) || string.IsNullOrEmpty(objParameter.ValueTo))
                        return false;
                }
                else if (string.IsNullOrEmpty(objParameter.Value))
                    return false;
            }
            return true;
        }
        #endregion
    }
}
