<%@ Control Language="C#" Inherits="RESTfulAPI.UI.PaginationModern" %>
<span class="pagination">
<asp:ImageButton ID="_FirstPage" runat="server" ImageUrl="~/Images/PaginationFirst.png" AlternateText="First" ToolTip="First page" CausesValidation="false" />
<asp:ImageButton ID="_PreviousPage" runat="server" ImageUrl="~/Images/PaginationPrevious.png" AlternateText="Previous" ToolTip="Previous page" CausesValidation="false" />
Page <asp:TextBox ID="_CurrentPage" runat="server" Columns="3" />
<asp:ImageButton ID="_NextPage" runat="server" ImageUrl="~/Images/PaginationNext.png" AlternateText="Next" ToolTip="Next page" CausesValidation="false" />
<asp:ImageButton ID="_LastPage" runat="server" ImageUrl="~/Images/PaginationLast.png" AlternateText="Last" ToolTip="Last page" CausesValidation="false" />
Page size <asp:TextBox ID="_PageSize" runat="server" Columns="3" />
<asp:LinkButton ID="_PageSizeButton" runat="server" Text="Go" CausesValidation="false" />
</span>
