using System;
using System.Web.Security;
using Cytebex.POC.DM.UserManagement;
using Xunit;

namespace Cytebex.Tests
{
    // ForgotPassword.aspx resets a user's password through UserManager and mails the new one:
    // the new password is the one that then signs the user in.
    public class ResetPasswordTests
    {
        [Fact]
        public void ResetPasswordGivesAUserWithAnEmailANewPasswordThatSignsIn()
        {
            string login = "r" + Guid.NewGuid().ToString("N").Substring(0, 8);
            MembershipCreateStatus status;
            Membership.CreateUser(login, "Passw0rd", login + "@mail.example", null, null, true, out status);
            Assert.Equal(MembershipCreateStatus.Success, status);

            string newPassword;
            Assert.True(new UserManager().ResetPassword(login, out newPassword));

            Assert.True(Membership.ValidateUser(login, newPassword));
            Assert.False(Membership.ValidateUser(login, "Passw0rd"));
        }
    }
}
