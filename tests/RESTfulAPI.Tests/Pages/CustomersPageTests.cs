/*
 * Drives the customer pages of the running site through Browser and checks what they show and what
 * they store. The REST API seeds the shippers and sales reps that order rows point at. Each test
 * builds its own Browser on the shared SiteFixture's BaseUrl and fills form fields through the
 * pair-list helper. It then clicks a named button and reads the returned HTML with regular
 * expressions to find keys, repeater rows and selected options. Buttons inside the table are named
 * by their repeater item, so a test first finds the row of a key and then clicks that row's
 * EditRowButton or DeleteRowButton.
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
    /// <summary>The customer pages as the started site serves them: Add-Customers, Edit-Customers, Show-Customers-Table.</summary>
    [Collection("Site")]
    public class CustomersPageTests
    {
        /// <summary>
        /// Fixture of the "Site" collection; only its BaseUrl is used, as the root of every page
        /// address and API call.
        /// </summary>
        private readonly SiteFixture _site;

        public CustomersPageTests(SiteFixture site)
        {
            _site = site;
        }

        private Browser Table()
        {
            // A fresh table page with AllRows called on it, so checks can read the stored state
            // apart from the Browser a test has been clicking with.
            return new Browser(_site.BaseUrl).Get("Customers/Show-Customers-Table.aspx").AllRows();
        }

        private static Dictionary<string, string> Values(params string[] suffixesAndValues)
        {
            // Turns alternating suffixes and values into a dictionary: Values("City", "Munich",
            // "ctl00$ShipCity", "Stuttgart") gives City -> Munich and ctl00$ShipCity -> Stuttgart;
            // a repeated suffix keeps its last value, and an odd count throws
            // IndexOutOfRangeException when reading the value that isn't there.
            Dictionary<string, string> v = new Dictionary<string, string>();
            for (int i = 0; i < suffixesAndValues.Length; i += 2) v[suffixesAndValues[i]] = suffixesAndValues[i + 1];
            return v;
        }

        /// <summary>Adds a customer on Add-Customers with an order (the values of its row, "ctl00$..."), and saves it.</summary>
        private Browser Add(string key, params string[] order)
        {
            Browser b = new Browser(_site.BaseUrl).Get("Customers/Add-Customers.aspx");
            // Every customer gets the key, CompanyName key + " Ltd" and City Berlin; the order
            // pairs merged below can override any of these.
            Dictionary<string, string> values = Values("CustomerID", key, "CompanyName", key + " Ltd", "City", "Berlin");
            // An order row is added only when order values are given, and the AddButton postback
            // must come before the save so the row exists when its fields are posted.
            if (order.Length > 0)
                b.Click("AddButton", values);
            // Example: Add("BLAUS", "ctl00$ShipCity", "Mannheim") posts CustomerID BLAUS,
            // CompanyName BLAUS Ltd, City Berlin and ctl00$ShipCity Mannheim.
            foreach (KeyValuePair<string, string> v in Values(order)) values[v.Key] = v.Value;
            return b.Click("SaveButton", values);
        }

        /// <summary>The keys of the customers on the table page, in the order shown.</summary>
        private static string[] Keys(Browser b)
        {
            // Captures the cell right after each row's delete-button cell, which on this table
            // holds the customer key; a page with no rows gives an empty array.
            return Regex.Matches(b.Html, @"\$DeleteRowButton""[^>]*/></td>\s*<td>(.*?)</td>").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        /// <summary>The repeater item ("ctl03") of the table page's row of the customer.</summary>
        private static string Row(Browser b, string key)
        {
            // Group 1 is the repeater item before $DeleteRowButton in the row whose key cell
            // equals the key; with no such row it is an empty string.
            return Regex.Match(b.Html, @"\$(ctl\d+)\$DeleteRowButton""[^>]*/></td>\s*<td>" + key + "</td>").Groups[1].Value;
        }

        /// <summary>The text the selector of the row's column shows.</summary>
        private static string Selected(Browser b, string suffix)
        {
            // The suffix is escaped because names like ctl00$ShipVia contain $, an anchor in a
            // pattern; the capture is the text of the option marked selected right after that
            // select's opening tag, or an empty string.
            return Regex.Match(b.Html, @"name=""[^""]*\$" + Regex.Escape(suffix) + @"""[^>]*>\s*<option selected=""selected"" value=""[^""]*"">([^<]*)<").Groups[1].Value;
        }

        /// <summary>Stores a record through the REST API; its key.</summary>
        private string Insert(string table, string fields, string key)
        {
            // A new HttpClient per call; the post and the reply body are awaited by blocking on
            // Result.
            using (HttpClient api = new HttpClient())
            {
                HttpContent record = new StringContent("<rootnode>" + fields + "</rootnode>", Encoding.UTF8, "application/xml");
                string saved = api.PostAsync(_site.BaseUrl + "api/" + table + "/PostEditRecord", record).Result.Content.ReadAsStringAsync().Result;
                // Takes the digits inside the key element of the reply, such as 7 from
                // <ShipperID>7<, or an empty string when there are none.
                return Regex.Match(saved, "<" + key + ">(\\d+)<").Groups[1].Value;
            }
        }

        [Fact]
        public void AddingACustomerWithAnOrderShowsItAndItsOrderOnEditCustomers()
        {
            // Shipper and sales rep are stored first so the order row's ShipVia and SalesRepID
            // selectors offer them; their keys are the values posted.
            string shipper = Insert("Shippers", "<CompanyName>Speedy Express</CompanyName>", "ShipperID");
            string rep = Insert("SalesRep", "<LastName>Davolio</LastName><FirstName>Nancy</FirstName>", "SalesRepID");
            Browser b = Table().Click("AddButton");
            Assert.EndsWith("/Customers/Add-Customers.aspx", b.Url.AbsolutePath);
            // This AddButton postback adds the order row that the following save fills under the
            // ctl00 names.
            b.Click("AddButton", Values("CustomerID", "ALFKI", "CompanyName", "Alfreds"));
            b.Click("SaveButton", Values("ctl00$ShipCity", "Hamburg", "ctl00$Freight", "$12.50", "ctl00$ShipVia", shipper, "ctl00$SalesRepID", rep));

            Assert.Equal("/Customers/Show-Customers-Table.aspx", b.RedirectedTo);

            b.AllRows();
            Assert.Contains("ALFKI", Keys(b));
            Assert.Contains("<td>Alfreds</td>", b.Html);
            // The row's edit button must open Edit-Customers, where both the customer's fields and
            // its order's fields are read back.
            b.Click(Row(b, "ALFKI") + "$EditRowButton");
            Assert.EndsWith("/Customers/Edit-Customers.aspx", b.Url.AbsolutePath);
            Assert.Equal("Alfreds", b.Value("CompanyName"));
            Assert.Equal("Hamburg", b.Value("ctl00$ShipCity"));
            Assert.Equal("$12.50", b.Value("ctl00$Freight"));
            // Selectors show names, not keys: the shipper by company name and the sales rep as
            // last name, comma, first name.
            Assert.Equal("Speedy Express", Selected(b, "ctl00$ShipVia"));
            Assert.Equal("Davolio, Nancy", Selected(b, "ctl00$SalesRepID"));
        }

        [Fact]
        public void EditingACustomerChangesItsCityAndItsOrdersShipCity()
        {
            Browser b = Add("BLAUS", "ctl00$ShipCity", "Mannheim");
            b.Click(Row(b, "BLAUS") + "$EditRowButton");
            // One save changes both the customer's City and its order's ShipCity.
            b.Click("SaveButton", Values("City", "Munich", "ctl00$ShipCity", "Stuttgart"));

            Assert.Equal("/Customers/Show-Customers-Table.aspx", b.RedirectedTo);

            b.AllRows();
            Assert.Contains("<td>Munich</td>", b.Html);
            b.Click(Row(b, "BLAUS") + "$EditRowButton");
            Assert.Equal("Munich", b.Value("City"));
            Assert.Equal("Stuttgart", b.Value("ctl00$ShipCity"));
        }

        [Fact]
        public void CustomerIsDeletedFromTheTableOnlyOnceItHasNoOrder()
        {
            Browser b = Add("CHOPS", "ctl00$ShipCity", "Bern");
            // A table delete while the customer still has an order must fail: the key stays and an
            // alert carries the database's FOREIGN KEY message.
            b.Click(Row(b, "CHOPS") + "$DeleteRowButton");
            Assert.Contains("CHOPS", Keys(b));
            Assert.Contains(b.Alerts, m => m.Contains("FOREIGN KEY constraint failed"));

            b.Click(Row(b, "CHOPS") + "$EditRowButton");
            // On Edit-Customers the order row's tick box is set and DeleteButton removes that row;
            // after the save, the table delete must go through.
            b.Click("DeleteButton", Values("ctl00$SelectRow1", "on"));
            b.Click("SaveButton");
            b.Click(Row(b, "CHOPS") + "$DeleteRowButton");
            Assert.DoesNotContain("CHOPS", Keys(b));
            // Checked again on a fresh table page, so the result does not rest on the clicking
            // Browser's HTML.
            Assert.DoesNotContain("CHOPS", Keys(Table()));
        }

        [Fact]
        public void SavingWithoutACompanyNameOrKeyShowsTheMessageAndSavesNothing()
        {
            Browser b = new Browser(_site.BaseUrl).Get("Customers/Add-Customers.aspx");
            // Each required field is left empty in turn; a null RedirectedTo means the page stayed
            // and showed its message.
            b.Click("SaveButton", Values("CustomerID", "DRACD", "CompanyName", ""));
            Assert.Null(b.RedirectedTo);
            Assert.Contains("Company Name is required.", b.Html);
            b.Click("SaveButton", Values("CustomerID", "", "CompanyName", "Drachenblut"));
            Assert.Null(b.RedirectedTo);
            Assert.Contains("Customer ID is required.", b.Html);
            // Neither attempt may have stored anything, checked by key and by company name on
            // fresh table pages.
            Assert.DoesNotContain("DRACD", Keys(Table()));
            Assert.DoesNotContain("Drachenblut", Table().Html);
        }

        [Fact]
        public void AddCustomersOpenedWithTheKeyOfNoCustomerSavesANewOne()
        {
            // The Customers parameter carries TestPage's encryption of a key that matches no
            // customer; the save must still insert the entered customer.
            Browser b = new Browser(_site.BaseUrl).Get("Customers/Add-Customers.aspx?Customers=" + new TestPage().Encrypt("NONE1"));
            b.Click("SaveButton", Values("CustomerID", "ERNSH", "CompanyName", "Ernst Handel"));
            Assert.Equal("/Customers/Show-Customers-Table.aspx", b.RedirectedTo);
            Assert.Contains("ERNSH", Keys(Table()));
        }

        [Fact]
        public void TableSortsAndPagesTheCustomers()
        {
            // Three added keys ensure the sort has at least three rows to compare.
            Add("EASTC");
            Add("ERNSH");
            Add("FAMIA");
            Browser b = Table();
            b.Click("OrderSort1", Values("OrderSort1", "CustomerID Desc"), postBack: true);
            string[] all = Keys(b);
            // Compared ordinally, so EASTC, ERNSH and FAMIA must appear as FAMIA, ERNSH, EASTC
            // relative to each other.
            Assert.Equal(all.OrderByDescending(k => k, System.StringComparer.Ordinal), all);
            Assert.True(all.Length >= 3);

            // With page size 2 on page 1 the table must show the first two sorted keys, and
            // _NextPage the third and fourth.
            b.Click("_PageSizeButton", Values("_PageSize", "2", "_CurrentPage", "1"), postBack: true);
            Assert.Equal(all.Take(2), Keys(b));
            b.Click("_NextPage");
            Assert.Equal(all.Skip(2).Take(2), Keys(b));
        }
    }
}
