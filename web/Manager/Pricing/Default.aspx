<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Manager.Admin_Pricing_Default" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:PortalSelector ID="PortalSelector1" runat="server" OnSelectionChanged="PortalSelector1_SelectionChanged" />
<asp:Label ID="portalsPricingErrorLabel" runat="server" Visible="false" />
<asp:Label ID="priceErrorLabel" runat="server" Visible="false" />
<telerik:RadTextBox ID="PortalsErrorListbox" runat="server" Visible="false" />
<telerik:RadTextBox ID="PartsErrorListbox" runat="server" Visible="false" />
<telerik:RadGrid ID="radGrid1" runat="server" AutoGenerateColumns="false" OnNeedDataSource="radGrid1_NeedDataSource" OnItemDataBound="radGrid1_ItemDataBound">
<MasterTableView DataKeyNames="PricePartId,PortalId">
<Columns>
<telerik:GridBoundColumn DataField="Name" UniqueName="Name" />
</Columns>
</MasterTableView>
</telerik:RadGrid>
<asp:Label ID="NewPriceLabel" runat="server" />
<asp:ImageButton ID="imgAddNew" runat="server" OnClick="imgAddNew_Click" />
<asp:Label ID="CreatePricingFunctionsLabel" runat="server" />
<asp:ImageButton ID="imgPriceFunctions" runat="server" OnClick="imgPriceFunctions_Click" />
<asp:Label ID="PriceConstantsLabel" runat="server" />
<asp:ImageButton ID="imgPriceConstants" runat="server" OnClick="imgPriceConstants_Click" />
<asp:Label ID="textConstantsLabel" runat="server" />
<asp:ImageButton ID="imgTextConstants" runat="server" OnClick="imgTextConstants_Click" />
</asp:Content>
