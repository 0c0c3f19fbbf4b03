/*
 * Wraps a user ticket for event handlers, and the private setter means the constructor fixes the
 * ticket for the object's lifetime.
 */
using System;

namespace Platform.Core.Authentication.UserTickets {
    [Serializable()]
    public class UserTicketEventArgs : EventArgs {
        #region Fields (1) 

        private UserTicket m_ticket;

        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
        /// A null ticket is stored as given.
        /// </summary>
        public UserTicketEventArgs(UserTicket ticket) {
            Ticket = ticket;
        }

        #endregion Constructors 

        #region Properties (1) 

        public UserTicket Ticket {
            get { return m_ticket; }
            private set { m_ticket = value; }
        }

        #endregion Properties 
    }
}
