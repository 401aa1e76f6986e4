<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="pullprint_Default" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h1>Pull printing</h1>
<p>Documents you send to print wait in the print queue until you release them at a printer.</p>
</asp:Content>
