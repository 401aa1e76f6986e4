<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_PortalDeliveryTemplates" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" AutoPostBack="true" OnSelectionChanged="PortalSelector_SelectionChanged" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="DeliveryTemplateId">
<Columns>
<asp:TemplateField><ItemTemplate><asp:RadioButton ID="radSelect" runat="server" AutoPostBack="true" Checked='<%# IsCurrent((Guid)Eval("DeliveryTemplateId")) %>' OnCheckedChanged="radSelect_CheckChanged" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Name" />
</Columns>
</asp:GridView>
</asp:Content>
