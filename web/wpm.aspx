<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="wpm" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="clientId" runat="server" />
<asp:HiddenField ID="pathwayId" runat="server" />
<asp:HiddenField ID="deptId" runat="server" />
<asp:HiddenField ID="secret" runat="server" />
<asp:HiddenField ID="paymentOption" runat="server" />
<asp:HiddenField ID="fromEmail" runat="server" />
<asp:HiddenField ID="callbackUrl" runat="server" />
<asp:HiddenField ID="redirectUrl" runat="server" />
<asp:HiddenField ID="pathwayUrl" runat="server" />
<div id="UxErrorPanel" runat="server"><asp:Label ID="UxLabelErrorHeader" runat="server" /><asp:Label ID="UxLabelErrorMessage" runat="server" /></div>
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource" OnItemDataBound="RadGrid1_ItemDataBound" OnDataBound="RadGrid1_DataBound">
<MasterTableView DataKeyNames="ItemId"><Columns>
<telerik:GridBoundColumn UniqueName="DocumentName" DataField="DocumentName" />
<telerik:GridBoundColumn UniqueName="ProductName" DataField="ProductName" />
<telerik:GridBoundColumn UniqueName="Pages" DataField="Pages" />
<telerik:GridBoundColumn UniqueName="Quantity" DataField="Quantity" />
<telerik:GridBoundColumn UniqueName="Price" DataField="Price" />
</Columns></MasterTableView></telerik:RadGrid>
<div id="TotalRow" runat="server"><telerik:RadLabel ID="UxLabelTotalCaption" runat="server" /><telerik:RadLabel ID="UxTotalPrice" runat="server" /></div>
<div id="UxDeliveryRow" runat="server"><telerik:RadLabel ID="UxLabelDeliveryCaption" runat="server" /><telerik:RadLabel ID="UxLabelDelivery" runat="server" /></div>
<div id="UxPriorityRow" runat="server"><telerik:RadLabel ID="UxLabelPriorityCaption" runat="server" /><telerik:RadLabel ID="UxLabelPriority" runat="server" /></div>
<telerik:RadLabel ID="UxOrderTotalCaption" runat="server" /><telerik:RadLabel ID="UxOrderTotal" runat="server" />
<asp:Button ID="UxButtonPay" runat="server" OnClick="Button1_Click" Text="Pay" />
</asp:Content>
