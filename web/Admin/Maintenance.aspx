<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="ASP.Admin_Maintenance" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadScriptBlock ID="RadCodeBlock1" runat="server" />
<asp:HiddenField ID="HidEnable" runat="server" />
<uc:AdminHeader ID="adminheader" runat="server" />
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" AutoPostBack="true" OnSelectionChanged="PortalSelector_OnSelectionChanged" />
<asp:Label ID="AdminTitle" runat="server" />
<asp:Label ID="Label5" runat="server" Text="Scheduled maintenance" />
<telerik:RadLabel ID="UxLabelLastRun" runat="server" Text="Last run" />
<telerik:RadLabel ID="UxLabelLastRunDate" runat="server" />
<telerik:RadLabel ID="UxLabelSchedule" runat="server" Text="Day" />
<telerik:RadLabel ID="UxLabelScheduleDay" runat="server" />
<telerik:RadLabel ID="UxLabelTime" runat="server" Text="Time" />
<telerik:RadLabel ID="UxLabelScheduleTime" runat="server" />
<telerik:RadLabel ID="uxLabelMaintenanceEnabled" runat="server" Text="Maintenance enabled" />
<telerik:RadCheckBox ID="UxCheckBoxMaintenanceEnabled" runat="server" />
<telerik:RadLabel ID="UxLabelMaintenancePeriod" runat="server" Text="Document retention period (years)" />
<telerik:RadDropDownList ID="UxDropDownMaintenencePeriod" runat="server" DataSourceID="RetentionYears" DataTextField="Value" DataValueField="Value" />
<asp:XmlDataSource ID="RetentionYears" runat="server" XPath="years/year"><Data><years><year Value="1" /><year Value="2" /><year Value="3" /><year Value="4" /><year Value="5" /><year Value="6" /><year Value="7" /><year Value="8" /><year Value="9" /><year Value="10" /><year Value="11" /></years></Data></asp:XmlDataSource>
<telerik:RadButton ID="UxButtonSaveMaintenance" runat="server" Text="Save" OnClick="UxButtonSaveMaintenance_OnClick" />
<telerik:RadLabel ID="UxSavedOK" runat="server" Visible="false" Text="Saved" />
<telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
<telerik:RadAjaxPanel ID="RadAjaxPanelDbErrors" runat="server">
<telerik:RadListBox ID="UxListBoxResutls" runat="server" CheckBoxes="true" />
<telerik:RadLabel ID="UxLabelDatabaseResults" runat="server" />
<telerik:RadTextBox ID="UxTextBoxPassword" runat="server" Label="Password" TextMode="Password" />
<telerik:RadButton ID="UxButtonCheckDatabase" runat="server" Text="Check database" OnClick="UxButtonCheckDatabase_Click" />
<asp:CheckBox ID="UxCheckBoxDeleteResults" runat="server" Text="Delete the ticked records" />
</telerik:RadAjaxPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server">
<asp:Label ID="Label1" runat="server" Text="Documents" />
<telerik:RadButton ID="UxButtonFindOrphanedDocus" runat="server" Text="Find" OnClick="UxButtonFindOrphanedDocus_Click" />
<telerik:RadLabel ID="UxLabelFindOrphanedDocs" runat="server" Text="Find the document folders no document owns" />
<telerik:RadButton ID="UxButtonDelete" runat="server" Visible="false" Text="Delete" OnClick="UxButtonDelete_Click" />
<telerik:RadLabel ID="UxLabelOphanedDocsFound" runat="server" />
<telerik:RadButton ID="UxButtonList" runat="server" Text="List" OnClick="UxButtonList_Click" />
<telerik:RadLabel ID="UxLabelListDocs" runat="server" Text="List the portal's documents" />
<telerik:RadGrid ID="UxGrid1" runat="server" Visible="false" AutoGenerateColumns="false" AllowMultiRowSelection="true" OnNeedDataSource="UxGrid1_NeedDataSource">
<MasterTableView DataKeyNames="DocumentId"><Columns>
<telerik:GridClientSelectColumn UniqueName="Select" />
<telerik:GridBoundColumn UniqueName="DocumentId" DataField="DocumentId" />
<telerik:GridBoundColumn UniqueName="FileName" DataField="FileName" />
<telerik:GridBoundColumn UniqueName="UserName" DataField="UserName" />
<telerik:GridBoundColumn UniqueName="CreatedDate" DataField="CreatedDate" />
</Columns></MasterTableView>
</telerik:RadGrid>
<telerik:RadButton ID="UxButtonDeleteSelected" runat="server" Visible="false" Text="Delete selected" OnClick="UxButtonDeleteSelected_Click" />
<telerik:RadLabel ID="UxLabelDeleteSelected" runat="server" Visible="false" />
<asp:Label ID="UxLabelErrorMessage" runat="server" />
<asp:Label ID="Label2" runat="server" />
<telerik:RadButton ID="UxButtonShowPortals" runat="server" Text="Show" OnClick="UxButtonShowPortals_Click" />
<telerik:RadLabel ID="RadLabel2" runat="server" Text="Membership applications of deleted portals" />
<telerik:RadGrid ID="UxGridDeletePortals" runat="server" Visible="false" AutoGenerateColumns="false" AllowMultiRowSelection="true" OnNeedDataSource="UxGridDeletePortals_NeedDataSource">
<MasterTableView><Columns>
<telerik:GridClientSelectColumn UniqueName="Select" />
<telerik:GridBoundColumn UniqueName="ApplicationName" DataField="ApplicationName" />
<telerik:GridBoundColumn UniqueName="Description" DataField="Description" />
</Columns></MasterTableView>
</telerik:RadGrid>
<telerik:RadButton ID="UxButtonDeletePortals" runat="server" Visible="false" Text="Delete selected" OnClick="UxButtonDeletePortals_Click" />
<telerik:RadLabel ID="UxLabelDeletePortals" runat="server" Visible="false" />
<asp:Label ID="Label3" runat="server" Text="Images" />
<asp:RadioButton ID="uxRadioButtonPortal" runat="server" GroupName="Images" Text="Portal images" />
<asp:RadioButton ID="uxRadioButtonProduct" runat="server" GroupName="Images" Text="Product images" />
<asp:RadioButton ID="uxRadioButtonDefault" runat="server" GroupName="Images" Text="Default product images" />
<telerik:RadButton ID="UxButtonLoadImages" runat="server" Text="Load" OnClick="UxButtonLoadImages_Click" />
<telerik:RadFileExplorer ID="FileExplorer1" runat="server" OnExplorerPopulated="FileExplorer1_ExplorerPopulated" />
<telerik:RadButton ID="RadButton2" runat="server" />
<telerik:RadLabel ID="RadLabel3" runat="server" />
</telerik:RadAjaxPanel>
</asp:Content>
