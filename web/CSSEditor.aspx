<%@ Page Language="C#" Inherits="Zalrivex.Skyline.Web.Pages.CSSEditor" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register Assembly="UNLV.IAP.WebControls.HtmlColorDropDown" Namespace="UNLV.IAP.WebControls" TagPrefix="unlv" %>
<form id="form1" runat="server">
<asp:Label ID="StyleHeaderLabel" runat="server" />
<asp:Label ID="SelectColourLabel" runat="server" />
<asp:Label ID="SelectColourDropDownLabel" runat="server" />
<unlv:HtmlColorDropDown ID="bgColourDropDown" runat="server" />
<asp:Label ID="CustomColourLabel" runat="server" />
<telerik:RadTextBox ID="customBGColour" runat="server" />
<asp:Label ID="applyToAllPagesLabel" runat="server" />
<asp:CheckBox ID="checkApplyToAllPages" runat="server" />
<asp:Button ID="cancelStyleButton" runat="server" OnClick="cancelStyleButton_Click" />
<asp:Button ID="ApplyStyleButton" runat="server" OnClick="ApplyStyleButton_Click" />
<asp:Label ID="injectScriptLabel" runat="server" />
</form>
