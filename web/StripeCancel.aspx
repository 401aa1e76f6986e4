<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="StripeCancel" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadLabel ID="UxLabelCancelled" runat="server" />
<telerik:RadLabel ID="UxLabelError" runat="server" Visible="false" />
</asp:Content>
