<%@ Control Language="C#" Inherits="Zalrivex.Skyline.Web.Controls.Products" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:HiddenField ID="hidId" runat="server" />
<asp:HiddenField ID="hidCategoryId" runat="server" />
<asp:HiddenField ID="HidGlobal" runat="server" />
<asp:Label ID="NoProductsAvailableLabel" runat="server" />
<asp:Label ID="ProductCannotBeDeletedLabel" runat="server" />
<asp:Repeater ID="rptPortalProducts" runat="server" OnItemDataBound="rptPortalProducts_ItemDataBound">
<ItemTemplate>
<asp:Panel ID="pnlProduct" runat="server">
<asp:Label ID="lblProductGuid" runat="server" Visible="false" Text='<%# Eval("ProductId") %>' />
<asp:ImageButton ID="imgProductImg" runat="server" ImageUrl='<%# Eval("Image") %>' CommandArgument='<%# Eval("ProductId") %>' OnCommand="Proceed" />
<asp:Label ID="WarningLabel" runat="server" Visible="false" />
<%# HttpUtility.HtmlEncode(Eval("Name")) %>
<telerik:RadButton ID="UxButtonProceed" runat="server" Visible='<%# ShowProceed %>' CommandArgument='<%# Eval("ProductId") %>' OnCommand="Proceed" />
<asp:LinkButton ID="DeleteButton" runat="server" Visible='<%# ShowDelete %>' CommandArgument='<%# Eval("ProductId") %>' OnCommand="confirmButton_Clicked" />
<asp:LinkButton ID="MoveUpButton" runat="server" Visible='<%# ShowMoveUp((int?)Eval("DisplayOrder")) %>' CommandArgument='<%# Eval("ProductId") + "," + Eval("DisplayOrder") %>' OnCommand="MoveUp" />
<asp:LinkButton ID="MoveDownButton" runat="server" Visible='<%# ShowMoveDown((int?)Eval("DisplayOrder")) %>' CommandArgument='<%# Eval("ProductId") + "," + Eval("DisplayOrder") %>' OnCommand="MoveDown" />
</asp:Panel>
</ItemTemplate>
</asp:Repeater>
