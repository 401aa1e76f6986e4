<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_ExternalAccounts" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<%@ Register TagPrefix="uc" TagName="AdminFooter" Src="~/WebControls/AdminFooter.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="AdminHeader1" runat="server" />
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" AutoPostBack="true" OnSelectionChanged="PortalSelector1_SelectionChanged" />
<asp:HyperLink ID="AddNewAccount" runat="server" NavigateUrl="~/Admin/ExternalAccount.aspx" />
<asp:Label ID="AccountInUserError" runat="server" Visible="false" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="ExternalAccountId">
<Columns>
<asp:BoundField DataField="Name" HeaderText="Name" />
<asp:TemplateField>
<ItemTemplate>
<asp:LinkButton ID="imgEdit" runat="server" Text="Edit" Visible='<%# IsOwner((System.Guid?)Eval("PortalId")) %>' CommandArgument='<%# Eval("ExternalAccountId") %>' OnCommand="imgEdit_Command" />
<asp:LinkButton ID="ConfirmButton1" runat="server" Text="Delete" Visible='<%# IsOwner((System.Guid?)Eval("PortalId")) %>' CommandArgument='<%# Eval("ExternalAccountId") %>' OnCommand="ConfirmButton1_Click" OnClientClick="return confirm('Delete this account?');" />
</ItemTemplate>
</asp:TemplateField>
</Columns>
</asp:GridView>
<uc:AdminFooter ID="AdminFooter1" runat="server" />
</asp:Content>
