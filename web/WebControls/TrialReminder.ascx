<%@ Control Language="C#" Inherits="Zalrivex.Skyline.Web.Controls.TrialReminder" %>
<asp:Label ID="msg" runat="server" />
