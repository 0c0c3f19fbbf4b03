/*
 * Holds one security key read from the catalog table. The constructor passes a query row to the
 * inherited SetObjectFields, and each property's DataColumn attribute names the row column it
 * belongs to. Two keys count as equal when their IDs match, and a key prints as its KeyName.
 */
using System;

using System.Data;
using Platform.Core.Objects;

namespace Platform.Core.Authentication
{
    [Serializable()]
    public class SecurityKey : PlatformCoreObject
    {
        /// <summary>
        /// id of the Security Key in the catalog table
        /// </summary>
        [DataColumn("ID")]
        public int ID { get; set; }
        /// <summary>
        /// Name of the security port on machine (hardware security port)
        /// </summary>
        [DataColumn("KeyName")]
        public string KeyName { get; set; }
        /// <summary>
        /// Unique value of that key (no two keys share the same value)
        /// </summary>
        [DataColumn("KeyValue")]
        public string KeyValue { get; set; }
        /// <summary>
        /// Description of the key
        /// </summary>
        [DataColumn("Description")]
        public string Description { get; set; }

        /// <summary>
        /// Create a security key object given a data row from a query
        /// </summary>
        /// <param name="objRow">The data row to fill the object's fields with</param>
        public SecurityKey (DataRow objRow)
        {
            // The properties are filled only here, so they hold the values of the row the object
            // was built from unless a caller sets them later.
            SetObjectFields(objRow);
        }

        public bool Equals(SecurityKey objSecKey)
        {
            // Only ID is compared: two keys with ID 3 but a different KeyName or KeyValue are
            // equal. A null argument throws NullReferenceException when its ID is read.
            if (objSecKey.ID == this.ID)
                return true;
            else
                return false;
        }

        /// <summary>
        /// string representation of the object
        /// </summary>
        /// <returns>name of the key (KeyName)</returns>
        public override string ToString()
        {
            return this.KeyName;
        }
    }
}
