<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Login" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="HostMessage" runat="server" visible="false">
<asp:Label ID="UxHostMessage" runat="server" />
</div>
<div id="LoginMassage" runat="server" visible="false">
<asp:Label ID="UxLoginMessage" runat="server" />
</div>
<div id="LoginBox" runat="server">
<asp:Login ID="Login1" runat="server" OnAuthenticate="Login1_Authenticate">
<LayoutTemplate>
<asp:Label ID="UxLabelRegisterDomain" runat="server" Visible="false" />
<asp:Label ID="UserNameLabel" runat="server" AssociatedControlID="UserName" />
<asp:TextBox ID="UserName" runat="server" />
<asp:Label ID="PasswordLabel" runat="server" AssociatedControlID="Password" />
<asp:TextBox ID="Password" runat="server" TextMode="Password" />
<asp:CheckBox ID="RememberMe" runat="server" />
<asp:CheckBox ID="CheckBoxTerms" runat="server" AutoPostBack="true" OnCheckedChanged="Terms_CheckedChanged" />
<asp:HyperLink ID="HyperLinkTerms" runat="server" NavigateUrl="~/Terms.aspx" />
<asp:Literal ID="FailureText" runat="server" EnableViewState="false" />
<asp:Label ID="UserInactiveLabel" runat="server" Visible="false" />
<asp:Button ID="LoginButton" runat="server" CommandName="Login" />
<asp:HyperLink ID="CreateUserLink" runat="server" NavigateUrl="~/Register.aspx" />
<asp:HyperLink ID="PasswordRecoveryLink" runat="server" NavigateUrl="~/Forgotpassword.aspx" />
<asp:HyperLink ID="LoginHelpLink" runat="server" />
</LayoutTemplate>
</asp:Login>
</div>
</asp:Content>
