<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_PortalExternalAccounts" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<%@ Register TagPrefix="uc" TagName="AdminFooter" Src="~/WebControls/AdminFooter.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="AdminHeader1" runat="server" />
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" AutoPostBack="true" OnSelectionChanged="PortalSelector1_SelectionChanged" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="ExternalAccountId">
<Columns>
<asp:TemplateField>
<ItemTemplate><asp:CheckBox ID="chkSelected" runat="server" AutoPostBack="true" Checked='<%# IsSelected((System.Guid)Eval("ExternalAccountId")) %>' OnCheckedChanged="chkSelected_CheckChanged" /></ItemTemplate>
</asp:TemplateField>
<asp:BoundField DataField="Name" HeaderText="Name" />
</Columns>
</asp:GridView>
<uc:AdminFooter ID="AdminFooter1" runat="server" />
</asp:Content>
