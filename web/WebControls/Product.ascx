<%@ Control Language="C#" Inherits="Zalrivex.Skyline.Web.Controls.WebControls_Product" %>
<asp:HiddenField ID="hidId" runat="server" />
<asp:HiddenField ID="hidPortalId" runat="server" />
<asp:Image ID="imgPreview" runat="server" />
<asp:Literal ID="litTitle" runat="server" />
<asp:Literal ID="litDescription" runat="server" />
<asp:Button ID="EditButton" runat="server" />
<asp:Button ID="DeleteButton" runat="server" />
<asp:Button ID="ChooseButton" runat="server" />
<asp:Button ID="MoveDownButton" runat="server" />
<asp:Button ID="MoveUpButton" runat="server" />
