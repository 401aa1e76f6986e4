<%@ Page Language="C#" Inherits="Zalrivex.Skyline.Web.Pages.HTMLEditor" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<html>
<head runat="server"></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager" runat="server" />
<telerik:RadScriptBlock ID="RadScriptBlock1" runat="server"></telerik:RadScriptBlock>
<telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" OnAjaxRequest="RadAjaxManager1_AjaxRequest" />
<telerik:RadEditor ID="RadEditor1" runat="server" OnLoad="RadEditor1_Load" />
</form>
</body>
</html>
