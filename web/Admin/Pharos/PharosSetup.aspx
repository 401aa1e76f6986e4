<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_Pharos_PharosSetup" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="adminheader" runat="server" />
<asp:Label ID="AdminTitle" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
<telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server">
<asp:Label ID="UxLabelSettings" runat="server" />
<asp:Label ID="UxLabelCaptions" runat="server" />
<asp:Label ID="UxLabelPortal" runat="server" />
<telerik:RadComboBox ID="UxDropdownPortals" runat="server" AutoPostBack="true" OnSelectedIndexChanged="UxDropdownPortals_SelectedIndexChanged" />
<asp:Label ID="UxLabelCodes" runat="server" />
<telerik:RadTextBox ID="UxTextBoxCodes" runat="server" />
<asp:Label ID="uxLabelUrl" runat="server" />
<asp:TextBox ID="UxTextBoxUrl" runat="server" />
<asp:Label ID="UxTextBoxUrlReq" runat="server" />
<asp:Label ID="UxLabelFunds" runat="server" />
<telerik:RadTextBox ID="UxTextBoxFunds" runat="server" />
<asp:Label ID="UxLabelSiteCode" runat="server" />
<asp:TextBox ID="UxTextBoxSiteCode" runat="server" />
<asp:Label ID="UxTextBoxSiteCodeReq" runat="server" />
<asp:Label ID="UxLabelCostCode" runat="server" />
<telerik:RadTextBox ID="UxTextBoxCaptionDropdown" runat="server" />
<asp:Label ID="UxLabelAuthBank" runat="server" />
<asp:TextBox ID="UxTextBoxAuthBank" runat="server" />
<asp:Label ID="UxTextBoxAuthBankReq" runat="server" />
<asp:Label ID="UxLabelPersonalAccount" runat="server" />
<telerik:RadTextBox ID="UxTextBoxCaption1" runat="server" />
<asp:Label ID="UxLabelBillBank" runat="server" />
<asp:TextBox ID="UxTextBoxBillBank" runat="server" />
<asp:Label ID="UxTextBoxBillBankReq" runat="server" />
<asp:Label ID="UxLabelNoCostCode" runat="server" />
<telerik:RadTextBox ID="UxTextBoxCaption2" runat="server" />
<asp:Label ID="UxLabelChargingModel" runat="server" />
<asp:TextBox ID="UxTextBoxChargingModel" runat="server" />
<asp:Label ID="UxTextBoxChargingModelReq" runat="server" />
<asp:Label ID="UxLabelCostCodeError" runat="server" />
<telerik:RadTextBox ID="UxTextBoxCaption3" runat="server" />
<asp:Label ID="UxLabelChargePersonalOpt" runat="server" />
<asp:CheckBox ID="UxCheckBoxEnablePersonal" runat="server" />
<asp:Label ID="UxCheckBoxEnablePersonalReq" runat="server" />
<asp:Label ID="UxLabelChargePersonal" runat="server" />
<telerik:RadTextBox ID="UxTextBoxCharge" runat="server" />
<asp:Label ID="UxLabelChargeCostCentreOpt" runat="server" />
<asp:CheckBox ID="UxCheckBoxEnableCostCentre" runat="server" />
<asp:Label ID="UxCheckBoxEnableCostCentreReq" runat="server" />
<asp:Label ID="UxLabelAvailableBalance" runat="server" />
<telerik:RadTextBox ID="UxTextBoxAvailableBalance" runat="server" />
<telerik:RadButton ID="UxButtonSave" runat="server" OnClick="UxButtonSave_Click" />
<asp:Label ID="UxLabelError" runat="server" />
<asp:Label ID="UxLabelMessage" runat="server" />
<asp:CheckBox ID="CheckBoxReset" runat="server" AutoPostBack="true" OnCheckedChanged="CheckBoxReset_CheckedChanged" />
<asp:Panel ID="PanelPharosServerDetails" runat="server" />
</telerik:RadAjaxPanel>
</asp:Content>
