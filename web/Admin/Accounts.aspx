<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_Accounts" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<%@ Register TagPrefix="uc" TagName="AdminFooter" Src="~/WebControls/AdminFooter.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="adminheader" runat="server" />
<telerik:RadAjaxPanel ID="ajaxpnl" runat="server">
<uc:PortalSelector ID="PortalSelector1" runat="server" AutoPostBack="true" OnSelectionChanged="PortalSelector_OnSelectionChanged" />
<telerik:RadGrid ID="AccountsGrid" runat="server" AutoGenerateColumns="false" OnNeedDataSource="grid_NeedDataSource" OnInsertCommand="Grid_onInsert" OnUpdateCommand="Grid_onUpdate">
<MasterTableView DataKeyNames="AccountID" CommandItemDisplay="Top">
<Columns>
<telerik:GridBoundColumn UniqueName="AccountCode" DataField="AccountCode" />
<telerik:GridBoundColumn UniqueName="Description" DataField="Description" />
<telerik:GridBoundColumn UniqueName="Detail" DataField="Detail" />
<telerik:GridEditCommandColumn UniqueName="EditCommandColumn" />
<telerik:GridTemplateColumn UniqueName="Delete"><ItemTemplate><asp:LinkButton ID="confirmButton" runat="server" Text="Delete" CommandArgument='<%# Eval("AccountID") %>' OnCommand="confirmButton_Clicked" OnClientClick="return confirm('Delete this account?');" /></ItemTemplate></telerik:GridTemplateColumn>
</Columns>
</MasterTableView>
</telerik:RadGrid>
</telerik:RadAjaxPanel>
<uc:AdminFooter ID="AdminFooter1" runat="server" />
</asp:Content>
