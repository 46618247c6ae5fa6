<%@ Control Language="C#" Inherits="RESTfulAPI.UI.ThemeButtonWithArrow" %>
<span class="themeButton"><asp:LinkButton ID="_Button" runat="server" CausesValidation="false" /><asp:Image ID="_Arrow" runat="server" ImageUrl="~/Images/ButtonExpandArrow.png" AlternateText="" /></span>
