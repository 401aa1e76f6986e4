<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Delivery" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register Assembly="Zalrivex.Skyline.Web" Namespace="Zalrivex.Skyline.Jdf.WebControls" TagPrefix="jdf" %>
<%@ Register TagPrefix="uc" TagName="CheckoutHeader" Src="~/WebControls/CheckoutHeader.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:CheckoutHeader ID="checkoutHeader" runat="server" />
<asp:Panel ID="wrapper" runat="server">
<telerik:RadAjaxPanel ID="pnl" runat="server">
<jdf:Parts ID="deliveryPart" runat="server" />
<asp:CheckBox ID="chkSave" runat="server" />
</telerik:RadAjaxPanel>
<asp:Panel ID="nextHyperLink" runat="server">
<telerik:RadButton ID="nextButton" runat="server" OnClick="nextHyperLink_Click" />
</asp:Panel>
</asp:Panel>
</asp:Content>
