<%@ Control Language="C#" Inherits="Zalrivex.Skyline.Web.Controls.RoleSearch" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:Label ID="lblSearchText" runat="server" />
<telerik:RadTextBox ID="txtSearch" runat="server" />
<asp:ImageButton ID="btnSearch" runat="server" OnClick="btnSearch_Click" />
<asp:Label ID="ResultsLabel" runat="server" />
<asp:ListBox ID="lstResults" runat="server" />
<asp:Button ID="btnClear" runat="server" />
<asp:Button ID="btnGet" runat="server" OnClick="btnGet_Click" />
