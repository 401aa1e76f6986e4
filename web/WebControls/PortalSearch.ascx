<%@ Control Language="C#" Inherits="Zalrivex.Skyline.Web.Controls.PortalSearch" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:Label ID="SelectPortalLabel" runat="server" />
<telerik:RadComboBox ID="drpPortals" runat="server" OnSelectedIndexChanged="drpPortals_SelectedIndexChanged" AutoPostBack="true" />
