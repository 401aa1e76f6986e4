<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_PortalThemes" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="AdminFooter" Src="~/WebControls/AdminFooter.ascx" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="adminheader" runat="server" />
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" AutoPostBack="true" OnSelectionChanged="PortalSelector1_SelectionChanged" />
<asp:RadioButtonList ID="ThemesList" runat="server" OnSelectedIndexChanged="ThemesList_OnSelectedIndexChanged" />
<asp:CustomValidator ID="ThemesListCustomValidator" runat="server" />
<asp:Button ID="ApplyThemeButton" runat="server" Text="Apply" OnClick="ApplyThemeButton_Click" />
<uc:AdminFooter ID="AdminFooter1" runat="server" />
</asp:Content>
