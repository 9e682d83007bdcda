using System.Web.Security;
using Xunit;

namespace Cytebex.Tests
{
    // The user screen's edit with a new password (094 UserRoleMgr.UpdateUser) unlocks the
    // user and stores the password.
    public class UserPasswordEditTests
    {
        // A user locked out by failed sign-ins, edited with a new password, signs in with it.
        [Fact]
        public void AnEditWithANewPasswordUnlocksTheUserAndStoresIt()
        {
            string login = SeededReferenceRowsTests.Unique("u");
            Assert.False(DispatcherTests.Dispatch("User", "CreateUser", "LoginID", login, "Password", "Start123", "FullName", "Ann Lee", "Role", "NurseMgr").Error);
            for (int i = 0; i < Membership.MaxInvalidPasswordAttempts; i++)
            {
                Membership.ValidateUser(login, "Wrong999");
            }
            Assert.True(Membership.GetUser(login).IsLockedOut);

            var edit = DispatcherTests.Dispatch("User", "UpdateUser", "LoginID", login, "Password", "Fresh456", "FullName", "Ann Lee", "Role", "NurseMgr");

            Assert.False(edit.Error, edit.Data as string);
            Assert.True(Membership.ValidateUser(login, "Fresh456"));
        }
    }
}
