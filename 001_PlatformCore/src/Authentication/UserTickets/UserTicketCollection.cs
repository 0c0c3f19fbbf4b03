/*
 * Keeps an in-memory list of user tickets, each pairing a username with a guid and an expiration
 * time, and drops tickets whose HasExpired reports true. A System.Threading.Timer created in the
 * constructor calls OnTimerTick, which runs the same expiry sweep that the UserTickets getter runs
 * before it returns the list. The public add, remove, lookup and expiration methods are thin
 * overloads that pass string.Empty or Guid.Empty for the key they don't take and hand off to
 * private helpers. Adds, renewals through AddTicket, expiries and removals raise TicketAdded,
 * TicketChanged, TicketExpired and TicketRemoved.
 */
using System;
using System.Threading;
using System.Collections.Generic;

namespace Platform.Core.Authentication.UserTickets
{
	/// <summary>
	/// Acts as a Factory for generating UserTicket Instances.
	/// </summary>
	public class UserTicketCollection
	{
		//Member Fields
		const int m_intTimerStartDelay = 1000; 
		/// <summary>
		/// Applies when a ticket is added without an expiration date or with DateTime.MinValue;
		/// CreateExpirationDate turns it into local now plus this many minutes.
		/// </summary>
		int m_intDefaultExpirationMinutes = 20;
		/// <summary>
		/// Period of the expiry sweep in milliseconds; ExpirationTimerInterval reads and writes it
		/// in seconds by dividing or multiplying by m_intTimerStartDelay (1000), so the default
		/// 5000 reads as 5.
		/// </summary>
		int m_intTimerInterval = 5000;
		/// <summary>
		/// Unordered and unindexed, so every lookup scans the whole list; one username can hold
		/// several tickets as long as their guids differ.
		/// </summary>
		readonly List<UserTicket> m_collTicketCollection;
		/// <summary>
		/// Kept so the finalizer can dispose it and ExpirationTimerInterval can reschedule it with
		/// Change.
		/// </summary>
		readonly Timer m_timExpirationTimer;		

		#region Constructors and Destructors
		/// <summary>
		/// Constructor for the UserTicketCollection Class.
		/// </summary>
		public UserTicketCollection() 
		{
			m_collTicketCollection = new List<UserTicket>();
			// The callback runs on a thread-pool thread, first after 1000 ms and then every
			// m_intTimerInterval ms, so expiry events can be raised on a thread other than the
			// caller's.
			m_timExpirationTimer = new Timer(new TimerCallback(OnTimerTick), null, m_intTimerStartDelay, m_intTimerInterval);
		}

		/// <summary>
		/// Overloaded Constructor for the UserTicketCollection Class.
		/// </summary>
		/// <param name="ExpirationTimerInterval">The expiration timer interval is used to adjust the interval that tickets expiration are checked.</param>
		public UserTicketCollection(int ExpirationTimerInterval)
		{
			m_collTicketCollection = new List<UserTicket>();
			// Here the argument is the timer period in milliseconds, unlike the
			// ExpirationTimerInterval property, which takes seconds.
			m_timExpirationTimer = new Timer(new TimerCallback(OnTimerTick), null, m_intTimerStartDelay, ExpirationTimerInterval);	
		}

		~UserTicketCollection()
		{
			// Disposing the timer at finalization stops any further OnTimerTick callbacks.
			m_timExpirationTimer.Dispose();
		}
		#endregion Constructors and Destructors

		#region Events
		/// <summary>
		/// Event that is fired when a ticket is removed from the collection.
		/// </summary>
		public event EventHandler<UserTicketEventArgs> TicketRemoved;

		/// <summary>
		/// Event that is fired when a ticket is added to the collection.
		/// </summary>
		public event EventHandler<UserTicketEventArgs> TicketAdded;

		/// <summary>
		/// Event that is fired when a ticket expires.
		/// </summary>
		public event EventHandler<UserTicketEventArgs> TicketExpired;

		/// <summary>
		/// Event that is fired when a ticket is changed.
		/// </summary>
		public event EventHandler<UserTicketEventArgs> TicketChanged;

