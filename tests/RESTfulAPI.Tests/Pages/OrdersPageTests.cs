/*
 * Checks the order pages of the running site: editing and deleting order lines, adding an order
 * with lines, and changing an order's lines by ticking products on Edit-Orders. Products, orders,
 * customers and lines are seeded through the REST API's PostEditRecord actions. Results are
 * checked on Show-Order-Details-Table and, for failed saves, through PostGetCount. Line finds a
 * line by the product in its row and returns its repeater item, order, price and quantity, so a
 * test clicks that item's buttons and compares the other three. Pick reads a product row on
 * Edit-Orders, including whether it is ticked and the value its tick-box script records.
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
    /// <summary>The order pages as the started site serves them: Add-Orders, Edit-Orders, Edit-Order-Details, Show-Order-Details-Table.</summary>
    [Collection("Site")]
    public class OrdersPageTests
    {
        private readonly SiteFixture _site;

        public OrdersPageTests(SiteFixture site)
        {
            _site = site;
        }

        /// <summary>What the REST API answers to the body posted to the action ("Orders/PostGetCount").</summary>
        private string Api(string action, string body, string type)
        {
            // A new HttpClient per call; blocks on Result for the post and the reply text.
            using (HttpClient c = new HttpClient())
                return c.PostAsync(_site.BaseUrl + "api/" + action, new StringContent(body, Encoding.UTF8, type)).Result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>Stores a record through the REST API; the key column's value that came back.</summary>
        private string Store(string table, string key, string xml)
        {
            string saved = Api(table + "/PostEditRecord", "<rootnode>" + xml + "</rootnode>", "application/xml");
            // [^<]* takes any text up to the next tag, so the same helper serves the numeric keys
            // and the OrderID that an Order_Details reply carries; no match gives an empty string.
            return Regex.Match(saved, "<" + key + ">([^<]*)<").Groups[1].Value;
        }

        private static Dictionary<string, string> Values(params string[] suffixesAndValues)
        {
            Dictionary<string, string> v = new Dictionary<string, string>();
            // Alternating suffixes and values; a later duplicate suffix wins, and an odd count
            // throws IndexOutOfRangeException.
            for (int i = 0; i < suffixesAndValues.Length; i += 2) v[suffixesAndValues[i]] = suffixesAndValues[i + 1];
            return v;
        }

        private Browser Lines()
        {
            // A fresh order-details table page with AllRows called, for checks apart from the
            // Browser a test clicked with.
            return new Browser(_site.BaseUrl).Get("Order-Details/Show-Order-Details-Table.aspx").AllRows();
        }

        /// <summary>The line of the product on the table page: its row ("ctl03"), order, unit price and quantity; null if none.</summary>
        private static string[] Line(Browser b, string product)
        {
            // The product is matched in the cell after the order number, and the tests pass the
            // product's id; a row ctl03 for order 12, product 5, $3.25 and 5 yields ctl03, 12,
            // $3.25, 5.
            Match m = Regex.Match(b.Html, @"\$(ctl\d+)\$DeleteRowButton""[^>]*/></td>\s*<td>(\d+)</td>\s*<td>" + product + @"</td>\s*<td>([^<]*)</td>\s*<td>([^<]*)</td>");
            // Null rather than an empty array when no line matches, so Assert.Null can prove a
            // deletion.
            return m.Success ? new[] { m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value, m.Groups[4].Value } : null;
        }

        [Fact]
        public void AnOrderLineIsEditedOnEditOrderDetailsAndDeletedFromTheTable()
        {
            string tea = Store("Products", "ProductID", "<ProductName>Tea</ProductName>");
            string order = Store("Orders", "OrderID", "<ShipName>Lines</ShipName>");
            // The line gets price 4 and quantity 2, so Edit-Order-Details must show Quantity 2.
            Store("Order_Details", "OrderID", "<OrderID>" + order + "</OrderID><ProductID>" + tea + "</ProductID><UnitPrice>4</UnitPrice><Quantity>2</Quantity><Discount>0</Discount>");
            Browser b = Lines();
            b.Click(Line(b, tea)[0] + "$EditRowButton");
            Assert.EndsWith("/Order-Details/Edit-Order-Details.aspx", b.Url.AbsolutePath);
            Assert.Equal("2", b.Value("Quantity"));

            // The price is posted in currency form, the same way the table shows it afterwards.
            b.Click("SaveButton", Values("Quantity", "5", "UnitPrice", "$3.25"));
            Assert.Equal("/Order-Details/Show-Order-Details-Table.aspx", b.RedirectedTo);
            b.AllRows();
            // Skip(1) drops the repeater item, leaving order, unit price and quantity.
            Assert.Equal(new[] { order, "$3.25", "5" }, Line(b, tea).Skip(1));

            b.Click(Line(b, tea)[0] + "$DeleteRowButton");
            Assert.Null(Line(b, tea));
            // Checked on the current page and again on a fresh load.
            Assert.Null(Line(Lines(), tea));
        }

        [Fact]
        public void AnOrderIsAddedWithTwoLines()
        {
            string bread = Store("Products", "ProductID", "<ProductName>Bread</ProductName>");
            string butter = Store("Products", "ProductID", "<ProductName>Butter</ProductName>");
            // Stored so the customer selector offers BAKER; its apostrophe appears HTML-encoded as
            // &#39;.
            Store("Customers", "CustomerID", "<CustomerID>BAKER</CustomerID><CompanyName>Baker's</CompanyName>");
            Browser b = new Browser(_site.BaseUrl).Get("Orders/Add-Orders.aspx");
            Assert.Contains(">Baker&#39;s</option>", b.Html);
            // Each AddButton postback adds a line row; after two clicks the save fills ctl00 and
            // ctl01.
            b.Click("AddButton", Values("ShipName", "Breakfast"));
            b.Click("AddButton");
            // Line ctl00 gets no price and line ctl01 no quantity, which the table must then show
            // as $0.00 and 1.
            b.Click("SaveButton", Values("CustomerID", "BAKER", "ctl00$ProductID", bread, "ctl00$Quantity", "2", "ctl01$ProductID", butter, "ctl01$UnitPrice", "$1.50"));

            Assert.Equal("/Order-Details/Show-Order-Details-Table.aspx", b.RedirectedTo);

            b.AllRows();
            // The new order's number is read from the bread line, and both lines must carry it.
            string order = Line(b, bread)[1];
            Assert.Equal(new[] { order, "$0.00", "2" }, Line(b, bread).Skip(1));
            Assert.Equal(new[] { order, "$1.50", "1" }, Line(b, butter).Skip(1));
            // Edit-Orders takes the order number in the form TestPage's Encrypt gives.
            b.Get("Orders/Edit-Orders.aspx?Orders=" + new TestPage().Encrypt(order));
            Assert.Equal("BAKER", b.Value("CustomerID"));
            Assert.Equal("Breakfast", b.Value("ShipName"));
        }

        [Fact]
        public void SavingAnOrderWithALineWithoutProductShowsTheMessageAndSavesNothing()
        {
            Browser b = new Browser(_site.BaseUrl).Get("Orders/Add-Orders.aspx");
            b.Click("AddButton", Values("ShipName", "Nothing"));
            // Line ctl00 has a quantity but no product, so the save must be refused with the
            // message.
            b.Click("SaveButton", Values("ctl00$Quantity", "3"));
            Assert.Null(b.RedirectedTo);
            Assert.Contains("Product is required.", b.Html);
            // Counts orders whose ShipName is Nothing through the API; the reply is trimmed of
            // quotes and must be 0, so the order was not stored either.
            Assert.Equal("0", Api("Orders/PostGetCount", "{\"filter\": \"<ColumnValueFilter Column=\\\"ShipName\\\" Value=\\\"Nothing\\\"/>\"}", "application/json").Trim('"'));
        }

        /// <summary>The product's row on Edit-Orders: its repeater item ("ctl03"), whether it is ticked, and what a click on the tick box records.</summary>
        private static string[] Pick(Browser b, string product)
        {
            // Group 1 is the repeater item, group 2 the attributes between the name and onclick
            // (holding checked when ticked), group 3 the last argument passed to
            // AddRemoveValuesForMTM.
            Match m = Regex.Match(b.Html, @"name=""[^""]*\$(ctl\d+)\$SelectRow1""([^>]*)onclick=""AddRemoveValuesForMTM\([^)]*, &#39;([^)]*)&#39;\);"" /></td>\s*<td>" + product + "</td>");
            // The recorded value is HTML-decoded and then percent-encoded before it is posted in
            // the hidden add and remove fields; with no match every element is an empty string.
            return new[] { m.Groups[1].Value, m.Groups[2].Value.Contains("checked") ? "ticked" : "", System.Uri.EscapeDataString(System.Web.HttpUtility.HtmlDecode(m.Groups[3].Value)) };
        }

        [Fact]
        public void TickingAndUntickingProductsOnEditOrdersAddsAndDeletesTheOrdersLines()
        {
            string jam = Store("Products", "ProductID", "<ProductName>Jam</ProductName>");
            string honey = Store("Products", "ProductID", "<ProductName>Honey</ProductName>");
            string order = Store("Orders", "OrderID", "<ShipName>Picker</ShipName>");
            // Only Jam has a line, so Edit-Orders must open with Jam ticked and Honey not.
            Store("Order_Details", "OrderID", "<OrderID>" + order + "</OrderID><ProductID>" + jam + "</ProductID><UnitPrice>2</UnitPrice><Quantity>1</Quantity><Discount>0</Discount>");
            Browser b = new Browser(_site.BaseUrl).Get("Orders/Edit-Orders.aspx?Orders=" + new TestPage().Encrypt(order));
            Assert.Equal("Picker", b.Value("ShipName"));
            string[] jamRow = Pick(b, "Jam"), honeyRow = Pick(b, "Honey");
            Assert.Equal("ticked", jamRow[1]);
            Assert.Equal("", honeyRow[1]);

            // Posts the new ShipName, Jam's tick box as null and Honey's as on, with Jam's
            // recorded value in the remove field and Honey's in the add field.
            b.Click("SaveButton", Values("ShipName", "Picked", jamRow[0] + "$SelectRow1", null, honeyRow[0] + "$SelectRow1", "on",
                "_RemoveValuesProductsTableControl", jamRow[2], "_AddValuesProductsTableControl", honeyRow[2]));
            Assert.Equal("/Order-Details/Show-Order-Details-Table.aspx", b.RedirectedTo);
            b.AllRows();
            Assert.Null(Line(b, jam));
            // The added line takes the defaults seen when adding: price $0.00 and quantity 1.
            Assert.Equal(new[] { order, "$0.00", "1" }, Line(b, honey).Skip(1));
            b.Get("Orders/Edit-Orders.aspx?Orders=" + new TestPage().Encrypt(order));
            Assert.Equal("Picked", b.Value("ShipName"));
            // Reopening the order must show the ticks swapped.
            Assert.Equal(new[] { "", "ticked" }, new[] { Pick(b, "Jam")[1], Pick(b, "Honey")[1] });
        }

        [Fact]
        public void EditPagesWithoutTheirKeyShowTheParameterMissingMessage()
        {
            // Each edit page opened with no key in its address must raise an alert naming the
            // parameter it lacks.
            Browser b = new Browser(_site.BaseUrl).Get("Order-Details/Edit-Order-Details.aspx");
            Assert.Contains("The address of this page lacks the parameter Order_Details.", b.Alerts);
            b.Get("Orders/Edit-Orders.aspx");
            Assert.Contains("The address of this page lacks the parameter Orders.", b.Alerts);
        }
    }
}
