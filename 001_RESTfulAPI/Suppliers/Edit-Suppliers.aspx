<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="RESTfulAPI.UI.Edit_Suppliers" AutoEventWireup="true" Title="Edit Supplier" %>
<%@ Register TagPrefix="Suppliers" Namespace="RESTfulAPI.UI.Controls.Edit_Suppliers" Assembly="RESTfulAPI" %>
<asp:Content ContentPlaceHolderID="PageContent" runat="server">
<%-- The rollovers of the products' photos call the page method GetImage. --%>
<Suppliers:SuppliersRecordControl ID="SuppliersRecordControl" runat="server">
    <h1>Edit Supplier</h1>
    <%-- Hidden when the address names no stored supplier. --%>
    <asp:Panel ID="SuppliersRecordControlPanel" runat="server">
    <table class="record">
        <tr>
            <th>Company Name</th>
            <td><asp:TextBox ID="CompanyName" runat="server" MaxLength="40" Columns="40" />
                <asp:RequiredFieldValidator ID="CompanyNameRequired" runat="server" ControlToValidate="CompanyName" Display="Dynamic" ErrorMessage="Company Name is required." /></td>
        </tr>
        <tr>
            <th>Contact Name</th>
            <td><asp:TextBox ID="ContactName" runat="server" MaxLength="30" Columns="30" /></td>
        </tr>
        <tr>
            <th>Contact Title</th>
            <td><asp:TextBox ID="ContactTitle" runat="server" MaxLength="30" Columns="30" /></td>
        </tr>
        <tr>
            <th>Address</th>
            <td><asp:TextBox ID="Address" runat="server" MaxLength="60" Columns="40" /></td>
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
            <th>Phone</th>
            <td><asp:TextBox ID="Phone" runat="server" MaxLength="24" Columns="24" /></td>
        </tr>
        <tr>
            <th>Fax</th>
            <td><asp:TextBox ID="Fax" runat="server" MaxLength="24" Columns="24" /></td>
        </tr>
        <tr>
            <th>Home Page</th>
            <td><asp:TextBox ID="HomePage" runat="server" Columns="40" /></td>
        </tr>
    </table>
    </asp:Panel>
</Suppliers:SuppliersRecordControl>

<Suppliers:ProductsTableControl ID="ProductsTableControl" runat="server">
    <h2>Products</h2>
    <div class="toolbar">
        <asp:ImageButton ID="AddButton" runat="server" ImageUrl="~/Images/ButtonAdd.png" AlternateText="Add" ToolTip="Add a product" CausesValidation="false" />
        <asp:ImageButton ID="DeleteButton" runat="server" ImageUrl="~/Images/ButtonDelete.png" AlternateText="Delete" ToolTip="Delete the checked products" CausesValidation="false" />
        <asp:Label ID="SortByLabel1" runat="server" Text="Sort by" AssociatedControlID="OrderSort1" />
        <asp:DropDownList ID="OrderSort1" runat="server" AutoPostBack="true" />
        <RESTfulAPI:PaginationModern ID="Pagination" runat="server" />
    </div>
    <table class="grid">
        <tr><th></th><th></th><th>Product Name</th><th>Category</th><th>Quantity Per Unit</th><th>Unit Price</th><th>Units In Stock</th><th>Units On Order</th><th>Reorder Level</th><th>Discontinued</th><th>Photo</th></tr>
        <asp:Repeater ID="ProductsTableControlRepeater" runat="server">
            <ItemTemplate>
                <Suppliers:ProductsTableControlRow ID="ProductsTableControlRow" runat="server">
                    <tr>
                        <td><asp:CheckBox ID="SelectRow1" runat="server" /></td>
                        <td><asp:ImageButton ID="EditRowButton" runat="server" ImageUrl="~/Images/ButtonEdit.png" AlternateText="Edit" ToolTip="Edit this product" CausesValidation="false" />
                            <asp:ImageButton ID="DeleteRowButton" runat="server" ImageUrl="~/Images/ButtonDelete.png" AlternateText="Delete" ToolTip="Delete this product" CausesValidation="false" /></td>
                        <td><asp:TextBox ID="ProductName" runat="server" MaxLength="40" Columns="20" />
                            <asp:RequiredFieldValidator ID="ProductNameRequired" runat="server" ControlToValidate="ProductName" Display="Dynamic" ErrorMessage="Product Name is required." /></td>
                        <td><BaseClasses:QuickSelector ID="CategoryID" runat="server" /></td>
                        <td><asp:TextBox ID="QuantityPerUnit" runat="server" MaxLength="20" Columns="12" /></td>
                        <td><asp:TextBox ID="UnitPrice" runat="server" Columns="8" /></td>
                        <td><asp:TextBox ID="UnitsInStock" runat="server" Columns="5" /></td>
                        <td><asp:TextBox ID="UnitsOnOrder" runat="server" Columns="5" /></td>
                        <td><asp:TextBox ID="ReorderLevel" runat="server" Columns="5" /></td>
                        <td><asp:CheckBox ID="Discontinued" runat="server" /></td>
                        <td><asp:Image ID="PhotoImage" runat="server" AlternateText="Photo" style="max-width:100px;max-height:100px" />
                            <asp:FileUpload ID="Photo" runat="server" /></td>
                    </tr>
                </Suppliers:ProductsTableControlRow>
            </ItemTemplate>
        </asp:Repeater>
    </table>
</Suppliers:ProductsTableControl>

<p>
    <asp:Button ID="SaveButton" runat="server" Text="Save" OnClick="SaveButton_Click" />
    <asp:Button ID="CancelButton" runat="server" Text="Cancel" OnClick="CancelButton_Click" CausesValidation="false" />
</p>
</asp:Content>