		/// <summary>
		/// Helper function that raises the TicketAdded Event
		/// </summary>
		/// <param name="e">The User Ticket Event Argument object.</param>
		protected void OnTicketAdded(UserTicketEventArgs e)
		{
			// The event is null when nothing is subscribed; handlers run synchronously, so an
			// exception from a handler reaches the caller, and in AddNewTicket that exception is
			// caught by its catch block.
			if (TicketAdded != null)
			{
				TicketAdded(this, e);
			}
		}

		/// <summary>
		/// Helper function that raises the TicketRemoved Event.
		/// </summary>
		/// <param name="e">The User Ticket Event Argument object.</param>
		protected void OnTicketRemoved(UserTicketEventArgs e)
		{
			if (TicketRemoved != null)
			{
				TicketRemoved(this, e);
			}
		}

		/// <summary>
		/// Helper function that raises the TicketExpired Event.
		/// </summary>
		/// <param name="e">The User Ticket Event Argument object.</param>
		protected void OnTicketExpired(UserTicketEventArgs e)
		{
			if (TicketExpired != null)
			{
				TicketExpired(this, e);
			}
		}

		/// <summary>
		/// Helper function that raises the TicketChanged Event
		/// </summary>
		/// <param name="e">The User Ticket Event Argument object.</param>
		protected void OnTicketChanged(UserTicketEventArgs e)
		{
			if (TicketChanged != null) 
			{
				TicketChanged(this, e);
			}
		}
		#endregion Events

		#region Properties
		/// <summary>
		/// The amount of User tickets currently in the ticket collection
		/// </summary>
		public int Count
		{
			// Counts tickets that have expired since the last sweep as well, because unlike
			// UserTickets it does not sweep first.
			get { return m_collTicketCollection.Count; }
		}
		
		/// <summary>
		/// Returns a collection of Tickets, Users, and ticket expiration information.
		/// </summary>
		public List<UserTicket> UserTickets
		{
			get
			{
				//Clean up the collection first.
				RemoveExpiredTickets();
				// Returns the internal list itself, so callers that add or remove through it raise
				// none of the events.
				return m_collTicketCollection;
			}
		}

		/// <summary>
		/// A ticket's default expiration time in minutes.
		/// </summary>
		public int DefaultExpirationMinutes
		{
			get { return m_intDefaultExpirationMinutes; }
			set { m_intDefaultExpirationMinutes = value; }
		}

		/// <summary>
		/// The value is in seconds: setting 10 stores 10 * 1000 = 10000 ms and reschedules the
		/// timer to fire after 1000 ms and then every 10000 ms.
		/// </summary>
		public int ExpirationTimerInterval
		{
			get { return (m_intTimerInterval / m_intTimerStartDelay); }
			set 
			{ 
				m_intTimerInterval = value * m_intTimerStartDelay;
				m_timExpirationTimer.Change(m_intTimerStartDelay, m_intTimerInterval);                
			}
		}
		#endregion Properties

		#region Public Methods
		/// <summary>
		/// Add a User and generate a Ticket Guid.
		/// </summary>
		/// <param name="UserName">The username of the ticket.</param>
		/// <returns>Returns the Ticket Guid.</returns>
		public Guid AddTicket(string UserName)
		{
			// Example: with the default of 20 minutes the expiration is local now plus 20 minutes,
			// and Guid.Empty makes AddNewTicket generate a new guid.
			return AddNewTicket(UserName, CreateExpirationDate(m_intDefaultExpirationMinutes), Guid.Empty);
		}

		/// <summary>
		/// Add a User and generate a Ticket Guid.
		/// </summary>
		/// <param name="UserName">The username of the ticket.</param>
		/// <param name="ExpirationDate">The ticket's expiration date.</param>
		/// <returns>Returns the Ticket Guid.</returns>
		public Guid AddTicket(string UserName, DateTime ExpirationDate)
		{
			return AddNewTicket(UserName, ExpirationDate, Guid.Empty);
		}

