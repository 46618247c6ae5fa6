/*
 * Tests the Add-Shippers and Edit-Shippers pages against the shared started site. Add fills a new
 * shipper with one order row per ship city and saves it, leaving the browser on the page the save
 * returned. Cities reads the ship-city boxes back from the HTML. Rest and Count query the generic
 * CommonRestful API to check what the database really holds, as opposed to what the page shows.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace RESTfulAPI.Tests.Pages
{
    /// <summary>The shipper pages as the started site serves them: Add-Shippers, Edit-Shippers.</summary>
    [Collection("Site")]
    public class ShippersPageTests
    {
        private readonly SiteFixture _site;

        public ShippersPageTests(SiteFixture site)
        {
            _site = site;
        }

        private static Dictionary<string, string> Values(params string[] suffixesAndValues)
        {
            Dictionary<string, string> v = new Dictionary<string, string>();
            for (int i = 0; i < suffixesAndValues.Length; i += 2) v[suffixesAndValues[i]] = suffixesAndValues[i + 1];
            return v;
        }

        /// <summary>Adds a shipper with orders (a row added per ship city) on Add-Shippers and saves it.</summary>
        private Browser Add(string name, params string[] cities)
        {
            // Each AddButton click adds one order row and reposts the company name with it.
            Browser b = new Browser(_site.BaseUrl).Get("Shippers/Add-Shippers.aspx");
            foreach (string c in cities)
                b.Click("AddButton", Values("CompanyName", name));
            Dictionary<string, string> values = Values("CompanyName", name);
            // Rows are named "ctl0" plus the index, so this naming only fits up to ten cities
            // (ctl00 to ctl09).
            for (int i = 0; i < cities.Length; i++) values["ctl0" + i + "$ShipCity"] = cities[i];
            return b.Click("SaveButton", values);
        }

        /// <summary>The ship cities of the orders on a shipper page, in the order shown.</summary>
        private static string[] Cities(Browser b)
        {
            // Matches the text inputs whose name ends in "$ShipCity", with or without a value
            // attribute. A box without one yields an empty string, and HtmlDecode turns entities
            // such as "&amp;" back into characters.
            return Regex.Matches(b.Html, @"<input type=""text"" (?:value=""([^""]*)"" )?[^>]*\$ShipCity""").Cast<Match>().Select(m => HttpUtility.HtmlDecode(m.Groups[1].Value)).ToArray();
        }

        /// <summary>What the REST API answers to the JSON body posted to api/CommonRestful/[action].</summary>
        private string Rest(string action, string body)
        {
            using (HttpClient c = new HttpClient())
                return c.PostAsync(_site.BaseUrl + "api/CommonRestful/" + action, new StringContent(body, Encoding.UTF8, "application/json")).Result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>The number of records of the table whose column holds the value.</summary>
        private int Count(string table, string column, string value)
        {
            // The answer's quotes are trimmed before parsing, so "\"2\"" gives 2; a non-numeric
            // answer makes int.Parse throw.
            return int.Parse(Rest("PostGetCountForTable", "{\"TableName\": \"" + table + "\", \"Filter\": {\"" + column + "\": \"" + value + "\"}}").Trim('"'));
        }

        [Fact]
        public void AddingAShipperStoresItWithItsOrdersAndOpensItOnEditShippers()
        {
            // Stores a customer SHIPT so that an order row can select it in its customer list.
            Rest("PostEditForRecord", "{\"TableName\": \"Customers\", \"Values\": {\"CustomerID\": \"SHIPT\", \"CompanyName\": \"Ship Test\"}}");
            Browser b = new Browser(_site.BaseUrl).Get("");
            // The home page must link to Add-Shippers.
            Assert.Contains("Shippers/Add-Shippers.aspx", b.Html);
            b.Get("Shippers/Add-Shippers.aspx");
            b.Click("AddButton", Values("CompanyName", "Speedy"));
            // the row entered keeps its city below the one added; that one (Lyon), checked, goes before it is ever saved
            b.Click("AddButton", Values("ctl00$ShipCity", "Berlin"));
            b.Click("DeleteButton", Values("ctl00$ShipCity", "Lyon", "ctl00$SelectRow1", "on"));
            // Phone and the customer of row ctl01 are posted only with the save.
            b.Click("SaveButton", Values("Phone", "555-0100", "ctl01$CustomerID", "SHIPT"));

            Assert.StartsWith("/Shippers/Edit-Shippers.aspx?Shippers=", b.RedirectedTo);
            Assert.Equal("Speedy", b.Value("CompanyName"));
            Assert.Equal("555-0100", b.Value("Phone"));
            Assert.Equal(new[] { "Berlin" }, Cities(b));
            // The order's customer list shows SHIPT as selected after the save.
            Assert.Contains(@"<option selected=""selected"" value=""SHIPT"">Ship Test</option>", b.Html);
            // The deleted row's city was never stored.
            Assert.Equal(0, Count("Orders", "ShipCity", "Lyon"));
        }

        [Fact]
        public void EditingAShipperChangesItsPhoneAndOrderAndDeletesTheOrder()
        {
            Browser b = Add("Quick", "Madrid");
            // Add leaves the browser on Edit-Shippers, so saving again redirects to that same
            // address.
            b.Click("SaveButton", Values("Phone", "555-0200", "ctl00$ShipCity", "Sevilla"));
            Assert.Equal(b.Url.PathAndQuery, b.RedirectedTo);
            Assert.Equal("555-0200", b.Value("Phone"));
            Assert.Equal(new[] { "Sevilla" }, Cities(b));

            // The checked row disappears from the page at once, but its order stays stored (count
            // 1) until the save, after which the count is 0.
            b.Click("DeleteButton", Values("ctl00$SelectRow1", "on"));
            Assert.Empty(Cities(b));
            Assert.Equal(1, Count("Orders", "ShipCity", "Sevilla"));
            b.Click("SaveButton");
            Assert.Empty(Cities(b));
            Assert.Equal(0, Count("Orders", "ShipCity", "Sevilla"));
        }

        [Fact]
        public void SavingAShipperWithoutACompanyNameShowsTheMessageAndSavesNothing()
        {
            // A shipper with an empty name and one order is rejected, and its order is not stored
            // either.
            Browser b = Add("", "Nowhere");
            Assert.Null(b.RedirectedTo);
            Assert.Contains("Company Name is required.", b.Html);
            Assert.Equal(0, Count("Orders", "ShipCity", "Nowhere"));

            Browser edit = Add("Named", "Somewhere");
            // The same rule holds on the edit page: blanking the name blocks the save, including
            // the change to the order's city.
            edit.Click("SaveButton", Values("CompanyName", "", "ctl00$ShipCity", "Elsewhere"));
            Assert.Contains("Company Name is required.", edit.Html);
            Assert.Equal(0, Count("Orders", "ShipCity", "Elsewhere"));
        }

        [Fact]
        public void EditShippersSortsAndPagesTheOrders()
        {
            Browser b = Add("Sorted", "B", "C", "A");
            // Sorts the orders by the "ShipCity Desc" option, so B, C, A show as C, B, A.
            b.Click("OrderSort1", Values("OrderSort1", "ShipCity Desc"), postBack: true);
            Assert.Equal(new[] { "C", "B", "A" }, Cities(b));
            // A page size of 2 keeps C and B on the first page; _NextPage then shows A alone.
            b.Click("_PageSizeButton", Values("_PageSize", "2", "_CurrentPage", "1"), postBack: true);
            Assert.Equal(new[] { "C", "B" }, Cities(b));
            b.Click("_NextPage");
            Assert.Equal(new[] { "A" }, Cities(b));
        }

        [Fact]
        public void EditShippersWithoutItsKeyShowsTheMessage()
        {
            Browser b = new Browser(_site.BaseUrl).Get("Shippers/Edit-Shippers.aspx");
            // Without its key, the page raises an alert that names the Shippers parameter.
            Assert.Contains(b.Alerts, m => m.Contains("Shippers"));
        }
    }
}
