<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="RESTfulAPI.UI.Add_Roles" AutoEventWireup="true" Title="Add Role" %>
<%@ Register TagPrefix="Roles" Namespace="RESTfulAPI.UI.Controls.Add_Roles" Assembly="RESTfulAPI" %>
<asp:Content ContentPlaceHolderID="PageContent" runat="server">
<Roles:Roles1RecordControl ID="Roles1RecordControl" runat="server">
    <h1><asp:Literal ID="Title0" runat="server" Text="Add Role" /></h1>
    <table class="record">
        <tr>
            <th><asp:Literal ID="RoleNameLabel" runat="server" Text="Role Name" /></th>
            <td><asp:TextBox ID="RoleName" runat="server" MaxLength="255" Columns="30" /></td>
        </tr>
    </table>
</Roles:Roles1RecordControl>

<Roles:SalesRepRolesTableControl ID="SalesRepRolesTableControl" runat="server">
    <h2>Sales Representatives</h2>
    <div class="toolbar">
        <asp:ImageButton ID="AddButton" runat="server" ImageUrl="~/Images/ButtonAdd.png" AlternateText="Add" ToolTip="Assign a sales representative" CausesValidation="false" />
        <asp:ImageButton ID="DeleteButton" runat="server" ImageUrl="~/Images/ButtonDelete.png" AlternateText="Delete" ToolTip="Remove the checked assignments" CausesValidation="false" />
    </div>
    <table class="grid">
        <tr><th></th><th>Sales Representative</th></tr>
        <asp:Repeater ID="SalesRepRolesTableControlRepeater" runat="server">
            <ItemTemplate>
                <Roles:SalesRepRolesTableControlRow ID="SalesRepRolesTableControlRow" runat="server">
                    <tr>
                        <td><asp:CheckBox ID="SelectRow1" runat="server" /></td>
                        <td><asp:DropDownList ID="SalesRepId" runat="server" />
                            <asp:RequiredFieldValidator ID="SalesRepIdRequired" runat="server" ControlToValidate="SalesRepId" InitialValue="--PLEASE_SELECT--" Display="Dynamic" ErrorMessage="Sales Representative is required." /></td>
                    </tr>
                </Roles:SalesRepRolesTableControlRow>
            </ItemTemplate>
        </asp:Repeater>
    </table>
</Roles:SalesRepRolesTableControl>

<p>
    <asp:Button ID="SaveButton" runat="server" Text="Save" OnClick="SaveButton_Click" />
    <asp:Button ID="CancelButton" runat="server" Text="Cancel" OnClick="CancelButton_Click" CausesValidation="false" />
</p>
</asp:Content>
