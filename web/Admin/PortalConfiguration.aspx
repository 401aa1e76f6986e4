<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_PortalConfiguration" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<%@ Register TagPrefix="uc" TagName="AdminFooter" Src="~/WebControls/AdminFooter.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="adminheader" runat="server" />
<telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server">
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" AutoPostBack="true" OnSelectionChanged="PortalSelector_OnSelectionChanged" />
<asp:Label ID="LicenseDisallowLabel" runat="server" Visible="false" />
<telerik:RadGrid ID="grdSettings" runat="server" AutoGenerateColumns="false" OnNeedDataSource="grdSettings_NeedDataSource" OnUpdateCommand="grdSettings_UpdateCommand" OnDeleteCommand="grdSettings_DeleteCommand" OnItemDataBound="grdSettings_OnItemDataBound">
<MasterTableView DataKeyNames="ConfigurationId,Key,DataType,PortalId,AvailableValues">
<Columns>
<telerik:GridBoundColumn UniqueName="Key" DataField="Key" HeaderText="Setting" ReadOnly="true" />
<telerik:GridTemplateColumn UniqueName="Value" HeaderText="Value">
<ItemTemplate><%# Eval("Value") %></ItemTemplate>
<EditItemTemplate>
<asp:Panel ID="EditPanel" runat="server"><asp:Label ID="DirectoryErrorLabel" runat="server" Text="The folder does not exist." Visible="false" /></asp:Panel>
</EditItemTemplate>
</telerik:GridTemplateColumn>
<telerik:GridEditCommandColumn UniqueName="EditCommandColumn" />
<telerik:GridButtonColumn UniqueName="DeleteColumn" ButtonType="ImageButton" CommandName="Delete" Text="Delete" />
</Columns>
</MasterTableView>
</telerik:RadGrid>
</telerik:RadAjaxPanel>
<uc:AdminFooter ID="AdminFooter1" runat="server" />
</asp:Content>
