/*
 * Exercises the page services that generated controls rely on: resource lookup and expansion, URL
 * encryption, building a row's redirect URL from placeholders, and evaluating formulas. Tests that
 * need a current request and session go through PageRequest. The others use a bare TestPage, whose
 * static constructor first restores App.config reading.
 */
using System;
using System.Web.UI.WebControls;
using BaseClasses.Resources;
using RESTfulAPI.Business;
using RESTfulAPI.UI;
using Xunit;
using EditCategories = RESTfulAPI.UI.Controls.Edit_Categories;

namespace RESTfulAPI.Tests.UI
{
    /// <summary>What the controls ask their page for: resource texts, encrypted URL parameters, URL expressions, formulas.</summary>
    public class PageTests
    {
        [Fact]
        public void ResourceTextsAreReadByKeyAndExpandedInText()
        {
            BaseApplicationPage page = new TestPage();
            Assert.Equal("Please Select", page.GetResourceValue("Txt:PleaseSelect", "RESTfulAPI"));
            Assert.Equal("The address of this page lacks the parameter Categories.",
                page.GetResourceValue("Err:UrlParamMissing").Replace("{URL}", "Categories"));
            Assert.Equal("Search for...", AppResources.GetResourceValue("Txt:SearchForEllipsis", null));
            // Only {Txt:Descending} is a resource key; {CategoryID} is not one and stays as
            // written.
            Assert.Equal("Unit Price Descending {CategoryID}", page.ExpandResourceValue("Unit Price {Txt:Descending} {CategoryID}"));
            // a key the resources lack shows as itself
            Assert.Equal("Txt:NoSuchText", page.GetResourceValue("Txt:NoSuchText", "RESTfulAPI"));
        }

        [Fact]
        public void EncryptedUrlValuesDecryptToTheValueAndOnlyThat()
        {
            BaseApplicationPage page = new TestPage();
            string key = "<KeyValue><Element Name=\"0\">12</Element></KeyValue>";
            // Two encryptions of one value differ, yet each decrypts back to that value.
            string a = page.Encrypt(key), b = page.Encrypt(key);
            Assert.NotEqual(a, b);
            Assert.Equal(key, page.Decrypt(a));
            Assert.Equal(key, page.Decrypt(b));
            // The ciphertext is already URL safe, since escaping it changes nothing, so it can sit
            // in a query as it is.
            Assert.Equal(a, Uri.EscapeDataString(a));
            Assert.Null(page.Decrypt(null));
            Assert.Equal("", page.Decrypt(""));
            // a value that was not encrypted comes back as it is
            Assert.Equal("12", page.Decrypt("12"));
            // Dropping the first character leaves text that does not decrypt, and that text comes
            // back unchanged rather than raising an error.
            Assert.Equal(a.Substring(1), page.Decrypt(a.Substring(1)));
        }

        [Fact]
        public void EditLinkOfARowCarriesTheRowsKeyEncrypted()
        {
            TestDatabase.Fresh();
            CategoriesRecord cat = new CategoriesRecord();
            cat.CategoryName = "Beverages";
            cat.Save();
            ProductsRecord chai = new ProductsRecord();
            chai.ProductName = "Chai";
            chai.CategoryID = cat.CategoryID;
            chai.Save();

            string url = null;
            BaseApplicationPage page = null;
            // The query Categories=1 is what {URL:Categories} reads. The row's ID has to match the
            // ProductsTableControlRow prefix of the field-value expression.
            new PageRequest().Run("/Categories/Edit-Categories.aspx", "Categories=1", p =>
            {
                EditCategories.ProductsTableControlRow row = new EditCategories.ProductsTableControlRow { ID = "ProductsTableControlRow" };
                p.Controls.Add(row);
                row.DataSource = chai;
                url = row.ModifyRedirectUrl("../Products/Edit-Products.aspx?Products={PK}&Name={ProductsTableControlRow:FV:ProductName}&From={URL:Categories}&Other={OrdersTableControl:PK}", "", true);
                page = p;
            });
            // Splitting on '&' relies on the encrypted values carrying no '&', as the escape check
            // in the test above shows for a ciphertext.
            string[] query = url.Substring(url.IndexOf('?') + 1).Split('&');
            Assert.Equal(chai.GetID().ToXmlString(), page.Decrypt(query[0].Substring("Products=".Length)));
            Assert.Equal("Chai", page.Decrypt(query[1].Substring("Name=".Length)));
            // Decrypt returns plain text as it is, so "1" passes whether the copied URL value was
            // encrypted or not.
            Assert.Equal("1", page.Decrypt(query[2].Substring("From=".Length)));
            // an expression of another control is left for the page to fill
            Assert.Equal("Other={OrdersTableControl:PK}", query[3]);
        }

        [Fact]
        public void FormulaOfAControlReadsItsPagesAddress()
        {
            // The CategoryID value is encrypted by a TestPage made before Run starts its request,
            // while SupplierID is plain. URL() has to give both as plain values, and "" for a
            // parameter absent from the query.
            new PageRequest().Run("/Products/Add-Products.aspx", "CategoryID=" + new TestPage().Encrypt("4") + "&SupplierID=2", page =>
            {
                Label caller = new Label();
                page.Controls.Add(caller);
                // The caller is put on the page first, and the formula reads the page's address
                // through it.
                FormulaEvaluator e = new FormulaEvaluator { CallingControl = caller };
                Assert.Equal("4", e.Evaluate("URL(\"CategoryID\")"));
                Assert.Equal("2", e.Evaluate("URL(\"SupplierID\")"));
                Assert.Equal("", e.Evaluate("URL(\"ProductID\")"));
                e.Variables.Add("Quantity", 3);
                // With Quantity bound to 3, the expression yields the number 6, not the string
                // "6".
                Assert.Equal(6, e.Evaluate("= Quantity * 2"));
            });
        }
    }
}
