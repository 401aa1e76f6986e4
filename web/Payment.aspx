<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Payment" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="CheckoutHeader" Src="~/WebControls/CheckoutHeader.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:CheckoutHeader ID="checkoutHeader" runat="server" NextURL="~/Confirmation.aspx" />
<asp:Label ID="CardTypeLabel" runat="server" Text="Card type" />
<telerik:RadComboBox ID="drpType" runat="server" />
<asp:Label ID="NameOnCardLabel" runat="server" Text="Name on card" />
<telerik:RadTextBox ID="txtName" runat="server" />
<asp:Label ID="cardNumberLabel" runat="server" Text="Card number" />
<telerik:RadTextBox ID="txtNumber" runat="server" />
<asp:Label ID="ExpiryDateLabel" runat="server" Text="Expiry date" />
<telerik:RadTextBox ID="txtExpireMonth" runat="server" />
<telerik:RadTextBox ID="txtExpireYear" runat="server" />
<asp:Panel ID="nextHyperLink" runat="server">
<asp:LinkButton ID="nextButton" runat="server" OnClick="nextHyperLink_Click" Text="Next" />
<asp:ImageButton ID="NextImageButton" runat="server" OnClick="NextImageButton_Click" AlternateText="Next" />
</asp:Panel>
</asp:Content>
