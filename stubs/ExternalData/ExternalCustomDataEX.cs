// Stands in for the deployer's external-data plugin (IGetExternalCustomDataEX), which ServerSide finds
// among the assemblies beside Platform.Core.dll. It reads custom-data values from the table
// ExternalCustomData of an external database on the SQL Server stand-in (ExternalData.sql): each row
// gives, for the column and value that the case viewer asks with (QueryColumn, QueryValue), one value
// of a platform custom-data column (ColumnID, Value). The connection string is the appSettings key
// ConnectionString of ExternalData.dll.config, read by the base class; environment variables in it
// (%SQLSTANDIN_PORT%) are expanded. A query that finds nothing leaves RetrievedExternalData null.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using Platform.Core.Objects;
using Platform.Core.Plugins;

namespace ExternalData
{
    [Plugin(PluginType.Server)]
    public class ExternalCustomDataEX : GetExternalCustomDataEX
    {
        public override event EventHandler<ExternalDataEventArgs> DataRetreived;
        public override event EventHandler<ExternalDataEventArgs> ErrorOccured;

        /// <summary>
        /// The values stored for the column and value asked with.
        /// </summary>
        public override void GetCustomData(string queryColumn, string queryValue)
        {
            QueryColumn = queryColumn;
            QueryValue = queryValue;
            SqlCommand command = new SqlCommand("SELECT ColumnID, Value FROM ExternalCustomData WHERE QueryColumn = @QueryColumn AND QueryValue = @QueryValue ORDER BY ColumnID");
            command.Parameters.AddWithValue("@QueryColumn", queryColumn);
            command.Parameters.AddWithValue("@QueryValue", queryValue);
            Read(command);
        }

        /// <summary>
        /// The values of a query whose first two columns are a column ID and a value.
        /// </summary>
        public override void GetCustomData(string sqlQueryString)
        {
            Read(new SqlCommand(sqlQueryString));
        }

        private void Read(SqlCommand command)
        {
            Stopwatch objWatch = Stopwatch.StartNew();
            List<CustomDataEX> lstValues = new List<CustomDataEX>();
            using (SqlConnection connection = new SqlConnection(Environment.ExpandEnvironmentVariables(ConnectionString)))
            {
                connection.Open();
                command.Connection = connection;
                using (SqlDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                        lstValues.Add(new CustomDataEX(Convert.ToInt32(reader[0]), Convert.ToString(reader[1])));
            }
            RetrievedExternalData = lstValues.Count > 0 ? lstValues : null;
            if (DataRetreived != null)
                DataRetreived(this, new ExternalDataEventArgs(lstValues, "ExternalData", objWatch.Elapsed));
        }
    }
}
