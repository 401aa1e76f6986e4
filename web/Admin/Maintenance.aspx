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
<asp:Label ID="Label5" runat="server" />
<telerik:RadLabel ID="UxLabelLastRun" runat="server" />
<telerik:RadLabel ID="UxLabelLastRunDate" runat="server" />
<telerik:RadLabel ID="UxLabelSchedule" runat="server" />
<telerik:RadLabel ID="UxLabelScheduleDay" runat="server" />
<telerik:RadLabel ID="UxLabelTime" runat="server" />
<telerik:RadLabel ID="UxLabelScheduleTime" runat="server" />
<telerik:RadLabel ID="uxLabelMaintenanceEnabled" runat="server" />
<telerik:RadCheckBox ID="UxCheckBoxMaintenanceEnabled" runat="server" />
<telerik:RadLabel ID="UxLabelMaintenancePeriod" runat="server" />
<telerik:RadDropDownList ID="UxDropDownMaintenencePeriod" runat="server" />
<telerik:RadButton ID="UxButtonSaveMaintenance" runat="server" OnClick="UxButtonSaveMaintenance_OnClick" />
<telerik:RadLabel ID="UxSavedOK" runat="server" Visible="false" />
<telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
<telerik:RadAjaxPanel ID="RadAjaxPanelDbErrors" runat="server">
<telerik:RadListBox ID="UxListBoxResutls" runat="server" CheckBoxes="true" />
<telerik:RadLabel ID="UxLabelDatabaseResults" runat="server" />
<telerik:RadTextBox ID="UxTextBoxPassword" runat="server" TextMode="Password" />
<telerik:RadButton ID="UxButtonCheckDatabase" runat="server" OnClick="UxButtonCheckDatabase_Click" />
<asp:CheckBox ID="UxCheckBoxDeleteResults" runat="server" />
</telerik:RadAjaxPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server">
<asp:Label ID="Label1" runat="server" />
<telerik:RadButton ID="UxButtonFindOrphanedDocus" runat="server" OnClick="UxButtonFindOrphanedDocus_Click" />
<telerik:RadLabel ID="UxLabelFindOrphanedDocs" runat="server" />
<telerik:RadButton ID="UxButtonDelete" runat="server" Visible="false" OnClick="UxButtonDelete_Click" />
<telerik:RadLabel ID="UxLabelOphanedDocsFound" runat="server" />
<telerik:RadButton ID="UxButtonList" runat="server" OnClick="UxButtonList_Click" />
<telerik:RadLabel ID="UxLabelListDocs" runat="server" />
<telerik:RadGrid ID="UxGrid1" runat="server" Visible="false" AutoGenerateColumns="false" AllowMultiRowSelection="true" OnNeedDataSource="UxGrid1_NeedDataSource">
<MasterTableView DataKeyNames="DocumentId"><Columns>
<telerik:GridClientSelectColumn UniqueName="Select" />
<telerik:GridBoundColumn UniqueName="DocumentId" DataField="DocumentId" />
<telerik:GridBoundColumn UniqueName="FileName" DataField="FileName" />
<telerik:GridBoundColumn UniqueName="UserName" DataField="UserName" />
<telerik:GridBoundColumn UniqueName="CreatedDate" DataField="CreatedDate" />
</Columns></MasterTableView>
</telerik:RadGrid>
<telerik:RadButton ID="UxButtonDeleteSelected" runat="server" Visible="false" OnClick="UxButtonDeleteSelected_Click" />
<telerik:RadLabel ID="UxLabelDeleteSelected" runat="server" Visible="false" />
<asp:Label ID="UxLabelErrorMessage" runat="server" />
<asp:Label ID="Label2" runat="server" />
<telerik:RadButton ID="UxButtonShowPortals" runat="server" OnClick="UxButtonShowPortals_Click" />
<telerik:RadLabel ID="RadLabel2" runat="server" />
<telerik:RadGrid ID="UxGridDeletePortals" runat="server" Visible="false" AutoGenerateColumns="false" AllowMultiRowSelection="true" OnNeedDataSource="UxGridDeletePortals_NeedDataSource">
<MasterTableView><Columns>
<telerik:GridClientSelectColumn UniqueName="Select" />
<telerik:GridBoundColumn UniqueName="ApplicationName" DataField="ApplicationName" />
<telerik:GridBoundColumn UniqueName="Description" DataField="Description" />
</Columns></MasterTableView>
</telerik:RadGrid>
<telerik:RadButton ID="UxButtonDeletePortals" runat="server" Visible="false" OnClick="UxButtonDeletePortals_Click" />
<telerik:RadLabel ID="UxLabelDeletePortals" runat="server" Visible="false" />
<asp:Label ID="Label3" runat="server" />
<asp:RadioButton ID="uxRadioButtonPortal" runat="server" GroupName="Images" />
<asp:RadioButton ID="uxRadioButtonProduct" runat="server" GroupName="Images" />
<asp:RadioButton ID="uxRadioButtonDefault" runat="server" GroupName="Images" />
<telerik:RadButton ID="UxButtonLoadImages" runat="server" OnClick="UxButtonLoadImages_Click" />
<telerik:RadFileExplorer ID="FileExplorer1" runat="server" OnExplorerPopulated="FileExplorer1_ExplorerPopulated" />
<telerik:RadButton ID="RadButton2" runat="server" />
<telerik:RadLabel ID="RadLabel3" runat="server" />
</telerik:RadAjaxPanel>
</asp:Content>
