<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="RESTfulAPI.UI.Add_SalesRep" AutoEventWireup="true" Title="Add Sales Rep" %>
<%@ Register TagPrefix="SalesRep" Namespace="RESTfulAPI.UI.Controls.Add_SalesRep" Assembly="RESTfulAPI" %>
<asp:Content ContentPlaceHolderID="PageContent" runat="server">
<SalesRep:SalesRepRecordControl ID="SalesRepRecordControl" runat="server">
    <h1><asp:Literal ID="Title0" runat="server" Text="Add Sales Rep" /></h1>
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
            <td><asp:FileUpload ID="Photo" runat="server" /></td>
        </tr>
    </table>
</SalesRep:SalesRepRecordControl>

<SalesRep:SalesRepTableControl ID="SalesRepTableControl" runat="server">
    <h2>Reports</h2>
    <div class="toolbar">
        <asp:ImageButton ID="AddButton1" runat="server" ImageUrl="~/Images/ButtonAdd.png" AlternateText="Add" ToolTip="Add a sales rep who reports to this one" CausesValidation="false" />
        <asp:ImageButton ID="DeleteButton1" runat="server" ImageUrl="~/Images/ButtonDelete.png" AlternateText="Delete" ToolTip="Delete the checked sales reps" CausesValidation="false" />
        <%-- The table wires these two buttons, but their actions are empty: they are not shown. --%>
        <RESTfulAPI:ThemeButtonWithArrow ID="Actions2Button" runat="server" Text="Actions" Visible="false" />
        <RESTfulAPI:ThemeButtonWithArrow ID="Filters2Button" runat="server" Text="Filters" Visible="false" />
        <asp:Label ID="SortByLabel2" runat="server" Text="Sort by" AssociatedControlID="OrderSort2" />
        <asp:DropDownList ID="OrderSort2" runat="server" AutoPostBack="true" />
        <RESTfulAPI:PaginationModern ID="Pagination1" runat="server" />
    </div>
    <table class="grid">
        <tr><th></th><th>Last Name</th><th>First Name</th><th>Title</th><th>Email Address</th><th>Birth Date</th><th>Hire Date</th><th>Address</th><th>City</th><th>Region</th><th>Postal Code</th><th>Country</th><th>Latitude</th><th>Longitude</th><th>Home Phone</th><th>Extension</th><th>Password</th><th>Notes</th></tr>
        <asp:Repeater ID="SalesRepTableControlRepeater" runat="server">
            <ItemTemplate>
                <SalesRep:SalesRepTableControlRow ID="SalesRepTableControlRow" runat="server">
                    <tr>
                        <td><asp:CheckBox ID="SelectRow2" runat="server" /></td>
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
