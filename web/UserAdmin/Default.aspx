<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.UserAdmin_Default" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="Libraries" runat="server">
<asp:HyperLink ID="HyperLinkLibraries" runat="server" NavigateUrl="~/UserAdmin/Libraries.aspx" />
<asp:Label ID="UxLabelLibraries" runat="server" />
</div>
<div id="Password" runat="server">
<asp:HyperLink ID="HyperLinkPassword" runat="server" NavigateUrl="~/UserAdmin/ChangePassword.aspx" />
<asp:Label ID="UxLabelPassword" runat="server" />
</div>
<asp:HyperLink ID="HyperLinkAddress" runat="server" NavigateUrl="~/UserAdmin/ChangeAddress.aspx" />
<asp:Label ID="UxLabelAddress" runat="server" />
<asp:HyperLink ID="HyperLinkEmail" runat="server" NavigateUrl="~/UserAdmin/ChangeEmail.aspx" />
<asp:Label ID="UxLabelEmail" runat="server" />
<asp:Label ID="uxEmailAddress" runat="server" />
</asp:Content>
