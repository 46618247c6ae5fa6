<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="RESTfulAPI.UI.Show_Categories_Table" AutoEventWireup="true" Title="Categories" %>
<%@ Register TagPrefix="Categories" Namespace="RESTfulAPI.UI.Controls.Show_Categories_Table" Assembly="RESTfulAPI" %>
<asp:Content ContentPlaceHolderID="PageContent" runat="server">
<h1>Categories</h1>
<Categories:CategoriesTableControl ID="CategoriesTableControl" runat="server">
    <div class="toolbar">
        <asp:Button ID="AddButton" runat="server" Text="Add" OnClick="AddButton_Click" CausesValidation="false" />
        <asp:Label ID="SortByLabel1" runat="server" Text="Sort by" AssociatedControlID="OrderSort1" />
        <asp:DropDownList ID="OrderSort1" runat="server" AutoPostBack="true" />
        <RESTfulAPI:PaginationModern ID="Pagination" runat="server" />
    </div>
    <table class="grid">
        <tr><th></th><th>Category Name</th><th>Description</th><th>Picture</th><th>Article</th></tr>
        <asp:Repeater ID="CategoriesTableControlRepeater" runat="server">
            <ItemTemplate>
                <Categories:CategoriesTableControlRow ID="CategoriesTableControlRow" runat="server">
                    <tr>
                        <td><asp:ImageButton ID="EditRowButton" runat="server" ImageUrl="~/Images/ButtonEdit.png" AlternateText="Edit" ToolTip="Edit this category" CausesValidation="false" />
                            <asp:ImageButton ID="DeleteRowButton" runat="server" ImageUrl="~/Images/ButtonDelete.png" AlternateText="Delete" ToolTip="Delete this category" CausesValidation="false" /></td>
                        <td><asp:Literal ID="CategoryName" runat="server" /></td>
                        <td><asp:Literal ID="Description" runat="server" /></td>
                        <td><asp:Image ID="Picture" runat="server" AlternateText="Picture" style="max-width:100px;max-height:100px" /></td>
                        <td><asp:LinkButton ID="Article" runat="server" CausesValidation="false" /></td>
                    </tr>
                </Categories:CategoriesTableControlRow>
            </ItemTemplate>
        </asp:Repeater>
    </table>
</Categories:CategoriesTableControl>
</asp:Content>
