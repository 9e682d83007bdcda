using Cytebex.POC.DM.GlobalServerManagement;
using Xunit;

namespace Cytebex.Tests
{
    // Screen labels in the language the system is set to: the web app's Session_Start hands the
    // SysConfig language to InitializeCulture, and every label is then read through Localize.
    public class GlobalMgrLocalizeTests
    {
        [Fact]
        public void LoginLabelFollowsTheLanguageInForce()
        {
            try
            {
                var labels = GlobalMgr.InitializeCulture("de-DE");
                Assert.Equal("Benutzername", GlobalMgr.Localize("login_UserName"));
                Assert.Equal("Benutzername", labels["login_UserName"]);

                GlobalMgr.InitializeCulture("en-US");
                Assert.Equal("login_UserName", GlobalMgr.Localize("login_UserName"));
                // a key the language in force lacks (the login page's failure message) reads as the key
                Assert.Equal("Account_LoginFailure", GlobalMgr.Localize("Account_LoginFailure"));
            }
            finally
            {
                GlobalMgr.InitializeCulture("en-US");
            }
        }

        [Fact]
        public void MessageParametersFillThePlaceholdersOfTheLanguageInForce()
        {
            try
            {
                GlobalMgr.InitializeCulture("de-DE");
                Assert.Equal("Die Länge der Kennwort muss sein genau 8 Zeichen.",
                    GlobalMgr.Localize("Msg_FixedLength_2", GlobalMgr.Localize("Loginlabel_Password"), "8"));
            }
            finally
            {
                GlobalMgr.InitializeCulture("en-US");
            }
        }
    }
}
