/*
 * Drives the Edit-Categories products table without a browser. A subclass supplies the pager and
 * sort list that the base control looks up by ID, and it exposes the init step. One test calls the
 * pager handlers directly. The other reuses one PageRequest, so its four runs share a session, and
 * checks that paging and sort saved on leaving a page come back only on that page and only until
 * the next bind.
 */
using System;
using System.Web.UI.WebControls;
using BaseClasses.Data;
using RESTfulAPI.UI;
using Xunit;
using EditCategories = RESTfulAPI.UI.Controls.Edit_Categories;

namespace RESTfulAPI.Tests.UI
{
    /// <summary>The paging of a table control and the state it keeps in the session while the user is on another page.</summary>
    public class TableControlTests
    {
        /// <summary>The products of the Edit-Categories page, with the pager and sort list it looks up.</summary>
        private class ProductsTable : EditCategories.ProductsTableControl
        {
            static ProductsTable()
            {
                TestConfiguration.Keep();
            }

            public ProductsTable()
            {
                // t.Pagination.PageSize and CurrentPage in the tests below resolve to the
                // _PageSize and _CurrentPage text boxes made here, so these IDs must stay as
                // written.
                ID = "ProductsTableControl";
                PaginationModern pager = new PaginationModern { ID = "Pagination" };
                foreach (string id in new[] { "_FirstPage", "_PreviousPage", "_NextPage", "_LastPage" })
                    pager.Controls.Add(new ImageButton { ID = id });
                pager.Controls.Add(new TextBox { ID = "_CurrentPage" });
                pager.Controls.Add(new TextBox { ID = "_PageSize" });
                pager.Controls.Add(new LinkButton { ID = "_PageSizeButton" });
                Controls.Add(pager);
                Controls.Add(new DropDownList { ID = "OrderSort1" });
            }

            public void Start()
            {
                // OnInit is protected; Start lets a test run it after the table is on its page,
                // and this is where saved session state is read back.
                OnInit(EventArgs.Empty);
            }
        }

        [Fact]
        public void PagerButtonsMoveTheTablesPage()
        {
            ProductsTable t = new ProductsTable { PageSize = 10 };
            new TestPage().Controls.Add(t);

            // Previous on the first page stays at index 0 and marks nothing as changed.
            t.Pagination_PreviousPage_Click(null, null);
            Assert.Equal(0, t.PageIndex);
            Assert.False(t.DataChanged);

            t.Pagination_NextPage_Click(null, null);
            t.Pagination_NextPage_Click(null, null);
            // Two Next clicks from index 0 give index 2 and set DataChanged.
            Assert.Equal(2, t.PageIndex);
            Assert.True(t.DataChanged);

            t.Pagination.PageSize.Text = " 5 ";
            t.Pagination.CurrentPage.Text = "3";
            // The box text " 5 " is trimmed and parsed to size 5, and the 1-based current page 3
            // becomes index 2.
            t.Pagination_PageSizeButton_Click(null, null);
            Assert.Equal(5, t.PageSize);
            Assert.Equal(2, t.PageIndex);

            t.Pagination_FirstPage_Click(null, null);
            Assert.Equal(0, t.PageIndex);
        }

        [Fact]
        public void TableLeftForAnotherPageComesBackOnItsPageSizeAndSortOnceOnly()
        {
            PageRequest session = new PageRequest();
            const string edit = "/Categories/Edit-Categories.aspx";
            session.Run(edit, "", page =>
            {
                ProductsTable t = new ProductsTable();
                page.Controls.Add(t);
                t.Start();
                Assert.Equal(0, t.PageIndex);
                Assert.Equal(10, t.PageSize);
                t.PageIndex = 2;
                t.PageSize = 5;
                t.CurrentSortOrder.Add("ProductName", OrderByItem.OrderDir.Desc);
                // Saving is asked for before Leave, because the unload is where the table's state
                // goes into the session.
                page.ShouldSaveControlsToSession = true;
                page.Leave();
            });

            // the same table on another page does not take them
            session.Run("/Suppliers/Edit-Suppliers.aspx", "", page =>
            {
                ProductsTable t = new ProductsTable();
                page.Controls.Add(t);
                t.Start();
                // On another page path the same table starts at the defaults, so the saved state
                // is tied to the page it was left on.
                Assert.Equal(0, t.PageIndex);
                Assert.Equal(10, t.PageSize);
            });

            session.Run(edit, "", page =>
            {
                ProductsTable t = new ProductsTable();
                page.Controls.Add(t);
                t.Start();
                // Back on Edit-Categories, index 2, size 5 and the descending ProductName sort all
                // come back.
                Assert.Equal(2, t.PageIndex);
                Assert.Equal(5, t.PageSize);
                Assert.Equal("ProductName", t.CurrentSortOrder.Items[0].ColumnName);
                Assert.Equal(OrderByItem.OrderDir.Desc, t.CurrentSortOrder.Items[0].Direction);
                // binding the table uses up what the session kept
                t.DataBind();
            });

            session.Run(edit, "", page =>
            {
                ProductsTable t = new ProductsTable();
                page.Controls.Add(t);
                t.Start();
                // After the bind in the previous run the session no longer holds them, so the
                // defaults 0 and 10 return.
                Assert.Equal(0, t.PageIndex);
                Assert.Equal(10, t.PageSize);
            });
        }
    }
}
