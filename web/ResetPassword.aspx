<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.ResetPassword" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="PasswordCouldNotBeChanged" runat="server" Visible="false" />
<asp:Label ID="UxLabelError" runat="server" Visible="false" />
<asp:Panel ID="UxPanelPassword" runat="server" Visible="false">
<asp:Label ID="UxLabelPasswordRequirements" runat="server" Visible="false" />
<ul>
<li id="liLabelPasswordExpiryDays" runat="server"><asp:Label ID="UxLabelPasswordExpiryDays" runat="server" /></li>
<li id="liLabelPasswordMinLength" runat="server"><asp:Label ID="UxLabelPasswordMinLength" runat="server" /></li>
<li id="liLabelPasswordMaxLength" runat="server"><asp:Label ID="UxLabelPasswordMaxLength" runat="server" /></li>
<li id="liLabelPasswordNumbers" runat="server"><asp:Label ID="UxLabelPasswordNumbers" runat="server" /></li>
<li id="liLabelPasswordSpecialCharcters" runat="server"><asp:Label ID="UxLabelPasswordSpecialCharcters" runat="server" /></li>
<li id="liLabelPasswordUppercase" runat="server"><asp:Label ID="UxLabelPasswordUppercase" runat="server" /></li>
</ul>
<telerik:RadTextBox ID="UxTextBoxPassword1" runat="server" />
<asp:Label ID="changePasswordFailedLabel" runat="server" Visible="false" />
<asp:Button ID="UxButtonValidate" runat="server" OnClick="UxButtonValidate_Click" Text="Change password" />
</asp:Panel>
</asp:Content>
