/*
 * Marks a field or property with the column it maps to, a read-only flag and a stored-procedure
 * parameter name. AllowMultiple lets one member carry several of these attributes. The one- and
 * two-argument constructors set the parameter name equal to the column name, and only the
 * three-argument form sets it separately.
 */
using System;

namespace Platform.Core.Objects
{

	/// <summary>
	/// This attribute is used when you want to assign a DataColumn to a passed object. See the <see cref="PlatformCoreObject">PlatformCoreObject</see> objects that are provided as examples.
	/// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
	public class DataColumnAttribute : Attribute {
		#region CLASS_VARIABLES

		/// <summary>
		/// Whether the DataColumn is readonly
		/// </summary>
		public bool ReadOnly;

		/// <summary>
		/// The name of the DataColumn that will be written onto
		/// </summary>
		public string ColumnName = string.Empty;

		/// <summary>
		/// The name of the Stored Procedure Parameter (only used in Schema object)
		/// </summary>
		public string SprocParameter = string.Empty;

		#endregion CLASS_VARIABLES
		#region CONSTRUCTORS

		/// <summary>
		/// Initializes an instance of the DataColumnAttribute class
		/// </summary>
		/// <param name="dataBaseColumnName">The name of the DataColumn that will be written onto</param>
		public DataColumnAttribute(string dataBaseColumnName)
		{
			// Example: [DataColumn("NoteText")] gives ColumnName and SprocParameter both
			// "NoteText", with ReadOnly false.
			ColumnName = dataBaseColumnName;
			SprocParameter = dataBaseColumnName;
			ReadOnly = false;
		}

		/// <summary>
		/// Initializes an instance of the DataColumnAttribute class
		/// </summary>
		/// <param name="dataBaseColumnName">The name of the DataColumn that will be written onto</param>
		/// <param name="databaseColumnIsReadOnly">Whether the DataColumn is readonly</param>
		public DataColumnAttribute(string dataBaseColumnName, bool databaseColumnIsReadOnly)
		{
			ColumnName = dataBaseColumnName;
			SprocParameter = dataBaseColumnName;
			ReadOnly = databaseColumnIsReadOnly;
		}

		/// <summary>
		/// Initializes an instance of the DataColumnAttribute class
		/// </summary>
		/// <param name="dataBaseColumnName">The name of the DataColumn that will be written onto</param>
		/// <param name="databaseColumnIsReadOnly">Whether the DataColumn is readonly</param>
		/// <param name="sprocParameterName">The name of the Stored Procedure Parameter (only used in Schema object)</param>
		public DataColumnAttribute(string dataBaseColumnName, bool databaseColumnIsReadOnly, string sprocParameterName)
		{
			ColumnName = dataBaseColumnName;
			ReadOnly = databaseColumnIsReadOnly;
			// The parameter name does not depend on the column name here, and passing null leaves
			// it null instead of the empty-string default.
			SprocParameter = sprocParameterName;
		}

		#endregion CONSTRUCTORS
	}
}
