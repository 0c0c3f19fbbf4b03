/*
 * Declares a query service that works in two styles. In the event-driven style, callers set
 * QueryParameters, run ExecuteQuery, stop it with AbortQuery, and get reports through the
 * QueryStarted, QueryCompleted and InvalidQueryParamters events. In the direct style, each call
 * takes a connection string and returns an IQueryResult. The enums these calls use are declared
 * here too: QueryOperand, QueryLikeness and the ItemType flags.
 */
using System;
using Platform.Core.Proxies;
using Platform.Core.Data.DatabasePlugins;
using Platform.Core.Exceptions;

namespace Platform.Core.Objects
{
    public interface IQuery
    {
        event System.EventHandler QueryStarted;
        event System.EventHandler<QueryEventArgs> QueryCompleted;
        event System.EventHandler<QueryEventArgs> InvalidQueryParamters;
        QueryParameterCollection QueryParameters { get; set; }
        void ExecuteQuery();
        void AbortQuery();
        IQueryResult CustomDataQueryALL(string connectionString, string name, string value, QueryLikeness operand);
        IQueryResult CustomDataQueryDocuments(string connectionString, string name, string value, QueryLikeness operand);
        IQueryResult CustomDataQueryWFItems(string connectionString, string name, string value, QueryLikeness operand);
        /// <summary>
        /// Each custom-data-EX query comes in two overloads, one with an extra columnID argument
        /// and one without.
        /// </summary>
        IQueryResult CustomDataEXQueryALL(string connectionString, string value);
        IQueryResult CustomDataEXQueryALL(string connectionString, string value, int columnID);
        IQueryResult CustomDataEXQueryDocuments(string connectionString, string value);
        IQueryResult CustomDataEXQueryDocuments(string connectionString, string value, int columnID);
        IQueryResult CustomDataEXQueryWFItems(string connectionString, string value);
        IQueryResult CustomDataEXQueryWFItems(string connectionString, string value, int columnID);
        IQueryResult WFItemQueryByFilter(string connectionString, WFItemQueryFilter wfitemQueryFilter);
    }
    #region Plugin Enums

    /// <summary>
    /// Although marked as flags, the members are 10, 20 and 40 rather than single bits, so AND | OR
    /// evaluates to 30.
    /// </summary>
    [Flags]
    public enum QueryOperand
    {
        AND = 10,
        OR = 20,
        NOT = 40,
    }
    /// <summary>
    /// Not a flags enum. Its values are 10, 20 and 40, so default(QueryLikeness), which is 0, is
    /// unnamed.
    /// </summary>
    public enum QueryLikeness
    {
        LIKE = 10,
        NOT = 20,
        EQUAL = 40,

    }
    /// <summary>
    /// Each member from Document to CustomDataEX is its own bit, so they combine: Document | Note
    /// is 5, and Both is Document | WFItem, which is 3. Nothing, at 0, selects no kind.
    /// </summary>
    [Flags]
    public enum ItemType
    {
        Nothing = 0,
        Document = 1,
        WFItem = 2,
        Note = 4,
        History = 8,
        Task = 16,
        File = 32,
        Envelope = 64,
        Annotation = 128,
        CustomDataEX = 256,
        Both = Document | WFItem,
    }
    #endregion

}
