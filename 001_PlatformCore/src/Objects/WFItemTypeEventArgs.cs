/*
 * Carries a WFItemType and its ID as event data, both captured once when the arguments are built.
 */
using System;

namespace Platform.Core.Objects 
{
	/// <summary>
	/// These are the arguements for WFItemType events.
	/// </summary>	
    public class WFItemTypeEventArgs : EventArgs
    {
        readonly int m_intWFItemTypeID;
        readonly WFItemType m_objWFItemType;
		/// <summary>
		/// Initializes a new instance of the <see cref="WFItemTypeEventArgs"/> class.
		/// </summary>
		/// <param name="wfitemType">Type of the wfitem.</param>
		public WFItemTypeEventArgs(WFItemType wfitemType)
		{
            m_objWFItemType = wfitemType;
            // The ID is copied at construction, so WFItemTypeID keeps that value even if the
            // object's ID changes later; a null wfitemType throws here.
            m_intWFItemTypeID = wfitemType.ID;
		}

		/// <summary>
		/// Gets the WF item type ID.
		/// </summary>
		/// <value>The WF item type ID.</value>
        public int WFItemTypeID
        {
            get { return m_intWFItemTypeID; }
        }
        
		/// <summary>
		/// Gets the type of the WF item.
		/// </summary>
		/// <value>The type of the WF item.</value>
        public WFItemType WFItemType
        {
            get { return m_objWFItemType; }
        }
    }
}
