<%@ Page Language="C#" Inherits="DocumentPreview" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<form id="form1" runat="server">
<telerik:RadImageGallery ID="RadImageGallery1" runat="server" />
</form>
