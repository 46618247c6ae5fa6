<%@ Page Language="C#" Inherits="RESTfulAPI.UI.QuickSelectorPage" AutoEventWireup="true" EnableViewState="false" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Select Shipper</title>
</head>
<body>
    <h1>Select Shipper</h1>
    <p><asp:Literal ID="Message" runat="server" /></p>
    <ul>
    <asp:Repeater ID="Choices" runat="server">
        <ItemTemplate>
            <li><a href="#" onclick="<%# HttpUtility.HtmlAttributeEncode(ChooseScript(Container.DataItem)) %>"><%# HttpUtility.HtmlEncode(((ListItem)Container.DataItem).Text) %></a></li>
        </ItemTemplate>
    </asp:Repeater>
    </ul>
    <script type="text/javascript" src="<%= ResolveUrl("~/Shared/RESTfulAPI.js") %>"></script>
</body>
</html>
