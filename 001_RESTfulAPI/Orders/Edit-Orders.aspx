<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="RESTfulAPI.UI.Edit_Orders" AutoEventWireup="true" Title="Edit Order" %>
<%@ Register TagPrefix="Orders" Namespace="RESTfulAPI.UI.Controls.Edit_Orders" Assembly="RESTfulAPI" %>
<asp:Content ContentPlaceHolderID="PageContent" runat="server">
<Orders:OrdersRecordControl ID="OrdersRecordControl" runat="server">
    <h1><asp:Literal ID="Title0" runat="server" Text="Edit Order" /></h1>
    <%-- Hidden when the address names no stored order. --%>
    <asp:Panel ID="OrdersRecordControlPanel" runat="server">
    <table class="record">
        <tr><th>Customer</th><td><asp:DropDownList ID="CustomerID" runat="server" /></td></tr>
        <tr><th>Sales Representative</th><td><asp:DropDownList ID="SalesRepID" runat="server" /></td></tr>
        <tr><th>Order Date</th><td><asp:TextBox ID="OrderDate" runat="server" Columns="20" /></td></tr>
        <tr><th>Required Date</th><td><asp:TextBox ID="RequiredDate" runat="server" Columns="20" /></td></tr>
        <tr><th>Shipped Date</th><td><asp:TextBox ID="ShippedDate" runat="server" Columns="20" /></td></tr>
        <tr><th>Ship Via</th><td><asp:DropDownList ID="ShipVia" runat="server" /></td></tr>
        <tr><th>Freight</th><td><asp:TextBox ID="Freight" runat="server" Columns="10" /></td></tr>
        <tr><th>Ship Name</th><td><asp:TextBox ID="ShipName" runat="server" MaxLength="40" Columns="30" /></td></tr>
        <tr><th>Ship Address</th><td><asp:TextBox ID="ShipAddress" runat="server" MaxLength="60" Columns="40" /></td></tr>
        <tr><th>Ship City</th><td><asp:TextBox ID="ShipCity" runat="server" MaxLength="15" Columns="15" /></td></tr>
        <tr><th>Ship Region</th><td><asp:TextBox ID="ShipRegion" runat="server" MaxLength="15" Columns="15" /></td></tr>
        <tr><th>Ship Postal Code</th><td><asp:TextBox ID="ShipPostalCode" runat="server" MaxLength="10" Columns="10" /></td></tr>
        <tr><th>Ship Country</th><td><asp:TextBox ID="ShipCountry" runat="server" MaxLength="15" Columns="15" /></td></tr>
    </table>
    </asp:Panel>
</Orders:OrdersRecordControl>

<%-- The products of the order are ticked; ticking and unticking adds and removes its lines when the order is saved. --%>
<Orders:ProductsTableControl ID="ProductsTableControl" runat="server">
    <h2>Products</h2>
    <input type="hidden" id="_AddValuesProductsTableControl" runat="server" />
    <input type="hidden" id="_RemoveValuesProductsTableControl" runat="server" />
    <div class="toolbar">
        <asp:Label ID="SortByLabel1" runat="server" Text="Sort by" AssociatedControlID="OrderSort1" />
        <asp:DropDownList ID="OrderSort1" runat="server" AutoPostBack="true" />
        <RESTfulAPI:PaginationModern ID="Pagination" runat="server" />
    </div>
    <table class="grid">
        <tr><th></th><th>Product Name</th><th>Supplier</th><th>Unit Price</th></tr>
        <asp:Repeater ID="ProductsTableControlRepeater" runat="server">
            <ItemTemplate>
                <Orders:ProductsTableControlRow ID="ProductsTableControlRow" runat="server">
                    <tr>
                        <td><asp:CheckBox ID="SelectRow1" runat="server" /></td>
                        <td><asp:Literal ID="ProductName" runat="server" /></td>
                        <td><asp:Literal ID="SupplierID" runat="server" /></td>
                        <td><asp:Literal ID="UnitPrice" runat="server" /></td>
                    </tr>
                </Orders:ProductsTableControlRow>
            </ItemTemplate>
        </asp:Repeater>
    </table>
</Orders:ProductsTableControl>

<p>
    <asp:Button ID="SaveButton" runat="server" Text="Save" OnClick="SaveButton_Click" />
    <asp:Button ID="CancelButton" runat="server" Text="Cancel" OnClick="CancelButton_Click" CausesValidation="false" />
</p>
</asp:Content>
