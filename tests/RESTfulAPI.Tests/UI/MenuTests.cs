/*
 * Checks which menu nodes the menu provider shows. Each test sets appSettings SecurityDisabled
 * inside a using block that restores the earlier value when disposed. It builds a throwaway node
 * with a role list and a request whose principal holds the given roles, then asks
 * IsAccessibleToUser.
 */
using System;
using System.IO;
using System.Security.Principal;
using System.Web;
using RESTfulAPI.UI;
using Xunit;

namespace RESTfulAPI.Tests.UI
{
    /// <summary>Which menu nodes (Web.sitemap) a user sees: all with SecurityDisabled, else those of the user's roles.</summary>
    public class MenuTests
    {
        private static readonly MenuXmlSiteMapProvider Menu;

        static MenuTests()
        {
            // Keep runs before the provider is made, so System.Web has already swapped the
            // configuration system and reading of App.config is back in place.
            TestConfiguration.Keep();
            Menu = new MenuXmlSiteMapProvider();
        }

        private static SiteMapNode Node(params string[] roles)
        {
            return new SiteMapNode(Menu, Guid.NewGuid().ToString(), "~/Roles/Add-Roles.aspx", "Add Role", "", roles, null, null, null);
        }

        private static HttpContext Request(string user, params string[] roles)
        {
            HttpContext ctx = new HttpContext(new HttpRequest("Default.aspx", "http://localhost/Default.aspx", ""), new HttpResponse(new StringWriter()));
            // A null user becomes an identity with an empty name, which GenericIdentity treats as
            // not authenticated.
            ctx.User = new GenericPrincipal(user == null ? new GenericIdentity("") : new GenericIdentity(user), roles);
            return ctx;
        }

        [Fact]
        public void WithSecurityOnANodeWithRolesShowsOnlyToUsersInOneOfThem()
        {
            using (TestConfiguration.SecurityDisabled(false))
            {
                Assert.False(Menu.IsAccessibleToUser(Request(null), Node("Admin")));
                Assert.False(Menu.IsAccessibleToUser(Request("ann", "Sales"), Node("Admin")));
                // Bob holds Admin, the second of the node's two roles, so one shared role is
                // enough.
                Assert.True(Menu.IsAccessibleToUser(Request("bob", "Sales", "Admin"), Node("Manager", "Admin")));
                Assert.True(Menu.IsAccessibleToUser(Request(null), Node()));
                Assert.True(Menu.IsAccessibleToUser(Request(null), Node("*")));
            }
        }

        [Fact]
        public void WithSecurityDisabledEveryNodeShows()
        {
            using (TestConfiguration.SecurityDisabled(true))
                Assert.True(Menu.IsAccessibleToUser(Request(null), Node("Admin")));
        }
    }
}
