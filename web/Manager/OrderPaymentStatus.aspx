<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Manager.Manager_OrderPaymentStatus" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:PortalSelector ID="PortalSelector1" runat="server" OnSelectionChanged="PortalSelector_OnSelectionChanged" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource" OnItemDataBound="grid_ItemDataBound">
<MasterTableView DataKeyNames="OrderDetailId,OrderId">
<Columns>
<telerik:GridClientSelectColumn UniqueName="Select" />
<telerik:GridBoundColumn DataField="ShortOrderId" UniqueName="ShortOrderId" HeaderText="Order ID" />
<telerik:GridBoundColumn DataField="OrderDate" UniqueName="OrderDate" HeaderText="Order date" />
<telerik:GridTemplateColumn UniqueName="FileName" HeaderText="Document name">
<ItemTemplate><asp:Label ID="docName" runat="server" Text='<%# GetDocumentName(Eval("DocumentId"), Eval("DocumentName"), Eval("FileName")) %>' /></ItemTemplate>
</telerik:GridTemplateColumn>
<telerik:GridTemplateColumn UniqueName="PaymentStatus" HeaderText="Payment status">
<ItemTemplate><%# GetPaymentStatus((bool)Eval("AwaitingPayment"), (string)Eval("PaymentStatus")) %></ItemTemplate>
</telerik:GridTemplateColumn>
</Columns>
</MasterTableView>
</telerik:RadGrid>
<asp:Button ID="DeleteSelectedButton" runat="server" Text="Delete selected" OnCommand="DeleteSelectedButton_Clicked" />
</ContentTemplate></asp:UpdatePanel>
</asp:Content>
