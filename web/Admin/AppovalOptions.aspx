<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_AppovalOptions" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" AutoPostBack="true" OnSelectionChanged="PortalSelector_OnSelectionChanged" />
<asp:HiddenField ID="hidPortalId" runat="server" />
<asp:Label ID="AdminTitle" runat="server" />
<asp:CheckBox ID="UxCheckBoxApprovalRequired" runat="server" AutoPostBack="true" OnCheckedChanged="UxCheckBoxApprovalRequired_CheckedChanged" />
<asp:Panel ID="ApprovalPanelSettings" runat="server">
<asp:Label ID="UxLabelPanelHeading" runat="server" />
<telerik:RadDropDownList ID="UxDropdownApprovalLevel" runat="server" AutoPostBack="true" OnSelectedIndexChanged="UxDropdownApprovalLevel_SelectedIndexChanged" />
<asp:Label ID="UxLabelApprovalLevel" runat="server" />
<telerik:RadDropDownList ID="UxDropdownListSLA1" runat="server" />
<telerik:RadDropDownList ID="UxDropdownListSLA2" runat="server" />
<telerik:RadDropDownList ID="UxDropdownListSLA3" runat="server" />
<asp:CheckBox ID="UxCheckBoxSelectOwnUsers" runat="server" />
<asp:CheckBox ID="UxCheckBoxEditPrinting" runat="server" />
<asp:CheckBox ID="UxCheckBoxEditAccount" runat="server" />
<asp:CheckBox ID="UxCheckBoxRecalculatePrice" runat="server" />
<asp:CheckBox ID="UxCheckBoxEditCustomerDetails" runat="server" />
<asp:CheckBox ID="UxCheckBoxDownloadPdf" runat="server" />
<asp:CheckBox ID="UxCheckBoxApprovalNotesMadatory" runat="server" />
<asp:Label ID="UxLabelMessageToApprovers" runat="server" />
<asp:Label ID="UxLabelMessageText" runat="server" />
<asp:Button ID="UxButtonSelectUsers" runat="server" OnClick="UxButtonSelectUsers_Click" />
<telerik:RadTextBox ID="UxTextboxMessageToApprovers" runat="server" />
</asp:Panel>
<asp:Panel ID="EmailPanelSettings" runat="server">
<asp:Label ID="UxLabelEmailHeading" runat="server" />
<asp:Label ID="UxLabelEmail1" runat="server" />
<asp:Label ID="UxLabelSubject1" runat="server" />
<telerik:RadTextBox ID="UxTextboxSubject1" runat="server" />
<asp:Label ID="UxLabelMessage1" runat="server" />
<telerik:RadTextBox ID="UxTextBoxMessage1" runat="server" />
<asp:Label ID="UxLabelEmail2" runat="server" />
<asp:Label ID="UxLabelSubject2" runat="server" />
<telerik:RadTextBox ID="UxTextboxSubject2" runat="server" />
<asp:Label ID="UxLabelMessage2" runat="server" />
<telerik:RadTextBox ID="UxTextBoxMessage2" runat="server" />
<asp:Label ID="UxLabelEmail3" runat="server" />
<asp:Label ID="UxLabelSubject3" runat="server" />
<telerik:RadTextBox ID="UxTextboxSubject3" runat="server" />
<asp:Label ID="UxLabelMessage3" runat="server" />
<telerik:RadTextBox ID="UxTextBoxMessage3" runat="server" />
<asp:Label ID="UxLabelSubject4" runat="server" />
<telerik:RadTextBox ID="UxTextboxSubject4" runat="server" />
<asp:Label ID="UxLabelMessage4" runat="server" />
<asp:Button ID="UxButtonUsername" runat="server" OnClick="UxButtonUsername_Click" />
<telerik:RadTextBox ID="UxTextBoxMessage4" runat="server" />
<asp:Button ID="UxButtonAddOrderId1" runat="server" OnClick="UxButtonAddOrderId1_Click" />
<asp:Button ID="UxButtonAddOrderId2" runat="server" OnClick="UxButtonAddOrderId2_Click" />
<asp:Button ID="UxButtonAddURL" runat="server" OnClick="UxButtonAddURL_Click" />
</asp:Panel>
<asp:Panel ID="userMessagePanel" runat="server">
<asp:Label ID="UxLabelMessageHeading" runat="server" />
<asp:Label ID="UxLabelMessageToUsers" runat="server" />
<asp:Label ID="UxLabelMessage" runat="server" />
<telerik:RadTextBox ID="UxTextBoxMessageToUsers" runat="server" />
</asp:Panel>
<asp:Button ID="UxButtonBack" runat="server" OnClick="UxButtonBack_Click" />
<asp:Button ID="UxButtonSave" runat="server" OnClick="UxButtonSave_Click" />
</asp:Content>
