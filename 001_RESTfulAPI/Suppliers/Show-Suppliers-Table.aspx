<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="RESTfulAPI.UI.Show_Suppliers_Table" AutoEventWireup="true" Title="Suppliers" %>
<%@ Register TagPrefix="Suppliers" Namespace="RESTfulAPI.UI.Controls.Show_Suppliers_Table" Assembly="RESTfulAPI" %>
<asp:Content ContentPlaceHolderID="PageContent" runat="server">
<h1>Suppliers</h1>
<Suppliers:SuppliersTableControl ID="SuppliersTableControl" runat="server">
    <div class="toolbar">
        <asp:Button ID="AddButton" runat="server" Text="Add" OnClick="AddButton_Click" CausesValidation="false" />
        <asp:Label ID="SortByLabel1" runat="server" Text="Sort by" AssociatedControlID="OrderSort1" />
        <asp:DropDownList ID="OrderSort1" runat="server" AutoPostBack="true" />
        <RESTfulAPI:PaginationModern ID="Pagination" runat="server" />
    </div>
    <table class="grid">
        <tr><th></th><th>Company Name</th><th>Contact Name</th><th>Contact Title</th><th>Address</th><th>City</th><th>Region</th><th>Postal Code</th><th>Country</th><th>Phone</th><th>Fax</th><th>Home Page</th></tr>
        <asp:Repeater ID="SuppliersTableControlRepeater" runat="server">
            <ItemTemplate>
                <Suppliers:SuppliersTableControlRow ID="SuppliersTableControlRow" runat="server">
                    <tr>
                        <td><asp:ImageButton ID="EditRowButton" runat="server" ImageUrl="~/Images/ButtonEdit.png" AlternateText="Edit" ToolTip="Edit this supplier" CausesValidation="false" />
                            <asp:ImageButton ID="DeleteRowButton" runat="server" ImageUrl="~/Images/ButtonDelete.png" AlternateText="Delete" ToolTip="Delete this supplier" CausesValidation="false" /></td>
                        <td><asp:Literal ID="CompanyName" runat="server" /></td>
                        <td><asp:Literal ID="ContactName" runat="server" /></td>
                        <td><asp:Literal ID="ContactTitle" runat="server" /></td>
                        <td><asp:Literal ID="Address" runat="server" /></td>
                        <td><asp:Literal ID="City" runat="server" /></td>
                        <td><asp:Literal ID="Region" runat="server" /></td>
                        <td><asp:Literal ID="PostalCode" runat="server" /></td>
                        <td><asp:Literal ID="Country" runat="server" /></td>
                        <td><asp:Literal ID="Phone" runat="server" /></td>
                        <td><asp:Literal ID="Fax" runat="server" /></td>
                        <td><asp:Literal ID="HomePage" runat="server" /></td>
                    </tr>
                </Suppliers:SuppliersTableControlRow>
            </ItemTemplate>
        </asp:Repeater>
    </table>
</Suppliers:SuppliersTableControl>
</asp:Content>
