<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="RESTfulAPI.UI.Add_Orders" AutoEventWireup="true" Title="Add Order" %>
<%@ Register TagPrefix="Orders" Namespace="RESTfulAPI.UI.Controls.Add_Orders" Assembly="RESTfulAPI" %>
<asp:Content ContentPlaceHolderID="PageContent" runat="server">
<Orders:OrdersRecordControl ID="OrdersRecordControl" runat="server">
    <h1><asp:Literal ID="Title0" runat="server" Text="Add Order" /></h1>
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
</Orders:OrdersRecordControl>

<Orders:Order_DetailsTableControl ID="Order_DetailsTableControl" runat="server">
    <h2>Order Lines</h2>
    <div class="toolbar">
        <asp:ImageButton ID="AddButton" runat="server" ImageUrl="~/Images/ButtonAdd.png" AlternateText="Add" ToolTip="Add a line" CausesValidation="false" />
        <asp:ImageButton ID="DeleteButton" runat="server" ImageUrl="~/Images/ButtonDelete.png" AlternateText="Delete" ToolTip="Delete the checked lines" CausesValidation="false" />
        <asp:Label ID="SortByLabel1" runat="server" Text="Sort by" AssociatedControlID="OrderSort1" />
        <asp:DropDownList ID="OrderSort1" runat="server" AutoPostBack="true" />
        <RESTfulAPI:PaginationModern ID="Pagination" runat="server" />
    </div>
    <table class="grid">
        <tr><th></th><th></th><th>Product</th><th>Unit Price</th><th>Quantity</th><th>Discount</th><th>Amount</th></tr>
        <asp:Repeater ID="Order_DetailsTableControlRepeater" runat="server">
            <ItemTemplate>
                <Orders:Order_DetailsTableControlRow ID="Order_DetailsTableControlRow" runat="server">
                    <tr>
                        <td><asp:CheckBox ID="SelectRow1" runat="server" /></td>
                        <td><asp:ImageButton ID="DeleteRowButton" runat="server" ImageUrl="~/Images/ButtonDelete.png" AlternateText="Delete" ToolTip="Delete this line" CausesValidation="false" /></td>
                        <td><BaseClasses:QuickSelector ID="ProductID" runat="server" />
                            <asp:RequiredFieldValidator ID="ProductIDRequired" runat="server" ControlToValidate="ProductID" InitialValue="--PLEASE_SELECT--" Display="Dynamic" ErrorMessage="Product is required." /></td>
                        <td><asp:TextBox ID="UnitPrice" runat="server" Columns="8" /></td>
                        <td><asp:TextBox ID="Quantity" runat="server" Columns="5" /></td>
                        <td><asp:TextBox ID="Discount" runat="server" Columns="5" /></td>
                        <td><asp:TextBox ID="Amount" runat="server" Columns="8" /></td>
                    </tr>
                </Orders:Order_DetailsTableControlRow>
            </ItemTemplate>
        </asp:Repeater>
    </table>
</Orders:Order_DetailsTableControl>

<p>
    <asp:Button ID="SaveButton" runat="server" Text="Save" OnClick="SaveButton_Click" />
    <asp:Button ID="CancelButton" runat="server" Text="Cancel" OnClick="CancelButton_Click" CausesValidation="false" />
</p>
</asp:Content>
