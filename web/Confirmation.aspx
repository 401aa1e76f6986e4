<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Confirmation" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadAjaxPanel ID="pnl" runat="server">
<asp:Panel ID="awaitingConfirm" runat="server">
<asp:Label ID="PleaseConfirmLabel" runat="server" />
</asp:Panel>
<asp:Panel ID="SmartCalendar" runat="server">
<asp:Label ID="UxCalendarLabel" runat="server" />
<telerik:RadCalendar ID="UxCalendar" runat="server" OnDayRender="UxCalendar_DayRender" OnSelectionChanged="UxCalendar_SelectionChanged" AutoPostBack="true" />
<asp:Label ID="UxLabeDatelAvailable" runat="server" />
<asp:Label ID="UxLabelDateGreen" runat="server" />
<asp:Label ID="UxLabelDateAmber" runat="server" />
<asp:Label ID="UxLabelDateRed" runat="server" />
<asp:Label ID="UxLabelDateDisabled" runat="server" />
<asp:HiddenField ID="ThresholdAmber" runat="server" />
<asp:HiddenField ID="ThresholdRed" runat="server" />
<asp:HiddenField ID="TotalPagesOrdered" runat="server" />
<asp:Label ID="UxLabelPagesOrdered" runat="server" />
</asp:Panel>
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource" OnItemDataBound="RadGrid1_ItemDataBound">
<MasterTableView DataKeyNames="OrderDetailId"><Columns>
<telerik:GridBoundColumn UniqueName="OrderId" DataField="ShortOrderId" />
<telerik:GridBoundColumn UniqueName="Document" DataField="Document" />
<telerik:GridBoundColumn UniqueName="Product" DataField="Product" />
<telerik:GridBoundColumn UniqueName="Pages" DataField="Pages" />
<telerik:GridBoundColumn UniqueName="Quantity" DataField="Quantity" />
<telerik:GridTemplateColumn UniqueName="Price"><ItemTemplate><asp:Label ID="PriceLabel" runat="server" Text='<%# GetItemPrice((Guid)Eval("OrderDetailId")) %>' /></ItemTemplate></telerik:GridTemplateColumn>
</Columns></MasterTableView></telerik:RadGrid>
<asp:PlaceHolder ID="PlaceholderAdditionalFields" runat="server"></asp:PlaceHolder>
<div id="PriceDiv" runat="server"></div>
<asp:Label ID="uxLabelDelivery" runat="server" />
<asp:Label ID="DeliveryCost" runat="server" />
<asp:Label ID="uxLabelPriority" runat="server" />
<asp:Label ID="PriorityCost" runat="server" />
<asp:Label ID="Total" runat="server" />
<asp:Label ID="TotalOrderCost" runat="server" />
<asp:Label ID="PrintPaperOriginalsLabel" runat="server" />
<asp:Panel ID="PharosPanel" runat="server" Visible="false">
<asp:Label ID="UxLabelAccountCode" runat="server" />
<asp:TextBox ID="UxAccountCode" runat="server" />
<div id="ShowBalanceDiv" runat="server">
<asp:RadioButton ID="UxOptionPersonalAccount" runat="server" GroupName="Account" AutoPostBack="true" OnCheckedChanged="UxOptionPersonalAccount_CheckedChanged" />
<asp:Label ID="UxLabelPersonal" runat="server" />
<asp:Label ID="UxLabelBalance" runat="server" />
<asp:TextBox ID="UxTextboxBalance" runat="server" />
<asp:Label ID="UxlabelInsufficientFunds" runat="server" />
</div>
<div id="ShowCostCodeDiv" runat="server">
<asp:RadioButton ID="UxOptionCostCode" runat="server" GroupName="Account" AutoPostBack="true" OnCheckedChanged="UxOptionCostCode_CheckedChanged" />
<asp:Label ID="UxLabelCostCode" runat="server" />
<telerik:RadComboBox ID="UxDropDown1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="UxDropDown1_SelectedIndexChanged" />
<asp:Button ID="UxButtonReset" runat="server" OnClick="UxButtonReset_Click" />
</div>
</asp:Panel>
<asp:Label ID="UxlabelPharosError" runat="server" />
<asp:Panel ID="confirmButtonPanel" runat="server">
<asp:Button ID="UxButtonConfirm" runat="server" OnClick="UxButtonConfirm_Click" />
<asp:LinkButton ID="CancelOrderLink" runat="server" OnClick="CancelButton_Click" />
</asp:Panel>
<asp:Label ID="EmailUpdateInfoLabel" runat="server" />
<asp:Panel ID="PnlConfirmed" runat="server">
<asp:Label ID="SuccessfulOrder" runat="server" />
<asp:Label ID="OrderNumberDesc" runat="server" />
<asp:Label ID="OrderNumberLabel" runat="server" />
</asp:Panel>
<asp:Panel ID="OrderSentToApprovers" runat="server" Visible="false">
<asp:Label ID="OrderSentToApproversLabel" runat="server" />
</asp:Panel>
<asp:HiddenField ID="orderIdHidden" runat="server" />
<asp:HiddenField ID="hidCustomerEmail" runat="server" />
</telerik:RadAjaxPanel>
</asp:Content>
