/*
 * Tests the Add-SalesRep, Edit-SalesRep and Show-SalesRep-Table pages against the shared started
 * site. Tests create reps through the pages, optionally with a second rep who reports to the
 * first. They then find a rep's row on the table page by regular expression, using Row for its
 * cell texts and Item for its repeater item name, which is then combined with "$EditRowButton" or
 * "$DeleteRowButton" to click. Post reaches the generic CommonRestful API, both to seed related
 * orders and roles and to read stored fields the pages do not show.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace RESTfulAPI.Tests.Pages
{
    /// <summary>The sales rep pages as the started site serves them: Add-SalesRep, Edit-SalesRep, Show-SalesRep-Table.</summary>
    [Collection("Site")]
    public class SalesRepPageTests
    {
        private readonly SiteFixture _site;

        public SalesRepPageTests(SiteFixture site)
        {
            _site = site;
        }

        /// <summary>
        /// Opens the table page and calls AllRows on it before any row is searched for.
        /// </summary>
        private Browser Table()
        {
            return new Browser(_site.BaseUrl).Get("SalesRep/Show-SalesRep-Table.aspx").AllRows();
        }

        private static Dictionary<string, string> Values(params string[] suffixesAndValues)
        {
            Dictionary<string, string> v = new Dictionary<string, string>();
            // Same pairing as elsewhere: the key is at an even index and the value follows it; a
            // repeated key keeps its last value.
            for (int i = 0; i < suffixesAndValues.Length; i += 2) v[suffixesAndValues[i]] = suffixesAndValues[i + 1];
            return v;
        }

        /// <summary>Adds a rep with a rep who reports to it (their last names), on Add-SalesRep, and saves them.</summary>
        private Browser Add(string lastName, string report)
        {
            // AddButton1 adds one report row, named ctl00. The new rep takes lastName and the
            // report takes report, with fixed first names Ann and Bob. The returned browser is
            // what the save answered, and the tests search it for rows.
            Browser b = new Browser(_site.BaseUrl).Get("SalesRep/Add-SalesRep.aspx").Click("AddButton1");
            return b.Click("SaveButton", Values("LastName", lastName, "FirstName", "Ann", "ctl00$LastName1", report, "ctl00$FirstName1", "Bob"));
        }

        /// <summary>The table page's cells (last name, first name, title, e-mail, city, country, phone, reports to) of the rep.</summary>
        private static string[] Row(Browser b, string lastName)
        {
            // Anchors on the cell holding the row's DeleteRowButton, then the cell with exactly
            // this last name, then captures every cell after it. For example,
            // "<td>Fuller</td><td>Andrew</td>..." gives {"Fuller", "Andrew", ...}. With no such
            // row, the array holds only the last name.
            Match m = Regex.Match(b.Html, @"\$DeleteRowButton""[^>]*/></td>\s*<td>" + Regex.Escape(lastName) + @"</td>((?:\s*<td>.*?</td>)*)");
            return new[] { lastName }.Concat(Regex.Matches(m.Groups[1].Value, @"<td>(.*?)</td>").Cast<Match>().Select(c => c.Groups[1].Value)).ToArray();
        }

        /// <summary>The repeater item ("ctl03") of the table page's row of the rep.</summary>
        private static string Item(Browser b, string lastName)
        {
            // Captures the "ctlNN" part of the delete button's name in that row. With no match it
            // returns an empty string.
            return Regex.Match(b.Html, @"\$(ctl\d+)\$DeleteRowButton""[^>]*/></td>\s*<td>" + Regex.Escape(lastName) + "</td>").Groups[1].Value;
        }

        /// <summary>Posts JSON to an action of the REST API; its answer.</summary>
        private string Post(string action, string json)
        {
            // Blocks on Result and returns the body as text, so callers match JSON fields with
            // regular expressions.
            using (HttpClient c = new HttpClient())
                return c.PostAsync(_site.BaseUrl + "api/CommonRestful/" + action, new StringContent(json, Encoding.UTF8, "application/json")).Result.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void AddingARepWithAReportListsBothWithWhomTheReportReportsTo()
        {
            Browser b = Table().Click("AddButton");
            Assert.EndsWith("/SalesRep/Add-SalesRep.aspx", b.Url.AbsolutePath);
            // LastName is posted with the add click only; the save that follows does not repost
            // it.
            b.Click("AddButton1", Values("LastName", "Fuller"));
            b.Click("SaveButton", Values("FirstName", "Andrew", "Title1", "VP Sales", "City", "Tacoma", "BirthDate", "2/19/1952",
                "ctl00$LastName1", "Leverling", "ctl00$FirstName1", "Janet", "ctl00$Title3", "Rep"));

            Assert.Equal("/SalesRep/Show-SalesRep-Table.aspx", b.RedirectedTo);

            b.AllRows();
            // Empty columns render as "&nbsp;". The reports-to column of Leverling shows "Fuller,
            // Andrew" because the row was added under Fuller.
            Assert.Equal(new[] { "Fuller", "Andrew", "VP Sales", "&nbsp;", "Tacoma", "&nbsp;", "&nbsp;", "&nbsp;" }, Row(b, "Fuller"));
            Assert.Equal(new[] { "Leverling", "Janet", "Rep", "&nbsp;", "&nbsp;", "&nbsp;", "&nbsp;", "Fuller, Andrew" }, Row(b, "Leverling"));
            b.Click(Item(b, "Fuller") + "$EditRowButton");
            // The birth date is not a table column, so it is checked on the edit page.
            Assert.Equal("2/19/1952", b.Value("BirthDate"));
        }

        [Fact]
        public void SavingARepWithoutALastNameShowsTheMessageAndSavesNothing()
        {
            Browser b = new Browser(_site.BaseUrl).Get("SalesRep/Add-SalesRep.aspx");
            b.Click("SaveButton", Values("LastName", "", "FirstName", "Nobody"));
            Assert.Null(b.RedirectedTo);
            Assert.Contains("Last Name is required.", b.Html);
            // A fresh table page is loaded, so a stored "Nobody" would show up there.
            Assert.DoesNotContain("Nobody", Table().Html);
        }

        [Fact]
        public void EditingARepShowsItsOrdersRolesAndReportsAndSavesItsTitle()
        {
            Browser b = Add("Buchanan", "Suyama");
            // Looks up the new rep's id by last name, then stores an order, a role and the
            // rep-role link directly through the API, so the edit page must show records it did
            // not create.
            string id = Regex.Match(Post("PostGetRecordListForTable", "{\"TableName\": \"SalesRep\", \"Filter\": {\"LastName\": \"Buchanan\"}}"), @"""SalesRepID"": ""(\d+)""").Groups[1].Value;
            Post("PostEditForRecord", "{\"TableName\": \"Orders\", \"Values\": {\"SalesRepID\": \"" + id + "\", \"ShipName\": \"Hanari Carnes\"}}");
            string role = Regex.Match(Post("PostEditForRecord", "{\"TableName\": \"Roles1\", \"Values\": {\"RoleName\": \"Area Manager\"}}"), @"""RoleId"": ""(\d+)""").Groups[1].Value;
            Post("PostEditForRecord", "{\"TableName\": \"SalesRepRoles\", \"Values\": {\"SalesRepId\": \"" + id + "\", \"RoleId\": \"" + role + "\"}}");

            b.Click(Item(b, "Buchanan") + "$EditRowButton");
            Assert.EndsWith("/SalesRep/Edit-SalesRep.aspx", b.Url.AbsolutePath);
            // The order, the role and the report each show up in their own part of the edit page:
            // ShipName of order row ctl00, a plain cell with the role name, and LastName1 of
            // report row ctl00.
            Assert.Equal("Hanari Carnes", b.Value("ctl00$ShipName"));
            Assert.Contains("<td>Area Manager</td>", b.Html);
            Assert.Equal("Suyama", b.Value("ctl00$LastName1"));

            // One save changes both the rep's title and the order's ship city. The title is
            // checked as cell index 2 of the table row, and the city through the API.
            b.Click("SaveButton", Values("Title1", "Sales Manager", "ctl00$ShipCity", "Rio"));
            Assert.Equal("/SalesRep/Show-SalesRep-Table.aspx", b.RedirectedTo);
            b.AllRows();
            Assert.Equal("Sales Manager", Row(b, "Buchanan")[2]);
            Assert.Contains("\"ShipCity\": \"Rio\"", Post("PostGetRecordListForTable", "{\"TableName\": \"Orders\", \"Filter\": {\"SalesRepID\": \"" + id + "\"}}"));
        }

        [Fact]
        public void SavingARepOnEditSalesRepKeepsThePasswordThatItsBoxDoesNotShow()
        {
            // the password typed goes through another postback (the grid's page size) before the save
            Browser b = new Browser(_site.BaseUrl).Get("SalesRep/Add-SalesRep.aspx");
            // The password travels only with this grid postback; neither save that follows posts
            // it again.
            b.Click("_PageSizeButton", Values("Password", "s3cret", "_PageSize", "5", "_CurrentPage", "1"), postBack: true);
            b.Click("SaveButton", Values("LastName", "Callahan", "FirstName", "Laura"));
            b.AllRows();
            b.Click(Item(b, "Callahan") + "$EditRowButton");
            b.Click("SaveButton", Values("City", "Seattle"));
            // The rep is found through the city set by the second save, and its stored record must
            // still carry the password.
            Assert.Contains("\"Password\": \"s3cret\"", Post("PostGetRecordListForTable", "{\"TableName\": \"SalesRep\", \"Filter\": {\"City\": \"Seattle\"}}"));
        }

        [Fact]
        public void EditSalesRepWithoutARepInItsAddressShowsTheMessage()
        {
            Browser b = new Browser(_site.BaseUrl).Get("SalesRep/Edit-SalesRep.aspx");
            Assert.Contains("The address of this page lacks the parameter SalesRep.", b.Alerts);
        }

        [Fact]
        public void DeleteButtonOfARowDeletesTheRepUnlessOthersReportToIt()
        {
            Browser b = Add("Peacock", "Dodsworth");

            // Dodsworth reports to Peacock, so deleting Peacock first fails on the foreign key and
            // shows an alert.
            b.Click(Item(b, "Peacock") + "$DeleteRowButton");
            Assert.Contains(b.Alerts, m => m.Contains("FOREIGN KEY constraint failed"));

            // Item is looked up again before each click, from the page the previous click
            // returned. Once Dodsworth is gone, Peacock can be deleted.
            b.Click(Item(b, "Dodsworth") + "$DeleteRowButton");
            b.Click(Item(b, "Peacock") + "$DeleteRowButton");
            Assert.DoesNotContain("Peacock", Table().Html);
        }
    }
}
