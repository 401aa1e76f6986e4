<%@ Page Language="C#" Inherits="LibraryItemProduct" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register Assembly="eWorld.UI" Namespace="eWorld.UI" TagPrefix="ew" %>
<html>
<head runat="server">
<script type="text/javascript">function refreshParentPage() { window.opener.location.reload(); }
function closePopup() { refreshParentPage(); window.close(); }
function closePopupWithWessage() { window.opener.location.href = 'Basket.aspx?message=Please complete this order before ordering another document'; window.close(); }</script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:Label ID="UxLabelDocName" runat="server" />
<asp:Label ID="UxLabelPages" runat="server" />
<asp:Image ID="DocumentImage" runat="server" />
<asp:Image ID="ImageProduct" runat="server" />
<asp:Label ID="LabelTitle" runat="server" />
<asp:Label ID="LabelDescription" runat="server" />
<asp:LinkButton ID="ClearJobTicketLinkButton" runat="server" OnClick="ClearJobTicketLinkButton_Click" />
<asp:HyperLink ID="LinkNew" runat="server" />
<asp:LinkButton ID="UxButtonEdit" runat="server" OnClick="UxButtonEditn_Click" />
<asp:Label ID="uxLabelQTY" runat="server" />
<ew:NumericBox ID="NumberOfCopies" runat="server" />
<telerik:RadDropDownList ID="UxDropDownQty" runat="server" />
<asp:Label ID="uxLabelRequired" runat="server" Visible="false" Text="Required" />
<asp:LinkButton ID="UxButtonOrder" runat="server" OnClick="UxButtonOrder_Click" />
</form>
</body>
</html>