		/// <summary>
		/// Add a User and generate a Ticket Guid.
		/// </summary>
		/// <param name="UserName">The username of the ticket.</param>
		/// <param name="TicketGuid">The ticket's globally unique identifer</param>
		/// <returns>Returns the Ticket Guid</returns>
		public Guid AddTicket(string UserName, Guid TicketGuid)
		{
			return AddNewTicket(UserName, CreateExpirationDate(m_intDefaultExpirationMinutes), TicketGuid);
		}

		/// <summary>
		/// Add a User and generate a Ticket Guid.
		/// </summary>
		/// <param name="UserName">The username of the ticket.</param>
		/// <param name="ExpirationDate">The ticket's expiration date.</param>
		/// <param name="TicketGuid">The ticket's globally unique identifer</param>
		/// <returns>Returns the Ticket Guid</returns>
		public Guid AddTicket(string UserName, DateTime ExpirationDate, Guid TicketGuid)
		{
			return AddNewTicket(UserName, ExpirationDate, TicketGuid);
		}

		/// <summary>
		/// Remove a ticket from the User Ticket Collection
		/// </summary>
		/// <param name="TicketGuid">The Ticket Guid.</param>
		/// <returns>True if the ticket was removed, False if unsucessfull.</returns>
		public bool RemoveTicket(Guid TicketGuid)
		{
			return RemoveTicketFromCollection(string.Empty, TicketGuid);
		}

		/// <summary>
		/// Remove a ticket from the User Ticket Collection
		/// </summary>
		/// <param name="UserName">The ticket's username</param>
		/// <returns>True if the ticket was removed.</returns>
		public bool RemoveTicket(string UserName)
		{
			return RemoveTicketFromCollection(UserName, Guid.Empty);
		}

        /// <summary>
        /// Checks if a ticket exists in the ticket collection.
        /// </summary>
        /// <param name="TicketGuid">The Ticket Guid.</param>
        /// <returns>True if the ticket exists; False otherwise.</returns>
		public bool TicketExists(Guid TicketGuid)
		{
			return TicketInCollection("", TicketGuid);
		}

		/// <summary>
		/// Checks if a ticket exists in the ticket collection.
		/// </summary>
		/// <param name="UserName">The ticket's username.</param>
		/// <returns>True if the ticket exists; False otherwise.</returns>
		public bool TicketExists(string UserName)
		{
			return TicketInCollection(UserName, Guid.Empty);
		}

		/// <summary>
		/// Gets a Ticket's expiration date.
		/// </summary>
		/// <param name="Username">The ticket's username.</param>
		/// <returns>The Ticket's expiration date.</returns>
		public DateTime GetTicketExpiration(string Username)
		{
			return GetTicketExpirationdate(Username, Guid.Empty);
		}

		/// <summary>
		/// Gets a Ticket's expiration date.
		/// </summary>
		/// <param name="TicketGuid">The ticket's guid</param>
		/// <returns>The Ticket's expiration date.</returns>
		public DateTime GetTicketExpiration(Guid TicketGuid)
		{
			return GetTicketExpirationdate(string.Empty, TicketGuid);
		}

		/// <summary>
		/// Gets a Ticket's Username.
		/// </summary>
		/// <param name="TicketGuid">The ticket's guid</param>
		/// <returns>The Ticket's username</returns>
		public string GetTicketUserName(Guid TicketGuid)
		{
			// GetTicket returns null when no ticket has this guid, so an unknown guid throws
			// NullReferenceException here.
			return GetTicket(TicketGuid).Username;
		}

		/// <summary>
		/// Gets a Ticket's Guid.
		/// </summary>
		/// <param name="Username">The ticket's username.</param>
		/// <returns>The Ticket's guid.</returns>
		public Guid GetTicketGuid(string Username)
		{
			// GetTicket returns null when no ticket has this username, so an unknown name throws
			// NullReferenceException here.
			return GetTicket(Username).TicketGuid;
		}

		/// <summary>
		/// Sets a Ticket's expiration date.
		/// </summary>
		/// <param name="TicketGuid">The ticket's guid.</param>
		/// <param name="ExpirationDate">The Ticket's expiration date.</param>
		/// <returns>True If successfull, False otherwise.</returns>
		public bool SetTicketExpiration(Guid TicketGuid, DateTime ExpirationDate)
		{
			// Raises no TicketChanged event, unlike renewing a ticket through AddTicket.
			return SetTicketExpirationDate(string.Empty, TicketGuid, ExpirationDate);
		}

