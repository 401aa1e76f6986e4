<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Admin_Chili_ServerDetails" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadAjaxPanel ID="MessagePanel" runat="server">
<asp:TextBox ID="UxTextBoxUrl" runat="server" /><asp:Label ID="UrlRequired" runat="server" />
<asp:TextBox ID="UxTextBoxEnvironment" runat="server" /><asp:Label ID="EnviroRequired" runat="server" />
<asp:TextBox ID="UxTextBoxUsername" runat="server" /><asp:Label ID="UsernameRequired" runat="server" />
<asp:TextBox ID="UxTextboxPassword" runat="server" TextMode="Password" /><asp:Label ID="Password1Required" runat="server" />
<asp:TextBox ID="UxTextboxConfirmPassword" runat="server" TextMode="Password" /><asp:Label ID="Password2Required" runat="server" />
<asp:CheckBox ID="UxCheckBoxUseProxy" runat="server" />
<asp:TextBox ID="UxTextBoxProxyAddress" runat="server" /><asp:Label ID="UxLabelProxyAddressError" runat="server" />
<asp:TextBox ID="UxTextBoxProxyPort" runat="server" /><asp:Label ID="UxLabelProxyPortError" runat="server" />
<asp:TextBox ID="UxTextBoxProxyUsername" runat="server" />
<asp:TextBox ID="UxTextBoxProxyPassword" runat="server" TextMode="Password" />
<asp:CheckBox ID="UxCheckBoxBypass" runat="server" />
<asp:Label ID="UxLabelMessage" runat="server" Visible="false" />
<asp:Button ID="UxButtonSave" runat="server" OnClick="UxButtonSave_Click" Text="Save" />
</telerik:RadAjaxPanel>
</asp:Content>
