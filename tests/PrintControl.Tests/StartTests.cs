/*
 * Drives the site's log-in page through SiteClient sessions and checks where each attempt ends up.
 * The admin and the end user each reach their own start page. A bad name or password stays on
 * Default.aspx with an alert. Logging out, or having no session, sends protected pages back to
 * log-in. Each test builds its own SiteClient, and a password is checked from a fresh client,
 * outside the session that changed it. EnsureUser and ChangePassword work through admin pages, so
 * they need the admin's empty password to still log in when they run.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace PrintControl.Tests
{
    /// <summary>
    /// The site's start and log-in (Default.aspx, the masters, ChangeCurrAdminPwd.aspx), over HTTP
    /// against the site ./start.sh started.
    /// </summary>
    public class StartTests
    {
        /// <summary>
        /// The admin account the schema seeds: name admin, empty password.
        /// </summary>
        private const string Admin = "admin";

        /// <summary>
        /// Credentials of the end user that EnsureUser creates; the user tests log in with them,
        /// and the name is also looked for on the user's own page.
        /// </summary>
        private const string UserName = "starttestuser";
        private const string UserPassword = "startpwd1";

        [Fact]
        public void AdminLogInReachesWelcome()
        {
            // The empty string is the admin's seeded password.
            SitePage page = new SiteClient().LogIn(Admin, "");

            Assert.Equal(200, page.Status);
            // A refused log-in also answers 200, staying on Default.aspx, so the final path is
            // what tells success apart.
            Assert.Equal("/Home/Welcome.aspx", page.Path);
            // lbExit is the log-out link that LogOutEndsTheSession posts back.
            Assert.Contains("lbExit", page.Html);
        }

        [Fact]
        public void AdminLogInReturnsToUrl()
        {
            // The third argument is added to the log-in request as its query; the escaped url
            // value names the page to land on instead of Welcome.
            SitePage page = new SiteClient().LogIn(Admin, "", "?url=" + Uri.EscapeDataString("/ChangeCurrAdminPwd.aspx"));

            Assert.Equal("/ChangeCurrAdminPwd.aspx", page.Path);
        }

        [Fact]
        public void UserLogInReachesUserEntrance()
        {
            // Runs before every user test because tests may run in any order and the user must
            // exist first.
            EnsureUser();

            var client = new SiteClient();
            SitePage page = client.LogIn(UserName, UserPassword);

            // End users land in UserEntrance rather than in the admin's Home folder.
            Assert.Equal("/UserEntrance/PrintedJob.aspx", page.Path);
            SitePage entrance = client.Get("UserEntrance/ChangePwd.aspx");
            Assert.Equal(200, entrance.Status);
            Assert.Equal("/UserEntrance/ChangePwd.aspx", entrance.Path);
            // The user's own name on ChangePwd shows the session belongs to that user.
            Assert.Contains(UserName, entrance.Html);
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            var client = new SiteClient();
            SitePage page = client.LogIn(Admin, "not-the-password");

            Assert.Equal("/Default.aspx", page.Path);
            Assert.Contains("alert(", page.Html);
            // Asking for Welcome afterwards is still sent back to Default.aspx, which shows the
            // refused log-in opened no session.
            Assert.Equal("/Default.aspx", client.Get("Home/Welcome.aspx").Path);
        }

        [Fact]
        public void WrongUserPasswordIsRefused()
        {
            EnsureUser();
            var client = new SiteClient();
            SitePage page = client.LogIn(UserName, "not-the-password");

            Assert.Equal("/Default.aspx", page.Path);
            Assert.Contains("alert(", page.Html);
            Assert.Equal("/Default.aspx", client.Get("UserEntrance/PrintedJob.aspx").Path);
        }

        [Fact]
        public void EmptyNameIsRefused()
        {
            var client = new SiteClient();
            // An empty name with the admin's empty password must still be refused, so the name
            // itself is checked.
            SitePage page = client.LogIn("", "");

            Assert.Equal("/Default.aspx", page.Path);
            Assert.Contains("alert(", page.Html);
            Assert.Equal("/Default.aspx", client.Get("Home/Welcome.aspx").Path);
        }

        [Fact]
        public void LogOutEndsTheSession()
        {
            var client = new SiteClient();
            client.LogIn(Admin, "");
            SitePage inside = client.Get("ChangeCurrAdminPwd.aspx");
            Assert.Equal("/ChangeCurrAdminPwd.aspx", inside.Path);

            // Fires the log-out link's postback from the page the session is on.
            SitePage page = client.PostBackEvent(inside, "lbExit");

            Assert.Equal("/Default.aspx", page.Path, ignoreCase: true);
            // Log-out lands on Default.aspx with the query logout=1, and the Welcome request that
            // follows goes back there, so the session is gone.
            Assert.Equal("logout=1", page.Url.Query.TrimStart('?'));
            Assert.Equal("/Default.aspx", client.Get("Home/Welcome.aspx").Path);
        }

        [Fact]
        public void AdminPageWithoutSessionGoesToLogIn()
        {
            SitePage page = new SiteClient().Get("Home/Welcome.aspx");

            Assert.Equal(200, page.Status);
            Assert.Equal("/Default.aspx", page.Path);
            // The redirect carries a url= parameter, the same one AdminLogInReturnsToUrl passes,
            // so the log-in can return to the asked-for page.
            Assert.Contains("url=", page.Url.Query);
            Assert.Contains("btnLogin", page.Html);
        }

        [Fact]
        public void ChangeCurrAdminPwdChangesThePasswordThatThenLogsIn()
        {
            const string newPassword = "startadmin2";
            var client = new SiteClient();
            client.LogIn(Admin, "");
            // The finally puts the empty password back even if an assert fails, because every
            // other admin log-in in these tests uses "".
            try
            {
                // A confirmation that differs saves nothing.
                client.PostBack(client.Get("ChangeCurrAdminPwd.aspx"), "btnSubmit", new Dictionary<string, string>
                {
                    { "txtPwd", newPassword },
                    { "txtPwdC", newPassword + "x" },
                });
                // A separate client shows the empty password still works after the mismatched
                // confirmation.
                Assert.Equal("/Home/Welcome.aspx", new SiteClient().LogIn(Admin, "").Path);

                ChangePassword(client, newPassword);

                // Once changed, the old empty password is refused and only the new one reaches
                // Welcome.
                Assert.Equal("/Default.aspx", new SiteClient().LogIn(Admin, "").Path);
                Assert.Equal("/Home/Welcome.aspx", new SiteClient().LogIn(Admin, newPassword).Path);
            }
            finally
            {
                ChangePassword(client, "");
            }
            Assert.Equal("/Home/Welcome.aspx", new SiteClient().LogIn(Admin, "").Path);
        }

        private static void ChangePassword(SiteClient client, string password)
        {
            // The form is fetched first so PostBack has a page to post from; the path check
            // catches a lost session, which would land on Default.aspx.
            SitePage page = client.Get("ChangeCurrAdminPwd.aspx");
            Assert.Equal("/ChangeCurrAdminPwd.aspx", page.Path);
            // Both fields get the same value; an empty password is accepted here, and the finally
            // relies on that to restore the seed.
            SitePage saved = client.PostBack(page, "btnSubmit", new Dictionary<string, string>
            {
                { "txtPwd", password },
                { "txtPwdC", password },
            });
            // Only the status is checked here; callers check the effect by logging in again.
            Assert.Equal(200, saved.Status);
        }

        /// <summary>
        /// Adds the test's end user through User/UserAdd.aspx as admin, unless it is there.
        /// </summary>
        private static void EnsureUser()
        {
            // A separate admin session, so the caller's client is left as it was.
            var client = new SiteClient();
            client.LogIn(Admin, "");
            // UserAdd needs a group to put the user in (a second add of the same name is refused).
            client.PostBack(client.Get("Group/GroupAdd.aspx"), "btnSubmit", new Dictionary<string, string> { { "txtGroupName", "starttestgroup" } });
            SitePage add = client.Get("User/UserAdd.aspx");
            Assert.Equal(200, add.Status);
            // If the user is already there the site refuses this add and nothing is asserted, so
            // EnsureUser can run before every test.
            client.PostBack(add, "btnSubmit", new Dictionary<string, string>
            {
                { "txtUserName", UserName },
                { "txtPassword", UserPassword },
            });
        }
    }
}
