/*
 * A task on a document or work-flow item. It lives only in memory: the server offers no task
 * operations, so the Assign methods cannot store it. Completing a task stamps the completion date
 * and raises TaskCompleted; a due date in the past on an open task raises TaskOverDue.
 */
using System;

namespace Platform.Core.Objects
{
    /// <summary>
    /// Both events are raised inside property setters, synchronously and only when a handler is
    /// attached, so a handler runs before the setter returns. The events' backing fields are marked
    /// NonSerialized, so handlers are not carried through serialization and must be attached again
    /// on a deserialized task. ID, the author names, Deleted and the creation, modification and
    /// completion dates have no setters, and CompletedDate changes only through Completed.
    /// </summary>
    [Serializable]
    public class Task : PlatformCoreObject, ITask
    {
        #region member variables
        private int m_intID;
        private string m_strName = string.Empty;
        private string m_strTaskUser = string.Empty;
        private string m_strCreatedBy = string.Empty;
        private string m_strModifiedBy = string.Empty;
        private string m_strDeletedBy = string.Empty;
        /// <summary>
        /// Stamped with local time when the task object is made, since Task has no constructor of
        /// its own.
        /// </summary>
        private DateTime m_datDateCreated = DateTime.Now;
        private DateTime m_datDateModified;
        /// <summary>
        /// Stays DateTime.MinValue until Completed first turns true, and setting Completed back to
        /// false leaves the date in place.
        /// </summary>
        private DateTime m_datCompletedDate;
        private DateTime m_datStartDate;
        private DateTime m_datDueDate;
        private bool m_blnCompleted;
        private bool m_blnDeleted;
        private int m_intPriority;
        private int m_intCategory;
        private int m_intStatus;
        private int m_intDefaultDaysBeforeDue;
        private string m_strNote = string.Empty;
        #endregion

        #region Events
        /// <summary>
        /// field: places NonSerialized on the event's backing delegate field, because the attribute
        /// cannot go on the event itself.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler TaskCompleted;
        [field: NonSerialized]
        public event EventHandler TaskOverDue;
        #endregion

        #region Properties
        public int ID
        {
            get { return m_intID; }
        }

        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        public string TaskUser
        {
            get { return m_strTaskUser; }
            set { m_strTaskUser = value; }
        }

        public string CreatedBy
        {
            get { return m_strCreatedBy; }
        }

        public string ModifiedBy
        {
            get { return m_strModifiedBy; }
        }

        public string DeletedBy
        {
            get { return m_strDeletedBy; }
        }

        public DateTime DateModified
        {
            get { return m_datDateModified; }
        }

        /// <summary>
        /// Setting it to true on an open task stamps CompletedDate and raises TaskCompleted.
        /// </summary>
        public bool Completed
        {
            get { return m_blnCompleted; }
            set
            {
                // Worked out before the field changes, since the old value is needed: false to
                // true stamps the date and raises the event once, while true to true, true to
                // false and false to false do neither.
                bool blnNewlyCompleted = value && !m_blnCompleted;
                m_blnCompleted = value;
                if (blnNewlyCompleted)
                {
                    m_datCompletedDate = DateTime.Now;
                    // Raised after the flag and the date are set, so a handler already reads the
                    // new CompletedDate.
                    if (TaskCompleted != null)
                        TaskCompleted(this, EventArgs.Empty);
                }
            }
        }

        public bool Deleted
        {
            get { return m_blnDeleted; }
        }

        public DateTime DateCreated
        {
            get { return m_datDateCreated; }
        }

        public DateTime CompletedDate
        {
            get { return m_datCompletedDate; }
        }

        public DateTime StartDate
        {
            get { return m_datStartDate; }
            set { m_datStartDate = value; }
        }

        /// <summary>
        /// A due date before now on an open task raises TaskOverDue.
        /// </summary>
        public DateTime DueDate
        {
            get { return m_datDueDate; }
            set
            {
                m_datDueDate = value;
                // Checked only when the date is set: a future date that passes later raises
                // nothing, and a completed task raises nothing. The date is stored either way, and
                // the comparison uses local DateTime.Now and ignores the value's DateTimeKind.
                if (!m_blnCompleted && value < DateTime.Now && TaskOverDue != null)
                    TaskOverDue(this, EventArgs.Empty);
            }
        }

        public int Priority
        {
            get { return m_intPriority; }
            set { m_intPriority = value; }
        }

        public int Category
        {
            get { return m_intCategory; }
            set { m_intCategory = value; }
        }

        public int Status
        {
            get { return m_intStatus; }
            set { m_intStatus = value; }
        }

        public int DefaultDaysBeforeDue
        {
            get { return m_intDefaultDaysBeforeDue; }
            set { m_intDefaultDaysBeforeDue = value; }
        }

        public string Note
        {
            get { return m_strNote; }
            set { m_strNote = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Throws whatever the ID, as does the work-flow item variant below; WFItem.AddTask keeps a
        /// task in an item's in-memory list without calling either.
        /// </summary>
        public void AssignToDocument(int DocumentID)
        {
            throw new NotSupportedException("The server offers no operation that stores a task.");
        }

        public void AssingToWFItem(int WFItemID)
        {
            throw new NotSupportedException("The server offers no operation that stores a task.");
        }
        #endregion
    }
}
