<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Forgotpassword" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="forgottenPasswordTitle" runat="server" />
<asp:Label ID="ForgotPasswordLabel" runat="server" />
<telerik:RadTextBox ID="usernameTextBox" runat="server" />
<asp:RequiredFieldValidator ID="TextBoxRequiredFieldValidator" runat="server" ControlToValidate="usernameTextBox" />
<asp:Label ID="PasswordErrorLabel" runat="server" Visible="false" />
<asp:Label ID="EmailSentLabel" runat="server" Visible="false" />
<asp:Label ID="ForgottenPasswordEmailNotSent" runat="server" Visible="false" />
<asp:Button ID="ForgotPasswordButton" runat="server" OnClick="ButtonForgotPassword_Click" />
<asp:Button ID="FinishButton" runat="server" Visible="false" OnClick="FinishButton_Click" />
</asp:Content>
