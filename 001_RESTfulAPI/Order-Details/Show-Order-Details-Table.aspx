<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="RESTfulAPI.UI.Show_Order_Details_Table" AutoEventWireup="true" Title="Order Details" %>
<%@ Register TagPrefix="OrderDetails" Namespace="RESTfulAPI.UI.Controls.Show_Order_Details_Table" Assembly="RESTfulAPI" %>
<asp:Content ContentPlaceHolderID="PageContent" runat="server">
<h1>Order Details</h1>
<OrderDetails:Order_DetailsTableControl ID="Order_DetailsTableControl" runat="server">
    <div class="toolbar">
        <asp:Label ID="SortByLabel1" runat="server" Text="Sort by" AssociatedControlID="OrderSort1" />
        <asp:DropDownList ID="OrderSort1" runat="server" AutoPostBack="true" />
        <RESTfulAPI:PaginationModern ID="Pagination" runat="server" />
    </div>
    <table class="grid">
        <tr><th></th><th>Order</th><th>Product</th><th>Unit Price</th><th>Quantity</th><th>Discount</th><th>Amount</th></tr>
        <asp:Repeater ID="Order_DetailsTableControlRepeater" runat="server">
            <ItemTemplate>
                <OrderDetails:Order_DetailsTableControlRow ID="Order_DetailsTableControlRow" runat="server">
                    <tr>
                        <td><asp:ImageButton ID="EditRowButton" runat="server" ImageUrl="~/Images/ButtonEdit.png" AlternateText="Edit" ToolTip="Edit this order line" CausesValidation="false" />
                            <asp:ImageButton ID="DeleteRowButton" runat="server" ImageUrl="~/Images/ButtonDelete.png" AlternateText="Delete" ToolTip="Delete this order line" CausesValidation="false" /></td>
                        <td><asp:Literal ID="OrderID" runat="server" /></td>
                        <td><asp:Literal ID="ProductID" runat="server" /></td>
                        <td><asp:Literal ID="UnitPrice" runat="server" /></td>
                        <td><asp:Literal ID="Quantity" runat="server" /></td>
                        <td><asp:Literal ID="Discount" runat="server" /></td>
                        <td><asp:Literal ID="Amount" runat="server" /></td>
                    </tr>
                </OrderDetails:Order_DetailsTableControlRow>
            </ItemTemplate>
        </asp:Repeater>
    </table>
</OrderDetails:Order_DetailsTableControl>
</asp:Content>
