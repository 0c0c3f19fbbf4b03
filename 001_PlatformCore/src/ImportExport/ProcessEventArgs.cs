using System;

namespace Platform.Core.ImportExport
{

	/// <summary>
	/// Event argument class used to track batch processing
	/// </summary>
    public class ProcessEventArgs : EventArgs
	{
		private int m_intTotalNumberOfItems;
		private int m_intCurrentItem;
		private String m_strCurrentTitle;

		private DateTime m_datStartProcessDateTime;
		private DateTime m_datFinishProcessDateTime;
		
		/// <summary>
		/// The total number of Objects that the process has to iterate through.
		/// </summary>
		public int TotalNumberOfItems
		{
			set{m_intTotalNumberOfItems = value;}
			get{return m_intTotalNumberOfItems;}
		}

		/// <summary>
		/// The number of the Object that is being processed
		/// </summary>
		public int CurrentItem
		{
			set{m_intCurrentItem = value;}
			get{return m_intCurrentItem;}
		}

		/// <summary>
		/// The name of the Object being processed
		/// </summary>
		public String CurrentTitle
		{
			set{m_strCurrentTitle = value;}
			get{return m_strCurrentTitle;}
		}

		/// <summary>
		/// The DateTime when the process started
		/// </summary>
		public DateTime StartProcessDateTime
		{
			set{m_datStartProcessDateTime = value;}
			get{return m_datStartProcessDateTime;}
		}
		
		/// <summary>
		/// The DateTime when the process ended
		/// </summary>
		public DateTime FinishProcessDateTime
		{
			set{m_datFinishProcessDateTime = value;}
			get{return m_datFinishProcessDateTime;}
		}

		
		/// <summary>
		/// Paramaterless constructor, implicitly allows for using initialization of object members
		/// </summary>
		public ProcessEventArgs(){}
	}
}
