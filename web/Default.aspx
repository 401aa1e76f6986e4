<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Default" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="HostMessage" runat="server" visible="false">
<asp:Label ID="UxHostMessage" runat="server" />
</div>
<div id="LoginMassage" runat="server" visible="false">
<asp:Label ID="UxLoginMessage" runat="server" />
</div>
</asp:Content>
