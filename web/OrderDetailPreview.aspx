<%@ Page Language="C#" Inherits="Zalrivex.Skyline.Web.Pages.OrderDetailPreview" %>
<%@ Register Assembly="Zalrivex.Skyline.Web" Namespace="Zalrivex.Skyline.Jdf.WebControls" TagPrefix="jdf" %>
<form id="form1" runat="server">
<jdf:Parts ID="productParts" runat="server" />
<asp:Button ID="closeButton" runat="server" />
</form>
