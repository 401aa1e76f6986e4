<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Register" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="signUpLabel" runat="server" />
<asp:Label ID="UxLabelMessage" runat="server" />
<asp:Panel ID="UxPanelNewUserInfo" runat="server" Visible="false"><asp:Label ID="UxLabelNewUserInfo" runat="server" /></asp:Panel>
<asp:Label ID="UxLabelPasswordRequirements" runat="server" />
<ul>
<li id="liLabelPasswordExpiryDays" runat="server"><asp:Label ID="UxLabelPasswordExpiryDays" runat="server" /></li>
<li id="liLabelPasswordMinLength" runat="server"><asp:Label ID="UxLabelPasswordMinLength" runat="server" /></li>
<li id="liLabelPasswordMaxLength" runat="server"><asp:Label ID="UxLabelPasswordMaxLength" runat="server" /></li>
<li id="liLabelPasswordNumbers" runat="server"><asp:Label ID="UxLabelPasswordNumbers" runat="server" /></li>
<li id="liLabelPasswordSpecialCharcters" runat="server"><asp:Label ID="UxLabelPasswordSpecialCharcters" runat="server" /></li>
<li id="liLabelPasswordUppercase" runat="server"><asp:Label ID="UxLabelPasswordUppercase" runat="server" /></li>
</ul>
<asp:CreateUserWizard ID="CreateUserWizard1" runat="server" OnCreatedUser="CreateUserWizard1_CreatedUser" OnPreRender="CreateUserWizard1_PreRender">
<WizardSteps>
<asp:CreateUserWizardStep ID="step1" runat="server">
<ContentTemplate>
<asp:ValidationSummary ID="SummaryMessage" runat="server" ValidationGroup="CreateUserWizard1" />
<asp:Label ID="UserNameLabel" runat="server" AssociatedControlID="UserName" /><asp:TextBox ID="UserName" runat="server" />
<asp:RequiredFieldValidator ID="UserNameRequired" runat="server" ControlToValidate="UserName" ValidationGroup="CreateUserWizard1" />
<asp:Label ID="PasswordLabel" runat="server" AssociatedControlID="Password" /><asp:TextBox ID="Password" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="PasswordRequired" runat="server" ControlToValidate="Password" ValidationGroup="CreateUserWizard1" />
<asp:CustomValidator ID="PasswordValidator" runat="server" ControlToValidate="Password" OnServerValidate="PasswordValidator_ServerValidate" ValidationGroup="CreateUserWizard1" />
<asp:Label ID="ConfirmPasswordLabel" runat="server" AssociatedControlID="ConfirmPassword" /><asp:TextBox ID="ConfirmPassword" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="ConfirmPasswordRequired" runat="server" ControlToValidate="ConfirmPassword" ValidationGroup="CreateUserWizard1" />
<asp:CompareValidator ID="PasswordCompare" runat="server" ControlToCompare="Password" ControlToValidate="ConfirmPassword" ValidationGroup="CreateUserWizard1" />
<asp:Label ID="EmailLabel" runat="server" AssociatedControlID="Email" /><asp:TextBox ID="Email" runat="server" />
<asp:RequiredFieldValidator ID="EmailRequired" runat="server" ControlToValidate="Email" ValidationGroup="CreateUserWizard1" />
<asp:RegularExpressionValidator ID="EmailRegularExpressionValidator" runat="server" ControlToValidate="Email" ValidationGroup="CreateUserWizard1" />
<asp:CheckBox ID="TermsCheckBox" runat="server" /><asp:Label ID="TermsLinkLabel" runat="server" /><asp:HyperLink ID="termsLink" runat="server" />
<asp:CustomValidator ID="TermsValidator" runat="server" OnServerValidate="TermsValidator_ServerValidate" ValidationGroup="CreateUserWizard1" />
<asp:CheckBox ID="rememberMeCheckBox" runat="server" />
<asp:Literal ID="ErrorMessage" runat="server" EnableViewState="false" />
</ContentTemplate>
</asp:CreateUserWizardStep>
<asp:CompleteWizardStep runat="server" />
</WizardSteps>
</asp:CreateUserWizard>
</asp:Content>
