<%@ Page Language="C#" Inherits="Licensing_TrialExpired" %>
Your trial licence has expired.
<asp:HyperLink runat="server" NavigateUrl="~/Licensing/License.aspx" Text="Add and renew the license" />
