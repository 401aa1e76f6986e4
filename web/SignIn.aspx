<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="SignIn" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="uxLabelErrorMessage" runat="server" />
<asp:CheckBox ID="CheckBoxTerms" runat="server" AutoPostBack="true" OnCheckedChanged="Terms_CheckedChanged" />
<asp:HyperLink ID="HyperLinkTerms" runat="server" NavigateUrl="~/Terms.aspx" />
<asp:Button ID="uxButtonLogin" runat="server" OnClick="uxButtonLogin_Click" />
<asp:Button ID="uxButtonLogout" runat="server" OnClick="uxButtonLogout_Click" />
</asp:Content>
