<%@ Control Language="C#" Inherits="Zalrivex.Skyline.Web.Controls.WebControls_QueryFilter" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<%@ Register Assembly="eWorld.UI" Namespace="eWorld.UI" TagPrefix="ew" %>
<asp:CheckBox ID="RemoveCheckBox" runat="server" />
<telerik:RadComboBox ID="AndOr" runat="server" />
<telerik:RadComboBox ID="fields" runat="server" />
<telerik:RadComboBox ID="operators" runat="server" />
<telerik:RadTextBox ID="valuesTexbox" runat="server" />
<asp:CheckBox ID="valuesCheckBox" runat="server" />
<asp:TextBox ID="Date1" runat="server" />
<asp:ImageButton ID="Image1" runat="server" />
<ajaxToolkit:CalendarExtender ID="valuesDatePickerCalendar" runat="server" />
<asp:Panel ID="valuesDatePicker" runat="server" />
<ew:NumericBox ID="valuesNumberBox" runat="server" />
