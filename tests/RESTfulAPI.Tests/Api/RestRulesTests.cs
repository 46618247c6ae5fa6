/*
 * Checks the request rules that the table actions share, through HTTP on the Products and
 * Order_Details tables. It covers how filter XML is combined and refused, how pageIndex, pageSize
 * and groupBy shape a list answer, and why a delete key must carry every key column. The
 * constructor resets the database before each test, so the rows seeded with the TableApiTests
 * helpers always start from an empty store. Successful answers are read through Ok() and refusals
 * through Error().
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using RESTfulAPI.Business;
using Xunit;

namespace RESTfulAPI.Tests.Api
{
    /// <summary>The rules of the wire form that the table actions rest on: filters, paging and grouping, keys.</summary>
    public class RestRulesTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own client, and Dispose
        /// releases it.
        /// </summary>
        private readonly ApiClient _api;

        public RestRulesTests()
        {
            // The reset has to run before any seeding, because the key values the tests expect,
            // such as ProductID 1, depend on the database starting empty.
            TestDatabase.Fresh();
            _api = new ApiClient();
        }

        public void Dispose()
        {
            _api.Dispose();
        }

        private string Count(params string[] args)
        {
            // The arguments alternate name and value, as in ("filter", xml). The count comes back
            // as the answer's text, e.g. "1".
            return _api.Post("Products/PostGetCount", ApiClient.Args(args)).Ok();
        }

        private void Products(int fruit, int bakery)
        {
            // Seeds five products: Apple, Pear and Fig in the first category, then Bread and Apple
            // in the second. Because Apple is in both, a name filter alone matches two rows and
            // adding the category narrows it to one. It also makes grouping by name give four
            // groups, not five.
            foreach (string n in new[] { "Apple", "Pear", "Fig" }) TableApiTests.NewProduct(n, fruit);
            foreach (string n in new[] { "Bread", "Apple" }) TableApiTests.NewProduct(n, bakery);
        }

        [Fact]
        public void FiltersCombineWithAndAndTheirValuesNeverBecomeSql()
        {
            int fruit = TableApiTests.NewCategory("Fruit");
            Products(fruit, TableApiTests.NewCategory("Bakery"));
            string apple = "<ColumnValueFilter Column='ProductName' Operator='EqualsTo' Value='Apple'/>";
            string isFruit = "<ColumnValueFilter Column='CategoryID' Value='" + fruit + "'/>";

            // Three ways to AND two conditions: an explicit And compound, a WhereClause wrapper,
            // and a join argument next to a filter argument. Each must give 1 (the fruit Apple).
            Assert.Equal("1", Count("filter", "<CompoundFilter Operator='And'>" + apple + isFruit + "</CompoundFilter>"));
            Assert.Equal("1", Count("filter", "<WhereClause>" + apple + isFruit + "</WhereClause>"));
            Assert.Equal("1", Count("join", isFruit, "filter", apple));
            // The value contains quotes and OR. It must match no product name (0), not every row
            // (5), which shows the value is compared as data.
            Assert.Equal("0", Count("filter", "<ColumnValueFilter Column='ProductName' Value=\"x' OR '1'='1\"/>"));

            // A raw SqlFilter is refused, and the error names it.
            Assert.Contains("SqlFilter", _api.Post("Products/PostGetCount", ApiClient.Args("filter", "<SqlFilter>1=1</SqlFilter>")).Error());
            Assert.Contains("no column Colour", _api.Post("Products/PostGetCount",
                ApiClient.Args("filter", "<ColumnValueFilter Column='Colour' Value='red'/>")).Error());
        }

        [Fact]
        public void PagesCountFromZeroASizeOfZeroGivesAllRowsAndGroupsAreRows()
        {
            int fruit = TableApiTests.NewCategory("Fruit");
            Products(fruit, TableApiTests.NewCategory("Bakery"));
            int total;

            // pageSize 0 returns all five rows instead of an empty page.
            Assert.Equal(5, TableApiTests.Rows(_api.Post("Products/PostGetRecordList", ApiClient.Args("pageSize", "0")).Ok(), out total).Count);
            // Pages count from zero. With size 2, page 0 holds rows 1–2, page 1 holds rows 3–4 and
            // page 2 holds row 5, so page 3 is empty. The total still reports all 5 rows.
            Assert.Empty(TableApiTests.Rows(_api.Post("Products/PostGetRecordList", ApiClient.Args("pageIndex", "3", "pageSize", "2")).Ok(), out total));
            Assert.Equal(5, total);
            Assert.Contains("pageSize", _api.Post("Products/PostGetRecordList", ApiClient.Args("pageSize", "two")).Error());

            // Grouping by ProductName folds the two Apples into one group, so the total is 4
            // groups. The first page of size 3 holds Apple, Bread and Fig.
            List<JObject> groups = TableApiTests.Rows(_api.Post("Products/PostGetRecordList", ApiClient.Args(
                "groupBy", "<GroupBy><Column Name='ProductName'/></GroupBy>", "pageSize", "3")).Ok(), out total);
            Assert.Equal(4, total);
            Assert.Equal(new[] { "Apple", "Bread", "Fig" }, groups.Select(r => (string)r["ProductName"]).ToArray());
        }

        [Fact]
        public void AKeyIsTheXmlFormOfAKeyValueWithEveryKeyColumn()
        {
            // The order is saved first so the detail line refers to an existing order. ProductID 1
            // below is Apple, the only product in the fresh database.
            OrdersRecord order = new OrdersRecord();
            order.Save();
            int fruit = TableApiTests.NewCategory("Fruit");
            TableApiTests.NewProduct("Apple", fruit);
            Order_DetailsRecord line = new Order_DetailsRecord();
            line.OrderID = order.OrderID;
            line.ProductID = 1;
            line.Save();

            // A key that names only OrderID is refused because it lacks ProductID.
            Assert.Contains("lacks column ProductID", _api.Post("Order_Details/PostDeleteOneRecord",
                ApiClient.Args("key", "<KeyValue><Element Name='OrderID'>1</Element></KeyValue>")).Error());
            Assert.Contains("No key", _api.Post("Order_Details/PostDeleteOneRecord", "{}").Error());
            // A bare "1" is not the XML form of a key, so the request fails with status 500
            // instead of deleting category 1.
            Assert.Equal(System.Net.HttpStatusCode.InternalServerError, _api.Post("Categories/PostDeleteOneRecord", ApiClient.Args("key", "1")).Status);
            // None of the refused requests removed the line.
            Assert.Equal(1, Order_DetailsTable.GetRecordCount(""));

            // With both key columns given, the line is deleted.
            _api.Post("Order_Details/PostDeleteOneRecord",
                ApiClient.Args("key", "<KeyValue><Element Name='OrderID'>1</Element><Element Name='ProductID'>1</Element></KeyValue>")).Ok();
            Assert.Equal(0, Order_DetailsTable.GetRecordCount(""));
        }
    }
}
