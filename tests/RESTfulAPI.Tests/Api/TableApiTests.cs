/*
 * Drives the table controllers' actions over HTTP (count, list, edit, delete one record and data
 * source), starting each test from a fresh database. The static seeding helpers and the list
 * parser here are also used by RestRulesTests. A list answer is a JSON array of row objects whose
 * final entry is a Key/Value pair for totalRows; the parser strips that entry off and returns the
 * count separately. Seeding goes through the business records, so identity values start at 1 in
 * each test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Newtonsoft.Json.Linq;
using RESTfulAPI.Business;
using Xunit;

namespace RESTfulAPI.Tests.Api
{
    /// <summary>The five actions of the table controllers (api/[Table]/[Action]), on a fresh database each test.</summary>
    public class TableApiTests : IDisposable
    {
        private readonly ApiClient _api;

        public TableApiTests()
        {
            TestDatabase.Fresh();
            _api = new ApiClient();
        }

        public void Dispose()
        {
            _api.Dispose();
        }

        /// <summary>
        /// Saves through the business record and returns the identity assigned on Save.
        /// </summary>
        internal static int NewCategory(string name)
        {
            CategoriesRecord c = new CategoriesRecord();
            c.CategoryName = name;
            c.Save();
            return c.CategoryID;
        }

        internal static void NewProduct(string name, int categoryId)
        {
            ProductsRecord p = new ProductsRecord();
            p.ProductName = name;
            p.CategoryID = categoryId;
            p.Save();
        }

        /// <summary>The rows of a list answer, and its totalRows entry (the last one).</summary>
        internal static List<JObject> Rows(string json, out int totalRows)
        {
            // Example: [{"ProductName":"Fig"},{"Key":"totalRows","Value":"4"}] gives one row and a
            // total of 4. An empty array fails at the index below, because a list answer always
            // has to end with the totalRows entry.
            List<JObject> rows = JArray.Parse(json).Cast<JObject>().ToList();
            JObject last = rows[rows.Count - 1];
            Assert.Equal("totalRows", (string)last["Key"]);
            totalRows = int.Parse((string)last["Value"]);
            rows.RemoveAt(rows.Count - 1);
            return rows;
        }

        /// <summary>
        /// Each of the ten table names has to route to its own controller. On the fresh database,
        /// the count is "0" and the list holds only the totalRows entry, with value 0.
        /// </summary>
        [Theory]
        [InlineData("Categories")]
        [InlineData("Customers")]
        [InlineData("Orders")]
        [InlineData("Order_Details")]
        [InlineData("Products")]
        [InlineData("SalesRep")]
        [InlineData("SalesRepRoles")]
        [InlineData("Roles1")]
        [InlineData("Shippers")]
        [InlineData("Suppliers")]
        public void EveryTableAnswersUnderItsOwnName(string table)
        {
            Assert.Equal("0", _api.Post(table + "/PostGetCount", "{}").Ok());
            int total;
            Assert.Empty(Rows(_api.Post(table + "/PostGetRecordList", "{}").Ok(), out total));
            Assert.Equal(0, total);
        }

        [Fact]
        public void CountFollowsTheFilter()
        {
            // Duplicate names are stored as separate rows, so the filter on Dairy counts 2 of 3.
            foreach (string n in new[] { "Dairy", "Bread", "Dairy" }) NewCategory(n);

            Assert.Equal("3", _api.Post("Categories/PostGetCount", "{}").Ok());
            Assert.Equal("2", _api.Post("Categories/PostGetCount",
                ApiClient.Args("filter", "<ColumnValueFilter Column='CategoryName' Value='Dairy'/>")).Ok());
        }

        [Fact]
        public void ListIsFilteredSortedAndPaged()
        {
            int fruit = NewCategory("Fruit");
            foreach (string n in new[] { "Apple", "Pear", "Fig", "Kiwi" }) NewProduct(n, fruit);
            NewProduct("Bread", NewCategory("Bakery"));

            // The filter keeps the four fruit products, and the descending sort orders them Pear,
            // Kiwi, Fig, Apple. Page 1 of size 2 is then Fig, Apple. The selection limits each row
            // to the ProductName column.
            string body = ApiClient.Args(
                "requestedSelection", "<SqlBuilderColumnSelection><Column Name='ProductName'/></SqlBuilderColumnSelection>",
                "filter", "<ColumnValueFilter Column='CategoryID' Value='" + fruit + "'/>",
                "orderBy", "<OrderBy><Item Column='ProductName' Direction='Desc'/></OrderBy>",
                "pageIndex", "1", "pageSize", "2");
            int total;
            List<JObject> rows = Rows(_api.Post("Products/PostGetRecordList", body).Ok(), out total);

            // The total counts the filtered rows (4) and ignores the page and the Bakery product.
            Assert.Equal(4, total);
            Assert.Equal(new[] { "Fig", "Apple" }, rows.Select(r => (string)r["ProductName"]).ToArray());
            // Because of the requested selection, each row carries only ProductName.
            Assert.Single(rows[0].Properties());
        }

        [Fact]
        public void RecordIsSavedFromXmlThenChangedAndARecordMissingARequiredColumnIsRefused()
        {
            XmlDocument saved = new XmlDocument();
            // A body without CategoryID creates a record. The answer echoes the record as XML with
            // its new identity, which is 1 in the fresh database.
            saved.LoadXml(_api.Post("Categories/PostEditRecord", "<rootnode><CategoryName>Dairy</CategoryName></rootnode>").Ok());
            string id = saved.SelectSingleNode("/rootnode/CategoryID").InnerText;
            Assert.Equal("1", id);

            // Sending the identity updates that record. Only Description is given, and
            // CategoryName keeps its stored value.
            string changed = _api.Post("Categories/PostEditRecord",
                "<rootnode><CategoryID>" + id + "</CategoryID><Description>Cheese</Description></rootnode>").Ok();
            Assert.Contains("<CategoryName>Dairy</CategoryName><Description>Cheese</Description>", changed);

            // A new record without the required CategoryName is refused with an error naming the
            // column, and the count stays at 1.
            string error = _api.Post("Categories/PostEditRecord", "<rootnode><Description>No name</Description></rootnode>").Error();
            Assert.Contains("CategoryName", error);
            Assert.Equal(1, CategoriesTable.GetRecordCount(""));
        }

        [Fact]
        public void DeleteTakesTheCompositeKeyAndRefusesAKeyThatIsNotStored()
        {
            // One rep is linked to two roles. The roles get identities 1 and 2 in the fresh
            // database, so RoleId 2 below is the Sales link.
            SalesRepRecord rep = new SalesRepRecord();
            rep.LastName = "Davolio";
            rep.FirstName = "Nancy";
            rep.Save();
            foreach (string role in new[] { "Admin", "Sales" })
            {
                Roles1Record r = new Roles1Record();
                r.RoleName = role;
                r.Save();
                SalesRepRolesRecord link = new SalesRepRolesRecord();
                link.SalesRepId = rep.SalesRepID;
                link.RoleId = r.RoleId;
                link.Save();
            }

            string key = "<KeyValue><Element Name='SalesRepId'>" + rep.SalesRepID + "</Element><Element Name='RoleId'>2</Element></KeyValue>";
            // A successful delete answers with an empty body, and one link is left.
            Assert.Equal("", _api.Post("SalesRepRoles/PostDeleteOneRecord", ApiClient.Args("key", key)).Ok());
            Assert.Equal("1", _api.Post("SalesRepRoles/PostGetCount", "{}").Ok());

            // Deleting the same key again finds nothing and is refused.
            Assert.Contains("No record", _api.Post("SalesRepRoles/PostDeleteOneRecord", ApiClient.Args("key", key)).Error());
        }

        [Fact]
        public void RealColumnReadsBackTheStoredFraction()
        {
            // The order and the product exist first so the detail line refers to stored rows.
            // ProductID 1 is Tea.
            OrdersRecord order = new OrdersRecord();
            order.Save();
            NewProduct("Tea", NewCategory("Drinks"));

            // The Discount of 0.1 must read back as 0.1, both in the save answer and in the list.
            string saved = _api.Post("Order_Details/PostEditRecord", "<rootnode><OrderID>" + order.OrderID +
                "</OrderID><ProductID>1</ProductID><UnitPrice>2</UnitPrice><Discount>0.1</Discount></rootnode>").Ok();
            Assert.Contains("<Discount>0.1</Discount>", saved);
            int total;
            Assert.Equal("0.1", (string)Rows(_api.Post("Order_Details/PostGetRecordList", "{}").Ok(), out total)[0]["Discount"]);
        }

        [Fact]
        public void DataSourceAnswersTheDistinctValuesOfItsColumns()
        {
            int fruit = NewCategory("Fruit");
            int bakery = NewCategory("Bakery");
            foreach (string n in new[] { "Apple", "Pear" }) NewProduct(n, fruit);
            NewProduct("Bread", bakery);

            // The data source asks for the distinct CategoryID values of Products, in descending
            // order.
            string body = ApiClient.Args("dataSource",
                "<DataSource Table='Products'><Column Name='CategoryID'/><OrderBy><Item Column='CategoryID' Direction='Desc'/></OrderBy></DataSource>");
            int total;
            List<JObject> rows = Rows(_api.Post("Products/PostGetDataSource", body).Ok(), out total);

            // Three products span two categories, so there are 2 distinct values. Bakery was
            // created second and has the larger identity, so it comes first.
            Assert.Equal(2, total);
            Assert.Equal(new[] { bakery.ToString(), fruit.ToString() }, rows.Select(r => (string)r["CategoryID"]).ToArray());
        }
    }
}
