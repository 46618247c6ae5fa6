<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="RESTfulAPI.UI.Add_Categories" AutoEventWireup="true" Title="Add Category" %>
<%@ Register TagPrefix="Categories" Namespace="RESTfulAPI.UI.Controls.Add_Categories" Assembly="RESTfulAPI" %>
<asp:Content ContentPlaceHolderID="PageContent" runat="server">
<Categories:CategoriesRecordControl ID="CategoriesRecordControl" runat="server">
    <h1><asp:Literal ID="Title0" runat="server" Text="Add Category" /></h1>
    <table class="record">
        <tr>
            <th><asp:Literal ID="CategoryNameLabel" runat="server" Text="Category Name" /></th>
            <td><asp:TextBox ID="CategoryName" runat="server" MaxLength="15" Columns="15" />
                <asp:RequiredFieldValidator ID="CategoryNameRequired" runat="server" ControlToValidate="CategoryName" Display="Dynamic" ErrorMessage="Category Name is required." /></td>
        </tr>
        <tr>
            <th><asp:Literal ID="DescriptionLabel" runat="server" Text="Description" /></th>
            <td><HTMLEditor:Editor ID="Description" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Literal ID="PictureLabel" runat="server" Text="Picture" /></th>
            <td><asp:FileUpload ID="Picture" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Literal ID="ArticleLabel" runat="server" Text="Article" /></th>
            <td><asp:FileUpload ID="Article" runat="server" /></td>
        </tr>
    </table>
</Categories:CategoriesRecordControl>

<Categories:ProductsTableControl ID="ProductsTableControl" runat="server">
    <h2>Products</h2>
    <div class="toolbar">
        <asp:ImageButton ID="AddButton" runat="server" ImageUrl="~/Images/ButtonAdd.png" AlternateText="Add" ToolTip="Add a product" CausesValidation="false" />
        <asp:ImageButton ID="DeleteButton" runat="server" ImageUrl="~/Images/ButtonDelete.png" AlternateText="Delete" ToolTip="Delete the checked products" CausesValidation="false" />
        <%-- The table wires these two buttons, but their actions are empty: they are not shown. --%>
        <RESTfulAPI:ThemeButtonWithArrow ID="Actions1Button" runat="server" Text="Actions" Visible="false" />
        <RESTfulAPI:ThemeButtonWithArrow ID="Filters1Button" runat="server" Text="Filters" Visible="false" />
        <asp:Label ID="SortByLabel1" runat="server" Text="Sort by" AssociatedControlID="OrderSort1" />
        <asp:DropDownList ID="OrderSort1" runat="server" AutoPostBack="true" />
        <RESTfulAPI:PaginationModern ID="Pagination" runat="server" />
    </div>
    <table class="grid">
        <tr><th></th><th>Product Name</th><th>Supplier</th><th>Quantity Per Unit</th><th>Unit Price</th><th>Units In Stock</th><th>Units On Order</th><th>Reorder Level</th><th>Discontinued</th></tr>
        <asp:Repeater ID="ProductsTableControlRepeater" runat="server">
            <ItemTemplate>
                <Categories:ProductsTableControlRow ID="ProductsTableControlRow" runat="server">
                    <tr>
                        <td><asp:CheckBox ID="SelectRow1" runat="server" /></td>
                        <td><asp:TextBox ID="ProductName" runat="server" MaxLength="40" Columns="20" />
                            <asp:RequiredFieldValidator ID="ProductNameRequired" runat="server" ControlToValidate="ProductName" Display="Dynamic" ErrorMessage="Product Name is required." /></td>
                        <td><BaseClasses:QuickSelector ID="SupplierID" runat="server" /></td>
                        <td><asp:TextBox ID="QuantityPerUnit" runat="server" MaxLength="20" Columns="12" /></td>
                        <td><asp:TextBox ID="UnitPrice" runat="server" Columns="8" /></td>
                        <td><asp:TextBox ID="UnitsInStock" runat="server" Columns="5" /></td>
                        <td><asp:TextBox ID="UnitsOnOrder" runat="server" Columns="5" /></td>
                        <td><asp:TextBox ID="ReorderLevel" runat="server" Columns="5" /></td>
                        <td><asp:CheckBox ID="Discontinued" runat="server" /></td>
                    </tr>
                </Categories:ProductsTableControlRow>
            </ItemTemplate>
        </asp:Repeater>
    </table>
</Categories:ProductsTableControl>

<p>
    <asp:Button ID="SaveButton" runat="server" Text="Save" OnClick="SaveButton_Click" />
    <asp:Button ID="CancelButton" runat="server" Text="Cancel" OnClick="CancelButton_Click" CausesValidation="false" />
</p>
</asp:Content>
