<%@ Control Language="C#" Inherits="Zalrivex.Skyline.Web.Controls.WebControls_orders" %>
<asp:GridView ID="OrdersGridView" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundField DataField="ShortOrderId" />
<asp:BoundField DataField="OrderDate" />
<asp:BoundField DataField="Price" />
<asp:BoundField DataField="PaymentStatus" />
</Columns>
</asp:GridView>
