<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="RESTfulAPI.UI.Add_Customers" AutoEventWireup="true" Title="Add Customer" %>
<%@ Register TagPrefix="Customers" Namespace="RESTfulAPI.UI.Controls.Add_Customers" Assembly="RESTfulAPI" %>
<asp:Content ContentPlaceHolderID="PageContent" runat="server">
<Customers:CustomersRecordControl ID="CustomersRecordControl" runat="server">
    <h1><asp:Literal ID="Title0" runat="server" Text="Add Customer" /></h1>
    <table class="record">
        <tr>
            <th><asp:Literal ID="CustomerIDLabel" runat="server" Text="Customer ID" /></th>
            <td><asp:TextBox ID="CustomerID" runat="server" MaxLength="5" Columns="5" />
                <asp:RequiredFieldValidator ID="CustomerIDRequired" runat="server" ControlToValidate="CustomerID" Display="Dynamic" ErrorMessage="Customer ID is required." /></td>
        </tr>
        <tr>
            <th><asp:Literal ID="CompanyNameLabel" runat="server" Text="Company Name" /></th>
            <td><asp:TextBox ID="CompanyName" runat="server" MaxLength="40" Columns="40" />
                <asp:RequiredFieldValidator ID="CompanyNameRequired" runat="server" ControlToValidate="CompanyName" Display="Dynamic" ErrorMessage="Company Name is required." /></td>
        </tr>
        <tr>
            <th><asp:Literal ID="ContactNameLabel" runat="server" Text="Contact Name" /></th>
            <td><asp:TextBox ID="ContactName" runat="server" MaxLength="30" Columns="30" /></td>
        </tr>
        <tr>
            <th><asp:Literal ID="ContactTitleLabel" runat="server" Text="Contact Title" /></th>
            <td><asp:TextBox ID="ContactTitle" runat="server" MaxLength="30" Columns="30" /></td>
        </tr>
        <tr>
            <th><asp:Literal ID="EmailAddressLabel" runat="server" Text="Email Address" /></th>
            <td><asp:TextBox ID="EmailAddress" runat="server" MaxLength="255" Columns="40" /></td>
        </tr>
        <tr>
            <th><asp:Literal ID="AddressLabel" runat="server" Text="Address" /></th>
            <td><asp:TextBox ID="Address" runat="server" MaxLength="60" Columns="40" /></td>
        </tr>
        <tr>
            <th><asp:Literal ID="CityLabel" runat="server" Text="City" /></th>
            <td><asp:TextBox ID="City" runat="server" MaxLength="15" Columns="15" /></td>
        </tr>
        <tr>
            <th><asp:Literal ID="RegionLabel" runat="server" Text="Region" /></th>
            <td><asp:TextBox ID="Region" runat="server" MaxLength="15" Columns="15" /></td>
        </tr>
        <tr>
            <th><asp:Literal ID="PostalCodeLabel" runat="server" Text="Postal Code" /></th>
            <td><asp:TextBox ID="PostalCode" runat="server" MaxLength="10" Columns="10" /></td>
        </tr>
        <tr>
            <th><asp:Literal ID="CountryLabel" runat="server" Text="Country" /></th>
            <td><asp:TextBox ID="Country" runat="server" MaxLength="15" Columns="15" /></td>
        </tr>
        <tr>
            <th><asp:Literal ID="PhoneLabel" runat="server" Text="Phone" /></th>
            <td><asp:TextBox ID="Phone" runat="server" MaxLength="24" Columns="24" /></td>
        </tr>
        <tr>
            <th><asp:Literal ID="FaxLabel" runat="server" Text="Fax" /></th>
            <td><asp:TextBox ID="Fax" runat="server" MaxLength="24" Columns="24" /></td>
        </tr>
    </table>
</Customers:CustomersRecordControl>

<Customers:OrdersTableControl ID="OrdersTableControl" runat="server">
    <h2>Orders</h2>
    <div class="toolbar">
        <asp:ImageButton ID="AddButton" runat="server" ImageUrl="~/Images/ButtonAdd.png" AlternateText="Add" ToolTip="Add an order" CausesValidation="false" />
        <asp:ImageButton ID="DeleteButton" runat="server" ImageUrl="~/Images/ButtonDelete.png" AlternateText="Delete" ToolTip="Delete the checked orders" CausesValidation="false" />
        <%-- The table wires these two buttons, but their actions are empty: they are not shown. --%>
        <RESTfulAPI:ThemeButtonWithArrow ID="Actions1Button" runat="server" Text="Actions" Visible="false" />
        <RESTfulAPI:ThemeButtonWithArrow ID="Filters1Button" runat="server" Text="Filters" Visible="false" />
        <asp:Label ID="SortByLabel1" runat="server" Text="Sort by" AssociatedControlID="OrderSort1" />
        <asp:DropDownList ID="OrderSort1" runat="server" AutoPostBack="true" />
        <RESTfulAPI:PaginationModern ID="Pagination" runat="server" />
    </div>
    <table class="grid">
        <tr><th></th><th>Order Date</th><th>Required Date</th><th>Shipped Date</th><th>Sales Representative</th><th>Ship Via</th><th>Freight</th><th>Ship Name</th><th>Ship Address</th><th>Ship City</th><th>Ship Region</th><th>Ship Postal Code</th><th>Ship Country</th><th>Created By</th><th>Created On</th><th>Updated By</th><th>Updated On</th></tr>
        <asp:Repeater ID="OrdersTableControlRepeater" runat="server">
            <ItemTemplate>
                <Customers:OrdersTableControlRow ID="OrdersTableControlRow" runat="server">
                    <tr>
                        <td><asp:CheckBox ID="SelectRow1" runat="server" /></td>
                        <td><asp:TextBox ID="OrderDate" runat="server" Columns="10" /></td>
                        <td><asp:TextBox ID="RequiredDate" runat="server" Columns="10" /></td>
                        <td><asp:TextBox ID="ShippedDate" runat="server" Columns="10" /></td>
                        <td><BaseClasses:QuickSelector ID="SalesRepID" runat="server" /></td>
                        <td><BaseClasses:QuickSelector ID="ShipVia" runat="server" /></td>
                        <td><asp:TextBox ID="Freight" runat="server" Columns="8" /></td>
                        <td><asp:TextBox ID="ShipName" runat="server" Columns="15" /></td>
                        <td><asp:TextBox ID="ShipAddress" runat="server" Columns="15" /></td>
                        <td><asp:TextBox ID="ShipCity" runat="server" Columns="10" /></td>
                        <td><asp:TextBox ID="ShipRegion" runat="server" Columns="8" /></td>
                        <td><asp:TextBox ID="ShipPostalCode" runat="server" Columns="8" /></td>
                        <td><asp:TextBox ID="ShipCountry" runat="server" Columns="10" /></td>
                        <td><BaseClasses:QuickSelector ID="CreatedBy" runat="server" /></td>
                        <td><asp:TextBox ID="CreatedOn" runat="server" Columns="10" /></td>
                        <td><BaseClasses:QuickSelector ID="UpdatedBy" runat="server" /></td>
                        <td><asp:TextBox ID="UpdatedOn" runat="server" Columns="10" /></td>
                    </tr>
                </Customers:OrdersTableControlRow>
            </ItemTemplate>
        </asp:Repeater>
    </table>
</Customers:OrdersTableControl>

<p>
    <asp:Button ID="SaveButton" runat="server" Text="Save" OnClick="SaveButton_Click" />
    <asp:Button ID="CancelButton" runat="server" Text="Cancel" OnClick="CancelButton_Click" CausesValidation="false" />
</p>
</asp:Content>
