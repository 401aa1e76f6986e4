<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="wpmresult" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hidOrderId" runat="server" />
<asp:HiddenField ID="hidTotalPrice" runat="server" />
<asp:Label ID="UxLabelOrderSuccess" runat="server" />
<asp:Label ID="UxLabelOrderNumber" runat="server" />
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource" OnItemDataBound="RadGrid1_ItemDataBound" OnDataBound="RadGrid1_DataBound">
<MasterTableView DataKeyNames="ItemId"><Columns>
<telerik:GridBoundColumn UniqueName="DocumentName" DataField="DocumentName" />
<telerik:GridBoundColumn UniqueName="ProductName" DataField="ProductName" />
<telerik:GridBoundColumn UniqueName="Pages" DataField="Pages" />
<telerik:GridBoundColumn UniqueName="Quantity" DataField="Quantity" />
<telerik:GridBoundColumn UniqueName="Price" DataField="Price" />
</Columns></MasterTableView></telerik:RadGrid>
<telerik:RadLabel ID="UxTotalPrice" runat="server" />
<div id="UxDeliveryRow" runat="server"><telerik:RadLabel ID="UxLabelDeliveryCaption" runat="server" /><telerik:RadLabel ID="UxLabelDelivery" runat="server" /></div>
<div id="UxPriorityRow" runat="server"><telerik:RadLabel ID="UxLabelPriorityCaption" runat="server" /><telerik:RadLabel ID="UxLabelPriority" runat="server" /></div>
<telerik:RadLabel ID="UxOrderTotal" runat="server" />
</asp:Content>
