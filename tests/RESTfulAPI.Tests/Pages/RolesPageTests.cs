/*
 * Tests the Add-Roles and Edit-Roles pages end to end against the site that SiteFixture starts,
 * shared with the other page tests through the "Site" collection. Each test seeds what it needs
 * through the REST API: Post sends an XML record and reads back the new key, and Count asks for
 * the number of roles with a name. It then drives the pages with Browser clicks and reads the
 * results back with regular expressions over the returned HTML. All tests write to one data
 * folder, so each one uses its own role and rep names so that a name-based count sees only that
 * test's data.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using RESTfulAPI.Tests.UI;
using Xunit;

namespace RESTfulAPI.Tests.Pages
{
    /// <summary>The role pages as the started site serves them: Add-Roles, Edit-Roles.</summary>
    [Collection("Site")]
    public class RolesPageTests
    {
        /// <summary>
        /// Injected by xUnit from the "Site" collection, so every test here talks to the same
        /// running site.
        /// </summary>
        private readonly SiteFixture _site;

        public RolesPageTests(SiteFixture site)
        {
            _site = site;
        }

        /// <summary>Stores through the REST API; the saved record comes back as XML, whose key element is returned.</summary>
        private string Post(string table, string record, string key)
        {
            using (HttpClient client = new HttpClient())
            {
                string xml = client.PostAsync(_site.BaseUrl + "api/" + table + "/PostEditRecord", new StringContent(record, Encoding.UTF8, "application/xml"))
                    .Result.Content.ReadAsStringAsync().Result;
                // Takes the first element with that name whose text is digits, e.g.
                // "<SalesRepID>17<" gives "17". If nothing matches, the group's Value is an empty
                // string.
                return Regex.Match(xml, "<" + key + ">(\\d+)<").Groups[1].Value;
            }
        }

        private string Rep(string lastName)
        {
            // Every rep gets first name Al and title Clerk, which is why Reps expects rows such as
            // "Ames, Al, Clerk".
            return Post("SalesRep", "<rootnode><LastName>" + lastName + "</LastName><FirstName>Al</FirstName><Title>Clerk</Title></rootnode>", "SalesRepID");
        }

        private static Dictionary<string, string> Values(params string[] suffixesAndValues)
        {
            Dictionary<string, string> v = new Dictionary<string, string>();
            // Reads the arguments in pairs, a key at an even index and its value after it. A
            // repeated key keeps its last value, and an odd count throws IndexOutOfRangeException
            // at the last key.
            for (int i = 0; i < suffixesAndValues.Length; i += 2) v[suffixesAndValues[i]] = suffixesAndValues[i + 1];
            return v;
        }

        /// <summary>Add-Roles with a row added per sales rep (the rows not yet chosen).</summary>
        private Browser AddRows(int rows)
        {
            Browser b = new Browser(_site.BaseUrl).Get("Roles/Add-Roles.aspx");
            // One AddButton click per row; the tests then address the rows as ctl00$, ctl01$ and
            // so on.
            for (int i = 0; i < rows; i++) b.Click("AddButton");
            return b;
        }

        /// <summary>The sales reps (last name, first name, title) that Edit-Roles lists.</summary>
        private static string[] Reps(Browser b)
        {
            // Matches any three adjacent cells holding plain text and joins them as "last, first,
            // title".
            return Regex.Matches(b.Html, @"<td>([^<]*)</td>\s*<td>([^<]*)</td>\s*<td>([^<]*)</td>").Cast<Match>()
                .Select(m => m.Groups[1].Value + ", " + m.Groups[2].Value + ", " + m.Groups[3].Value).ToArray();
        }

        [Fact]
        public void AddingARoleStoresItsSalesRepsButTheRemovedOneAndShowsItOnEditRoles()
        {
            string ames = Rep("Ames"), bell = Rep("Bell"), cole = Rep("Cole");
            Browser b = AddRows(3);
            // All three rows get a rep, but the third (Cole) is checked and deleted before the
            // save, so only Ames and Bell should reach Edit-Roles.
            b.Click("DeleteButton", Values("RoleName", "Auditor", "ctl00$SalesRepId", ames, "ctl01$SalesRepId", bell, "ctl02$SalesRepId", cole, "ctl02$SelectRow1", "on"));
            b.Click("SaveButton");

            // The save leads to Edit-Roles with the new role's key in the Roles1 parameter.
            Assert.StartsWith("/Roles/Edit-Roles.aspx?Roles1=", b.RedirectedTo);
            Assert.Equal("Auditor", b.Value("RoleName"));
            Assert.Equal(new[] { "Ames, Al, Clerk", "Bell, Al, Clerk" }, Reps(b));
        }

        [Fact]
        public void EditRolesRenamesTheRole()
        {
            string role = Post("Roles1", "<rootnode><RoleName>Buyer</RoleName></rootnode>", "RoleId");
            // Edit-Roles takes its key encrypted with TestPage.Encrypt, not the plain id that Post
            // returned.
            Browser b = new Browser(_site.BaseUrl).Get("Roles/Edit-Roles.aspx?Roles1=" + new TestPage().Encrypt(role));
            Assert.Equal("Buyer", b.Value("RoleName"));
            // Kept so the test can check that saving returns to this same address.
            string address = b.Url.PathAndQuery;

            b.Click("SaveButton", Values("RoleName", "Chief Buyer"));
            Assert.Equal(address, b.RedirectedTo);
            Assert.Equal("Chief Buyer", b.Value("RoleName"));
        }

        [Fact]
        public void EditRolesWithoutItsKeyShowsTheParameterMissingMessage()
        {
            Browser b = new Browser(_site.BaseUrl).Get("Roles/Edit-Roles.aspx");
            Assert.Contains("The address of this page lacks the parameter Roles1.", b.Alerts);
        }

        [Fact]
        public void SavingARowWithoutItsSalesRepShowsTheMessageAndSavesNoRole()
        {
            Browser b = AddRows(1);
            // The single added row is posted without a sales rep; only the role name is given.
            b.Click("SaveButton", Values("RoleName", "Nobody"));
            Assert.Null(b.RedirectedTo);
            Assert.Contains("Sales Representative is required.", b.Html);
            // "0" shows that the row's failure also kept the role itself from being stored.
            Assert.Equal("0", Count("Nobody"));
        }

        [Fact]
        public void AssigningASalesRepTwiceShowsTheErrorAndSavesNoRole()
        {
            string dunn = Rep("Dunn");
            Browser b = AddRows(2);
            // The same rep goes into both rows; the database's unique constraint rejects this, and
            // the page shows that as an alert.
            b.Click("SaveButton", Values("RoleName", "Twice", "ctl00$SalesRepId", dunn, "ctl01$SalesRepId", dunn));
            Assert.Null(b.RedirectedTo);
            Assert.Contains(b.Alerts, m => m.Contains("UNIQUE constraint failed"));
            Assert.Equal("0", Count("Twice"));
        }

        private string Count(string roleName)
        {
            // The filter is an XML ColumnValueFilter string escaped inside the JSON body. The
            // answer's surrounding quotes are trimmed, so a count comes back as plain digits such
            // as "0".
            using (HttpClient client = new HttpClient())
                return client.PostAsync(_site.BaseUrl + "api/Roles1/PostGetCount", new StringContent("{\"filter\": \"<ColumnValueFilter Column=\\\"RoleName\\\" Value=\\\"" + roleName + "\\\"/>\"}", Encoding.UTF8, "application/json"))
                    .Result.Content.ReadAsStringAsync().Result.Trim('"');
        }
    }
}
