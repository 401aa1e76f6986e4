<%@ Page Language="C#" Inherits="Admin_testConfig2" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<form id="form1" runat="server">
<asp:ScriptManager ID="scripman" runat="server" />
<telerik:RadGrid ID="grdSettings" runat="server" AllowPaging="true" OnNeedDataSource="grdSettings_NeedDataSource" />
</form>
