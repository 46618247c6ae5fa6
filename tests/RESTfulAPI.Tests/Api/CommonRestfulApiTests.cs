/*
 * Checks the CommonRestful actions end to end. Each test posts a JSON body that names a table by
 * its code name and gives the filter, order, paging, key and values as nested JSON. It then
 * compares the answer with records made or counted directly through the business classes. The
 * constructor resets the database before every test, so the tests can rely on record ids starting
 * at 1 and counts starting at 0 when they use literal keys.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using RESTfulAPI.Business;
using Xunit;

namespace RESTfulAPI.Tests.Api
{
    /// <summary>The actions of CommonRestfulController, for the table that the JSON request names.</summary>
    public class CommonRestfulApiTests : IDisposable
    {
        private readonly ApiClient _api;

        public CommonRestfulApiTests()
        {
            // xUnit builds a new instance for each test, so every test gets a freshly reset
            // database and its own client.
            TestDatabase.Fresh();
            _api = new ApiClient();
        }

        public void Dispose()
        {
            _api.Dispose();
        }

        [Fact]
        public void CountForTableFollowsTheFilter()
        {
            foreach (string n in new[] { "Dairy", "Bread", "Dairy" }) TableApiTests.NewCategory(n);

            // Two of the three categories are named Dairy, so the CategoryName filter counts 2 and
            // the duplicate name is counted as a separate row.
            Assert.Equal("2", _api.Post("CommonRestful/PostGetCountForTable",
                "{\"TableName\":\"Categories\",\"Filter\":{\"CategoryName\":\"Dairy\"}}").Ok());
        }

        [Fact]
        public void RecordListForTableIsFilteredSortedAndPaged()
        {
            int fruit = TableApiTests.NewCategory("Fruit");
            foreach (string n in new[] { "Apple", "Pear", "Fig", "Kiwi" }) TableApiTests.NewProduct(n, fruit);
            TableApiTests.NewProduct("Bread", TableApiTests.NewCategory("Bakery"));

            JArray rows = JArray.Parse(_api.Post("CommonRestful/PostGetRecordListForTable",
                "{\"TableName\":\"Products\",\"Filter\":{\"CategoryID\":\"" + fruit + "\"}," +
                "\"OrderBy\":[{\"Column\":\"ProductName\",\"Direction\":\"Desc\"}],\"PageIndex\":1,\"PageSize\":2}").Ok());

            // Sorting the four fruit names in descending order gives Pear, Kiwi, Fig, Apple. Page
            // 1 of size 2, counted from 0, is Fig, Apple. Bread is left out by the CategoryID
            // filter.
            Assert.Equal(new[] { "Fig", "Apple" }, rows.Select(r => (string)r["ProductName"]).ToArray());
        }

        [Fact]
        public void RecordIsSavedNewThenChangedAndABrokenRuleIsRefused()
        {
            JObject saved = JObject.Parse(_api.Post("CommonRestful/PostEditForRecord",
                "{\"TableName\":\"Shippers\",\"Values\":{\"CompanyName\":\"Speedy\",\"Phone\":\"555\"}}").Ok());
            // The first shipper in the fresh database gets the key 1, which the next request uses.
            Assert.Equal("1", (string)saved["ShipperID"]);

            // Only Phone is sent, so the test also shows that CompanyName keeps its stored value.
            JObject changed = JObject.Parse(_api.Post("CommonRestful/PostEditForRecord",
                "{\"TableName\":\"Shippers\",\"Key\":{\"ShipperID\":\"1\"},\"Values\":{\"Phone\":\"556\"}}").Ok());
            Assert.Equal("Speedy", (string)changed["CompanyName"]);
            Assert.Equal("556", (string)changed["Phone"]);

            Assert.Contains("CompanyName", _api.Post("CommonRestful/PostEditForRecord",
                "{\"TableName\":\"Shippers\",\"Values\":{\"CompanyName\":\"\",\"Phone\":\"1\"}}").Error());
            // The refused save added no row: the count stays at the one shipper saved above.
            Assert.Equal(1, ShippersTable.GetRecordCount(""));
        }

        [Fact]
        public void RecordIsDeletedByItsKey()
        {
            TableApiTests.NewCategory("Dairy");

            // A successful delete answers 200 with an empty body. Deleting the same key again is
            // an error that reports no record.
            Assert.Equal("", _api.Post("CommonRestful/PostDeleteForRecord", "{\"TableName\":\"Categories\",\"Key\":{\"CategoryID\":\"1\"}}").Ok());
            Assert.Equal(0, CategoriesTable.GetRecordCount(""));
            Assert.Contains("No record", _api.Post("CommonRestful/PostDeleteForRecord", "{\"TableName\":\"Categories\",\"Key\":{\"CategoryID\":\"1\"}}").Error());
        }

        [Fact]
        public void TablesAreFoundByTheirCodeNames()
        {
            // Roles1 is the code name, so it is found and counts 0 rows. The plain name Roles is
            // refused.
            Assert.Equal("0", _api.Post("CommonRestful/PostGetCountForTable", "{\"TableName\":\"Roles1\"}").Ok());
            Assert.Contains("no table named 'Roles'", _api.Post("CommonRestful/PostGetCountForTable", "{\"TableName\":\"Roles\"}").Error());
            Assert.Contains("no table named 'Nope'", _api.Post("CommonRestful/PostEditForRecord", "{\"TableName\":\"Nope\",\"Values\":{}}").Error());
        }

        [Fact]
        public void AKeyNamesEveryKeyColumnAndNoOther()
        {
            // Builds one link row of SalesRepRoles, whose key has two columns, SalesRepId and
            // RoleId, both 1 in the fresh database.
            SalesRepRecord rep = new SalesRepRecord();
            rep.LastName = "Davolio";
            rep.FirstName = "Nancy";
            rep.Save();
            Roles1Record role = new Roles1Record();
            role.RoleName = "Admin";
            role.Save();
            SalesRepRolesRecord link = new SalesRepRolesRecord();
            link.SalesRepId = rep.SalesRepID;
            link.RoleId = role.RoleId;
            link.Save();
            string del = "{\"TableName\":\"SalesRepRoles\",\"Key\":{";

            // A key that lacks one of its columns, a key that adds a non-key column, and a key
            // that matches no row are each refused with their own message.
            Assert.Contains("needs a value for RoleId", _api.Post("CommonRestful/PostDeleteForRecord", del + "\"SalesRepId\":\"1\"}}").Error());
            Assert.Contains("'Title' is not a key column", _api.Post("CommonRestful/PostEditForRecord",
                "{\"TableName\":\"SalesRep\",\"Key\":{\"SalesRepID\":\"1\",\"Title\":\"Ms\"}}").Error());
            Assert.Contains("No record", _api.Post("CommonRestful/PostEditForRecord",
                "{\"TableName\":\"SalesRep\",\"Key\":{\"SalesRepID\":\"7\"},\"Values\":{\"Title\":\"Ms\"}}").Error());

            // With both key columns given, the delete succeeds and the link table is left empty.
            _api.Post("CommonRestful/PostDeleteForRecord", del + "\"SalesRepId\":\"1\",\"RoleId\":\"1\"}}").Ok();
            Assert.Equal(0, SalesRepRolesTable.GetRecordCount(""));
        }
    }
}
