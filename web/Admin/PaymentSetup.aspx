<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_PaymentSetup" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server">
<asp:Label ID="msg" runat="server" />
<telerik:RadComboBox ID="pricingmodeDropDown" runat="server" AutoPostBack="true" OnSelectedIndexChanged="pricingmodeDropDown_SelectedIndexChanged" />
<telerik:RadComboBox ID="PaymentProvidersDropDown" runat="server" AutoPostBack="true" OnSelectedIndexChanged="PaymentProvidersDropDown_SelectedIndexChanged" />
<asp:Panel ID="ProviderPanel" runat="server" Visible="false" />
<asp:Panel ID="AccountConfigurationPanel" runat="server" Visible="false">
<asp:CheckBox ID="ShowAccountPageCheckBox" runat="server" />
<asp:CheckBox ID="AccountcodemandatoryCheckBox" runat="server" />
<asp:CheckBox ID="ValidateAccountCodeCheckBox" runat="server" AutoPostBack="true" OnCheckedChanged="ValidateAccountCodeCheckBox_CheckedChanged" />
<asp:CheckBox ID="AccountCodeOrAccountNameCheckbox" runat="server" AutoPostBack="true" OnCheckedChanged="AccountCodeOrAccountNameCheckbox_CheckedChanged" />
<asp:RadioButtonList ID="RadioButtonList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="RadioButtonList1_SelectedIndexChanged">
<asp:ListItem Value="1" />
<asp:ListItem Value="2" />
</asp:RadioButtonList>
<asp:CheckBox ID="SearchbuttonCheckBox" runat="server" AutoPostBack="true" OnCheckedChanged="SearchbuttonCheckBox_CheckedChanged" />
<asp:RadioButtonList ID="UxRadioSearchType" runat="server">
<asp:ListItem Value="exact" />
<asp:ListItem Value="partial" Selected="True" />
</asp:RadioButtonList>
<asp:Label ID="uxLabelUserPrompt" runat="server" />
<telerik:RadTextBox ID="AccountCodeTextBox" runat="server" />
<asp:Label ID="UxLabelIncorrectMessage" runat="server" />
<telerik:RadTextBox ID="UxTextIncorrectMessage" runat="server" />
<asp:Label ID="uxLabelAccountCode" runat="server" />
<telerik:RadTextBox ID="uxTextBoxAccountCode" runat="server" />
<telerik:RadTextBox ID="uxTextBoxAccountCodeMask" runat="server" />
<asp:Label ID="uxLabelAccountName" runat="server" />
<telerik:RadTextBox ID="uxTextBoxAccountName" runat="server" />
<telerik:RadTextBox ID="uxTextBoxAccountNameMask" runat="server" />
<asp:CheckBox ID="UxCheckBoxDisableName" runat="server" />
<asp:Label ID="uxLabelAccountDesc" runat="server" />
<telerik:RadTextBox ID="uxTextBoxAccountDesc" runat="server" />
<telerik:RadTextBox ID="uxTextBoxAccountDescMask" runat="server" />
<asp:CheckBox ID="UxCheckBoxDisableDesc" runat="server" />
<asp:Label ID="uxLabelDelivery" runat="server" />
<telerik:RadTextBox ID="uxTextBoxDelivery" runat="server" />
<asp:Label ID="uxLabelPriority" runat="server" />
<telerik:RadTextBox ID="uxTextBoxPriority" runat="server" />
<telerik:RadMaskedTextBox ID="MaskText" runat="server" Visible="false" />
<asp:Button ID="Save" runat="server" OnClick="Save_Click" Text="Save" />
<asp:Button ID="Cancel" runat="server" OnClick="Cancel_Click" Text="Cancel" />
</asp:Panel>
</telerik:RadAjaxPanel>
</asp:Content>
