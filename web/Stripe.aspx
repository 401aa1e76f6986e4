<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="stripe" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hidPublicKey" runat="server" />
<asp:HiddenField ID="hidSessionId" runat="server" />
<asp:HiddenField ID="hidSuccessUrl" runat="server" />
<asp:HiddenField ID="hidCancelUrl" runat="server" />
<asp:HiddenField ID="hidTotalPrice" runat="server" />
<asp:Label ID="PleaseConfirmLabel" runat="server" />
<asp:Panel ID="SmartCalendar" runat="server">
<asp:Label ID="UxCalendarLabel" runat="server" />
<telerik:RadCalendar ID="UxCalendar" runat="server" OnDayRender="UxCalendar_DayRender" OnSelectionChanged="UxCalendar_SelectionChanged" AutoPostBack="true" />
<asp:Label ID="UxLabeDatelAvailable" runat="server" />
<asp:Label ID="UxLabelDateGreen" runat="server" />
<asp:Label ID="UxLabelDateAmber" runat="server" />
<asp:Label ID="UxLabelDateRed" runat="server" />
<asp:Label ID="UxLabelDateDisabled" runat="server" />
</asp:Panel>
<asp:HiddenField ID="ThresholdAmber" runat="server" />
<asp:HiddenField ID="ThresholdRed" runat="server" />
<asp:HiddenField ID="TotalPagesOrdered" runat="server" />
<asp:Label ID="UxLabelPagesOrdered" runat="server" />
<div id="UxErrorPanel" runat="server"><asp:Label ID="UxLabelErrorHeader" runat="server" /></div>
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
<asp:Button ID="UxButtonPay" runat="server" Text="Pay" OnClientClick="payByCard(); return false;" />
<script src="https://js.stripe.com/v3/"></script>
<script>function payByCard() { Stripe('<%= PublicKey %>').redirectToCheckout({ sessionId: '<%= SessionId %>' }); }</script>
</asp:Content>
