<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="UserAdmin_DriverUpload" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="DriverUploadLibraryHeader" runat="server" />
<asp:Label ID="CurrentLibLabel" runat="server" />
<asp:Label ID="CurrentLibrary" runat="server" />
<asp:Label ID="DefaultUploadLibraryDropDownLabel" runat="server" AssociatedControlID="DefaultLibDropDown" />
<asp:DropDownList ID="DefaultLibDropDown" runat="server" />
<asp:Button ID="submitbutton" runat="server" OnClick="submitbutton_Click" />
</asp:Content>
