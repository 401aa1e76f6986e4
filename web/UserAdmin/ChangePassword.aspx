<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.UserAdmin_ChangePassword" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HyperLink ID="BackButton" runat="server" NavigateUrl="~/UserAdmin/Default.aspx" />
<asp:Label ID="changePasswordPageHeader" runat="server" />
<asp:Label ID="UxLabelPasswordRequirements" runat="server" />
<ul>
<li id="liLabelPasswordExpiryDays" runat="server"><asp:Label ID="UxLabelPasswordExpiryDays" runat="server" /></li>
<li id="liLabelPasswordMinLength" runat="server"><asp:Label ID="UxLabelPasswordMinLength" runat="server" /></li>
<li id="liLabelPasswordMaxLength" runat="server"><asp:Label ID="UxLabelPasswordMaxLength" runat="server" /></li>
<li id="liLabelPasswordNumbers" runat="server"><asp:Label ID="UxLabelPasswordNumbers" runat="server" /></li>
<li id="liLabelPasswordSpecialCharcters" runat="server"><asp:Label ID="UxLabelPasswordSpecialCharcters" runat="server" /></li>
<li id="liLabelPasswordUppercase" runat="server"><asp:Label ID="UxLabelPasswordUppercase" runat="server" /></li>
</ul>
<asp:Label ID="currentPasswordLabel" runat="server" AssociatedControlID="currentPasswordTextbox" />
<asp:TextBox ID="currentPasswordTextbox" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RFVCurrentPassword" runat="server" ControlToValidate="currentPasswordTextbox" />
<asp:Label ID="newPasswordLabel" runat="server" AssociatedControlID="NewPasswordTextbox" />
<asp:TextBox ID="NewPasswordTextbox" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RFVNewPassword" runat="server" ControlToValidate="NewPasswordTextbox" />
<asp:Label ID="confirmPasswordLabel" runat="server" AssociatedControlID="confirmPasswordTextbox" />
<asp:TextBox ID="confirmPasswordTextbox" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RFVConfirm" runat="server" ControlToValidate="confirmPasswordTextbox" />
<asp:CompareValidator ID="CVConfirmPassword" runat="server" ControlToValidate="confirmPasswordTextbox" ControlToCompare="NewPasswordTextbox" />
<asp:Button ID="changePasswordSubmitButton" runat="server" OnClick="changePasswordSubmitButton_Click" />
<asp:Label ID="changePasswordFailedLabel" runat="server" Visible="false" />
<asp:Label ID="changePasswordSuccessLabel" runat="server" Visible="false" />
</asp:Content>
