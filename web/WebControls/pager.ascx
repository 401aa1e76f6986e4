<%@ Control Language="C#" Inherits="Zalrivex.Skyline.Web.Controls.Pager" %>
<asp:LinkButton ID="lnkPrev" runat="server" OnClick="lnkPrev_Click" Text="Previous" />
<asp:Literal ID="litCurrentPage" runat="server" />
<asp:LinkButton ID="lnkNext" runat="server" OnClick="lnkNext_Click" Text="Next" />
<asp:DropDownList ID="drpPageSize" runat="server" OnSelectedIndexChanged="drpPageSize_SelectedIndexChanged" AutoPostBack="true">
<asp:ListItem>10</asp:ListItem>
<asp:ListItem>20</asp:ListItem>
<asp:ListItem>50</asp:ListItem>
</asp:DropDownList>
