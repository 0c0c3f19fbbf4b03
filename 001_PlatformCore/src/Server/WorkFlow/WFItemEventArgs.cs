/*
 * Carries data about a work item's state change to a Windows Workflow Foundation instance through
 * external data exchange. The instance ID handed to the base class chooses which running workflow
 * receives the event. Besides the item's ID, status, time and user, it carries a connection string
 * that the workflow can use to reach the data store.
 */
#region using directives

using System;
using System.Workflow.Activities;

#endregion

namespace Platform.Core.Server.WorkFlow
{
	/// <summary>
	/// Required because external data exchange events are serialized when they are delivered to a
	/// workflow instance.
	/// </summary>
	[Serializable]
	public class WFItemEventArgs : ExternalDataEventArgs
	{
		#region constructors
		
		/// <summary>
		/// Only the instance ID is set. The item ID stays 0, the strings stay null and the status
		/// stays Unknown through the field initializer.
		/// </summary>
		public WFItemEventArgs(Guid InstanceID)
			: base(InstanceID)
		{ }

		/// <summary>
		/// Same as the fuller constructor but with the status explicitly Unknown.
		/// </summary>
		public WFItemEventArgs(string connectionString, Guid instanceID, int wfitemID, DateTime eventDateTime, string userName)
			: base(instanceID)
		{
			m_intWFItemID = wfitemID;
			m_datEventDateTime = eventDateTime;
			m_strUserName = userName;
			m_strConnectionString = connectionString;
			m_statWFItemStatus = Core.Objects.WFItemStatus.Unknown;
		}

		public WFItemEventArgs(string connectionString, Guid instanceID, int wfitemID, Core.Objects.WFItemStatus itemStatus, DateTime eventDateTime, string userName)
			: base(instanceID)
		{
			m_intWFItemID = wfitemID;
			m_datEventDateTime = eventDateTime;
			m_strUserName = userName;
			m_statWFItemStatus = itemStatus;
			m_strConnectionString = connectionString;
		}

		#endregion

		#region private variables

		private int m_intWFItemID;
		private string m_strConnectionString;
		private string m_strUserName;
		private DateTime m_datEventDateTime;
		private Core.Objects.WFItemStatus m_statWFItemStatus = Platform.Core.Objects.WFItemStatus.Unknown;

		#endregion

		#region Property accessors

		public int WFItemID
		{
			get { return m_intWFItemID; }
			set { m_intWFItemID = value; }
		}

		public string ConnectionString
		{
			get { return m_strConnectionString; }
			set { m_strConnectionString = value; }
		}

		public DateTime EventDateTime
		{
			get { return m_datEventDateTime; }
			set { m_datEventDateTime = value; }
		}

		public string UserName
		{
			get { return m_strUserName; }
			set { m_strUserName = value; }
		}

		public Core.Objects.WFItemStatus ItemStatus
		{
			set { m_statWFItemStatus = value; }
			get { return m_statWFItemStatus; }
		}

		public int WFItemStatusInt
		{
			// Read-only numeric value of the status enum.
			get { return (int)m_statWFItemStatus; }
		}

		#endregion
	}
}
