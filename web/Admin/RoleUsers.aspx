<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_RoleUsers" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<%@ Register TagPrefix="uc" TagName="UserSearch" Src="~/WebControls/UserSearch.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="adminheader" runat="server" />
<asp:HiddenField ID="hidID" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
<telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server">
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" SetRoleApplication="true" AutoPostBack="true" OnSelectionChanged="PortalSelector1_SelectionChanged" />
<asp:Label ID="Label1" runat="server" />
<uc:UserSearch ID="UserSearch1" runat="server" />
<asp:Label ID="UserHeading" runat="server" />
<telerik:RadGrid ID="grdUsers" runat="server" AutoGenerateColumns="false" OnNeedDataSource="grdUsers_NeedDataSource" OnPreRender="grdUsers_PreRender">
<MasterTableView>
<Columns>
<telerik:GridTemplateColumn UniqueName="UserName" HeaderText="User name">
<ItemTemplate><%# Container.DataItem %></ItemTemplate>
</telerik:GridTemplateColumn>
<telerik:GridTemplateColumn UniqueName="Delete">
<ItemTemplate><asp:LinkButton ID="btnDelete" runat="server" Text="Remove" CommandArgument='<%# Container.DataItem %>' OnCommand="Delete" /></ItemTemplate>
</telerik:GridTemplateColumn>
</Columns>
</MasterTableView>
</telerik:RadGrid>
<telerik:RadButton ID="UxButtonBack" runat="server" Text="Back" OnClick="UxButtonBack_Click" />
</telerik:RadAjaxPanel>
</asp:Content>
