<%@ Page Language="C#" Inherits="Zalrivex.Skyline.Web.Pages.Preview" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<html>
<head runat="server">
<script type="text/javascript">
function ChangeImage(url) { document.getElementById('PreviewImage').src = url; }
function Close(arg) { window.returnValue = arg; window.close(); }
</script>
</head>
<body id="body" runat="server">
<form id="form1" runat="server">
<asp:ScriptManager ID="script" runat="server" />
<asp:HiddenField ID="hidID" runat="server" />
<asp:Panel ID="pnlContinueToOrder" runat="server">
<asp:Label ID="MustPreviewDesc" runat="server" />
<asp:Button ID="PlaceOrderButton" runat="server" />
</asp:Panel>
<asp:Button ID="closeButton" runat="server" OnClientClick="Close(''); return false;" />
<asp:Panel ID="NonSilverlightPanel" runat="server">
<asp:Panel ID="Panel1" runat="server">
<asp:Repeater ID="rptThumbs" runat="server" />
</asp:Panel>
<asp:Panel ID="Panel2" runat="server"><img id="PreviewImage" alt="" /></asp:Panel>
<telerik:RadAjaxLoadingPanel ID="AjaxLoadingPanel1" runat="server" />
</asp:Panel>
<asp:Button ID="btnClassic" runat="server" OnClick="btnClassic_Click" />
<asp:Panel ID="SilverlightContinueToOrderPanel" runat="server" />
<asp:Panel ID="SilverlightPanel" runat="server" />
<asp:Literal ID="litJavascript" runat="server" />
</form>
</body>
</html>
