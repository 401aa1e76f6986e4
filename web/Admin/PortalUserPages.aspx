<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_PortalUserPages" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<%@ Register TagPrefix="uc" TagName="AdminFooter" Src="~/WebControls/AdminFooter.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="AdminHeader1" runat="server" />
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" AutoPostBack="true" OnSelectionChanged="PortalSelector1_SelectionChanged" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="MenuId" OnRowDataBound="GridView1_RowDataBound">
<Columns>
<asp:TemplateField>
<ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" AutoPostBack="true" OnCheckedChanged="chkSelect_CheckChanged" /></ItemTemplate>
</asp:TemplateField>
<asp:BoundField DataField="Name" HeaderText="Page" />
<asp:TemplateField HeaderText="Order">
<ItemTemplate><asp:TextBox ID="OrderGridTextBox" runat="server" /></ItemTemplate>
</asp:TemplateField>
</Columns>
</asp:GridView>
<asp:CustomValidator ID="OrderCustomValidator" runat="server" />
<asp:Button ID="SaveOrderButton" runat="server" Text="Save" OnClick="SaveOrderButton_Click" />
<uc:AdminFooter ID="AdminFooter1" runat="server" />
</asp:Content>
