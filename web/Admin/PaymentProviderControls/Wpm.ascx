<%@ Control Language="C#" Inherits="Admin_PaymentProviderControls_Wpm" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<telerik:RadAjaxPanel ID="Panel" runat="server" />
<asp:Panel ID="UxPanelError" runat="server" />
<asp:Label ID="UxLabelSettings" runat="server" />
<asp:HyperLink ID="UxOrderStatusLink" runat="server" NavigateUrl="~/Admin/OrderStatuses.aspx" Text="Order statuses" />
<asp:Panel ID="UxPanelWpm" runat="server" />
<asp:TextBox ID="UxClientId" runat="server" />
<asp:TextBox ID="UxPathwayId" runat="server" />
<asp:TextBox ID="UxDeptId" runat="server" />
<asp:TextBox ID="UxSharedSecret" runat="server" />
<asp:TextBox ID="UxTextBoxPaymentOption" runat="server" />
<asp:TextBox ID="UxTextBoxFromEmail" runat="server" />
<asp:TextBox ID="UxTextBoxCallbackUrl" runat="server" />
<asp:CheckBox ID="UxCheckCallback" runat="server" />
<asp:TextBox ID="UxTextBoxRedirectbackUrl" runat="server" />
<asp:CheckBox ID="UxCheckRedirect" runat="server" />
<asp:TextBox ID="UxTextBoxPathwayUrl" runat="server" />
<asp:TextBox ID="UxTextBoxPriority" runat="server" />
<asp:TextBox ID="UxTextBoxDelivery" runat="server" />
<asp:CheckBox ID="UxCheckBoxAddMediaToName" runat="server" />
<asp:TextBox ID="UxTextBoxCustomWpmModule" runat="server" OnTextChanged="UxTextBoxCustomWpmModule_TextChanged" AutoPostBack="true" />
<asp:Panel ID="UxPanelCustomWpm" runat="server" />
<asp:Label ID="UxLabelBudgetCategory" runat="server" />
<asp:TextBox ID="UxTextBoxBudgetCategory" runat="server" />
<telerik:RadDropDownList ID="UxDropDownCustomDoc1" runat="server" />
<telerik:RadDropDownList ID="UxDropDownCustomDoc2" runat="server" />
<asp:Button ID="UxButtonSave" runat="server" OnClick="UxButtonSave_Click" Text="Save" />
<asp:Button ID="UxButtonBack" runat="server" OnClick="UxButtonBack_Click" Text="Back" />
