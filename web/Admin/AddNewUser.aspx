<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.AddNewUser" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="adminheader" runat="server" />
<asp:HiddenField ID="hfPortalId" runat="server" />
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" SetRoleApplication="true" AutoPostBack="true" OnSelectionChanged="PortalSelector_OnSelectionChanged" />
<asp:CreateUserWizard ID="CreateUserWizard1" runat="server" LoginCreatedUser="false" OnCreatedUser="CreateUserWizard1_CreatedUser" OnPreRender="CreateUserWizard1_PreRender" OnContinueButtonClick="ContinueButton_Click">
<WizardSteps>
<asp:CreateUserWizardStep ID="step1" runat="server">
<ContentTemplate>
<telerik:RadTextBox ID="UserName" runat="server" Label="User name" />
<asp:RequiredFieldValidator ID="UserNameRequired" runat="server" ControlToValidate="UserName" ValidationGroup="CreateUserWizard1" Text="A user name is required." />
<telerik:RadTextBox ID="Password" runat="server" Label="Password" EnableViewState="false" />
<asp:RequiredFieldValidator ID="PasswordRequired" runat="server" ControlToValidate="Password" ValidationGroup="CreateUserWizard1" Text="A password is required." />
<telerik:RadTextBox ID="ConfirmPassword" runat="server" Label="Confirm password" EnableViewState="false" />
<asp:RequiredFieldValidator ID="ConfirmPasswordRequired" runat="server" ControlToValidate="ConfirmPassword" ValidationGroup="CreateUserWizard1" Text="Confirm the password." />
<asp:CompareValidator ID="PasswordCompare" runat="server" ControlToCompare="Password" ControlToValidate="ConfirmPassword" ValidationGroup="CreateUserWizard1" Text="The passwords do not match." />
<telerik:RadButton ID="uxRadButtonPassword" runat="server" CausesValidation="false" Text="Generate password" OnClick="uxRadButtonPassword_Click" />
<telerik:RadTextBox ID="Email" runat="server" Label="E-mail" />
<asp:RequiredFieldValidator ID="EmailRequired" runat="server" ControlToValidate="Email" ValidationGroup="CreateUserWizard1" Text="An e-mail address is required." />
<asp:CheckBox ID="emailnewuser" runat="server" Text="E-mail the new user" />
<asp:Literal ID="ErrorMessage" runat="server" />
</ContentTemplate>
</asp:CreateUserWizardStep>
<asp:CompleteWizardStep ID="CompleteWizardStep1" runat="server" />
</WizardSteps>
</asp:CreateUserWizard>
<asp:Label ID="uxLabelEmailSent" runat="server" Visible="false" />
<asp:Panel ID="PanelEmailDetails" runat="server">
<asp:Label ID="UxLabelSubject" runat="server" Text="Subject" />
<telerik:RadTextBox ID="UxTextboxSubject" runat="server" />
<asp:Label ID="UxLabelBody" runat="server" Text="Message" />
<telerik:RadEditor ID="UxEditor" runat="server" />
<telerik:RadButton ID="UxButtonEditEmail" runat="server" CausesValidation="false" Text="Edit e-mail" OnClick="UxButtonEditEmail_Click" />
</asp:Panel>
</asp:Content>
