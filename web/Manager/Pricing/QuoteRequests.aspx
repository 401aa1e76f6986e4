<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Manager.Admin_QuoteRequests" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<%@ Register TagPrefix="uc" TagName="AdminFooter" Src="~/WebControls/AdminFooter.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" AutoPostBack="true" OnSelectionChanged="PortalSelector1_SelectionChanged" />
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource">
<MasterTableView DataKeyNames="OrderId">
<Columns>
<telerik:GridBoundColumn DataField="ShortOrderId" UniqueName="OrderId" />
<telerik:GridBoundColumn DataField="OrderDate" UniqueName="OrderDate" />
<telerik:GridTemplateColumn UniqueName="NumberOfItems">
<ItemTemplate><%# GetOrderDetailCount((System.Guid)Eval("OrderId")) %></ItemTemplate>
</telerik:GridTemplateColumn>
<telerik:GridTemplateColumn UniqueName="CreateQuote">
<ItemTemplate><asp:LinkButton ID="createQuoteLink" runat="server" Text='<%# Gettranslation() %>' CommandArgument='<%# Eval("OrderId") %>' OnClick="createQuoteLink_Click" /></ItemTemplate>
</telerik:GridTemplateColumn>
</Columns>
</MasterTableView>
</telerik:RadGrid>
<uc:AdminFooter ID="AdminFooter1" runat="server" />
</asp:Content>
