<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_QuoteRequests" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="adminheader" runat="server" />
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" AutoPostBack="true" OnSelectionChanged="PortalSelector1_SelectionChanged" />
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource">
<MasterTableView DataKeyNames="OrderId">
<Columns>
<telerik:GridBoundColumn UniqueName="ShortOrderId" DataField="ShortOrderId" HeaderText="Order" />
<telerik:GridBoundColumn UniqueName="OrderDate" DataField="OrderDate" HeaderText="Date" />
<telerik:GridTemplateColumn UniqueName="Items" HeaderText="Items">
<ItemTemplate><%# GetOrderDetailCount((System.Guid)Eval("OrderId")) %></ItemTemplate>
</telerik:GridTemplateColumn>
<telerik:GridTemplateColumn UniqueName="CreateQuote">
<ItemTemplate><asp:LinkButton ID="createQuoteLink" runat="server" Text="Create quote" CommandArgument='<%# Eval("OrderId") %>' OnClick="createQuoteLink_Click" /></ItemTemplate>
</telerik:GridTemplateColumn>
</Columns>
</MasterTableView>
</telerik:RadGrid>
</asp:Content>
