<%@ Control Language="C#" Inherits="Admin_PaymentProviderControls_Stripe" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<telerik:RadAjaxPanel ID="Panel" runat="server" />
<asp:Panel ID="UxPanelError" runat="server" />
<asp:Label ID="UxLabelSettings" runat="server" />
<asp:HyperLink ID="UxOrderStatusLink" runat="server" NavigateUrl="~/Admin/OrderStatuses.aspx" Text="Order statuses" />
<asp:Panel ID="UxPanelStripe" runat="server" />
<asp:TextBox ID="UxSecretKey" runat="server" />
<asp:TextBox ID="UxPublicKey" runat="server" />
<asp:TextBox ID="UxTextBoxPriority" runat="server" />
<asp:TextBox ID="UxTextBoxDelivery" runat="server" />
<asp:CheckBox ID="UxCheckBoxPromotion" runat="server" />
<asp:CheckBox ID="UxCheckBoxHidePrices" runat="server" />
<asp:Button ID="UxButtonSave" runat="server" OnClick="UxButtonSave_Click" Text="Save" />
<asp:Button ID="UxButtonBack" runat="server" OnClick="UxButtonBack_Click" Text="Back" />
