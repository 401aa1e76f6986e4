<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="driver_Activation" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="AdminTitle" runat="server" />
<telerik:RadLabel ID="UxLabelMessage" runat="server" />
</asp:Content>
