<%@ Page Language="C#" Inherits="Zalrivex.Skyline.Web.Pages.ColumnCSSEditor" %>
<form id="form1" runat="server">
<asp:Label ID="StyleHeaderLabel" runat="server" />
<asp:Label ID="HideLeftColumnLabel" runat="server" />
<asp:CheckBox ID="HideLeftColumnCheckBox" runat="server" />
<asp:Label ID="HideRightColumnLabel" runat="server" />
<asp:CheckBox ID="HideRightColumnCheckBox" runat="server" />
<asp:Button ID="cancelStyleButton" runat="server" OnClick="cancelButton_Click" />
<asp:Button ID="ApplyStyleButton" runat="server" OnClick="ApplyButton_Click" />
<asp:Label ID="injectScriptLabel" runat="server" />
</form>
