<%@ Page Language="C#" Inherits="AzureUserSelection" %>
<form id="form1" runat="server">
<asp:Label ID="lblEmail" runat="server" />
<asp:Repeater ID="rptUsers" runat="server">
<ItemTemplate><label><input type="radio" name="azureUser" value='<%# Eval("UserId") %>' onclick="document.getElementById('<%# hdnSelectedUserId.ClientID %>').value = this.value;" /><%# HttpUtility.HtmlEncode(Eval("UserName")) %> (<%# Eval("LastLoginDate") %>)</label></ItemTemplate>
</asp:Repeater>
<asp:HiddenField ID="hdnSelectedUserId" runat="server" />
<asp:Label ID="lblError" runat="server" />
<asp:Button ID="btnSelect" runat="server" Text="Continue" OnClick="btnSelect_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
</form>
