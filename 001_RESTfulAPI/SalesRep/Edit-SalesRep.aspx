<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="RESTfulAPI.UI.Edit_SalesRep" AutoEventWireup="true" Title="Edit Sales Rep" %>
<%@ Register TagPrefix="SalesRep" Namespace="RESTfulAPI.UI.Controls.Edit_SalesRep" Assembly="RESTfulAPI" %>
<asp:Content ContentPlaceHolderID="PageContent" runat="server">
<SalesRep:SalesRepRecordControl ID="SalesRepRecordControl" runat="server">
    <h1><asp:Literal ID="Title0" runat="server" Text="Edit Sales Rep" /></h1>
    <%-- Hidden when the address names no stored sales rep. A place holder, not a panel: within a panel's div Mono
         indents the notes' text, and each postback would add a tab to them. --%>
    <asp:PlaceHolder ID="SalesRepRecordControlPanel" runat="server">
    <table class="record">
            <tr>
                <th>Last Name</th>
                <td><asp:TextBox ID="LastName" runat="server" MaxLength="20" Columns="20" />
                    <asp:RequiredFieldValidator ID="LastNameRequired" runat="server" ControlToValidate="LastName" Display="Dynamic" ErrorMessage="Last Name is required." /></td>
            </tr>
            <tr>
                <th>First Name</th>
                <td><asp:TextBox ID="FirstName" runat="server" MaxLength="10" Columns="10" />
                    <asp:RequiredFieldValidator ID="FirstNameRequired" runat="server" ControlToValidate="FirstName" Display="Dynamic" ErrorMessage="First Name is required." /></td>
            </tr>
            <tr>
                <th>Title</th>
                <td><asp:TextBox ID="Title1" runat="server" MaxLength="30" Columns="30" /></td>
            </tr>
            <tr>
                <th>Email Address</th>
                <td><asp:TextBox ID="EmailAddress" runat="server" MaxLength="255" Columns="30" /></td>
            </tr>
            <tr>
                <th>Birth Date</th>
                <td><asp:TextBox ID="BirthDate" runat="server" Columns="12" /></td>
            </tr>
            <tr>
                <th>Hire Date</th>
                <td><asp:TextBox ID="HireDate" runat="server" Columns="12" /></td>
            </tr>
            <tr>
                <th>Address</th>
                <td><asp:TextBox ID="Address" runat="server" MaxLength="60" Columns="30" /></td>
            </tr>
            <tr>
                <th>City</th>
                <td><asp:TextBox ID="City" runat="server" MaxLength="15" Columns="15" /></td>
            </tr>
            <tr>
                <th>Region</th>
                <td><asp:TextBox ID="Region" runat="server" MaxLength="15" Columns="15" /></td>
            </tr>
            <tr>
                <th>Postal Code</th>
                <td><asp:TextBox ID="PostalCode" runat="server" MaxLength="10" Columns="10" /></td>
            </tr>
            <tr>
                <th>Country</th>
                <td><asp:TextBox ID="Country" runat="server" MaxLength="15" Columns="15" /></td>
            </tr>
            <tr>
                <th>Latitude</th>
                <td><asp:TextBox ID="Latitude" runat="server" Columns="12" /></td>
            </tr>
            <tr>
                <th>Longitude</th>
                <td><asp:TextBox ID="Longitude" runat="server" Columns="12" /></td>
            </tr>
            <tr>
                <th>Home Phone</th>
                <td><asp:TextBox ID="HomePhone" runat="server" MaxLength="24" Columns="24" /></td>
            </tr>
            <tr>
                <th>Extension</th>
                <td><asp:TextBox ID="Extension" runat="server" MaxLength="4" Columns="4" /></td>
            </tr>
            <tr>
                <th>Password</th>
                <td><asp:TextBox ID="Password" runat="server" MaxLength="32" TextMode="Password" Columns="30" /></td>
            </tr>
            <tr>
                <th>Notes</th>
                <td><asp:TextBox ID="Notes" runat="server" TextMode="MultiLine" Rows="3" Columns="40" /></td>
            </tr>
            <tr>
                <th>Reports To</th>
                <td><BaseClasses:QuickSelector ID="ReportsTo" runat="server" /></td>
            </tr>
            <tr>
                <th>Photo</th>
                <td><asp:Image ID="PhotoImage" runat="server" AlternateText="Photo" style="max-width:100px;max-height:100px" />
                    <asp:FileUpload ID="Photo" runat="server" /></td>
            </tr>
    </table>
    </asp:PlaceHolder>
