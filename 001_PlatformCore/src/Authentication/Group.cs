/*
 * Holds one user group read from the authentication database. The constructor passes a query row to
 * the inherited SetObjectFields; the group's databases, users and security keys are filled in by
 * ProtiumServer afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Platform.Core.Objects;

namespace Platform.Core.Authentication
{
    [Serializable()]
    public class Group : PlatformCoreObject
    {
        /// <summary>
        /// id of the group
        /// </summary>
        [DataColumn("ID")]
        public int ID { get; set; }
        /// <summary>
        /// Name of the group
        /// </summary>
        [DataColumn("GroupName")]
        public string GroupName { get; set; }
        /// <summary>
        /// Name of the group as shown to users
        /// </summary>
        [DataColumn("DisplayName")]
        public string DisplayName { get; set; }
        /// <summary>
        /// Description of the group
        /// </summary>
        [DataColumn("Description")]
        public string Description { get; set; }
        /// <summary>
        /// Databases the members of the group may use
        /// </summary>
        public List<Database> Databases { get; set; }
        /// <summary>
        /// Members of the group
        /// </summary>
        public List<User> Users { get; set; }
        /// <summary>
        /// Security keys the members of the group hold
        /// </summary>
        public List<SecurityKey> SecurityKeys { get; set; }

        /// <summary>
        /// Create a group object given a data row from a query
        /// </summary>
        /// <param name="row">The data row to fill the object's fields with</param>
        public Group(DataRow row)
        {
            SetObjectFields(row);
        }
    }
}
