<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Error_AzureError" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="ErrorMsgLabel" runat="server" />
</asp:Content>
