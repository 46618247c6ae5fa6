/*
 * Drives the category pages of the running site through Browser: the table page, Add-Categories
 * and Edit-Categories. The tests check stored rows and products, uploaded pictures and articles,
 * the validation message, redirects, sorting, paging and a refused delete. The tests belong to the
 * Site collection and share the SiteFixture's base URL and one database. For that reason they add
 * their own named categories, open the table with every row on one page, and never expect an empty
 * table. Page content is read by matching the HTML with regular expressions.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using RESTfulAPI.Tests.UI;
using Xunit;

namespace RESTfulAPI.Tests.Pages
{
    /// <summary>The category pages as the started site serves them: Add-Categories, Edit-Categories, Show-Categories-Table.</summary>
    [Collection("Site")]
    public class CategoriesPageTests
    {
        /// <summary>
        /// Given by xUnit from the Site collection. It supplies the base address of the started
        /// site.
        /// </summary>
        private readonly SiteFixture _site;

        public CategoriesPageTests(SiteFixture site)
        {
            _site = site;
        }

        /// <summary>
        /// Each call uses a new Browser with its own cookies and shows every row, so a category
        /// added by another test is also listed.
        /// </summary>
        private Browser Table()
        {
            return new Browser(_site.BaseUrl).Get("Categories/Show-Categories-Table.aspx").AllRows();
        }

        /// <summary>
        /// Takes suffix, value pairs, e.g. ("CategoryName", "Drinks"). A repeated suffix keeps the
        /// last value, and an odd count fails on the missing value.
        /// </summary>
        private static Dictionary<string, string> Values(params string[] suffixesAndValues)
        {
            Dictionary<string, string> v = new Dictionary<string, string>();
            for (int i = 0; i < suffixesAndValues.Length; i += 2) v[suffixesAndValues[i]] = suffixesAndValues[i + 1];
            return v;
        }

        /// <summary>Adds a category with products (a row added per product) on Add-Categories, and saves it.</summary>
        private Browser Add(string name, params string[] products)
        {
            // Each AddButton click adds one product row. The category name is posted with every
            // click so it is kept across the postbacks.
            Browser b = new Browser(_site.BaseUrl).Get("Categories/Add-Categories.aspx");
            foreach (string p in products)
                b.Click("AddButton", Values("CategoryName", name));
            Dictionary<string, string> values = Values("CategoryName", name);
            // Product rows are named ctl00, ctl01 and so on, so this form of the name only holds
            // for the first ten rows.
            for (int i = 0; i < products.Length; i++) values["ctl0" + i + "$ProductName"] = products[i];
            return b.Click("SaveButton", values);
        }

        /// <summary>The categories' names on the table page, in the order shown.</summary>
        private static string[] Names(Browser b)
        {
            // A category's name is the cell right after its row's delete button.
            return Regex.Matches(b.Html, @"\$DeleteRowButton""[^>]*/></td>\s*<td>(.*?)</td>").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        /// <summary>The repeater item ("ctl03") of the table page's row of the category.</summary>
        private static string Row(Browser b, string name)
        {
            // Gives an empty string when no row shows that name.
            return Regex.Match(b.Html, @"\$(ctl\d+)\$DeleteRowButton""[^>]*/></td>\s*<td>" + Regex.Escape(name) + "</td>").Groups[1].Value;
        }

        /// <summary>The names of the products on a category page, in the order shown.</summary>
        private static string[] Products(Browser b)
        {
            // Reads the values of the inputs whose names end with $ProductName.
            return Regex.Matches(b.Html, @"<input [^>]*value=""([^""]*)""[^>]*\$ProductName""").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        [Fact]
        public void AddingACategoryStoresItWithItsProductsPictureAndArticle()
        {
            // Any real PNG works here; its bytes are compared with what the site sends back.
            byte[] picture = File.ReadAllBytes(Path.Combine(TestDatabase.RepoRoot, "001_RESTfulAPI", "Images", "PaginationNext.png"));
            Browser b = Table().Click("AddButton");
            Assert.EndsWith("/Categories/Add-Categories.aspx", b.Url.AbsolutePath);
            // The first click on the Add page posts the name and adds row ctl00, and the second
            // click adds row ctl01.
            b.Click("AddButton", Values("CategoryName", "Drinks"));
            b.Click("AddButton");
            // The Description is URL-encoded; the table page is expected to show it as <b>Tea</b>.
            // The files are keyed by the name suffix of their upload controls.
            b.Click("SaveButton", Values("ctl00$ProductName", "Tea", "ctl00$UnitPrice", "$4.50", "ctl01$ProductName", "Coffee", "Description", "%3Cb%3ETea%3C%2Fb%3E"),
                new Dictionary<string, KeyValuePair<string, byte[]>>
                {
                    { "Picture", new KeyValuePair<string, byte[]>("drinks.png", picture) },
                    { "Article", new KeyValuePair<string, byte[]>("tea & coffee #1.txt", Encoding.UTF8.GetBytes("All about drinks")) },
                });

            // A successful save redirects to the table page.
            Assert.Equal("/Categories/Show-Categories-Table.aspx", b.RedirectedTo);

            b.AllRows();
            string row = Row(b, "Drinks");
            Assert.Contains("<b>Tea</b>", b.Html);
            // Finds the image src of the Picture control inside the Drinks row. Its download has
            // to return the same PNG bytes.
            string image = Regex.Match(b.Html, @"_" + row + @"_Picture_\d+""[^>]* src=""([^""]*)""").Groups[1].Value;
            byte[] bytes;
            HttpResponseMessage shown = b.Download(image, out bytes);
            Assert.Equal("image/png", shown.Content.Headers.ContentType.MediaType);
            Assert.Equal(picture, bytes);
            // The article link sits in a window.open script with HTML-encoded ampersands. The
            // stored file name, including its spaces, & and #, comes back in the
            // Content-Disposition.
            string article = Regex.Match(b.Html, @"window.open\(&#39;([^&]*(?:&amp;[^&]*)*?&amp;Filename=tea[^&]*)").Groups[1].Value;
            HttpResponseMessage file = b.Download(article, out bytes);
            Assert.Equal("attachment; filename=\"tea & coffee #1.txt\"", file.Content.Headers.ContentDisposition.ToString());
            Assert.Equal("All about drinks", Encoding.UTF8.GetString(bytes));

            // The edit page lists both products in the order they were added and keeps the price
            // text "$4.50".
            b.Click(row + "$EditRowButton");
            Assert.Equal(new[] { "Tea", "Coffee" }, Products(b));
            Assert.Equal("$4.50", b.Value("ctl00$UnitPrice"));
        }

        [Fact]
        public void SavingACategoryWithoutANameShowsTheMessageAndSavesNothing()
        {
            // The names are taken before the failed save so the table can be compared afterwards.
            string[] before = Names(Table());
            Browser b = new Browser(_site.BaseUrl).Get("Categories/Add-Categories.aspx");
            b.Click("AddButton");
            b.Click("SaveButton", Values("CategoryName", "", "ctl00$ProductName", "Orphan"));
            // No redirect means the page stayed on Add-Categories with the validation message.
            Assert.Null(b.RedirectedTo);
            Assert.Contains("Category Name is required.", b.Html);
            Assert.Equal(before, Names(Table()));
        }

        [Fact]
        public void EditingACategoryRenamesItAndDeletesAndAddsProducts()
        {
            // Add ends on the table page it was redirected to, so the row's edit button can be
            // clicked there.
            Browser b = Add("Snacks", "Chips", "Nuts");
            b.Click(Row(b, "Snacks") + "$EditRowButton");
            Assert.EndsWith("/Categories/Edit-Categories.aspx", b.Url.AbsolutePath);
            Assert.Equal(new[] { "Chips", "Nuts" }, Products(b));

            // Deletes the first product row (Chips), adds a row, renames the category and names
            // the added row Crackers, all in one save.
            b.Click("ctl00$DeleteRowButton");
            b.Click("AddButton");
            b.Click("SaveButton", Values("CategoryName", "Savouries", "ctl00$ProductName", "Crackers"));

            Assert.Equal("/Categories/Show-Categories-Table.aspx", b.RedirectedTo);

            b.AllRows();
            // The rename replaced Snacks rather than adding a second category.
            Assert.DoesNotContain("Snacks", Names(b));
            b.Click(Row(b, "Savouries") + "$EditRowButton");
            Assert.Equal(new[] { "Nuts", "Crackers" }, Products(b));
        }

        [Fact]
        public void EditButtonOfAProductLeadsToEditProductsWithItsKey()
        {
            Browser b = Add("Sweets", "Toffee");
            b.Click(Row(b, "Sweets") + "$EditRowButton");
            // The product row's edit button redirects to Edit-Products with the key as an
            // encrypted query value. Decrypted, it is a KeyValue with one numeric element.
            b.Click("ctl00$EditRowButton");

            Match link = Regex.Match(b.RedirectedTo, @"^/Products/Edit-Products\.aspx\?Products=([^&]+)$");
            Assert.True(link.Success, b.RedirectedTo);
            string key = new TestPage().Decrypt(link.Groups[1].Value);
            Assert.Matches(@"^<KeyValue><Element Name=""[^""]*"">\d+</Element></KeyValue>$", key);
        }

        [Fact]
        public void TableListsSortsAndPagesTheCategories()
        {
            Add("Alpha");
            Add("Beta");
            Add("Gamma");
            Browser b = Table();
            // Raises the sort list's postback with the descending name order. Since the database
            // is shared, only the ordering and a lower bound of 3 rows are checked.
            b.Click("OrderSort1", Values("OrderSort1", "CategoryName Desc"), postBack: true);
            string[] all = Names(b);
            Assert.Equal(all.OrderByDescending(n => n, System.StringComparer.Ordinal), all);
            Assert.True(all.Length >= 3);

            // Page size 2, page 1. Then the next-page button shows rows 3 and 4, and the page box
            // reads "2", so pages are shown counting from 1.
            b.Click("_PageSizeButton", Values("_PageSize", "2", "_CurrentPage", "1"), postBack: true);
            Assert.Equal(all.Take(2), Names(b));
            b.Click("_NextPage");
            Assert.Equal(all.Skip(2).Take(2), Names(b));
            Assert.Equal("2", b.Value("_CurrentPage"));
        }

        [Fact]
        public void DeleteButtonOfARowDeletesTheCategoryUnlessItStillHasProducts()
        {
            // Leftovers has no products, while Dairy has Milk.
            Add("Leftovers");
            Browser b = Add("Dairy", "Milk");

            b.Click(Row(b, "Dairy") + "$DeleteRowButton");
            Assert.Contains("Dairy", Names(b));
            // Dairy's delete is refused by the foreign key from its product. The row stays and the
            // error is shown as a script alert.
            Assert.Contains(b.Alerts, m => m.Contains("FOREIGN KEY constraint failed"));

            b.Click(Row(b, "Leftovers") + "$DeleteRowButton");
            Assert.DoesNotContain("Leftovers", Names(b));
            // Checked again on a new table view, so the delete reached the database and not only
            // the page.
            Assert.DoesNotContain("Leftovers", Names(Table()));
        }
    }
}
