/*
 * Holds the name, version, serial number and activation ID of a piece of software. Each field is
 * tagged with a column name, so constructing it from a DataRow fills the fields of matching
 * non-DBNull columns through the inherited reflection mapping.
 */
using System;
using System.Data;

using Platform.Core.Objects;

namespace Platform.Core.SoftwareActivation
{
	[Serializable]
	public class Software : PlatformCoreObject, ISoftware
	{
		[DataColumn("SoftwareName")]
		private string m_strSoftwareName;

		[DataColumn("Version")]
		private string m_Version;

		[DataColumn("SerialNumber")]
		private string m_serialNumber;

		[DataColumn("ActivationID")]
		private string m_activationID;

		public Software()
		{
		}

		/// <summary>
		/// The parameterless base constructor runs first, and then the row is mapped.
		/// </summary>
		public Software( DataRow row )
		{
			SetObjectFields( row );
		}

		public string SoftwareName
		{
			get { return m_strSoftwareName; }
			set { m_strSoftwareName = value; }
		}

		public string Version
		{
			get { return m_Version; }
			set { m_Version = value; }
		}


		public string SerialNumber
		{
			get { return m_serialNumber; }
			set { m_serialNumber = value; }
		}

		public string ActivationID
		{
			get { return m_activationID; }
			set { m_activationID = value; }
		}

	}
}
