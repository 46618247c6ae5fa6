/*
 * Tests the Add-Suppliers, Edit-Suppliers and Show-Suppliers-Table pages against the shared
 * started site. Add creates a supplier with one product row per name and saves it. Edit finds the
 * supplier's row on the table page by name and clicks its edit button. Names, Row and Products
 * read company names, repeater items and product boxes from the returned HTML with regular
 * expressions. Tests check both what the save answered and a freshly loaded page, to tell what was
 * shown from what was stored.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using RESTfulAPI.Tests.UI;
using Xunit;

namespace RESTfulAPI.Tests.Pages
{
    /// <summary>The supplier pages as the started site serves them: Add-Suppliers, Edit-Suppliers, Show-Suppliers-Table.</summary>
    [Collection("Site")]
    public class SuppliersPageTests
    {
        private readonly SiteFixture _site;

        public SuppliersPageTests(SiteFixture site)
        {
            _site = site;
        }

        private Browser Table()
        {
            // Opens the table page and calls AllRows on it before any row is searched for.
            return new Browser(_site.BaseUrl).Get("Suppliers/Show-Suppliers-Table.aspx").AllRows();
        }

        private static Dictionary<string, string> Values(params string[] suffixesAndValues)
        {
            Dictionary<string, string> v = new Dictionary<string, string>();
            // The key is at an even index and its value follows; a repeated key keeps its last
            // value.
            for (int i = 0; i < suffixesAndValues.Length; i += 2) v[suffixesAndValues[i]] = suffixesAndValues[i + 1];
            return v;
        }

        /// <summary>Adds a supplier with products (a row added per product) on Add-Suppliers, and saves it.</summary>
        private Browser Add(string name, params string[] products)
        {
            Browser b = new Browser(_site.BaseUrl).Get("Suppliers/Add-Suppliers.aspx");
            // Each AddButton click adds one empty product row; the names go in only with the save,
            // as ctl00$ProductName, ctl01$ProductName and so on.
            foreach (string p in products)
                b.Click("AddButton");
            Dictionary<string, string> values = Values("CompanyName", name);
            for (int i = 0; i < products.Length; i++) values["ctl0" + i + "$ProductName"] = products[i];
            return b.Click("SaveButton", values);
        }

        /// <summary>The suppliers' company names on the table page, in the order shown.</summary>
        private static string[] Names(Browser b)
        {
            // Takes the first cell after each row's DeleteRowButton, which holds the company name.
            return Regex.Matches(b.Html, @"\$DeleteRowButton""[^>]*/></td>\s*<td>(.*?)</td>").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        /// <summary>The repeater item ("ctl03") of the table page's row of the supplier.</summary>
        private static string Row(Browser b, string name)
        {
            // Captures the "ctlNN" part of the delete button's name in the supplier's row, or an
            // empty string when the name is not listed.
            return Regex.Match(b.Html, @"\$(ctl\d+)\$DeleteRowButton""[^>]*/></td>\s*<td>" + Regex.Escape(name) + "</td>").Groups[1].Value;
        }

        /// <summary>The names of the products on a supplier page, in the order shown.</summary>
        private static string[] Products(Browser b)
        {
            // Only inputs with a value attribute before a name ending in "$ProductName" match, so
            // product boxes without one are not listed.
            return Regex.Matches(b.Html, @"<input [^>]*value=""([^""]*)""[^>]*\$ProductName""").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        private Browser Edit(string name)
        {
            // Loads a fresh table each time, so the row is found in the stored data and not in a
            // page left by an earlier click.
            Browser b = Table();
            return b.Click(Row(b, name) + "$EditRowButton");
        }

        [Fact]
        public void AddingASupplierWithTwoProductsShowsItInTheTable()
        {
            Browser b = Table().Click("AddButton");
            Assert.EndsWith("/Suppliers/Add-Suppliers.aspx", b.Url.AbsolutePath);
            // The company name is posted with the first add click, not with the save.
            b.Click("AddButton", Values("CompanyName", "Exotic Liquids"));
            b.Click("AddButton");
            // Row ctl00 gets both a name and a price; row ctl01 gets only a name.
            b.Click("SaveButton", Values("City", "London", "ctl00$ProductName", "Chai", "ctl00$UnitPrice", "$18.00", "ctl01$ProductName", "Chang"));

            Assert.Equal("/Suppliers/Show-Suppliers-Table.aspx", b.RedirectedTo);

            b.AllRows();
            // The three empty columns between the company name and the city render as "&nbsp;".
            Assert.Matches(@"<td>Exotic Liquids</td>\s*<td>&nbsp;</td>\s*<td>&nbsp;</td>\s*<td>&nbsp;</td>\s*<td>London</td>", b.Html);
            b.Click(Row(b, "Exotic Liquids") + "$EditRowButton");
            Assert.EndsWith("/Suppliers/Edit-Suppliers.aspx", b.Url.AbsolutePath);
            Assert.Equal("London", b.Value("City"));
            Assert.Equal(new[] { "Chai", "Chang" }, Products(b));
            // The unit price is shown on the edit page in the same "$18.00" form it was entered
            // in.
            Assert.Equal("$18.00", b.Value("ctl00$UnitPrice"));
        }

        [Fact]
        public void SavingASupplierWithoutACompanyNameShowsTheMessageAndSavesNothing()
        {
            // The list is taken before the attempt, so the test only needs it to be unchanged
            // afterwards, whatever other tests stored.
            string[] before = Names(Table());
            Browser b = new Browser(_site.BaseUrl).Get("Suppliers/Add-Suppliers.aspx");
            b.Click("AddButton");
            b.Click("SaveButton", Values("CompanyName", "", "City", "Nowhere", "ctl00$ProductName", "Orphan"));
            Assert.Null(b.RedirectedTo);
            Assert.Contains("Company Name is required.", b.Html);
            // Neither the supplier nor its product row was stored.
            Assert.Equal(before, Names(Table()));
        }

        [Fact]
        public void EditingASupplierChangesAProductDeletesOneAndAddsOne()
        {
            Add("Tokyo Traders", "Bolts", "Nuts");
            Browser b = Edit("Tokyo Traders");
            Assert.Equal(new[] { "Bolts", "Nuts" }, Products(b));

            // what is typed in a stored row stays when a row is added above it
            b.Click("AddButton", Values("ctl00$ProductName", "Screws"));
            Assert.Equal(new[] { "Screws", "Nuts" }, Products(b));
            b.Click("ctl02$DeleteRowButton");
            // One save renames the supplier and changes row ctl00's product name.
            b.Click("SaveButton", Values("CompanyName", "Tokyo Traders Ltd", "ctl00$ProductName", "Washers"));

            Assert.Equal("/Suppliers/Show-Suppliers-Table.aspx", b.RedirectedTo);

            b.AllRows();
            // The old name is no longer listed, because the save renamed the supplier instead of
            // adding another one.
            Assert.DoesNotContain("Tokyo Traders", Names(b));
            Assert.Equal(new[] { "Screws", "Washers" }, Products(Edit("Tokyo Traders Ltd")));
        }

        [Fact]
        public void DeleteButtonOfARowDeletesTheSupplierOnceItHasNoProduct()
        {
            Browser b = Add("Pavlova", "Pie");
            // The supplier still has a product, so the delete fails on the foreign key: it stays
            // listed and an alert is shown.
            b.Click(Row(b, "Pavlova") + "$DeleteRowButton");
            Assert.Contains("Pavlova", Names(b));
            Assert.Contains(b.Alerts, m => m.Contains("FOREIGN KEY constraint failed"));

            // the checked product is deleted when the supplier is saved
            b = Edit("Pavlova");
            b.Click("DeleteButton", Values("ctl00$SelectRow1", "on"));
            // The checked product is gone from the page straight away, but it is removed from the
            // database only by the save that follows.
            Assert.Empty(Products(b));
            b.Click("SaveButton");
            Assert.Empty(Products(Edit("Pavlova")));

            b = Table();
            // With no product left, the delete succeeds, as both the returned page and a freshly
            // loaded table show.
            b.Click(Row(b, "Pavlova") + "$DeleteRowButton");
            Assert.DoesNotContain("Pavlova", Names(b));
            Assert.DoesNotContain("Pavlova", Names(Table()));
        }

        [Fact]
        public void ProductsGridOfASupplierSortsAndPages()
        {
            Add("Grandma Kelly", "Apple", "Cherry", "Banana");
            Browser b = Edit("Grandma Kelly");
            // Sorting by "ProductName Desc" shows Cherry, Banana, Apple.
            b.Click("OrderSort1", Values("OrderSort1", "ProductName Desc"), postBack: true);
            Assert.Equal(new[] { "Cherry", "Banana", "Apple" }, Products(b));
            b.Click("_PageSizeButton", Values("_PageSize", "2", "_CurrentPage", "1"), postBack: true);
            // With two products per page, the second page holds only Apple.
            b.Click("_NextPage");
            Assert.Equal(new[] { "Apple" }, Products(b));
        }

        [Fact]
        public void EditButtonOfAProductLeadsToEditProductsWithItsKey()
        {
            Add("Mayumi", "Konbu");
            Browser b = Edit("Mayumi");
            // The product row's edit button redirects to Edit-Products with the product's key in
            // the Products parameter.
            b.Click("ctl00$EditRowButton");

            Match link = Regex.Match(b.RedirectedTo, @"^/Products/Edit-Products\.aspx\?Products=([^&]+)$");
            Assert.True(link.Success, b.RedirectedTo);
            // Decrypted, the key is a KeyValue element holding a single named Element with a
            // numeric value.
            Assert.Matches(@"^<KeyValue><Element Name=""[^""]*"">\d+</Element></KeyValue>$", new TestPage().Decrypt(link.Groups[1].Value));
        }
    }
}
