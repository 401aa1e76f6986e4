<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_DeliveryTemplates" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="AdminFooter" Src="~/WebControls/AdminFooter.ascx" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="adminheader" runat="server" />
<asp:HyperLink ID="AddDeliveryTemplate" runat="server" NavigateUrl="~/Admin/DeliveryAddress.aspx?type=addr" Text="Add a delivery template" />
<uc:PortalSelector ID="PortalSelector1" runat="server" AutoPostBack="true" OnSelectionChanged="PortalSelector1_SelectionChanged" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="DeliveryTemplateId">
<Columns>
<asp:BoundField DataField="Name" />
<asp:BoundField DataField="Description" />
<asp:HyperLinkField Text="Edit" DataNavigateUrlFields="DeliveryTemplateId" DataNavigateUrlFormatString="~/Admin/DeliveryAddress.aspx?type=addr&amp;id={0}" />
<asp:TemplateField><ItemTemplate><asp:LinkButton ID="confirmButton" runat="server" CommandArgument='<%# Eval("DeliveryTemplateId") %>' OnCommand="confirmButton_Clicked" Text="Delete" /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<uc:AdminFooter ID="AdminFooter1" runat="server" />
</asp:Content>
