/*
 * Declares an external custom-data fetch, either by a raw SQL string or by a column–value pair,
 * with outcomes reported through the DataRetreived and ErrorOccured events. RetrievedExternalData
 * holds the fetched list.
 */
using System;
using System.Collections.Generic;

namespace Platform.Core.Objects
{
    public interface IGetExternalCustomDataEX
    {
        string ConnectionString { get; set; }
        string QueryColumn { get; set; }
        string QueryValue { get; set; }
        List<CustomDataEX> RetrievedExternalData { get; set; }
        void GetCustomData(string sqlQueryString);
        void GetCustomData(string queryColumn, string queryValue);
        event EventHandler<ExternalDataEventArgs> DataRetreived;
        event EventHandler<ExternalDataEventArgs> ErrorOccured;
    }
}
