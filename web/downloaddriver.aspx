<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.downloaddriver" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HyperLink ID="downloadLink" runat="server" NavigateUrl="~/SkylineDriver/Default.aspx" />
</asp:Content>
