<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.PortalExpired" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="PortalExpiredLabel" runat="server" Text="This portal expired on {0}." />
</asp:Content>
