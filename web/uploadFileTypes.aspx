<%@ Page Language="C#" Inherits="Zalrivex.Skyline.Web.Pages.uploadFileTypes" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<html>
<head id="Head1" runat="server"></head>
<body id="body" runat="server">
<form id="form1" runat="server">
<asp:ScriptManager ID="script" runat="server" />
<asp:Label ID="uploadFileTypesHeaderLabel" runat="server" />
<asp:Label ID="UxLabelSupported" runat="server" />
<telerik:RadGrid ID="FileExtensionsGrid" runat="server" />
<asp:DataGrid ID="MimeTypesGrid" runat="server" />
<asp:Button ID="closeButton" runat="server" />
</form>
</body>
</html>