</SalesRep:SalesRepRecordControl>

<SalesRep:OrdersTableControl ID="OrdersTableControl" runat="server">
    <h2>Orders</h2>
    <div class="toolbar">
        <asp:ImageButton ID="AddButton1" runat="server" ImageUrl="~/Images/ButtonAdd.png" AlternateText="Add" ToolTip="Add an order of this sales rep" CausesValidation="false" />
        <asp:ImageButton ID="DeleteButton1" runat="server" ImageUrl="~/Images/ButtonDelete.png" AlternateText="Delete" ToolTip="Delete the checked orders" CausesValidation="false" />
        <%-- The table wires these two buttons, but their actions are empty: they are not shown. --%>
        <RESTfulAPI:ThemeButtonWithArrow ID="Actions2Button" runat="server" Text="Actions" Visible="false" />
        <RESTfulAPI:ThemeButtonWithArrow ID="Filters2Button" runat="server" Text="Filters" Visible="false" />
        <asp:Label ID="SortByLabel2" runat="server" Text="Sort by" AssociatedControlID="OrderSort2" />
        <asp:DropDownList ID="OrderSort2" runat="server" AutoPostBack="true" />
        <RESTfulAPI:PaginationModern ID="Pagination1" runat="server" />
    </div>
    <table class="grid">
        <tr><th></th><th>Order Date</th><th>Required Date</th><th>Shipped Date</th><th>Customer</th><th>Ship Via</th><th>Freight</th><th>Ship Name</th><th>Ship Address</th><th>Ship City</th><th>Ship Region</th><th>Ship Postal Code</th><th>Ship Country</th><th>Created By</th><th>Created On</th><th>Updated By</th><th>Updated On</th></tr>
        <asp:Repeater ID="OrdersTableControlRepeater" runat="server">
            <ItemTemplate>
                <SalesRep:OrdersTableControlRow ID="OrdersTableControlRow" runat="server">
                    <tr>
                        <td><asp:CheckBox ID="SelectRow2" runat="server" /></td>
                        <td><asp:TextBox ID="OrderDate" runat="server" Columns="8" /></td>
                        <td><asp:TextBox ID="RequiredDate" runat="server" Columns="8" /></td>
                        <td><asp:TextBox ID="ShippedDate" runat="server" Columns="8" /></td>
                        <td><BaseClasses:QuickSelector ID="CustomerID" runat="server" /></td>
                        <td><BaseClasses:QuickSelector ID="ShipVia" runat="server" /></td>
                        <td><asp:TextBox ID="Freight" runat="server" Columns="8" /></td>
                        <td><asp:TextBox ID="ShipName" runat="server" MaxLength="40" Columns="12" /></td>
                        <td><asp:TextBox ID="ShipAddress" runat="server" MaxLength="60" Columns="12" /></td>
                        <td><asp:TextBox ID="ShipCity" runat="server" MaxLength="15" Columns="12" /></td>
                        <td><asp:TextBox ID="ShipRegion" runat="server" MaxLength="15" Columns="12" /></td>
                        <td><asp:TextBox ID="ShipPostalCode" runat="server" MaxLength="10" Columns="10" /></td>
                        <td><asp:TextBox ID="ShipCountry" runat="server" MaxLength="15" Columns="12" /></td>
                        <td><BaseClasses:QuickSelector ID="CreatedBy" runat="server" /></td>
                        <td><asp:TextBox ID="CreatedOn" runat="server" Columns="8" /></td>
                        <td><BaseClasses:QuickSelector ID="UpdatedBy" runat="server" /></td>
                        <td><asp:TextBox ID="UpdatedOn" runat="server" Columns="8" /></td>
                    </tr>
                </SalesRep:OrdersTableControlRow>
            </ItemTemplate>
        </asp:Repeater>
    </table>
</SalesRep:OrdersTableControl>

<SalesRep:Roles1TableControl ID="Roles1TableControl" runat="server">
    <h2>Roles</h2>
    <table class="grid">
        <tr><th>Role Name</th></tr>
        <asp:Repeater ID="Roles1TableControlRepeater" runat="server">
            <ItemTemplate>
                <SalesRep:Roles1TableControlRow ID="Roles1TableControlRow" runat="server">
                    <tr><td><asp:Literal ID="RoleName" runat="server" /></td></tr>
                </SalesRep:Roles1TableControlRow>
            </ItemTemplate>
        </asp:Repeater>
    </table>
</SalesRep:Roles1TableControl>

