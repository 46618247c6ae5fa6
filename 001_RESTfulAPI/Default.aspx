<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="RESTfulAPI.UI.BaseApplicationPage" Title="RESTfulAPI" %>
<asp:Content ContentPlaceHolderID="PageContent" runat="server">
    <h1>RESTfulAPI</h1>
    <p>Choose a table in the menu.</p>
</asp:Content>
