<%@ Page Language="C#" Inherits="AzureUserSelection" %>
<form id="form1" runat="server">
<asp:Label ID="lblEmail" runat="server" />
<asp:Repeater ID="rptUsers" runat="server" />
<asp:HiddenField ID="hdnSelectedUserId" runat="server" />
<asp:Label ID="lblError" runat="server" />
<asp:Button ID="btnSelect" runat="server" OnClick="btnSelect_Click" />
<asp:Button ID="btnCancel" runat="server" OnClick="btnCancel_Click" />
</form>
