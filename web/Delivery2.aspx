<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Delivery2" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register Assembly="Zalrivex.Skyline.Web" Namespace="Zalrivex.Skyline.Jdf.WebControls" TagPrefix="jdf" %>
<%@ Register TagPrefix="uc" TagName="CheckoutHeader" Src="~/WebControls/CheckoutHeader.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:CheckoutHeader ID="checkoutHeader" runat="server" />
<telerik:RadAjaxPanel ID="pnl" runat="server">
<jdf:Parts ID="deliveryPart" runat="server" />
<asp:CheckBox ID="chkSave" runat="server" />
<jdf:Parts ID="deliveryTypePart" runat="server" />
<asp:TextBox ID="txtdate" runat="server" />
<asp:RequiredFieldValidator ID="validator" runat="server" ControlToValidate="txtdate" />
</telerik:RadAjaxPanel>
<telerik:RadButton ID="nextButton" runat="server" OnClick="nextHyperLink_Click" />
</asp:Content>
