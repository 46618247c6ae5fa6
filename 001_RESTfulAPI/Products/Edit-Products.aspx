<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="RESTfulAPI.UI.Edit_Products" AutoEventWireup="true" Title="Edit Product" %>
<%@ Register TagPrefix="Products" Namespace="RESTfulAPI.UI.Controls.Edit_Products" Assembly="RESTfulAPI" %>
<asp:Content ContentPlaceHolderID="PageContent" runat="server">
<Products:ProductsRecordControl ID="ProductsRecordControl" runat="server">
    <h1>Edit Product</h1>
    <%-- Hidden when the address names no stored product. --%>
    <asp:Panel ID="ProductsRecordControlPanel" runat="server">
    <table class="record">
        <tr>
            <th>Product Name</th>
            <td><asp:TextBox ID="ProductName" runat="server" MaxLength="40" Columns="40" />
                <asp:RequiredFieldValidator ID="ProductNameRequired" runat="server" ControlToValidate="ProductName" Display="Dynamic" ErrorMessage="Product Name is required." /></td>
        </tr>
        <tr>
            <th>Supplier</th>
            <td><BaseClasses:QuickSelector ID="SupplierID" runat="server" /></td>
        </tr>
        <tr>
            <th>Category</th>
            <td><BaseClasses:QuickSelector ID="CategoryID" runat="server" /></td>
        </tr>
        <tr>
            <th>Quantity Per Unit</th>
            <td><asp:TextBox ID="QuantityPerUnit" runat="server" MaxLength="20" Columns="20" /></td>
        </tr>
        <tr>
            <th>Unit Price</th>
            <td><asp:TextBox ID="UnitPrice" runat="server" Columns="10" /></td>
        </tr>
        <tr>
            <th>Units In Stock</th>
            <td><asp:TextBox ID="UnitsInStock" runat="server" Columns="5" /></td>
        </tr>
        <tr>
            <th>Units On Order</th>
            <td><asp:TextBox ID="UnitsOnOrder" runat="server" Columns="5" /></td>
        </tr>
        <tr>
            <th>Reorder Level</th>
            <td><asp:TextBox ID="ReorderLevel" runat="server" Columns="5" /></td>
        </tr>
        <tr>
            <th>Discontinued</th>
            <td><asp:CheckBox ID="Discontinued" runat="server" /></td>
        </tr>
        <tr>
            <th>Photo</th>
            <td><asp:Image ID="PhotoImage" runat="server" AlternateText="Photo" style="max-width:100px;max-height:100px" />
                <asp:FileUpload ID="Photo" runat="server" /></td>
        </tr>
    </table>
    </asp:Panel>
</Products:ProductsRecordControl>

<Products:OrdersTableControl ID="OrdersTableControl" runat="server">
    <h2>Orders</h2>
    <div class="toolbar">
        <asp:Label ID="SortByLabel1" runat="server" Text="Sort by" AssociatedControlID="OrderSort1" />
        <asp:DropDownList ID="OrderSort1" runat="server" AutoPostBack="true" />
        <RESTfulAPI:PaginationModern ID="Pagination" runat="server" />
    </div>
    <table class="grid">
        <tr><th>Customer</th><th>Order Date</th><th>Shipped Date</th><th>Ship Name</th><th>Ship City</th><th>Ship Country</th><th>Freight</th></tr>
        <asp:Repeater ID="OrdersTableControlRepeater" runat="server">
            <ItemTemplate>
                <Products:OrdersTableControlRow ID="OrdersTableControlRow" runat="server">
                    <tr>
                        <td><asp:Literal ID="CustomerID" runat="server" /></td>
                        <td><asp:Literal ID="OrderDate" runat="server" /></td>
                        <td><asp:Literal ID="ShippedDate" runat="server" /></td>
                        <td><asp:Literal ID="ShipName" runat="server" /></td>
                        <td><asp:Literal ID="ShipCity" runat="server" /></td>
                        <td><asp:Literal ID="ShipCountry" runat="server" /></td>
                        <td><asp:Literal ID="Freight" runat="server" /></td>
                    </tr>
                </Products:OrdersTableControlRow>
            </ItemTemplate>
        </asp:Repeater>
    </table>
</Products:OrdersTableControl>

<p>
    <asp:Button ID="SaveButton" runat="server" Text="Save" OnClick="SaveButton_Click" />
    <asp:Button ID="CancelButton" runat="server" Text="Cancel" OnClick="CancelButton_Click" CausesValidation="false" />
</p>
</asp:Content>
