<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="RESTfulAPI.UI.Show_SalesRep_Table" AutoEventWireup="true" Title="Sales Reps" %>
<%@ Register TagPrefix="SalesRep" Namespace="RESTfulAPI.UI.Controls.Show_SalesRep_Table" Assembly="RESTfulAPI" %>
<asp:Content ContentPlaceHolderID="PageContent" runat="server">
<h1>Sales Reps</h1>
<SalesRep:SalesRepTableControl ID="SalesRepTableControl" runat="server">
    <div class="toolbar">
        <asp:Button ID="AddButton" runat="server" Text="Add" OnClick="AddButton_Click" CausesValidation="false" />
        <asp:Label ID="SortByLabel1" runat="server" Text="Sort by" AssociatedControlID="OrderSort1" />
        <asp:DropDownList ID="OrderSort1" runat="server" AutoPostBack="true" />
        <RESTfulAPI:PaginationModern ID="Pagination" runat="server" />
    </div>
    <table class="grid">
        <tr><th></th><th>Last Name</th><th>First Name</th><th>Title</th><th>Email Address</th><th>City</th><th>Country</th><th>Home Phone</th><th>Reports To</th></tr>
        <asp:Repeater ID="SalesRepTableControlRepeater" runat="server">
            <ItemTemplate>
                <SalesRep:SalesRepTableControlRow ID="SalesRepTableControlRow" runat="server">
                    <tr>
                        <td><asp:ImageButton ID="EditRowButton" runat="server" ImageUrl="~/Images/ButtonEdit.png" AlternateText="Edit" ToolTip="Edit this sales rep" CausesValidation="false" />
                            <asp:ImageButton ID="DeleteRowButton" runat="server" ImageUrl="~/Images/ButtonDelete.png" AlternateText="Delete" ToolTip="Delete this sales rep" CausesValidation="false" /></td>
                        <td><asp:Literal ID="LastName" runat="server" /></td>
                        <td><asp:Literal ID="FirstName" runat="server" /></td>
                        <td><asp:Literal ID="Title0" runat="server" /></td>
                        <td><asp:Literal ID="EmailAddress" runat="server" /></td>
                        <td><asp:Literal ID="City" runat="server" /></td>
                        <td><asp:Literal ID="Country" runat="server" /></td>
                        <td><asp:Literal ID="HomePhone" runat="server" /></td>
                        <td><asp:Literal ID="ReportsTo" runat="server" /></td>
                    </tr>
                </SalesRep:SalesRepTableControlRow>
            </ItemTemplate>
        </asp:Repeater>
    </table>
</SalesRep:SalesRepTableControl>
</asp:Content>