		/// <summary>
		/// Sets a Ticket's expiration date.
		/// </summary>
		/// <param name="UserName">The ticket's username.</param>
		/// <param name="ExpirationDate">The Ticket's expiration date.</param>
		/// <returns>True If successfull, False otherwise.</returns> 
		public bool SetTicketExpiration(string UserName, DateTime ExpirationDate)
		{
			return SetTicketExpirationDate(UserName, Guid.Empty, ExpirationDate);
		}
		#endregion Public Methods

		#region Private Methods
		/// <summary>
		/// Finds and removes any expired tickets from the collection.
		/// </summary>
		/// <returns>Boolean: true if successfull, false otherwise.</returns>
		private bool RemoveExpiredTickets()
		{
			UserTicket currentTicket;

			// Walks from the end so that removing an expired ticket never shifts the entries still
			// to be visited.
			lock (m_collTicketCollection) for (int i = m_collTicketCollection.Count - 1; i >= 0; i--)
			{
				currentTicket = m_collTicketCollection[i];

				if (currentTicket.HasExpired)
				{
					UserTicketEventArgs UserTicketArgs = new UserTicketEventArgs(currentTicket);
					// TicketExpired fires while the ticket is still in the list, and TicketRemoved
					// fires after it is gone; both receive the same event args.
					OnTicketExpired(UserTicketArgs);
					m_collTicketCollection.Remove(currentTicket);
					OnTicketRemoved(UserTicketArgs);
				}
			}

			// Always true; both callers ignore the result.
			return true;
		}

		private Guid AddNewTicket(string UserName, DateTime ExpirationDate, Guid TicketGuid)
		{
			Guid returnTicketGuid;

			try
			{
				// Guid.Empty asks for a fresh guid, and any other value is used as given.
				returnTicketGuid = (TicketGuid == Guid.Empty ? Guid.NewGuid() : TicketGuid);
				// DateTime.MinValue stands for no date given, so the default minutes apply
				// instead.
				if (ExpirationDate == DateTime.MinValue) ExpirationDate = CreateExpirationDate(m_intDefaultExpirationMinutes);
				UserTicket Ticket;
				UserTicketEventArgs UserTicketArgs;
				// When a matching ticket already exists, only its expiration changes and its
				// stored guid is returned; otherwise a new ticket is appended.
				if (TicketInCollection(UserName, TicketGuid))
				{
					Ticket = GetTicket(UserName, TicketGuid);
					Ticket.ExpirationDate = ExpirationDate;
					returnTicketGuid = Ticket.TicketGuid;
					UserTicketArgs = new UserTicketEventArgs(Ticket);
					OnTicketChanged(UserTicketArgs);
				}
				else
				{
					UserTicket newTicket = new UserTicket(UserName, returnTicketGuid);
					newTicket.ExpirationDate = ExpirationDate;
					lock (m_collTicketCollection) m_collTicketCollection.Add(newTicket);
					UserTicketArgs = new UserTicketEventArgs(newTicket);
					OnTicketAdded(UserTicketArgs);
				}
			}
			catch
			{
				// Any exception, including one thrown by a TicketAdded or TicketChanged handler,
				// ends up as Guid.Empty; by then a new ticket may already be in the list.
				returnTicketGuid = Guid.Empty;
			}

			return returnTicketGuid;
		}

		private bool RemoveTicketFromCollection(string UserName, Guid TicketGuid)
		{
			bool blnReturn = false;

			UserTicketEventArgs UserTicketArgs;

			// Iterates a snapshot from ToArray so that removing from the list inside the loop does
			// not break enumeration; every matching ticket is removed, not only the first.
			lock (m_collTicketCollection) foreach (UserTicket Ticket in m_collTicketCollection.ToArray())
			{
				// An empty username or guid matches any ticket, so each overload finds by its one key.
				if (Matches(Ticket, UserName, TicketGuid))
				{
					UserTicketArgs = new UserTicketEventArgs(Ticket);
					m_collTicketCollection.Remove(Ticket);
					OnTicketRemoved(UserTicketArgs);
					blnReturn = true;
				}
			}
			
			return blnReturn;
		}