<SalesRep:SalesRepTableControl ID="SalesRepTableControl" runat="server">
    <h2>Reports</h2>
    <div class="toolbar">
        <asp:ImageButton ID="AddButton2" runat="server" ImageUrl="~/Images/ButtonAdd.png" AlternateText="Add" ToolTip="Add a sales rep who reports to this one" CausesValidation="false" />
        <asp:ImageButton ID="DeleteButton2" runat="server" ImageUrl="~/Images/ButtonDelete.png" AlternateText="Delete" ToolTip="Delete the checked sales reps" CausesValidation="false" />
        <%-- The table wires these two buttons, but their actions are empty: they are not shown. --%>
        <RESTfulAPI:ThemeButtonWithArrow ID="Actions3Button" runat="server" Text="Actions" Visible="false" />
        <RESTfulAPI:ThemeButtonWithArrow ID="Filters3Button" runat="server" Text="Filters" Visible="false" />
        <asp:Label ID="SortByLabel3" runat="server" Text="Sort by" AssociatedControlID="OrderSort3" />
        <asp:DropDownList ID="OrderSort3" runat="server" AutoPostBack="true" />
        <RESTfulAPI:PaginationModern ID="Pagination2" runat="server" />
    </div>
    <table class="grid">
        <tr><th></th><th>Last Name</th><th>First Name</th><th>Title</th><th>Email Address</th><th>Birth Date</th><th>Hire Date</th><th>Address</th><th>City</th><th>Region</th><th>Postal Code</th><th>Country</th><th>Latitude</th><th>Longitude</th><th>Home Phone</th><th>Extension</th><th>Password</th><th>Notes</th></tr>
        <asp:Repeater ID="SalesRepTableControlRepeater" runat="server">
            <ItemTemplate>
                <SalesRep:SalesRepTableControlRow ID="SalesRepTableControlRow" runat="server">
                    <tr>
                        <td><asp:CheckBox ID="SelectRow3" runat="server" /></td>
                        <td><asp:TextBox ID="LastName1" runat="server" MaxLength="20" Columns="10" />
                            <asp:RequiredFieldValidator ID="LastName1Required" runat="server" ControlToValidate="LastName1" Display="Dynamic" ErrorMessage="Last Name is required." /></td>
                        <td><asp:TextBox ID="FirstName1" runat="server" MaxLength="10" Columns="8" />
                            <asp:RequiredFieldValidator ID="FirstName1Required" runat="server" ControlToValidate="FirstName1" Display="Dynamic" ErrorMessage="First Name is required." /></td>
                        <td><asp:TextBox ID="Title3" runat="server" MaxLength="30" Columns="10" /></td>
                        <td><asp:TextBox ID="EmailAddress1" runat="server" MaxLength="255" Columns="14" /></td>
                        <td><asp:TextBox ID="BirthDate1" runat="server" Columns="8" /></td>
                        <td><asp:TextBox ID="HireDate1" runat="server" Columns="8" /></td>
                        <td><asp:TextBox ID="Address1" runat="server" MaxLength="60" Columns="12" /></td>
                        <td><asp:TextBox ID="City1" runat="server" MaxLength="15" Columns="8" /></td>
                        <td><asp:TextBox ID="Region1" runat="server" MaxLength="15" Columns="8" /></td>
                        <td><asp:TextBox ID="PostalCode1" runat="server" MaxLength="10" Columns="8" /></td>
                        <td><asp:TextBox ID="Country1" runat="server" MaxLength="15" Columns="8" /></td>
                        <td><asp:TextBox ID="Latitude1" runat="server" Columns="8" /></td>
                        <td><asp:TextBox ID="Longitude1" runat="server" Columns="8" /></td>
                        <td><asp:TextBox ID="HomePhone1" runat="server" MaxLength="24" Columns="8" /></td>
                        <td><asp:TextBox ID="Extension1" runat="server" MaxLength="4" Columns="4" /></td>
                        <td><asp:TextBox ID="Password1" runat="server" MaxLength="32" TextMode="Password" Columns="8" /></td>
                        <td><asp:TextBox ID="Notes1" runat="server" TextMode="MultiLine" Rows="1" Columns="12" /></td>
                    </tr>
                </SalesRep:SalesRepTableControlRow>
            </ItemTemplate>
        </asp:Repeater>
    </table>
</SalesRep:SalesRepTableControl>

<p>
    <asp:Button ID="SaveButton" runat="server" Text="Save" OnClick="SaveButton_Click" />
    <asp:Button ID="CancelButton" runat="server" Text="Cancel" OnClick="CancelButton_Click" CausesValidation="false" />
</p>
</asp:Content>
