<%@ Control Language="C#" Inherits="Zalrivex.Skyline.Web.Controls.WebControls_PortalSelector" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:Panel ID="pnlShow" runat="server">
<asp:Label ID="PortalSelectorTitle" runat="server" />
<asp:RadioButtonList ID="RadioButtonList1" runat="server" OnSelectedIndexChanged="RadioButtonList1_SelectedIndexChanged" AutoPostBack="true">
<asp:ListItem Value="0" Selected="True" />
<asp:ListItem Value="1" />
</asp:RadioButtonList>
<telerik:RadComboBox ID="DropDownList1" runat="server" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" AutoPostBack="true" />
</asp:Panel>
<asp:HiddenField ID="hidId" runat="server" />
