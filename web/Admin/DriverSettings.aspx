<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_DriverSettings" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<%@ Register TagPrefix="uc" TagName="AdminFooter" Src="~/WebControls/AdminFooter.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="adminheader" runat="server" />
<telerik:RadAjaxPanel ID="MessagePanel" runat="server">
<uc:PortalSelector ID="PortalSelector" runat="server" AllowNull="false" AutoPostBack="true" OnSelectionChanged="PortalSelector_OnSelectionChanged" />
<div id="PanelHeading" runat="server"><asp:Label ID="UxLabelPanelHeading" runat="server" /></div>
<asp:Label ID="PrinterNameLabel" runat="server" />
<telerik:RadTextBox ID="PrinterNameTextBox" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="PrinterNameTextBox" />
<asp:Label ID="UxLabelUsernameRequired" runat="server" />
<asp:CheckBox ID="UxCheckboxUsernameRequired" runat="server" />
<asp:Label ID="UseSSLLabel" runat="server" />
<asp:CheckBox ID="UseSSLCheckBox" runat="server" />
<asp:Label ID="ProxyServerUsedLabel" runat="server" />
<asp:CheckBox ID="ProxyServerUsedCheckBox" runat="server" />
<asp:Label ID="ProxyServerNameLabel" runat="server" />
<telerik:RadTextBox ID="ProxyServerNameTextBox" runat="server" />
<asp:Label ID="ProxyServerPortLabel" runat="server" />
<telerik:RadTextBox ID="ProxyServerPortTextBox" runat="server" />
<asp:Label ID="ProxyServerUsedErrorLabel" runat="server" Visible="false" />
<asp:Label ID="ProxyServerNotUsedErrorLabel" runat="server" Visible="false" />
<asp:Label ID="LicenceNameLabel" runat="server" />
<telerik:RadTextBox ID="LicenceNameTextBox" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="LicenceNameTextBox" />
<asp:Label ID="LicenceActivationCodeLabel" runat="server" />
<telerik:RadTextBox ID="LicenceActivationCodeTextBox" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="LicenceActivationCodeTextBox" />
<asp:Label ID="UxLabelUrls" runat="server" />
<telerik:RadListBox ID="UxListBoxUrls" runat="server" />
<asp:Label ID="UxLabelMessageTitle" runat="server" />
<telerik:RadTextBox ID="UxTextboxMessage" runat="server" TextMode="MultiLine" />
<asp:Label ID="UxLabelExisting" runat="server" />
<telerik:RadButton ID="UxButtonDelete" runat="server" Text="Delete" OnClick="UxButtonDelete_OnClick" />
</telerik:RadAjaxPanel>
<uc:AdminFooter ID="AdminFooter1" runat="server" />
</asp:Content>
