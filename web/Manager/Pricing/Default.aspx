<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Manager.Admin_Pricing_Default" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:PortalSelector ID="PortalSelector1" runat="server" OnSelectionChanged="PortalSelector1_SelectionChanged" />
<asp:Label ID="portalsPricingErrorLabel" runat="server" Visible="false" Text="The part is assigned to these portals:" />
<asp:Label ID="priceErrorLabel" runat="server" Visible="false" Text="The part is used by these parts:" />
<telerik:RadTextBox ID="PortalsErrorListbox" runat="server" Visible="false" />
<telerik:RadTextBox ID="PartsErrorListbox" runat="server" Visible="false" />
<telerik:RadGrid ID="radGrid1" runat="server" AutoGenerateColumns="false" OnNeedDataSource="radGrid1_NeedDataSource" OnItemDataBound="radGrid1_ItemDataBound">
<MasterTableView DataKeyNames="PricePartId,PortalId">
<Columns>
<telerik:GridBoundColumn DataField="Name" UniqueName="Name" />
<telerik:GridTemplateColumn UniqueName="Edit">
<ItemTemplate><asp:LinkButton ID="ViewSectionButton" runat="server" CommandArgument='<%# Eval("PricePartId") %>' OnClick="ViewSectionButton_Click"><asp:ImageButton ID="btn1" runat="server" ImageUrl="~/images/edit.png" AlternateText="Edit" /></asp:LinkButton></ItemTemplate>
</telerik:GridTemplateColumn>
<telerik:GridTemplateColumn UniqueName="Delete">
<ItemTemplate><asp:LinkButton ID="DeletePartButton" runat="server" Text="Delete" CommandArgument='<%# Eval("PricePartId") %>' OnCommand="DeletePartButton_Click" /></ItemTemplate>
</telerik:GridTemplateColumn>
</Columns>
</MasterTableView>
</telerik:RadGrid>
<asp:Label ID="NewPriceLabel" runat="server" Text="New price" />
<asp:ImageButton ID="imgAddNew" runat="server" ImageUrl="~/images/add.png" AlternateText="New price" OnClick="imgAddNew_Click" />
<asp:Label ID="CreatePricingFunctionsLabel" runat="server" Text="Price sections and functions" />
<asp:ImageButton ID="imgPriceFunctions" runat="server" ImageUrl="~/images/functions.png" AlternateText="Price sections and functions" OnClick="imgPriceFunctions_Click" />
<asp:Label ID="PriceConstantsLabel" runat="server" Text="Number constants" />
<asp:ImageButton ID="imgPriceConstants" runat="server" ImageUrl="~/images/constants.png" AlternateText="Number constants" OnClick="imgPriceConstants_Click" />
<asp:Label ID="textConstantsLabel" runat="server" Text="Text constants" />
<asp:ImageButton ID="imgTextConstants" runat="server" ImageUrl="~/images/textconstants.png" AlternateText="Text constants" OnClick="imgTextConstants_Click" />
</asp:Content>
