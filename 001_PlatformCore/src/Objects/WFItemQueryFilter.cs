/*
 * Holds the criteria a client sends with a request for a list of work items: which statuses to
 * include, a group ID and an item-type ID, an owner name and a date range. By default New,
 * CheckedOut and InProgress are included, while Completed, Exported and Deleted are not. Apart
 * from field storage, the only logic is in two setters. Choosing a preset range sets both dates
 * from today's date, and a DateRangeTo of exactly midnight is moved to 23:59:58 of that day so the
 * whole day falls inside the range.
 */
using System;

namespace Platform.Core.Objects
{
    /// <summary>
    /// The WFItemQueryFilter is used by all client calls to get
    /// a list of WorkFlow Items. The default created filter ensures
    /// that only WFitems in the state New, CheckedOut and Inprogress
    /// are included.
    /// WFitems in Completed and Deleted state are not returned.
    /// </summary>
    [Serializable]
    public class WFItemQueryFilter : IWFItemQueryFilter
    {
        #region public member variables and methods

        /// <summary>
        /// The numeric values are not day counts. The SelectedDateRange setter maps each member to
        /// its span, and Custom leaves the dates as they are.
        /// </summary>
        public enum DateRangeSelection
        {
            LastWeek=0,
            Last2Weeks=2,
            LastMonth=4,
            Last2Months=8,
            Custom=10
        }
        #endregion

        #region member variables and properties

        // This object is build by a filter builder to be able to query
        // the server in various different ways.

        // The filter is per default this filter.
        // This means that all WFitems in the seach result will have a WFstatus of
        // New, InPrpgress or CheckedOut.
        // WFitems with WFitemStatus Deleted or Completed are not included.

        private bool m_includeCompleted;
        public bool IncludeCompleted
        {
            get { return m_includeCompleted; }
            set { m_includeCompleted = value;}
        }

        private bool m_includeExported;
        public bool IncludeExported
        {
            get { return m_includeExported; }
            set { m_includeExported = value; }
        }

        private bool m_includeCheckedOut=true;
        public bool IncludeCheckedOut
        {
            get { return m_includeCheckedOut; }
            set { m_includeCheckedOut = value; }
        }

        private bool m_includeNew=true;
        public bool IncludeNew
        {
            get { return m_includeNew; }
            set { m_includeNew = value; }
        }

        private bool m_includeDeleted;
        public bool IncludeDeleted
        {
            get { return m_includeDeleted; }
            set { m_includeDeleted = value; }
        }

        private bool m_includeInProgress=true;
        public bool IncludeInProgress
        {
            get { return m_includeInProgress; }
            set { m_includeInProgress = value; }
        }

        /// <summary>
        /// Both IDs default to -1 rather than 0.
        /// </summary>
        private int m_intGroupID = -1;
        public int GroupID
        {
            get { return m_intGroupID; }
            set { m_intGroupID = value; }
        }

        private int m_ItemTypeID = -1;
        public int ItemTypeID
        {
            get { return m_ItemTypeID; }
            set { m_ItemTypeID = value; }
        }

        private string m_strItemOwner=String.Empty;
        public string ItemOwner
        {
            get { return m_strItemOwner; }
            set { m_strItemOwner = value; }
        }

        /// <summary>
        /// Custom is the default, and this field initializer does not run the setter, so a new
        /// filter keeps the wide default dates below.
        /// </summary>
        private DateRangeSelection m_SelectedDateRange=DateRangeSelection.Custom;
        public DateRangeSelection SelectedDateRange
        {
             get { return m_SelectedDateRange; }
             set
             {
                 m_SelectedDateRange = value;
                 // Each preset ends today and starts a fixed number of days earlier. DateRangeTo
                 // gets DateTime.Now.Date, which is midnight, so its setter moves it to 23:59:58.
                 // Example: LastWeek chosen at 10:00 on day D gives From = D minus 7 days at 00:00
                 // and To = D at 23:59:58, which covers eight calendar days.
                 switch (value)
                 {
                     case DateRangeSelection.LastWeek:
                         DateRangeTo = DateTime.Now.Date;
                         DateRangeFrom = (DateTime.Now.Date).Subtract(new TimeSpan(7,0,0,0));
                         break;

                     case DateRangeSelection.Last2Weeks:
                         DateRangeTo = DateTime.Now.Date;
                         DateRangeFrom = (DateTime.Now.Date).Subtract(new TimeSpan(14,0,0,0));
                         break;

                     case DateRangeSelection.LastMonth:
                         DateRangeTo = DateTime.Now.Date;
                         // LastMonth is always 31 days and Last2Months always 62, whatever the
                         // lengths of the calendar months.
                         DateRangeFrom = (DateTime.Now.Date).Subtract(new TimeSpan(31,0,0,0));
                         break;

                     case DateRangeSelection.Last2Months:
                         DateRangeTo = DateTime.Now.Date;
                         DateRangeFrom = (DateTime.Now.Date).Subtract(new TimeSpan(62,0,0,0));
                         break;
                     
                     case DateRangeSelection.Custom:
                         break;
                     // Reached only for a value cast from an int outside the named members, such
                     // as 1. It falls back to the 14-day span of Last2Weeks.
                     default:
                         DateRangeTo = DateTime.Now.Date;
                         DateRangeFrom = (DateTime.Now.Date).Subtract(new TimeSpan(14,0,0,0));
                         break;
                 }
             }
        }

        /// <summary>
        /// The default bounds are 1825 days before and 10 days after the moment the filter is
        /// created, and both keep that moment's time of day.
        /// </summary>
        private DateTime m_dateRangeFrom = DateTime.Now.Subtract(new TimeSpan(1825,0,0,0));
        public DateTime DateRangeFrom
        {
            get { return m_dateRangeFrom; }
            set { m_dateRangeFrom = value; }
        }

        /// <summary>
        /// This is initialized directly, so the setter's midnight adjustment does not apply to the
        /// default.
        /// </summary>
        private DateTime m_dateRangeTo=DateTime.Now.Add(new TimeSpan(10,0,0,0));
        public DateTime DateRangeTo
        {
            get { return m_dateRangeTo; }
            set 
            {
                // Example: midnight on day D is stored as D at 23:59:58, while D at 14:30 is
                // stored unchanged.
                m_dateRangeTo = value;
                // This code intends to make the range inclusive; otherwise DateRangeTo is really meant to represent the end of DateRangeTo.Date
                if (m_dateRangeTo.Hour == 0 && m_dateRangeTo.Minute == 0)
                    m_dateRangeTo = m_dateRangeTo.Add(new TimeSpan(23, 59, 58));
            }
        }
        #endregion
    }
}
