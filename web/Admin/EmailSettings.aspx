<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_EmailSettings" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="AdminFooter" Src="~/WebControls/AdminFooter.ascx" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hidPassword" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
<uc:AdminHeader ID="adminheader" runat="server" />
<uc:PortalSelector ID="PortalSelector1" runat="server" AutoPostBack="true" OnSelectionChanged="PortalSelector_OnSelectionChanged" />
<asp:Label ID="EmailSettings" runat="server" />
<telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
<asp:Label ID="DefaultSettings" runat="server" />
<telerik:RadButton ID="uxDefault" runat="server" OnClick="uxDefault_Click" />
<div id="pnlDefaultSettings" runat="server"></div>
<div id="PanelSettings" runat="server">
<asp:Label ID="FromAddressLabel" runat="server" />
<telerik:RadTextBox ID="FromAddressTextBox" runat="server" />
<asp:Label ID="uxLabelFromAddressRequired" runat="server" Visible="false" Text="The from address is required" />
<asp:Label ID="SMTPServerLabel" runat="server" />
<telerik:RadTextBox ID="SMTPServerTextBox" runat="server" />
<asp:Label ID="uxLabelSMTPserverRequired" runat="server" Visible="false" Text="The SMTP server is required" />
<asp:Label ID="SMTPServerUsernameLabel" runat="server" />
<telerik:RadTextBox ID="SMTPServerUsernameTextBox" runat="server" />
<asp:Label ID="SMTPPasswordLabel" runat="server" />
<telerik:RadTextBox ID="SMTPPasswordTextBox" runat="server" />
<asp:Label ID="LabelPort" runat="server" />
<telerik:RadNumericTextBox ID="SMTPServerPortTextBox" runat="server" />
<asp:Label ID="SMTPServerSSLCheckbox" runat="server" />
<asp:CheckBox ID="UseSSL" runat="server" />
</div>
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server">
<asp:Label ID="EmaillogLabel" runat="server" />
<telerik:RadTextBox ID="EmaillogTextBox" runat="server" />
<asp:Label ID="UxLabelCopyErrorsToSupport" runat="server" />
<asp:CheckBox ID="CopyErrorsToSupport" runat="server" />
<asp:Label ID="TestEmailLabel" runat="server" />
<telerik:RadTextBox ID="testEmail" runat="server" />
<asp:Label ID="uxLabelTestEmail" runat="server" Visible="false" Text="A test e-mail address is required" />
<asp:Button ID="testEmailButton" runat="server" OnClick="testEmailButton_Click" Text="Send a test e-mail" />
<div id="messageDiv" runat="server">
<asp:Label ID="emailSentlabel" runat="server" Text="The test e-mail has been sent" />
<asp:Label ID="emailNotSentLabel" runat="server" />
<asp:Label ID="ErrorMessage" runat="server" />
</div>
</telerik:RadAjaxPanel>
<asp:Label ID="EmailTemplatePlaceHolderMissingError" runat="server" />
<asp:Label ID="EmailTemplateLabel" runat="server" />
<asp:LinkButton ID="ExpandLinkButton" runat="server" OnClick="ExpandLinkButton_Click" />
<asp:LinkButton ID="CollapseLinkButton" runat="server" OnClick="CollapseLinkButton_Click" />
<asp:UpdatePanel ID="UpdatePanel" runat="server"><ContentTemplate>
<div id="EmailTemplatePanel" runat="server">
<asp:Label ID="EmailTemplateDescription" runat="server" />
<asp:Label ID="PlaceHolderDescriptionLabel" runat="server" />
<asp:Label ID="PlaceHolderLabel" runat="server" />
<telerik:RadEditor ID="EmailTemplateEditor" runat="server" />
</div>
</ContentTemplate></asp:UpdatePanel>
<asp:HyperLink ID="CustomEmailsLink" runat="server" NavigateUrl="~/Admin/CustomEmails.aspx" />
<uc:AdminFooter ID="AdminFooter1" runat="server" />
</asp:Content>
