<%@ Page Language="C#" Inherits="Licensing_Default" %>
<asp:HyperLink runat="server" NavigateUrl="~/Licensing/License.aspx" Text="License settings" />
