<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_Default" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="adminheader" runat="server" />
<asp:Label ID="PermissionsErrorHeader" runat="server" />
<asp:Label ID="PermissionsErrors" runat="server" />
<asp:Literal ID="PrintStationSectionHeaderLabel" runat="server" />
<asp:HyperLink ID="ManagePrintStationLabel" runat="server" NavigateUrl="~/Admin/PrintStation.aspx" />
<asp:Label ID="PSLicences" runat="server" />
<asp:Label ID="ManagePrintStationDescriptionLabel" runat="server" />
<div id="AllocatePrintStationsSpan" runat="server"></div>
<asp:HyperLink ID="managePrintStationsUsersLabel" runat="server" />
<asp:Literal ID="managePrintStationsUsersDescLabel" runat="server" />
<div id="managePrintStationsUsersSpan" runat="server"></div>
<asp:HyperLink ID="PrintStationGroupsLabel" runat="server" />
<asp:Literal ID="PrintStationGroupsDesc" runat="server" />
<div id="ManagePrintStationGroups" runat="server"></div>
<asp:HyperLink ID="ManagePrintStationSettingsLink" runat="server" />
<asp:Literal ID="ManagePrintStationSettingsText" runat="server" />
<div id="ManagePrintStationSettings" runat="server"></div>
<asp:Panel ID="PrintStationPanel" runat="server" />
<asp:Label ID="UsersSectionHeaderLabel" runat="server" />
<asp:HyperLink ID="UsersLabel" runat="server" NavigateUrl="~/Admin/User.aspx" />
<asp:Label ID="UsersDescriptionLabel" runat="server" />
<asp:HyperLink ID="RolesLabel" runat="server" NavigateUrl="~/Admin/roles.aspx" />
<asp:Label ID="RolesDescriptionLabel" runat="server" />
<asp:Panel ID="pnlRoles" runat="server" />
<asp:HyperLink ID="UserGroupsLabel" runat="server" />
<asp:Label ID="Label2" runat="server" />
<asp:Panel ID="pnlUserGroups" runat="server" />
<asp:Label ID="ProductsSectionHeaderLabel" runat="server" />
<asp:HyperLink ID="SelectedProductsLabel" runat="server" NavigateUrl="~/Admin/PortalAdmin_Products.aspx" />
<asp:Label ID="SelectedProductsDescription" runat="server" />
<asp:HyperLink ID="ProductCategoriesHeaderLabel" runat="server" />
<asp:Label ID="ProductCategoriesLabel" runat="server" />
<asp:HyperLink ID="AdditionalFieldsHeaderLabel" runat="server" />
<asp:Label ID="AdditionalFieldsLabel" runat="server" />
<asp:HyperLink ID="AssignAdditionalFieldsHeaderLabel" runat="server" />
<asp:Label ID="AssignAdditionalFieldsLabel" runat="server" />
<asp:Panel ID="UxPanelAdditionalFields" runat="server" />
<asp:HyperLink ID="HyperLink4" runat="server" />
<asp:Label ID="Label6" runat="server" />
<asp:HyperLink ID="HyperLinkAssignForms" runat="server" />
<asp:Label ID="Label7" runat="server" />
<asp:Panel ID="UxPanelForms" runat="server" />
<asp:Label ID="ContentSectionHeader" runat="server" />
<asp:HyperLink ID="CustomPagesLabel" runat="server" />
<asp:Label ID="CustomPagesDesc" runat="server" />
<asp:HyperLink ID="SelectedCustomPagesLabel" runat="server" />
<asp:Label ID="SelectedCustomPagesDesc" runat="server" />
<asp:HyperLink ID="TitleTabs" runat="server" />
<asp:Label ID="LabelTabs" runat="server" />
<asp:Label ID="OrderSectionHeaderLabel" runat="server" />
<asp:HyperLink ID="SelectedAddressLable" runat="server" />
<asp:Label ID="SelectedAddressDescriptionLabel" runat="server" />
<asp:HyperLink ID="SelectedDelLabel" runat="server" />
<asp:Label ID="SelectedDelDescriptionLabel" runat="server" />
<asp:HyperLink ID="OrderStatusLabel" runat="server" />
<asp:Label ID="OrderStatusDescriptionLabel" runat="server" />
<asp:HyperLink ID="ExternalAccountsLabel" runat="server" />
<asp:Label ID="ExternalAccountsDescriptionLabel" runat="server" />
<asp:HyperLink ID="PortalExternalAccountsLabel" runat="server" />
<asp:Label ID="PortalExternalAccountsDescriptionLabel" runat="server" />
<asp:HyperLink ID="InternalAccountsLabel" runat="server" />
<asp:Label ID="InternalDescriptionAccountsLabel" runat="server" />
<asp:HyperLink ID="OrderNumberLabel" runat="server" />
<asp:Label ID="OrderNumberDescription" runat="server" />
<asp:HyperLink ID="PaymentHyperLink" runat="server" />
<asp:Label ID="PaymentDescLabel" runat="server" />
<div id="PaymentSpan" runat="server"></div>
<asp:HyperLink ID="ApprovalTitle" runat="server" />
<asp:Label ID="ApprovalDesc" runat="server" />
<div id="ApprovalSpan" runat="server"></div>
<asp:HyperLink ID="AssignAccountsLabel" runat="server" />
<asp:Label ID="UxLabelAssignAccounts" runat="server" />
<asp:Panel ID="pnlUserAccounts" runat="server" />
<asp:HyperLink ID="ApprovalUsersTitle" runat="server" />
<asp:Label ID="ApprovalUsersDesc" runat="server" />
<div id="ApprovalUsers" runat="server"></div>
<asp:HyperLink ID="HyperLink1" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="ConfigurationSectionHeaderLabel" runat="server" />
<asp:HyperLink ID="DriverSettingsLabel" runat="server" NavigateUrl="~/Admin/DriverSettings.aspx" />
<asp:Label ID="DriverSettingsDescription" runat="server" />
<asp:HyperLink ID="LicenseSettingsLabel" runat="server" />
<asp:Label ID="LicenseSettingsDescription" runat="server" />
<asp:HyperLink ID="UploadedDocumentTypesLabel" runat="server" />
<asp:Label ID="UploadedDocumentTypesDescription" runat="server" />
<asp:HyperLink ID="EmailSettingsLabel" runat="server" />
<asp:Label ID="EmailSettingsDescription" runat="server" />
<asp:HyperLink ID="CustomEmailDescription" runat="server" />
<asp:Label ID="CustomEmailLabel" runat="server" />
<asp:HyperLink ID="ErrorDetails" runat="server" />
<asp:Label ID="Label8" runat="server" />
<asp:Label ID="ConversionSectionHeaderLabel" runat="server" />
<asp:HyperLink ID="ConversionLabel" runat="server" />
<asp:Label ID="ConversionDescriptionLabel" runat="server" />
<asp:Panel ID="pnlConvstionQueue" runat="server" />
<asp:HyperLink ID="HyperLink3" runat="server" />
<asp:Label ID="Label4" runat="server" />
<asp:Label ID="PortalsSectionHeaderLabel" runat="server" />
<asp:HyperLink ID="ConfigurationLabel" runat="server" />
<asp:Label ID="ConfigurationDescriptionLabel" runat="server" />
<div id="configurationSpan" runat="server"></div>
<asp:HyperLink ID="PortalConfigurationLabel" runat="server" />
<asp:Label ID="PortalConfigurationDescriptionLabel" runat="server" />
<asp:HyperLink ID="PortalTimezone" runat="server" />
<asp:Label ID="Literal1" runat="server" />
<asp:HyperLink ID="WebsiteLanguagelabel" runat="server" />
<asp:Label ID="WebsiteLanguageDesc" runat="server" />
<asp:Panel ID="Panel1" runat="server" />
<asp:HyperLink ID="ThemesLabel" runat="server" />
<asp:Literal ID="ThemesDescriptionLabel" runat="server" />
<div id="ThemesSpan" runat="server"></div>
<asp:HyperLink ID="PortalsLabel" runat="server" NavigateUrl="~/Admin/Portals.aspx" />
<asp:Label ID="PortalsDesriptionLabel" runat="server" />
<asp:Panel ID="pnlPortals" runat="server" />
<asp:HyperLink ID="PortalThemesLabel" runat="server" NavigateUrl="~/Admin/PortalThemes.aspx" />
<asp:Label ID="PortalThemesDescriptionLabel" runat="server" />
<div id="PoralThemesSpan" runat="server"></div>
<asp:HyperLink ID="PortalMaintenaceLabel" runat="server" />
<asp:Label ID="Label3" runat="server" />
<div id="PortalMaintenaceSpan" runat="server"></div>
<asp:HyperLink ID="WebsitesLabel" runat="server" />
<asp:Label ID="WebsitesDescriptionLabel" runat="server" />
<asp:Panel ID="pnlPortalsEdit" runat="server" />
<asp:Label ID="uxChiliPublisher" runat="server" />
<asp:HyperLink ID="uxChiliServerTitle" runat="server" />
<asp:Label ID="uxChiliServerText" runat="server" />
<asp:Panel ID="chiliserver" runat="server" />
<asp:HyperLink ID="uxChiliEnvironmentTitle" runat="server" />
<asp:Label ID="uxChiliEnvironmentText" runat="server" />
<asp:Panel ID="uxChiliEnvironment" runat="server" />
<asp:HyperLink ID="uxChiliFoldersTitle" runat="server" />
<asp:Label ID="uxChiliFoldersText" runat="server" />
<asp:Panel ID="uxChiliFolders" runat="server" />
<asp:HyperLink ID="HyperLink2" runat="server" />
<asp:Label ID="UxLabelAssignProducts" runat="server" />
<asp:Panel ID="UxChiliProducts" runat="server" />
<asp:Panel ID="pnlChili" runat="server" />
<asp:Label ID="UxLabelPharosServer" runat="server" />
<asp:HyperLink ID="UxPharosServer" runat="server" />
<asp:Label ID="Label5" runat="server" />
<asp:Panel ID="Panel2" runat="server" />
<asp:Panel ID="pnlPharos" runat="server" />
</asp:Content>
