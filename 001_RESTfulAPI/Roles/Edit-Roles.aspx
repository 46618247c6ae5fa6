<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="RESTfulAPI.UI.Edit_Roles" AutoEventWireup="true" Title="Edit Role" %>
<%@ Register TagPrefix="Roles" Namespace="RESTfulAPI.UI.Controls.Edit_Roles" Assembly="RESTfulAPI" %>
<asp:Content ContentPlaceHolderID="PageContent" runat="server">
<Roles:Roles1RecordControl ID="Roles1RecordControl" runat="server">
    <h1><asp:Literal ID="Title0" runat="server" Text="Edit Role" /></h1>
    <%-- Hidden when the address names no stored role. --%>
    <asp:Panel ID="Roles1RecordControlPanel" runat="server">
    <table class="record">
        <tr>
            <th><asp:Literal ID="RoleNameLabel" runat="server" Text="Role Name" /></th>
            <td><asp:TextBox ID="RoleName" runat="server" MaxLength="255" Columns="30" /></td>
        </tr>
    </table>
    </asp:Panel>
</Roles:Roles1RecordControl>

<Roles:SalesRepTableControl ID="SalesRepTableControl" runat="server">
    <h2>Sales Representatives</h2>
    <table class="grid">
        <tr><th>Last Name</th><th>First Name</th><th>Title</th></tr>
        <asp:Repeater ID="SalesRepTableControlRepeater" runat="server">
            <ItemTemplate>
                <Roles:SalesRepTableControlRow ID="SalesRepTableControlRow" runat="server">
                    <tr>
                        <td><asp:Literal ID="LastName" runat="server" Mode="Encode" /></td>
                        <td><asp:Literal ID="FirstName" runat="server" Mode="Encode" /></td>
                        <td><asp:Literal ID="Title" runat="server" Mode="Encode" /></td>
                    </tr>
                </Roles:SalesRepTableControlRow>
            </ItemTemplate>
        </asp:Repeater>
    </table>
</Roles:SalesRepTableControl>

<p>
    <asp:Button ID="SaveButton" runat="server" Text="Save" OnClick="SaveButton_Click" />
    <asp:Button ID="CancelButton" runat="server" Text="Cancel" OnClick="CancelButton_Click" CausesValidation="false" />
</p>
</asp:Content>
