<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="RESTfulAPI.UI.Edit_Order_Details" AutoEventWireup="true" Title="Edit Order Line" %>
<%@ Register TagPrefix="OrderDetails" Namespace="RESTfulAPI.UI.Controls.Edit_Order_Details" Assembly="RESTfulAPI" %>
<asp:Content ContentPlaceHolderID="PageContent" runat="server">
<OrderDetails:Order_DetailsRecordControl ID="Order_DetailsRecordControl" runat="server">
    <h1><asp:Literal ID="Title0" runat="server" Text="Edit Order Line" /></h1>
    <%-- Hidden when the address names no stored order line. --%>
    <asp:Panel ID="Order_DetailsRecordControlPanel" runat="server">
    <table class="record">
        <tr>
            <th><asp:Literal ID="OrderIDLabel" runat="server" Text="Order" /></th>
            <td><BaseClasses:QuickSelector ID="OrderID" runat="server" />
                <asp:RequiredFieldValidator ID="OrderIDRequired" runat="server" ControlToValidate="OrderID" InitialValue="--PLEASE_SELECT--" Display="Dynamic" ErrorMessage="Order is required." /></td>
        </tr>
        <tr>
            <th><asp:Literal ID="ProductIDLabel" runat="server" Text="Product" /></th>
            <td><BaseClasses:QuickSelector ID="ProductID" runat="server" />
                <asp:RequiredFieldValidator ID="ProductIDRequired" runat="server" ControlToValidate="ProductID" InitialValue="--PLEASE_SELECT--" Display="Dynamic" ErrorMessage="Product is required." /></td>
        </tr>
        <tr>
            <th><asp:Literal ID="UnitPriceLabel" runat="server" Text="Unit Price" /></th>
            <td><asp:TextBox ID="UnitPrice" runat="server" Columns="10" /></td>
        </tr>
        <tr>
            <th><asp:Literal ID="QuantityLabel" runat="server" Text="Quantity" /></th>
            <td><asp:TextBox ID="Quantity" runat="server" Columns="5" /></td>
        </tr>
        <tr>
            <th><asp:Literal ID="DiscountLabel" runat="server" Text="Discount" /></th>
            <td><asp:TextBox ID="Discount" runat="server" Columns="5" /></td>
        </tr>
        <tr>
            <th><asp:Literal ID="AmountLabel" runat="server" Text="Amount" /></th>
            <td><asp:TextBox ID="Amount" runat="server" Columns="10" /></td>
        </tr>
    </table>
    </asp:Panel>
</OrderDetails:Order_DetailsRecordControl>

<p>
    <asp:Button ID="SaveButton" runat="server" Text="Save" OnClick="SaveButton_Click" />
    <asp:Button ID="CancelButton" runat="server" Text="Cancel" OnClick="CancelButton_Click" CausesValidation="false" />
</p>
</asp:Content>
