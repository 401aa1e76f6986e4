<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Manager.Manager_Reports" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" AutoPostBack="true" OnSelectionChanged="PortalSelector_OnSelectionChanged" />
<asp:Button ID="CreateNewButton" runat="server" Text="New report" OnClick="CreateNewButton_Click" />
<telerik:RadGrid ID="SavedQueryGrid" runat="server" AutoGenerateColumns="false" OnNeedDataSource="SavedQueryGrid_OnNeedDataSource">
<MasterTableView DataKeyNames="ReportQueryId">
<Columns>
<telerik:GridBoundColumn DataField="QueryName" UniqueName="ReportName" />
<telerik:GridBoundColumn DataField="QueryDescription" UniqueName="Des" />
<telerik:GridTemplateColumn UniqueName="Run">
<ItemTemplate><asp:Button ID="RunButton" runat="server" Text="Run" CommandArgument='<%# Eval("ReportQueryId") %>' OnClick="RunButton_Click" /></ItemTemplate>
</telerik:GridTemplateColumn>
<telerik:GridTemplateColumn UniqueName="Edit">
<ItemTemplate><asp:ImageButton ID="QueryEditButton" runat="server" ImageUrl="~/images/edit.png" AlternateText="Edit" CommandArgument='<%# Eval("ReportQueryId") %>' OnClick="QueryEditButton_Click" /></ItemTemplate>
</telerik:GridTemplateColumn>
<telerik:GridTemplateColumn UniqueName="Delete">
<ItemTemplate><asp:ImageButton ID="confirmButton" runat="server" ImageUrl="~/images/delete.png" AlternateText="Delete" CommandArgument='<%# Eval("ReportQueryId") %>' OnClick="confirmButton_Clicked" /></ItemTemplate>
</telerik:GridTemplateColumn>
</Columns>
</MasterTableView>
</telerik:RadGrid>
</asp:Content>