		private bool TicketInCollection(string UserName, Guid TicketGuid)
		{
			bool blnReturn = false;

			lock (m_collTicketCollection) foreach (UserTicket Ticket in m_collTicketCollection)
			{
				// Scanning continues after a match; the result is true if any ticket matches.
				if (Matches(Ticket, UserName, TicketGuid))
				{
					blnReturn = true;
				}
			}

			return blnReturn;
		}

		/// <summary>
		/// Returns the last ticket that matches the given keys, or null when none does.
		/// </summary>
		internal UserTicket GetTicket(string UserName, Guid TicketGuid)
		{
			UserTicket returnTicket = null;

			lock (m_collTicketCollection) foreach (UserTicket Ticket in m_collTicketCollection)
			{
				if (Matches(Ticket, UserName, TicketGuid))
				{
					returnTicket = Ticket;
				}
			}

			return returnTicket;
		}

		/// <summary>
		/// Returns the last ticket with this username, or null when none has it.
		/// </summary>
		internal UserTicket GetTicket(string UserName)
		{
			UserTicket returnTicket = null;

			lock (m_collTicketCollection) foreach (UserTicket Ticket in m_collTicketCollection)
			{
				if (Ticket.Username == UserName)
				{
					returnTicket = Ticket;
				}
			}

			return returnTicket;
		}

		/// <summary>
		/// Returns the last ticket with this guid, or null when none has it.
		/// </summary>
		internal UserTicket GetTicket(Guid TicketGuid)
		{
			UserTicket returnTicket = null;

			lock (m_collTicketCollection) foreach (UserTicket Ticket in m_collTicketCollection)
			{
				if (Ticket.TicketGuid == TicketGuid)
				{
					returnTicket = Ticket;
				}
			}

			return returnTicket;
		}

		private DateTime GetTicketExpirationdate(string UserName, Guid TicketGuid)
		{
			// DateTime.MinValue is returned when no ticket matches, which tells a
			// missing ticket apart from a real date.
			DateTime returnDate = DateTime.MinValue;

			lock (m_collTicketCollection) foreach (UserTicket Ticket in m_collTicketCollection)
			{
				if (Matches(Ticket, UserName, TicketGuid))
				{
					returnDate = Ticket.ExpirationDate;
				}
			}

			return returnDate;
		}

		private bool SetTicketExpirationDate(string UserName, Guid TicketGuid, DateTime NewExpiratonDate)
		{
			bool retVal = false;

			lock (m_collTicketCollection) foreach (UserTicket Ticket in m_collTicketCollection)
			{
				if (Matches(Ticket, UserName, TicketGuid))
				{
					// Every matching ticket is updated, and no event is raised.
					Ticket.ExpirationDate = NewExpiratonDate;
					retVal = true;
				}
			}

			return retVal;
		}

		private static bool Matches(UserTicket Ticket, string UserName, Guid TicketGuid)
		{
			return (UserName == string.Empty || Ticket.Username == UserName) && (TicketGuid == Guid.Empty || Ticket.TicketGuid == TicketGuid);
		}

		private int GenerateUniqueTicketID()
		{
			Random rnd = new Random(DateTime.Now.Millisecond);
			return rnd.Next();
		}

		private static DateTime CreateExpirationDate(int ExpirationMinutes)
		{
			// TimeSpan normalizes minutes above 59, so 90 gives 1 hour 30 minutes; the result is
			// local time because it is based on DateTime.Now.
			TimeSpan timSpan = new TimeSpan(0, ExpirationMinutes, 0);
			return DateTime.Now.Add(timSpan);
		}

		private void OnTimerTick(object State)
		{
			// Runs on the timer's thread-pool thread; State is the null passed to the Timer
			// constructor.
			RemoveExpiredTickets();
		}
		#endregion Private Methods
	}
}
