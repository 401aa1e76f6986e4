<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_Watermarks" %>
<%@ Register TagPrefix="uc" TagName="AdminFooter" Src="~/WebControls/AdminFooter.ascx" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="AdminHeader1" runat="server" />
<asp:HyperLink ID="AddWatermark" runat="server" />
<uc:PortalSelector ID="PortalSelector1" runat="server" AutoPostBack="true" OnSelectionChanged="PortalSelector_SelectionChanged" />
<asp:Label ID="ErrorInUser" runat="server" />
<asp:GridView ID="GridView1" runat="server" />
<uc:AdminFooter ID="AdminFooter1" runat="server" />
</asp:Content>
