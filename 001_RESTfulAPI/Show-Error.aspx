<%@ Page Language="C#" Inherits="RESTfulAPI.UI.Show_Error" AutoEventWireup="true" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>RESTfulAPI: error</title>
</head>
<body>
    <form id="ErrorForm" runat="server">
        <h1>An error occurred</h1>
        <p>The page <%# HttpUtility.HtmlEncode(Request.QueryString["aspxerrorpath"]) %> could not be shown.</p>
        <p><a href="<%# ResolveUrl("~/Default.aspx") %>">Back to the start page</a></p>
    </form>
</body>
</html>
