<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.UserAdmin_ChangeAddress" %>
<%@ Register Assembly="Zalrivex.Skyline.Web" Namespace="Zalrivex.Skyline.Jdf.WebControls" TagPrefix="jdf" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HyperLink ID="BackButton" runat="server" NavigateUrl="~/UserAdmin/Default.aspx" />
<asp:Label ID="NoAddress" runat="server" Visible="false" />
<jdf:Parts ID="userAddress" runat="server" />
<asp:Button ID="btnSave" runat="server" OnClick="btnSave_Click" />
<asp:HiddenField ID="hidId" runat="server" />
</asp:Content>
