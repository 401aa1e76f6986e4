<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Manager.Admin_Pricing_PortalPricing" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<%@ Register TagPrefix="uc" TagName="AdminFooter" Src="~/WebControls/AdminFooter.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" AutoPostBack="true" OnSelectionChanged="PortalSelector1_SelectionChanged" />
<asp:UpdatePanel ID="updatePanel1" runat="server"><ContentTemplate>
<asp:HiddenField ID="hdncount" runat="server" />
<asp:Repeater ID="PricesRepeater" runat="server">
<ItemTemplate>
<%# Eval("PricePart.Name") %>
<asp:LinkButton ID="MoveUpButton" runat="server" Text="Up" Visible='<%# ShowMoveUp((int)Eval("Order")) %>' CommandArgument='<%# Eval("PricePartId") + "," + Eval("Order") %>' OnCommand="MoveUp" />
<asp:LinkButton ID="MoveDownButton" runat="server" Text="Down" Visible='<%# ShowMoveDown((int)Eval("Order")) %>' CommandArgument='<%# Eval("PricePartId") + "," + Eval("Order") %>' OnCommand="MoveDown" />
<asp:LinkButton ID="confirmButton" runat="server" Text="Remove" CommandArgument='<%# Eval("PricePartId") %>' OnCommand="confirmButton_Clicked" />
</ItemTemplate>
</asp:Repeater>
<asp:Label ID="priceAlreadyAssignedLabel" runat="server" Visible="false" Text="That price is already assigned to the portal." />
<asp:Label ID="availablePriceslabel" runat="server" Text="Prices" />
<asp:ListBox ID="lstPriceParts" runat="server" />
<asp:Button ID="addPriceToPortalButton" runat="server" Text="Add" OnClick="addPriceToPortalButton_Click" />
</ContentTemplate></asp:UpdatePanel>
<uc:AdminFooter ID="AdminFooter1" runat="server" />
</asp:Content>
