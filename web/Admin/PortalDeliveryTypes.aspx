<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_PortalDeliveryTypes" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="AdminFooter" Src="~/WebControls/AdminFooter.ascx" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="AdminHeader1" runat="server" />
<uc:PortalSelector ID="PortalSelector1" runat="server" AutoPostBack="true" OnSelectionChanged="PortalSelector_SelectionChanged" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="DeliveryTypeId">
<Columns>
<asp:TemplateField><ItemTemplate><asp:RadioButton ID="radSelect" runat="server" AutoPostBack="true" Checked='<%# IsCurrent(Eval("DeliveryTypeId")) %>' OnCheckedChanged="radSelect_CheckChanged" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Name" />
<asp:BoundField DataField="Description" />
</Columns>
</asp:GridView>
<uc:AdminFooter ID="AdminFooter1" runat="server" />
</asp:Content>
