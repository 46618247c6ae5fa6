/*
 * Checks the product pages of the running site: adding a product with category, supplier, photo
 * and order lines, and sorting and paging its orders. It also covers changing the price and
 * refusing saves that lack a name or name an unknown order. AddProduct stores a new category and
 * supplier through the REST API for each product, opens Add-Products with their ids, saves and
 * returns the category id. OpenFromCategory reaches Edit-Products through that category's page,
 * where the new product is the first row. Failed saves are confirmed by a PostGetCount reply of 0.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace RESTfulAPI.Tests.Pages
{
    /// <summary>The product pages as the started site serves them: Add-Products, Edit-Products.</summary>
    [Collection("Site")]
    public class ProductsPageTests
    {
        private readonly SiteFixture _site;

        public ProductsPageTests(SiteFixture site)
        {
            _site = site;
        }

        private static Dictionary<string, string> Values(params string[] suffixesAndValues)
        {
            Dictionary<string, string> v = new Dictionary<string, string>();
            // Alternating suffixes and values; a later duplicate wins, an odd count throws
            // IndexOutOfRangeException.
            for (int i = 0; i < suffixesAndValues.Length; i += 2) v[suffixesAndValues[i]] = suffixesAndValues[i + 1];
            return v;
        }

        /// <summary>What the site's REST API answers to the request.</summary>
        private string Post(string action, string body, string type)
        {
            // A new HttpClient per call; blocks on Result for the post and the reply text.
            using (HttpClient c = new HttpClient())
                return c.PostAsync(_site.BaseUrl + "api/" + action, new StringContent(body, Encoding.UTF8, type)).Result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>Stores a record through the site's REST API and gives the value of its key column.</summary>
        private string Store(string table, string key, string columnsXml)
        {
            string saved = Post(table + "/PostEditRecord", "<rootnode>" + columnsXml + "</rootnode>", "application/xml");
            // Digits inside the key element of the reply, or an empty string when there are none.
            return Regex.Match(saved, "<" + key + ">(\\d+)<").Groups[1].Value;
        }

        /// <summary>
        /// Adds a product of a new category and supplier on Add-Products, started from their ids, with the photo when
        /// given and a line of each order; gives the category's id.
        /// </summary>
        private string AddProduct(Browser b, string name, string price, byte[] photo = null, params string[] orders)
        {
            // Category named name + "s" and supplier name + " Ltd", such as Green Teas and Green
            // Tea Ltd, which Edit-Products later shows as options.
            string category = Store("Categories", "CategoryID", "<CategoryName>" + name + "s</CategoryName>");
            string supplier = Store("Suppliers", "SupplierID", "<CompanyName>" + name + " Ltd</CompanyName>");
            b.Get("Products/Add-Products.aspx?CategoryID=" + category + "&SupplierID=" + supplier);
            // The ids in the query string must preset the category and supplier selectors.
            Assert.Equal(category, b.Value("CategoryID"));
            Assert.Equal(supplier, b.Value("SupplierID"));
            Dictionary<string, string> values = Values("ProductName", name, "PageContent$UnitPrice", price);
            // Each pass clicks AddButton to add an order row and then sets that row's OrderID, so
            // the first order goes to ctl00$OrderID and the second to ctl01$OrderID; the names
            // take this form for up to ten orders.
            for (int i = 0; i < orders.Length; i++)
            {
                b.Click("AddButton", values);
                values["ctl0" + i + "$OrderID"] = orders[i];
            }
            // The photo is posted as a file field named Photo with file name photo.png; without a
            // photo no files are posted.
            b.Click("SaveButton", values, photo == null ? null : new Dictionary<string, KeyValuePair<string, byte[]>> { { "Photo", new KeyValuePair<string, byte[]>("photo.png", photo) } });
            // A redirect shows the save went through.
            Assert.NotNull(b.RedirectedTo);
            return category;
        }

        /// <summary>Opens Edit-Products through the edit button of the product's row on its category's Edit-Categories.</summary>
        private static void OpenFromCategory(Browser b, string category)
        {
            // The category id goes into the Categories parameter as it is; the new product is
            // expected as the category's first row, ctl00.
            b.Get("Categories/Edit-Categories.aspx?Categories=" + category);
            b.Click("ctl00$EditRowButton");
            Assert.EndsWith("/Products/Edit-Products.aspx", b.Url.AbsolutePath);
        }

        [Fact]
        public void AddingAProductStoresItsSupplierCategoryPhotoAndOrderLinesAndEditProductsShowsItsOrders()
        {
            // The photo is an image file from the repository, so the download can be compared byte
            // for byte.
            byte[] photo = File.ReadAllBytes(Path.Combine(TestDatabase.RepoRoot, "001_RESTfulAPI", "Images", "PaginationNext.png"));
            string order = Store("Orders", "OrderID", "<ShipName>Tea order</ShipName><ShipCity>Leeds</ShipCity>");
            // A second order with no line for the product must not show on Edit-Products.
            Store("Orders", "OrderID", "<ShipName>Other order</ShipName>");
            Browser b = new Browser(_site.BaseUrl);
            string category = AddProduct(b, "Green Tea", "$4.50", photo, order);

            OpenFromCategory(b, category);
            Assert.Equal("Green Tea", b.Value("ProductName"));
            Assert.Contains(">Green Teas</option>", b.Html);
            Assert.Contains(">Green Tea Ltd</option>", b.Html);
            byte[] shown;
            // Downloads what the _PhotoImage src points to into shown.
            b.Download(Regex.Match(b.Html, @"_PhotoImage""[^>]* src=""([^""]*)""").Groups[1].Value, out shown);
            Assert.Equal(photo, shown);
            Assert.Contains("<td>Tea order</td>", b.Html);
            Assert.Contains("<td>Leeds</td>", b.Html);
            Assert.DoesNotContain("Other order", b.Html);
        }

        [Fact]
        public void TheOrdersOfAProductSortAndPage()
        {
            string bravo = Store("Orders", "OrderID", "<ShipName>Bravo</ShipName>");
            string alpha = Store("Orders", "OrderID", "<ShipName>Alpha</ShipName>");
            Browser b = new Browser(_site.BaseUrl);
            // Bravo is stored and linked before Alpha, and the descending ShipName sort must list
            // Bravo first.
            OpenFromCategory(b, AddProduct(b, "Cocoa", "$1.00", null, bravo, alpha));

            b.Click("OrderSort1", Values("OrderSort1", "ShipName Desc"), postBack: true);
            Assert.Equal(new[] { "Bravo", "Alpha" }, Regex.Matches(b.Html, "<td>(Alpha|Bravo)</td>").Cast<Match>().Select(m => m.Groups[1].Value));
            // Page size 1 on page 2 leaves only the second sorted order, Alpha.
            b.Click("_PageSizeButton", Values("_PageSize", "1", "_CurrentPage", "2"), postBack: true);
            Assert.Equal(new[] { "Alpha" }, Regex.Matches(b.Html, "<td>(Alpha|Bravo)</td>").Cast<Match>().Select(m => m.Groups[1].Value));
        }

        [Fact]
        public void AProductOpenedFromItsCategoryGetsANewPrice()
        {
            Browser b = new Browser(_site.BaseUrl);
            string category = AddProduct(b, "Coffee", "$3.00");
            OpenFromCategory(b, category);
            Assert.Equal("$3.00", b.Value("PageContent$UnitPrice"));

            // Saving returns to the category's page that opened the product, where the product's
            // row must show the new price under ctl00$UnitPrice.
            b.Click("SaveButton", Values("PageContent$UnitPrice", "$12.00"));
            Assert.StartsWith("/Categories/Edit-Categories.aspx?Categories=", b.RedirectedTo);
            Assert.Equal("$12.00", b.Value("ctl00$UnitPrice"));
        }

        [Fact]
        public void SavingAProductWithoutANameShowsTheMessageAndSavesNothing()
        {
            Browser b = new Browser(_site.BaseUrl).Get("Products/Add-Products.aspx");
            // UnitPrice 99.99 marks this attempt, so the API count can show nothing was stored.
            b.Click("SaveButton", Values("ProductName", "", "PageContent$UnitPrice", "$99.99"));
            Assert.Null(b.RedirectedTo);
            Assert.Contains("Product Name is required.", b.Html);
            Assert.Equal("0", Post("Products/PostGetCount", "{\"filter\": \"<ColumnValueFilter Column=\\\"UnitPrice\\\" Value=\\\"99.99\\\"/>\"}", "application/json"));
        }

        [Fact]
        public void AnOrderLineOfAnUnknownOrderShowsTheErrorAndSavesNeitherLineNorProduct()
        {
            Browser b = new Browser(_site.BaseUrl).Get("Products/Add-Products.aspx");
            b.Click("AddButton", Values("ProductName", "Orphan"));
            // Order 99999 is expected not to exist; the database rejects the line, and the product
            // is not kept with it.
            b.Click("SaveButton", Values("ctl00$OrderID", "99999"));
            Assert.Null(b.RedirectedTo);
            Assert.Contains(b.Alerts, m => m.Contains("FOREIGN KEY constraint failed"));
            // A count of 0 for the name Orphan shows the product was not stored.
            Assert.Equal("0", Post("Products/PostGetCount", "{\"filter\": \"<ColumnValueFilter Column=\\\"ProductName\\\" Value=\\\"Orphan\\\"/>\"}", "application/json"));
        }
    }
}
