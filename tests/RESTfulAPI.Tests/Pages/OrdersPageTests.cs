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

        /// <summary>Stores a record through the REST API; the key column's value that came back.</summary>
        private string Store(string table, string key, string xml)
        {
            using (HttpClient c = new HttpClient())
            {
                string saved = c.PostAsync(_site.BaseUrl + "api/" + table + "/PostEditRecord", new StringContent("<rootnode>" + xml + "</rootnode>", Encoding.UTF8, "application/xml")).Result.Content.ReadAsStringAsync().Result;
                return Regex.Match(saved, "<" + key + ">([^<]*)<").Groups[1].Value;
            }
        }

        private static Dictionary<string, string> Values(params string[] suffixesAndValues)
        {
            Dictionary<string, string> v = new Dictionary<string, string>();
            for (int i = 0; i < suffixesAndValues.Length; i += 2) v[suffixesAndValues[i]] = suffixesAndValues[i + 1];
            return v;
        }

        private Browser Lines()
        {
            return new Browser(_site.BaseUrl).Get("Order-Details/Show-Order-Details-Table.aspx");
        }

        /// <summary>The lines of the order on the table page: the row ("ctl03") by product, with quantity and unit price.</summary>
        private static Dictionary<string, string> LinesOf(Browser b, string order)
        {
            return Regex.Matches(b.Html, @"\$(ctl\d+)\$DeleteRowButton""[^>]*/></td>\s*<td>" + order + @"</td>\s*<td>(\d+)</td>\s*<td>([^<]*)</td>\s*<td>([^<]*)</td>")
                .Cast<Match>().ToDictionary(m => m.Groups[2].Value, m => m.Groups[1].Value + " " + m.Groups[4].Value + " " + m.Groups[3].Value);
        }

        [Fact]
        public void AnOrderLineIsEditedOnEditOrderDetailsAndDeletedFromTheTable()
        {
            string tea = Store("Products", "ProductID", "<ProductName>Tea</ProductName>");
            string order = Store("Orders", "OrderID", "<ShipName>Lines</ShipName>");
            Store("Order_Details", "OrderID", "<OrderID>" + order + "</OrderID><ProductID>" + tea + "</ProductID><UnitPrice>4</UnitPrice><Quantity>2</Quantity><Discount>0</Discount>");
            Browser b = Lines();
            b.Click(LinesOf(b, order)[tea].Split(' ')[0] + "$EditRowButton");
            Assert.EndsWith("/Order-Details/Edit-Order-Details.aspx", b.Url.AbsolutePath);
            Assert.Equal("2", b.Value("Quantity"));

            b.Click("SaveButton", Values("Quantity", "5", "UnitPrice", "$3.25"));
            Assert.Equal("/Order-Details/Show-Order-Details-Table.aspx", b.RedirectedTo);
            Assert.EndsWith(" 5 $3.25", LinesOf(b, order)[tea]);

            b.Click(LinesOf(b, order)[tea].Split(' ')[0] + "$DeleteRowButton");
            Assert.Empty(LinesOf(b, order));
            Assert.Empty(LinesOf(Lines(), order));
        }

        [Fact]
        public void EditOrderDetailsWithoutItsKeyShowsTheParameterMissingMessage()
        {
            Browser b = new Browser(_site.BaseUrl).Get("Order-Details/Edit-Order-Details.aspx");
            Assert.Contains("The address of this page lacks the parameter Order_Details.", b.Alerts);
        }
    }
}
