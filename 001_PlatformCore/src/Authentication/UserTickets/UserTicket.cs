/*
 * One logon ticket: a username paired with a guid, valid until its expiration date.
 */
using System;

namespace Platform.Core.Authentication.UserTickets
{
    /// <summary>
    /// A user's logon ticket.
    /// </summary>
    [Serializable]
    public class UserTicket
    {
        #region Fields
        readonly string m_strUsername;
        readonly Guid m_guidTicketGuid;
        DateTime m_datExpirationDate;
        #endregion Fields

        #region Constructors
        public UserTicket(string userName, Guid ticketGuid)
        {
            m_strUsername = userName;
            m_guidTicketGuid = ticketGuid;
        }
        #endregion Constructors

        #region Properties
        public string Username
        {
            get { return m_strUsername; }
        }

        public Guid TicketGuid
        {
            get { return m_guidTicketGuid; }
        }

        public DateTime ExpirationDate
        {
            get { return m_datExpirationDate; }
            set { m_datExpirationDate = value; }
        }

        /// <summary>
        /// True once the local time has passed the expiration date.
        /// </summary>
        public bool HasExpired
        {
            get { return DateTime.Now > m_datExpirationDate; }
        }
        #endregion Properties
    }
}
