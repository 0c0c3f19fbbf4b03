/*
 * Drives logon, password change, locking, logout and user creation against one
 * AuthenticationFixture, which xUnit builds once and shares among all tests of the class. Rows
 * persist between tests, so each test that changes an account first makes its own user (bo, dora,
 * erik, fred, gus), and no test depends on the order the others run in.
 */
using System;
using Platform.Core.Authentication;
using Platform.Core.Server;
using Xunit;

namespace Platform.Core.Tests
{
    /// <summary>
    /// Logon, password, lock and user jobs through ServerSide, as DCServerProxy calls it, against the
    /// authentication database on the SQL Server stand-in.
    /// </summary>
    public class AuthenticationTests : IClassFixture<AuthenticationFixture>
    {
        private readonly AuthenticationFixture m_objAuthentication;
        private readonly ServerSide m_objServer = Singleton<ServerSide>.Instance();

        public AuthenticationTests(AuthenticationFixture authentication)
        {
            m_objAuthentication = authentication;
        }

        [Fact]
        public void LogonWithTheRightPasswordGivesTheUsersDatabasesDisplayNameAndTicket()
        {
            User bo = m_objAuthentication.CreateUser("bo", "bo-pw", true);
            m_objAuthentication.AddDatabase("Archive", "Data Source=127.0.0.1,1;Initial Catalog=Archive", bo.ID);

            User user = m_objServer.LogonUser("bo", "bo-pw");

            Assert.Equal(LoginResult.LOGIN_OK, user.Loginresult);
            Assert.Equal("User bo", user.DisplayName);
            // Modules comes from the UPDATE in AuthenticationFixture.CreateUser, so this checks
            // that logon reads SystemAppModules back.
            Assert.Equal(AuthenticationFixture.Modules, user.SystemAppModules);
            Assert.Equal("Data Source=127.0.0.1,1;Initial Catalog=Archive", Assert.Single(user.DatabaseInfos).ConnectionString);
            Assert.NotEqual(Guid.Empty, user.UserGuid);
            // The ticket of a successful logon carries the same GUID as the user and the user name
            // it was issued for.
            Assert.Equal(user.UserGuid, user.UserToken.TicketGuid);
            Assert.Equal("bo", user.UserToken.Username);
        }

        /// <summary>
        /// The three failures are a wrong password for the active fixture user, an unknown name,
        /// and the fixture's inactive carl; none of them may yield a GUID or a token.
        /// </summary>
        [Theory]
        [InlineData(AuthenticationFixture.UserName, "wrong", LoginResult.LOGIN_BAD_PASSWORD)]
        [InlineData("nobody", AuthenticationFixture.Password, LoginResult.LOGIN_USER_DOESNT_EXIST)]
        [InlineData("carl", "carl-pw", LoginResult.LOGIN_USER_ACCOUNT_INACTIVE)]
        public void LogonIsRefusedWithoutATicket(string strUserName, string strPassword, LoginResult expected)
        {
            User user = m_objServer.LogonUser(strUserName, strPassword);

            Assert.Equal(expected, user.Loginresult);
            Assert.Equal(Guid.Empty, user.UserGuid);
            Assert.Null(user.UserToken);
        }

        [Fact]
        public void ChangedPasswordReplacesTheOldOne()
        {
            m_objAuthentication.CreateUser("dora", "old-pw", true);

            // A wrong old password returns false and changes nothing, which the next call proves
            // by succeeding with old-pw.
            Assert.False(m_objServer.ChangePassword("dora", "not-the-old-pw", "new-pw"));
            Assert.True(m_objServer.ChangePassword("dora", "old-pw", "new-pw"));
            Assert.Equal(LoginResult.LOGIN_BAD_PASSWORD, m_objServer.LogonUser("dora", "old-pw").Loginresult);
            Assert.Equal(LoginResult.LOGIN_OK, m_objServer.LogonUser("dora", "new-pw").Loginresult);
        }

        [Fact]
        public void LockedAccountIsRefused()
        {
            m_objAuthentication.CreateUser("erik", "erik-pw", true);

            Assert.True(m_objServer.LockUserAccount("erik"));
            // A locked account is reported with the same code as an inactive one.
            Assert.Equal(LoginResult.LOGIN_USER_ACCOUNT_INACTIVE, m_objServer.LogonUser("erik", "erik-pw").Loginresult);
        }

        [Fact]
        public void LogOutDropsTheTicket()
        {
            m_objAuthentication.CreateUser("fred", "fred-pw", true);
            Guid guidFirst = m_objServer.LogonUser("fred", "fred-pw").UserGuid;
            // A second logon without logging out gets the same GUID, so the ticket is reused;
            // after LogOut, a logon gets a new one.
            Assert.Equal(guidFirst, m_objServer.LogonUser("fred", "fred-pw").UserGuid);

            Assert.True(m_objServer.LogOut("fred"));

            Assert.NotEqual(guidFirst, m_objServer.LogonUser("fred", "fred-pw").UserGuid);
        }

        [Fact]
        public void CreatedUserLogsOnAndItsNameCannotBeTakenAgain()
        {
            User created = Singleton<ProtiumServer>.Instance().CreateUser(Guid.Empty, new User("gus", "gus-pw") { DisplayName = "Gus", IsAccountActive = true });

            Assert.True(created.ID > 0);
            // OtherUsers lists the other accounts: the fixture user must appear in it and the new
            // account itself must not.
            Assert.Contains(created.OtherUsers, other => other.UserName == AuthenticationFixture.UserName);
            Assert.DoesNotContain(created.OtherUsers, other => other.ID == created.ID);
            User user = m_objServer.LogonUser("gus", "gus-pw");
            Assert.Equal(LoginResult.LOGIN_OK, user.Loginresult);
            Assert.Equal("Gus", user.DisplayName);
            // Reusing the name gus must make CreateUser throw; ThrowsAny accepts any exception
            // type, including derived ones.
            Assert.ThrowsAny<Exception>(() => m_objAuthentication.CreateUser("gus", "other-pw", true));
        }
    }
}
