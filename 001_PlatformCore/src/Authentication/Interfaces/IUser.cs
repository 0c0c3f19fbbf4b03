/*
 * The read side of a user of the authentication database, as the server stores and links it.
 */
using System.Collections.Generic;

namespace Platform.Core.Authentication.Interfaces
{
    /// <summary>
    /// A user of the system.
    /// </summary>
    public interface IUser
    {
        int ID { get; }
        string FirstName { get; }
        string LastName { get; }
        string DisplayName { get; }
        string UserName { get; }
        string Phone { get; }
        string Mobile { get; }
        string Email { get; }
        bool IsAccountActive { get; }
        string Password { get; }
        string Description { get; }
        List<Group> Groups { get; }
    }
}
