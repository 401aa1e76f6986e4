<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_UserPages" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<%@ Register TagPrefix="uc" TagName="AdminFooter" Src="~/WebControls/AdminFooter.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="AdminHeader1" runat="server" />
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" AutoPostBack="true" OnSelectionChanged="PortalSelector1_SelectionChanged" />
<asp:HyperLink ID="AddNewCustompage" runat="server" NavigateUrl="~/Admin/UserPage.aspx" />
<asp:Label ID="InUse" runat="server" Visible="false" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="MenuId">
<Columns>
<asp:BoundField DataField="Name" HeaderText="Page" />
<asp:TemplateField>
<ItemTemplate><asp:LinkButton ID="ConfirmButton1" runat="server" Text="Delete" CommandArgument='<%# Eval("MenuId") %>' OnCommand="ConfirmButton1_Click" OnClientClick="return confirm('Delete this page?');" /></ItemTemplate>
</asp:TemplateField>
</Columns>
</asp:GridView>
<uc:AdminFooter ID="AdminFooter1" runat="server" />
</asp:Content>
