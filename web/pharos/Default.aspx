<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="pharos_Default" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="orderIdHidden" runat="server" />
<asp:Label ID="UxLabelBalance" runat="server" />
<asp:Label ID="UxlabelInsufficientFunds" runat="server" />
<asp:Label ID="UxLabelPriority" runat="server" />
<asp:Label ID="UxLabelDelivery" runat="server" />
<asp:Label ID="UxLabelTotal" runat="server" />
<telerik:RadGrid ID="RadGrid1" runat="server" OnNeedDataSource="RadGrid1_NeedDataSource" />
</asp:Content>
