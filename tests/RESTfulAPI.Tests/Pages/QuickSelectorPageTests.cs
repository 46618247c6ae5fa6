/*
 * Checks the quick selector popups of the running site, opened from grid rows on Add-Categories,
 * Add-Products and Add-Customers. RowWithSelector adds a product row on Add-Categories and
 * resolves the popup address from that row's initializePopupPage script. The popup is then loaded
 * in its own Browser, and Choices reads the setQuickSelectorValue calls it offers. The tests post
 * the values those scripts set, then check the selected option on the page and the SupplierID
 * stored through the REST API.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace RESTfulAPI.Tests.Pages
{
    /// <summary>The quick selector popups as the started site serves them, opened from Add-Categories' product rows.</summary>
    [Collection("Site")]
    public class QuickSelectorPageTests
    {
        private readonly SiteFixture _site;

        public QuickSelectorPageTests(SiteFixture site)
        {
            _site = site;
        }

        /// <summary>Add-Categories with a product row; popup: the address its supplier selector opens.</summary>
        private Browser RowWithSelector(out string popup)
        {
            Browser b = new Browser(_site.BaseUrl).Get("Categories/Add-Categories.aspx");
            b.Click("AddButton", new Dictionary<string, string> { { "CategoryName", "Picked" } });
            // The address sits HTML-encoded between &#39; quotes in the markup; the first match is
            // taken as the supplier selector's popup.
            string url = Regex.Match(b.Html, @"initializePopupPage\(this, &#39;(.*?)&#39;").Groups[1].Value;
            // Decoded and then resolved against the page address, since it can be relative like
            // the ../SalesRep/ address matched below.
            popup = new System.Uri(b.Url, HttpUtility.HtmlDecode(url)).ToString();
            return b;
        }

        /// <summary>The popup's choices: text -> (target, value) of the script each runs.</summary>
        private static Dictionary<string, string[]> Choices(Browser popup)
        {
            // The third argument is the shown text and becomes the key; the first two are the
            // target and value, so a call with ("sel", "7", "Quick Pick Traders") gives Quick Pick
            // Traders -> [sel, 7]. Two choices with the same text make ToDictionary throw.
            return Regex.Matches(HttpUtility.HtmlDecode(popup.Html), @"setQuickSelectorValue\(""(.*?)"", ""(.*?)"", ""(.*?)""\)").Cast<Match>()
                .ToDictionary(m => m.Groups[3].Value, m => new[] { m.Groups[1].Value, m.Groups[2].Value });
        }

        private string Post(string url, string body, string type)
        {
            // The url is relative to BaseUrl; blocks on Result for the reply text.
            using (HttpClient c = new HttpClient())
                return c.PostAsync(_site.BaseUrl + url, new StringContent(body, Encoding.UTF8, type)).Result.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void SupplierChosenInThePopupShowsInTheRowAndIsSavedAndTheEmptyChoiceSavesNone()
        {
            // Stored before the popup loads so it appears among the choices.
            Post("api/Suppliers/PostEditRecord", "<rootnode><CompanyName>Quick Pick Traders</CompanyName></rootnode>", "application/xml");
            string popupUrl;
            Browser b = RowWithSelector(out popupUrl);
            Dictionary<string, string[]> choices = Choices(new Browser(_site.BaseUrl).Get(popupUrl));
            string[] chosen = choices["Quick Pick Traders"];
            // The choice's target must be the id of the row's SupplierID select.
            Assert.Equal(chosen[0], Regex.Match(b.Html, @"<select name=""[^""]*\$SupplierID"" id=""([^""]*)""").Groups[1].Value);

            // the popup's script selects the value in the row; the next postback keeps and shows it
            b.Click("AddButton", new Dictionary<string, string> { { "ctl00$ProductName", "Picked Tea" }, { "ctl00$SupplierID", chosen[1] } });
            // After the AddButton postback the select whose name ends in $ctl01$SupplierID must
            // show the chosen supplier as selected.
            Assert.Matches(@"\$ctl01\$SupplierID""[^>]*>\s*<option selected=""selected"" value=""" + chosen[1] + @""">Quick Pick Traders<", b.Html);
            // The other product posts the Please Select choice's value, which must store no
            // supplier.
            b.Click("SaveButton", new Dictionary<string, string> { { "ctl00$ProductName", "Unpicked Tea" }, { "ctl00$SupplierID", choices["Please Select"][1] } });
            Assert.Equal("/Categories/Show-Categories-Table.aspx", b.RedirectedTo);

            // Finds the Picked category's id, then lists its products by ProductName ascending, so
            // Picked Tea comes before Unpicked Tea.
            string saved = Post("api/Products/PostGetRecordList", "{\"filter\": \"<ColumnValueFilter Column='CategoryID' Value='"
                + Regex.Match(Post("api/Categories/PostGetRecordList", "{\"filter\": \"<ColumnValueFilter Column='CategoryName' Value='Picked'/>\"}", "application/json"), @"""CategoryID"": ""(\d+)""").Groups[1].Value
                + "'/>\", \"orderBy\": \"<OrderBy><Item Column='ProductName' Direction='Asc'/></OrderBy>\"}", "application/json");
            // The pattern takes a quoted number or a bare null, so the expected list is the chosen
            // id followed by null.
            Assert.Equal(new[] { chosen[1], "null" }, Regex.Matches(saved, @"""SupplierID"": ""?(\w+)").Cast<Match>().Select(m => m.Groups[1].Value));
        }

        [Fact]
        public void RecordChosenInThePopupKeepsItsNameAfterAGridPostback()
        {
            string id = Regex.Match(Post("api/Suppliers/PostEditRecord", "<rootnode><CompanyName>Kept Name Traders</CompanyName></rootnode>", "application/xml"),
                @"<SupplierID>(\d+)<").Groups[1].Value;
            Browser b = new Browser(_site.BaseUrl).Get("Products/Add-Products.aspx");
            // what the popup's script posts: the value, and the hidden field it adds with the text
            b.Click("AddButton", new Dictionary<string, string> { { "PageContent$SupplierID", id }, { b.Name("PageContent$SupplierID") + ".text." + id, "Kept Name Traders" } });
            // The posted text must label the selected option for that id.
            Assert.Contains("<option selected=\"selected\" value=\"" + id + "\">Kept Name Traders<", b.Html);
        }

        [Fact]
        public void PopupWhoseDisplayIsAFormulaShowsItsValue()
        {
            // Stored so the SalesRep popup lists it; its choice text must read Formula, Fay, last
            // and first name joined.
            Post("api/SalesRep/PostEditRecord", "<rootnode><LastName>Formula</LastName><FirstName>Fay</FirstName></rootnode>", "application/xml");
            Browser b = new Browser(_site.BaseUrl).Get("Customers/Add-Customers.aspx").Click("AddButton");
            // Only the popup whose address leads to ../SalesRep/ is taken from the order row's
            // selectors.
            string url = Regex.Match(b.Html, @"initializePopupPage\(this, &#39;(\.\./SalesRep/.*?)&#39;").Groups[1].Value;
            Assert.Contains("Formula, Fay", Choices(new Browser(_site.BaseUrl).Get(new System.Uri(b.Url, HttpUtility.HtmlDecode(url)).ToString())).Keys);
        }

        [Fact]
        public void PopupWithAParameterMissingOrNotEncryptedShowsTheMessage()
        {
            string popupUrl;
            RowWithSelector(out popupUrl);
            // Two bad addresses: one without the &DFKA part and one with DFKA set to the plain
            // text CompanyName.
            foreach (string url in new[] { Regex.Replace(popupUrl, "&DFKA=[^&]*", ""), Regex.Replace(popupUrl, "DFKA=[^&]*", "DFKA=CompanyName") })
            {
                Browser popup = new Browser(_site.BaseUrl).Get(url);
                // The popup must still answer 200 OK and show the message instead of any choices.
                Assert.Equal(HttpStatusCode.OK, popup.Status);
                Assert.Contains("The address of this page lacks the parameter DFKA.", popup.Html);
                Assert.Empty(Choices(popup));
            }
        }
    }
}
