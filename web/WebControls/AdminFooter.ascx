<%@ Control Language="C#" Inherits="Zalrivex.Skyline.Web.Controls.WebControls_AdminFooter" %>
<asp:Button ID="CancelButton" runat="server" OnClick="CancelButton_Click" />
<asp:Button ID="SubmitButton" runat="server" OnClick="SubmitButton_Click" />
