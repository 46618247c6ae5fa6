<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="RESTfulAPI.UI.Edit_Shippers" AutoEventWireup="true" Title="Edit Shipper" %>
<%@ Register TagPrefix="Shippers" Namespace="RESTfulAPI.UI.Controls.Edit_Shippers" Assembly="RESTfulAPI" %>
<asp:Content ContentPlaceHolderID="PageContent" runat="server">
<Shippers:ShippersRecordControl ID="ShippersRecordControl" runat="server">
    <h1><asp:Literal ID="Title0" runat="server" Text="Edit Shipper" /></h1>
    <%-- Hidden when the address names no stored shipper. --%>
    <asp:Panel ID="ShippersRecordControlPanel" runat="server">
    <table class="record">
        <tr>
            <th><asp:Literal ID="CompanyNameLabel" runat="server" Text="Company Name" /></th>
            <td><asp:TextBox ID="CompanyName" runat="server" MaxLength="40" Columns="30" />
                <asp:RequiredFieldValidator ID="CompanyNameRequired" runat="server" ControlToValidate="CompanyName" Display="Dynamic" ErrorMessage="Company Name is required." /></td>
        </tr>
        <tr>
            <th><asp:Literal ID="PhoneLabel" runat="server" Text="Phone" /></th>
            <td><asp:TextBox ID="Phone" runat="server" MaxLength="24" Columns="24" /></td>
        </tr>
    </table>
    </asp:Panel>
</Shippers:ShippersRecordControl>

<Shippers:OrdersTableControl ID="OrdersTableControl" runat="server">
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
        <tr><th></th><th>Customer</th><th>Sales Representative</th><th>Order Date</th><th>Required Date</th><th>Shipped Date</th><th>Freight</th><th>Ship Name</th><th>Ship Address</th><th>Ship City</th><th>Ship Region</th><th>Ship Postal Code</th><th>Ship Country</th><th>Created By</th><th>Created On</th><th>Updated By</th><th>Updated On</th></tr>
        <asp:Repeater ID="OrdersTableControlRepeater" runat="server">
            <ItemTemplate>
                <Shippers:OrdersTableControlRow ID="OrdersTableControlRow" runat="server">
                    <tr>
                        <td><asp:CheckBox ID="SelectRow1" runat="server" /></td>
                        <td><BaseClasses:QuickSelector ID="CustomerID" runat="server" /></td>
                        <td><BaseClasses:QuickSelector ID="SalesRepID" runat="server" /></td>
                        <td><asp:TextBox ID="OrderDate" runat="server" Columns="10" /></td>
                        <td><asp:TextBox ID="RequiredDate" runat="server" Columns="10" /></td>
                        <td><asp:TextBox ID="ShippedDate" runat="server" Columns="10" /></td>
                        <td><asp:TextBox ID="Freight" runat="server" Columns="8" /></td>
                        <td><asp:TextBox ID="ShipName" runat="server" MaxLength="40" Columns="15" /></td>
                        <td><asp:TextBox ID="ShipAddress" runat="server" MaxLength="60" Columns="15" /></td>
                        <td><asp:TextBox ID="ShipCity" runat="server" MaxLength="15" Columns="10" /></td>
                        <td><asp:TextBox ID="ShipRegion" runat="server" MaxLength="15" Columns="8" /></td>
                        <td><asp:TextBox ID="ShipPostalCode" runat="server" MaxLength="10" Columns="8" /></td>
                        <td><asp:TextBox ID="ShipCountry" runat="server" MaxLength="15" Columns="10" /></td>
                        <td><BaseClasses:QuickSelector ID="CreatedBy" runat="server" /></td>
                        <td><asp:TextBox ID="CreatedOn" runat="server" Columns="10" /></td>
                        <td><BaseClasses:QuickSelector ID="UpdatedBy" runat="server" /></td>
                        <td><asp:TextBox ID="UpdatedOn" runat="server" Columns="10" /></td>
                    </tr>
                </Shippers:OrdersTableControlRow>
            </ItemTemplate>
        </asp:Repeater>
    </table>
</Shippers:OrdersTableControl>

<p>
    <asp:Button ID="SaveButton" runat="server" Text="Save" OnClick="SaveButton_Click" />
    <asp:Button ID="CancelButton" runat="server" Text="Cancel" OnClick="CancelButton_Click" CausesValidation="false" />
</p>
</asp:Content>
