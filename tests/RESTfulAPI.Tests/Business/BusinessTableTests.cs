/*
 * Exercises the business layer directly, without HTTP, through the table and record types. The
 * tests save, read, update, count, page and delete rows under an identity key, a string key the
 * caller assigns, and a composite key, and they check that a missing required value or key
 * surfaces as an exception. The constructor resets the database before every test, so the counts
 * and identities start from empty.
 */
using System;
using System.Linq;
using BaseClasses.Data;
using RESTfulAPI.Business;
using Xunit;

namespace RESTfulAPI.Tests.Business
{
    /// <summary>The jobs of the business layer, through the generated tables and records, on a fresh database each test.</summary>
    public class BusinessTableTests
    {
        public BusinessTableTests()
        {
            TestDatabase.Fresh();
        }

        private static CategoriesRecord NewCategory(string name)
        {
            CategoriesRecord rec = new CategoriesRecord();
            rec.CategoryName = name;
            rec.Save();
            return rec;
        }

        /// <summary>
        /// Builds a WhereClause with one EqualsTo condition on CategoryName.
        /// </summary>
        private static WhereClause NameIs(string name)
        {
            WhereClause wc = new WhereClause();
            wc.iAND(CategoriesTable.CategoryName, BaseFilter.ComparisonOperator.EqualsTo, name);
            return wc;
        }

        [Fact]
        public void CategoryIsCreatedReadUpdatedAndDeletedByItsIdentityKey()
        {
            CategoriesRecord rec = NewCategory("Beverages");
            Assert.True(rec.IsCreated);
            Assert.True(rec.CategoryID > 0);

            // The record is fetched by its identity given as a string. Later reads use the GetID()
            // key instead.
            CategoriesRecord read = CategoriesTable.GetRecord(rec.CategoryID.ToString(), true);
            Assert.Equal("Beverages", read.CategoryName);
            read.Description = "Soft drinks";
            read.Save();
            Assert.Equal("Soft drinks", CategoriesTable.GetRecord(read.GetID(), false).Description);

            CategoriesTable.DeleteRecord(read.GetID());
            Assert.Equal(0, CategoriesTable.GetRecordCount(new WhereClause()));
        }

        [Fact]
        public void CategoriesAreCountedFilteredSortedAndPaged()
        {
            // Sorted descending, the five names are Fish, Dairy, Candy, Bread, Apples.
            foreach (string n in new[] { "Dairy", "Bread", "Fish", "Apples", "Candy" }) NewCategory(n);

            Assert.Equal(5, CategoriesTable.GetRecordCount(new WhereClause()));
            Assert.Equal(1, CategoriesTable.GetRecordCount(NameIs("Fish")));

            OrderBy desc = new OrderBy(false, false);
            desc.Add(CategoriesTable.CategoryName, OrderByItem.OrderDir.Desc);
            int total = 0;
            // Page index 1 of size 2 is zero-based, so it holds the third and fourth names: Candy,
            // Bread. The ref total receives all 5 matching rows.
            CategoriesRecord[] page = CategoriesTable.GetRecords(new WhereClause(), desc, 1, 2, ref total);
            Assert.Equal(5, total);
            Assert.Equal(new[] { "Candy", "Bread" }, page.Select(r => r.CategoryName).ToArray());
        }

        [Fact]
        public void CustomerIsKeptUnderTheStringKeyItWasGiven()
        {
            // The key is a string that the caller sets before Save, not one generated by the
            // store.
            CustomersRecord c = new CustomersRecord();
            c.CustomerID = "ALFKI";
            c.CompanyName = "Alfreds";
            c.EmailAddress = "a@example.com";
            c.Save();

            CustomersRecord read = CustomersTable.GetRecord("ALFKI", true);
            Assert.Equal("a@example.com", read.EmailAddress);
            read.City = "Berlin";
            read.Save();
            Assert.Equal("Berlin", CustomersTable.GetRecord("ALFKI", false).City);

            BaseCustomersTable.DeleteRecord(read.GetID());
            Assert.False(CustomersTable.DoesRecordExist(read.GetID()));
        }

        [Fact]
        public void OrderDetailIsFoundUpdatedAndDeletedByItsCompositeKey()
        {
            OrdersRecord order = new OrdersRecord();
            order.ShipName = "First";
            order.Save();
            ProductsRecord product = new ProductsRecord();
            product.ProductName = "Tea";
            product.Save();

            Order_DetailsRecord line = new Order_DetailsRecord();
            line.OrderID = order.OrderID;
            line.ProductID = product.ProductID;
            line.UnitPrice = 4.5m;
            line.Save();
            // Quantity was never set, yet it reads back as 1 after Save.
            Assert.Equal(1, line.Quantity);

            // The composite key is turned into its XML form and parsed back through the table's
            // primary-key definition to give a KeyValue that GetRecord and DeleteRecord accept.
            KeyValue key = Order_DetailsTable.Instance.TableDefinition.PrimaryKey.ParseValue(line.GetID().ToXmlString());
            Order_DetailsRecord read = Order_DetailsTable.GetRecord(key, true);
            read.Quantity = 3;
            read.Save();
            Assert.Equal(3, Order_DetailsTable.GetRecord(key, false).Quantity);

            Order_DetailsTable.DeleteRecord(key);
            Assert.Equal(0, Order_DetailsTable.GetRecordCount(new WhereClause()));
        }

        [Fact]
        public void MissingRequiredValueOrKeyReachesTheCallerAsAnException()
        {
            // A category without its required name throws on Save and stores no row.
            Assert.ThrowsAny<Exception>(() => new CategoriesRecord().Save());
            Assert.Equal(0, CategoriesTable.GetRecordCount(new WhereClause()));

            // No category 42 exists in the fresh database, so both the read and the delete throw.
            KeyValue missing = CategoriesTable.Instance.TableDefinition.PrimaryKey.ParseValue("42");
            Assert.ThrowsAny<Exception>(() => CategoriesTable.GetRecord(missing, false));
            Assert.ThrowsAny<Exception>(() => CategoriesTable.DeleteRecord(missing));
        }
    }
}
