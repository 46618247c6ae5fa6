<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="RESTfulAPI.UI.Add_Products" AutoEventWireup="true" Title="Add Product" %>
<%@ Register TagPrefix="Products" Namespace="RESTfulAPI.UI.Controls.Add_Products" Assembly="RESTfulAPI" %>
<asp:Content ContentPlaceHolderID="PageContent" runat="server">
<Products:ProductsRecordControl ID="ProductsRecordControl" runat="server">
    <h1><asp:Literal ID="Title0" runat="server" Text="Add Product" /></h1>
    <table class="record">
        <tr>
            <th><asp:Literal ID="ProductNameLabel" runat="server" Text="Product Name" /></th>
            <td><asp:TextBox ID="ProductName" runat="server" MaxLength="40" Columns="40" />
                <asp:RequiredFieldValidator ID="ProductNameRequired" runat="server" ControlToValidate="ProductName" Display="Dynamic" ErrorMessage="Product Name is required." /></td>
        </tr>
        <tr>
            <th><asp:Literal ID="SupplierIDLabel" runat="server" Text="Supplier" /></th>
            <td><BaseClasses:QuickSelector ID="SupplierID" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Literal ID="CategoryIDLabel" runat="server" Text="Category" /></th>
            <td><BaseClasses:QuickSelector ID="CategoryID" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Literal ID="QuantityPerUnitLabel" runat="server" Text="Quantity Per Unit" /></th>
            <td><asp:TextBox ID="QuantityPerUnit" runat="server" MaxLength="20" Columns="20" /></td>
        </tr>
        <tr>
            <th><asp:Literal ID="UnitPriceLabel" runat="server" Text="Unit Price" /></th>
            <td><asp:TextBox ID="UnitPrice" runat="server" Columns="10" /></td>
        </tr>
        <tr>
            <th><asp:Literal ID="UnitsInStockLabel" runat="server" Text="Units In Stock" /></th>
            <td><asp:TextBox ID="UnitsInStock" runat="server" Columns="5" /></td>
        </tr>
        <tr>
            <th><asp:Literal ID="UnitsOnOrderLabel" runat="server" Text="Units On Order" /></th>
            <td><asp:TextBox ID="UnitsOnOrder" runat="server" Columns="5" /></td>
        </tr>
        <tr>
            <th><asp:Literal ID="ReorderLevelLabel" runat="server" Text="Reorder Level" /></th>
            <td><asp:TextBox ID="ReorderLevel" runat="server" Columns="5" /></td>
        </tr>
        <tr>
            <th><asp:Literal ID="DiscontinuedLabel" runat="server" Text="Discontinued" /></th>
            <td><asp:CheckBox ID="Discontinued" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Literal ID="PhotoLabel" runat="server" Text="Photo" /></th>
            <td><asp:FileUpload ID="Photo" runat="server" /></td>
        </tr>
    </table>
</Products:ProductsRecordControl>

<Products:Order_DetailsTableControl ID="Order_DetailsTableControl" runat="server">
    <h2>Order Lines</h2>
    <div class="toolbar">
        <asp:ImageButton ID="AddButton" runat="server" ImageUrl="~/Images/ButtonAdd.png" AlternateText="Add" ToolTip="Add an order line" CausesValidation="false" />
        <asp:ImageButton ID="DeleteButton" runat="server" ImageUrl="~/Images/ButtonDelete.png" AlternateText="Delete" ToolTip="Delete the checked order lines" CausesValidation="false" />
        <asp:Label ID="SortByLabel1" runat="server" Text="Sort by" AssociatedControlID="OrderSort1" />
        <asp:DropDownList ID="OrderSort1" runat="server" AutoPostBack="true" />
        <RESTfulAPI:PaginationModern ID="Pagination" runat="server" />
    </div>
    <table class="grid">
        <tr><th></th><th></th><th>Order</th><th>Quantity</th><th>Unit Price</th><th>Discount</th><th>Amount</th></tr>
        <asp:Repeater ID="Order_DetailsTableControlRepeater" runat="server">
            <ItemTemplate>
                <Products:Order_DetailsTableControlRow ID="Order_DetailsTableControlRow" runat="server">
                    <tr>
                        <td><asp:CheckBox ID="SelectRow1" runat="server" /></td>
                        <td><asp:ImageButton ID="DeleteRowButton" runat="server" ImageUrl="~/Images/ButtonDelete.png" AlternateText="Delete" ToolTip="Delete this order line" CausesValidation="false" /></td>
                        <td><BaseClasses:QuickSelector ID="OrderID" runat="server" />
                            <asp:RequiredFieldValidator ID="OrderIDRequired" runat="server" ControlToValidate="OrderID" InitialValue="--PLEASE_SELECT--" Display="Dynamic" ErrorMessage="Order is required." /></td>
                        <td><asp:TextBox ID="Quantity" runat="server" Columns="5" /></td>
                        <td><asp:TextBox ID="UnitPrice" runat="server" Columns="8" /></td>
                        <td><asp:TextBox ID="Discount" runat="server" Columns="5" /></td>
                        <td><asp:TextBox ID="Amount" runat="server" Columns="8" /></td>
                    </tr>
                </Products:Order_DetailsTableControlRow>
            </ItemTemplate>
        </asp:Repeater>
    </table>
</Products:Order_DetailsTableControl>

<p>
    <asp:Button ID="SaveButton" runat="server" Text="Save" OnClick="SaveButton_Click" />
    <asp:Button ID="CancelButton" runat="server" Text="Cancel" OnClick="CancelButton_Click" CausesValidation="false" />
</p>
</asp:Content>
