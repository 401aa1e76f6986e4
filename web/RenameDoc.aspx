<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.RenameDoc" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hidId" runat="server" />
<asp:HiddenField ID="hidLibId" runat="server" />
<asp:Label ID="NewDocumentNameLabel" runat="server" />
<asp:TextBox ID="txtName" runat="server" />
<asp:Label ID="DescriptionLabel" runat="server" />
<textarea id="txtDescription" runat="server"></textarea>
<asp:Button ID="RenameButton" runat="server" OnClick="btnRename_Click" />
<asp:Button ID="CancelButton" runat="server" OnClick="CancelButton_Click" />
</asp:Content>
