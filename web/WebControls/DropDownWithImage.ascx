<%@ Control Language="C#" Inherits="Zalrivex.Skyline.Web.Controls.WebControls_DropDownWithImage" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<telerik:RadComboBox ID="itemsDropDown" runat="server" />
<input type="hidden" id="hiddenImageFolder" runat="server" />
<img id="itemImage" runat="server" />
