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
<asp:HyperLink ID="managePrintStationsUsersLabel" runat="server" NavigateUrl="~/Admin/PrintStationUsers.aspx" Text="PrintStation users" />
<asp:Literal ID="managePrintStationsUsersDescLabel" runat="server" Text="Give users access to PrintStations" />
<div id="managePrintStationsUsersSpan" runat="server"></div>
<asp:HyperLink ID="PrintStationGroupsLabel" runat="server" NavigateUrl="~/Admin/PrintStationGroups.aspx" Text="PrintStation groups" />
<asp:Literal ID="PrintStationGroupsDesc" runat="server" Text="Group the PrintStations" />
<div id="ManagePrintStationGroups" runat="server"></div>
<asp:HyperLink ID="ManagePrintStationSettingsLink" runat="server" NavigateUrl="~/Admin/PrintStationSettings.aspx" Text="PrintStation settings" />
<asp:Literal ID="ManagePrintStationSettingsText" runat="server" Text="Choose what the PrintStations show" />
<div id="ManagePrintStationSettings" runat="server"></div>
<asp:Panel ID="PrintStationPanel" runat="server" />
<asp:Label ID="UsersSectionHeaderLabel" runat="server" />
<asp:HyperLink ID="UsersLabel" runat="server" NavigateUrl="~/Admin/User.aspx" />
<asp:Label ID="UsersDescriptionLabel" runat="server" />
<asp:HyperLink ID="RolesLabel" runat="server" NavigateUrl="~/Admin/roles.aspx" />
<asp:Label ID="RolesDescriptionLabel" runat="server" />
<asp:Panel ID="pnlRoles" runat="server" />
<asp:HyperLink ID="UserGroupsLabel" runat="server" NavigateUrl="~/Admin/UserGroups.aspx" Text="User groups" />
<asp:Label ID="Label2" runat="server" Text="Add and edit the groups of users" />
<asp:Panel ID="pnlUserGroups" runat="server" />
<asp:Label ID="ProductsSectionHeaderLabel" runat="server" />
<asp:HyperLink ID="SelectedProductsLabel" runat="server" NavigateUrl="~/Admin/PortalAdmin_Products.aspx" />
<asp:Label ID="SelectedProductsDescription" runat="server" />
<asp:HyperLink ID="ProductCategoriesHeaderLabel" runat="server" NavigateUrl="~/Admin/ProductCategories.aspx" Text="Product categories" />
<asp:Label ID="ProductCategoriesLabel" runat="server" Text="Add and edit product categories" />
<asp:HyperLink ID="AdditionalFieldsHeaderLabel" runat="server" NavigateUrl="~/Admin/AdditionalFields.aspx" Text="Additional fields" />
<asp:Label ID="AdditionalFieldsLabel" runat="server" Text="Add and edit the additional fields of orders" />
<asp:HyperLink ID="AssignAdditionalFieldsHeaderLabel" runat="server" NavigateUrl="~/Admin/AssignAddtionalFields.aspx" Text="Assign additional fields" />
<asp:Label ID="AssignAdditionalFieldsLabel" runat="server" Text="Give products their additional fields" />
<asp:Panel ID="UxPanelAdditionalFields" runat="server" />
<asp:HyperLink ID="HyperLink4" runat="server" NavigateUrl="~/Admin/FormsSettings.aspx" Text="Forms" />
<asp:Label ID="Label6" runat="server" Text="Add and edit user forms" />
<asp:HyperLink ID="HyperLinkAssignForms" runat="server" NavigateUrl="~/Admin/AssignUserForms.aspx" Text="Assign forms" />
<asp:Label ID="Label7" runat="server" Text="Give users their forms" />
<asp:Panel ID="UxPanelForms" runat="server" />
<asp:Label ID="ContentSectionHeader" runat="server" />
<asp:HyperLink ID="CustomPagesLabel" runat="server" NavigateUrl="~/Admin/CustomPages.aspx" />
<asp:Label ID="CustomPagesDesc" runat="server" />
<asp:HyperLink ID="SelectedCustomPagesLabel" runat="server" NavigateUrl="~/Admin/PortalUserPages.aspx" />
<asp:Label ID="SelectedCustomPagesDesc" runat="server" />
<asp:HyperLink ID="TitleTabs" runat="server" NavigateUrl="~/Admin/Tabs.aspx" />
<asp:Label ID="LabelTabs" runat="server" />
<asp:Label ID="OrderSectionHeaderLabel" runat="server" />
<asp:HyperLink ID="SelectedAddressLable" runat="server" NavigateUrl="~/Admin/PortalDeliveryTemplates.aspx" />
<asp:Label ID="SelectedAddressDescriptionLabel" runat="server" />
<asp:HyperLink ID="SelectedDelLabel" runat="server" NavigateUrl="~/Admin/PortalDeliveryTypes.aspx" />
<asp:Label ID="SelectedDelDescriptionLabel" runat="server" />
<asp:HyperLink ID="OrderStatusLabel" runat="server" NavigateUrl="~/Admin/OrderStatuses.aspx" />
<asp:Label ID="OrderStatusDescriptionLabel" runat="server" />
<asp:HyperLink ID="ExternalAccountsLabel" runat="server" NavigateUrl="~/Admin/ExternalAccounts.aspx" />
<asp:Label ID="ExternalAccountsDescriptionLabel" runat="server" />
<asp:HyperLink ID="PortalExternalAccountsLabel" runat="server" NavigateUrl="~/Admin/PortalExternalAccounts.aspx" />
<asp:Label ID="PortalExternalAccountsDescriptionLabel" runat="server" />
<asp:HyperLink ID="InternalAccountsLabel" runat="server" NavigateUrl="~/Admin/Accounts.aspx" />
<asp:Label ID="InternalDescriptionAccountsLabel" runat="server" />
<asp:HyperLink ID="OrderNumberLabel" runat="server" NavigateUrl="~/Admin/OrderNumber.aspx" />
<asp:Label ID="OrderNumberDescription" runat="server" />
<asp:HyperLink ID="PaymentHyperLink" runat="server" NavigateUrl="~/Admin/PaymentSetup.aspx" />
<asp:Label ID="PaymentDescLabel" runat="server" />
<div id="PaymentSpan" runat="server"></div>
<asp:HyperLink ID="ApprovalTitle" runat="server" NavigateUrl="~/Admin/AppovalOptions.aspx" />
<asp:Label ID="ApprovalDesc" runat="server" />
<div id="ApprovalSpan" runat="server"></div>
<asp:HyperLink ID="AssignAccountsLabel" runat="server" NavigateUrl="~/Admin/UserAccounts.aspx" />
<asp:Label ID="UxLabelAssignAccounts" runat="server" />
<asp:Panel ID="pnlUserAccounts" runat="server" />
<asp:HyperLink ID="ApprovalUsersTitle" runat="server" NavigateUrl="~/ApprovalUsers.aspx?returnURL=~/Admin/Default.aspx" />
<asp:Label ID="ApprovalUsersDesc" runat="server" />
<div id="ApprovalUsers" runat="server"></div>
<asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="~/Admin/QuoteRequests.aspx" Text="Quote requests" />
<asp:Label ID="Label1" runat="server" Text="Quote the orders awaiting a quote" />
<asp:HyperLink runat="server" NavigateUrl="~/Admin/SmartCalendar.aspx" Text="Delivery calendar" />
<asp:Label ID="ConfigurationSectionHeaderLabel" runat="server" />
<asp:HyperLink ID="DriverSettingsLabel" runat="server" NavigateUrl="~/Admin/DriverSettings.aspx" />
<asp:Label ID="DriverSettingsDescription" runat="server" />
<asp:HyperLink ID="LicenseSettingsLabel" runat="server" NavigateUrl="~/Admin/Licence.aspx" />
<asp:Label ID="LicenseSettingsDescription" runat="server" />
<asp:HyperLink ID="UploadedDocumentTypesLabel" runat="server" NavigateUrl="~/Admin/DocumentTypes.aspx" />
<asp:Label ID="UploadedDocumentTypesDescription" runat="server" />
<asp:HyperLink ID="EmailSettingsLabel" runat="server" NavigateUrl="~/Admin/EmailSettings.aspx" />
<asp:Label ID="EmailSettingsDescription" runat="server" />
<asp:HyperLink ID="CustomEmailDescription" runat="server" NavigateUrl="~/Admin/CustomEmails.aspx" Text="Custom e-mails" />
<asp:Label ID="CustomEmailLabel" runat="server" Text="Edit the e-mails sent to users" />
<asp:HyperLink ID="ErrorDetails" runat="server" NavigateUrl="~/Admin/ErrorDetails.aspx" Text="Error log" />
<asp:Label ID="Label8" runat="server" Text="View the errors of a portal" />
<asp:Label ID="ConversionSectionHeaderLabel" runat="server" />
<asp:HyperLink ID="ConversionLabel" runat="server" NavigateUrl="~/Admin/Queue.aspx" />
<asp:Label ID="ConversionDescriptionLabel" runat="server" />
<asp:Panel ID="pnlConvstionQueue" runat="server" />
<asp:HyperLink ID="HyperLink3" runat="server" NavigateUrl="~/Admin/xPaths.aspx" Text="XPath settings" />
<asp:Label ID="Label4" runat="server" Text="Edit the XPath settings" />
<asp:Label ID="PortalsSectionHeaderLabel" runat="server" />
<asp:HyperLink ID="ConfigurationLabel" runat="server" NavigateUrl="~/Admin/Configuration.aspx" />
<asp:Label ID="ConfigurationDescriptionLabel" runat="server" />
<div id="configurationSpan" runat="server"></div>
<asp:HyperLink ID="PortalConfigurationLabel" runat="server" NavigateUrl="~/Admin/PortalConfiguration.aspx" />
<asp:Label ID="PortalConfigurationDescriptionLabel" runat="server" />
<asp:HyperLink ID="PortalTimezone" runat="server" NavigateUrl="~/Admin/PortalTimezone.aspx" Text="Time zone" />
<asp:Label ID="Literal1" runat="server" Text="Set the time zone of a portal" />
<asp:HyperLink ID="WebsiteLanguagelabel" runat="server" NavigateUrl="~/Admin/Language.aspx" />
<asp:Label ID="WebsiteLanguageDesc" runat="server" />
<asp:Panel ID="Panel1" runat="server" />
<asp:HyperLink ID="ThemesLabel" runat="server" NavigateUrl="~/Admin/Themes.aspx" />
<asp:Literal ID="ThemesDescriptionLabel" runat="server" Text="Add and delete themes" />
<div id="ThemesSpan" runat="server"></div>
<asp:HyperLink ID="PortalsLabel" runat="server" NavigateUrl="~/Admin/Portals.aspx" />
<asp:Label ID="PortalsDesriptionLabel" runat="server" />
<asp:Panel ID="pnlPortals" runat="server" />
<asp:HyperLink ID="PortalThemesLabel" runat="server" NavigateUrl="~/Admin/PortalThemes.aspx" />
<asp:Label ID="PortalThemesDescriptionLabel" runat="server" />
<div id="PoralThemesSpan" runat="server"></div>
<asp:HyperLink runat="server" NavigateUrl="~/Admin/PortalWatermark.aspx" Text="Watermark" />
<asp:HyperLink ID="PortalMaintenaceLabel" runat="server" NavigateUrl="~/Admin/Maintenance.aspx" Text="Maintenance" />
<asp:Label ID="Label3" runat="server" Text="Clean up documents and check the database" />
<div id="PortalMaintenaceSpan" runat="server"></div>
<asp:HyperLink ID="WebsitesLabel" runat="server" NavigateUrl="~/Admin/EditPortal.aspx" />
<asp:Label ID="WebsitesDescriptionLabel" runat="server" />
<asp:Panel ID="pnlPortalsEdit" runat="server" />
<asp:Label ID="uxChiliPublisher" runat="server" Text="Chili publisher" />
<asp:HyperLink ID="uxChiliServerTitle" runat="server" NavigateUrl="~/Admin/Chili/ServerDetails.aspx" Text="Chili server" />
<asp:Label ID="uxChiliServerText" runat="server" Text="The Chili server of a portal" />
<asp:Panel ID="chiliserver" runat="server" />
<asp:HyperLink ID="uxChiliEnvironmentTitle" runat="server" NavigateUrl="~/Admin/Chili/Environments.aspx" Text="Chili environments" />
<asp:Label ID="uxChiliEnvironmentText" runat="server" Text="The Chili environments" />
<asp:Panel ID="uxChiliEnvironment" runat="server" />
<asp:HyperLink ID="uxChiliFoldersTitle" runat="server" NavigateUrl="~/Admin/Chili/Folder.aspx" Text="Chili folders" />
<asp:Label ID="uxChiliFoldersText" runat="server" Text="The Chili document folders" />
<asp:Panel ID="uxChiliFolders" runat="server" />
<asp:HyperLink ID="HyperLink2" runat="server" NavigateUrl="~/Admin/Chili/Products.aspx" Text="Chili products" />
<asp:Label ID="UxLabelAssignProducts" runat="server" Text="Give products their Chili documents" />
<asp:Panel ID="UxChiliProducts" runat="server" />
<asp:HyperLink runat="server" NavigateUrl="~/Admin/Chili.aspx" Text="Chili documents" />
<asp:Panel ID="pnlChili" runat="server" />
<asp:Label ID="UxLabelPharosServer" runat="server" Text="Pharos" />
<asp:HyperLink ID="UxPharosServer" runat="server" NavigateUrl="~/Admin/Pharos/PharosSetup.aspx" Text="Pharos server" />
<asp:Label ID="Label5" runat="server" Text="The Pharos server of a portal" />
<asp:Panel ID="Panel2" runat="server" />
<asp:Panel ID="pnlPharos" runat="server" />
</asp:Content>
