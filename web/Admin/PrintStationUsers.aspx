<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_PrintStationUsers" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="AdminFooter" Src="~/WebControls/AdminFooter.ascx" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="adminheader" runat="server" />
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" SetRoleApplication="true" AutoPostBack="true" OnSelectionChanged="PortalSelector_OnSelectionChanged" />
<asp:Label ID="PrintStationCurrentOptionLabel" runat="server" />
<telerik:RadGrid ID="UserGrid" runat="server" AutoGenerateColumns="false" OnNeedDataSource="UserGrid_NeedDataSource">
<MasterTableView DataKeyNames="UserId">
<Columns>
<telerik:GridBoundColumn UniqueName="UserName" DataField="UserName" HeaderText="User name" />
<telerik:GridTemplateColumn UniqueName="Portals" HeaderText="Portals">
<ItemTemplate><%# GetUsersPortals((Guid)Eval("UserId")) %></ItemTemplate>
</telerik:GridTemplateColumn>
</Columns>
</MasterTableView>
</telerik:RadGrid>
<asp:Panel ID="assignPanel" runat="server">
<asp:Label ID="AddRemovePortalLabel" runat="server" />
<asp:Label ID="UserDescLabel" runat="server" />
<telerik:RadComboBox ID="UserDropDown" runat="server" />
<asp:Label ID="PortalDescLabel" runat="server" />
<telerik:RadComboBox ID="PortalDropDown" runat="server" />
<asp:Button ID="RemovePortalFromUserButton" runat="server" Text="Remove" OnClick="RemovePortalFromUserButton_Click" />
<asp:Button ID="AddPortalUserButton" runat="server" Text="Add" OnClick="AddPortalToUserButton_Click" />
</asp:Panel>
<uc:AdminFooter ID="AdminFooter1" runat="server" />
</asp:Content>
