<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.UserPage" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="editorModeImage" runat="server" />
<asp:ImageButton ID="deleteButton" runat="server" OnClick="DeleteClick" />
<asp:Literal ID="test" runat="server" />
</asp:Content>
