<%@ Control Language="C#" Inherits="Zalrivex.Skyline.Web.Controls.LibraryItemDetails" %>
<asp:Image ID="ImageProduct" runat="server" />
<asp:Label ID="LabelTitle" runat="server" />
<asp:Label ID="LabelDescription" runat="server" />
<asp:Button ID="ButtonNewProduct" runat="server" OnClick="ButtonNewProduct_Click" />
<asp:Button ID="ButtonAddToBasket" runat="server" />
