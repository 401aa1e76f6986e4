<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_EditPortal" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminFooter" Src="~/WebControls/AdminFooter.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hidPortalID" runat="server" />
<telerik:RadGrid ID="grdWebsites" runat="server" AutoGenerateColumns="false" OnNeedDataSource="grdPortals_NeedDataSource">
<MasterTableView DataKeyNames="WebsiteId">
<Columns>
<telerik:GridBoundColumn DataField="Url" UniqueName="Url" />
<telerik:GridTemplateColumn UniqueName="Delete">
<ItemTemplate>
<asp:Button ID="confirmButton" runat="server" Text="Delete" CommandArgument='<%# Eval("WebsiteId") %>' OnCommand="confirmButton_Clicked" />
</ItemTemplate>
</telerik:GridTemplateColumn>
</Columns>
</MasterTableView>
</telerik:RadGrid>
<asp:Label ID="CannotDeleteWebsiteLabel" runat="server" Visible="false" Text="A portal needs at least one website." />
<telerik:RadTextBox ID="txtNewWebite" runat="server" />
<asp:Button ID="btnAddWebsite" runat="server" Text="Add" OnClick="btnAddWebsite_Click" />
<asp:Label ID="WebsiteInUserError" runat="server" Visible="false" Text="That website is already in use." />
<uc:AdminFooter ID="AdminFooter1" runat="server" />
</asp:Content>
