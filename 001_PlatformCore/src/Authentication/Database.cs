/*
 * Holds one database entry read from the catalog table. The constructor passes a query row to the
 * inherited SetObjectFields, and each property's DataColumn attribute names the row column it
 * belongs to. Two entries count as equal when their IDs match, and an entry prints as its
 * DatabaseName.
 */
using System;

using System.Data;
using Platform.Core.Objects;

namespace Platform.Core.Authentication
{
    [Serializable()]
    public class Database : PlatformCoreObject
    {
        /// <summary>
        /// id of the Database in the catalog table
        /// </summary>
        [DataColumn("ID")]
        public int ID { get; set; }
        /// <summary>
        /// Name of the database
        /// </summary>
        [DataColumn("DatabaseName")]
        public string DatabaseName { get; set; }
        /// <summary>
        /// Connection string of the database
        /// </summary>
        [DataColumn("DatabaseConnectionString")]
        public string DatabaseConnectionString { get; set; }
        /// <summary>
        /// Description of the database
        /// </summary>
        [DataColumn("Description")]
        public string Description { get; set; }

        /// <summary>
        /// Create a database object given a data row from a query
        /// </summary>
        /// <param name="row">The data row to fill the object's fields with</param>
        public Database (DataRow row)
        {
            // The properties are filled only here, so they hold the values of the row the object
            // was built from unless a caller sets them later.
            SetObjectFields(row);
        }

        public bool Equals(Database objDatabase)
        {
            // Only ID is compared: two entries with ID 7 but a different DatabaseName or
            // connection string are equal. A null argument throws NullReferenceException when its
            // ID is read.
            if (objDatabase.ID == this.ID)
                return true;
            else
                return false;
        }

        /// <summary>
        /// string representation of the object
        /// </summary>
        /// <returns>name of the database (DatabaseName)</returns>
        public override string ToString()
        {
            return this.DatabaseName;
        }
    }
}
