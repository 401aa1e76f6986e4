<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Basket" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register Assembly="eWorld.UI" Namespace="eWorld.UI" TagPrefix="ew" %>
<%@ Register TagPrefix="uc" TagName="CheckoutHeader" Src="~/WebControls/CheckoutHeader.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
<telerik:RadAjaxLoadingPanel ID="loadingPanel" runat="server" />
<uc:CheckoutHeader ID="checkoutHeader" runat="server" NextURL="~/Delivery.aspx" />
<asp:Panel ID="wrapper" runat="server">
<telerik:RadAjaxPanel ID="radpnl" runat="server">
<asp:Label ID="QuantityErrorLabel" runat="server" Visible="false" />
<asp:Label ID="incompatibleError" runat="server" Visible="false" />
<asp:Label ID="PriceErrorLabel" runat="server" />
<telerik:RadGrid ID="grdBasket" runat="server" AutoGenerateColumns="false" OnNeedDataSource="grdBasket_NeedDataSource1" OnItemDataBound="grdBasket_ItemDataBound">
<MasterTableView DataKeyNames="ItemId">
<Columns>
<telerik:GridTemplateColumn UniqueName="Edit">
<ItemTemplate>
<asp:HyperLink ID="editLink" runat="server" NavigateUrl='<%# GetEditURL(Eval("ItemId"), Eval("ProductId"), Eval("DocumentId")) %>' Text='<%# GetEditText() %>' Visible='<%# IsEditable(Eval("ProductId"), Eval("DocumentId"), Eval("ItemId")) %>' />
</ItemTemplate>
</telerik:GridTemplateColumn>
<telerik:GridTemplateColumn UniqueName="Document">
<ItemTemplate>
<asp:Label ID="documentLabel" runat="server" />
<asp:HyperLink ID="ColourAnalysisButton" runat="server" />
</ItemTemplate>
</telerik:GridTemplateColumn>
<telerik:GridBoundColumn UniqueName="Product" DataField="Product.Name" />
<telerik:GridTemplateColumn UniqueName="JdfDocumentQuantity">
<ItemTemplate>
<ew:NumericBox ID="quantityTextBox" runat="server" AutoPostBack="true" OnTextChanged="QuantityChanged" />
</ItemTemplate>
</telerik:GridTemplateColumn>
<telerik:GridBoundColumn UniqueName="NumberOfPages" DataField="JdfNumberOfPages" />
<telerik:GridTemplateColumn UniqueName="Price">
<ItemTemplate>
<asp:Label ID="priceLabel" runat="server" />
<asp:ImageButton ID="UxRecalculate" runat="server" OnClick="UxRecalculate_OnClick" />
</ItemTemplate>
</telerik:GridTemplateColumn>
<telerik:GridTemplateColumn UniqueName="DeleteColumn">
<ItemTemplate>
<asp:ImageButton ID="btn1" runat="server" CommandArgument='<%# Eval("ItemId") %>' OnCommand="confirmButton_Clicked" OnClientClick="return ConfirmDelete();" />
</ItemTemplate>
</telerik:GridTemplateColumn>
</Columns>
</MasterTableView>
</telerik:RadGrid>
<div id="ShowBalanceDiv" runat="server" visible="false">
<asp:Label ID="UxLabelPersonal" runat="server" />
<asp:Label ID="UxLabelBalance" runat="server" />
<asp:TextBox ID="UxTextboxBalance" runat="server" />
</div>
</telerik:RadAjaxPanel>
<asp:Panel ID="nextHyperLink" runat="server">
<telerik:RadButton ID="nextButton" runat="server" OnClick="nextHyperLink_Click" />
</asp:Panel>
</asp:Panel>
</asp:Content>
