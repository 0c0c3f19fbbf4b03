/*
 * Checks the ticket collection's lookups by user name and by GUID, renewal when the same user adds
 * a ticket again, and removal with a TicketExpired event when an expiration is set in the past.
 */
using System;
using Platform.Core.Authentication.UserTickets;
using Xunit;

namespace Platform.Core.Tests
{
    public class UserTicketTests
    {
        [Fact]
        public void TicketIsFoundByUserAndByGuidAndRemovedByUser()
        {
            UserTicketCollection tickets = new UserTicketCollection();
            Guid ticketGuid = tickets.AddTicket("anna");

            Assert.True(tickets.TicketExists("anna"));
            Assert.True(tickets.TicketExists(ticketGuid));
            Assert.Equal("anna", tickets.GetTicketUserName(ticketGuid));
            Assert.Equal(ticketGuid, tickets.GetTicketGuid("anna"));
            Assert.True(tickets.RemoveTicket("anna"));
            // Removing by user name also makes the GUID lookup fail, so both lookups reflect one
            // stored ticket.
            Assert.False(tickets.TicketExists(ticketGuid));
        }

        [Fact]
        public void LoggingOnAgainRenewsTheTicket()
        {
            UserTicketCollection tickets = new UserTicketCollection();
            Guid firstGuid = tickets.AddTicket("anna", DateTime.Now.AddMinutes(1));

            // A second AddTicket for the same user returns the first GUID and moves the expiration
            // from one minute out to more than 19 minutes out instead of adding a ticket.
            Assert.Equal(firstGuid, tickets.AddTicket("anna"));
            Assert.Equal(1, tickets.Count);
            Assert.True(tickets.GetTicketExpiration(firstGuid) > DateTime.Now.AddMinutes(19));
        }

        [Fact]
        public void ExpiredTicketIsDropped()
        {
            UserTicketCollection tickets = new UserTicketCollection();
            Guid ticketGuid = tickets.AddTicket("anna");
            UserTicket expired = null;
            tickets.TicketExpired += (sender, e) => expired = e.Ticket;

            Assert.True(tickets.SetTicketExpiration(ticketGuid, DateTime.Now.AddSeconds(-1)));

            // The ticket is gone and the event has fired by the time SetTicketExpiration returns.
            Assert.Empty(tickets.UserTickets);
            Assert.Equal(ticketGuid, expired.TicketGuid);
        }
    }
}
