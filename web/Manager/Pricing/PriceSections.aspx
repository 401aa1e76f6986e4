<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Manager.Admin_Pricing_PriceSections" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminFooter" Src="~/WebControls/AdminFooter.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<telerik:RadTextBox ID="PortalsErrorListbox" runat="server" Visible="false" />
<asp:Label ID="partsErrorLabel" runat="server" Visible="false" Text="The part is used by these parts:" />
<telerik:RadTextBox ID="PartsErrorListbox" runat="server" Visible="false" />
<asp:Label ID="sectionFullError" runat="server" Visible="false" Text="The section still holds parts." />
<telerik:RadGrid ID="radGrid1" runat="server" AutoGenerateColumns="false" OnNeedDataSource="radGrid1_NeedDataSource" OnUpdateCommand="radGrid1_UpdateCommand" OnDetailTableDataBind="RadGrid1_DetailTableDataBind">
<MasterTableView DataKeyNames="PriceSectionId">
<Columns>
<telerik:GridBoundColumn DataField="Name" UniqueName="name" HeaderText="Section" />
<telerik:GridEditCommandColumn UniqueName="EditCommandColumn" />
<telerik:GridTemplateColumn UniqueName="AddPart">
<ItemTemplate><asp:LinkButton ID="imgAddNew" runat="server" Text="New part" CommandArgument='<%# Eval("PriceSectionId") %>' OnClick="imgAddNew_Click" /></ItemTemplate>
</telerik:GridTemplateColumn>
<telerik:GridTemplateColumn UniqueName="Delete">
<ItemTemplate><asp:LinkButton ID="DeleteSectionButton" runat="server" Text="Delete" Visible='<%# ShowGroupDelete((System.Guid)Eval("PriceSectionId")) %>' CommandArgument='<%# Eval("PriceSectionId") %>' OnCommand="DeleteSectionButton_Click" /></ItemTemplate>
</telerik:GridTemplateColumn>
</Columns>
<DetailTables>
<telerik:GridTableView Name="Parts" DataKeyNames="PricePartId" AutoGenerateColumns="false">
<Columns>
<telerik:GridBoundColumn DataField="Name" UniqueName="Name" HeaderText="Part" />
<telerik:GridTemplateColumn UniqueName="View">
<ItemTemplate><asp:LinkButton ID="ViewSectionButton" runat="server" Text="Edit" CommandArgument='<%# Eval("PricePartId") %>' OnClick="ViewSectionButton_Click" /></ItemTemplate>
</telerik:GridTemplateColumn>
<telerik:GridTemplateColumn UniqueName="Delete">
<ItemTemplate><asp:LinkButton ID="DeletePartButton" runat="server" Text="Delete" CommandArgument='<%# Eval("PricePartId") %>' OnCommand="DeletePartButton_Click" /></ItemTemplate>
</telerik:GridTemplateColumn>
</Columns>
</telerik:GridTableView>
</DetailTables>
</MasterTableView>
</telerik:RadGrid>
<asp:Label ID="AddnewSectionLabel" runat="server" Text="Add a section" />
<asp:Label ID="NewSectionLabel" runat="server" Text="Name" />
<telerik:RadTextBox ID="NewSectionTextbox" runat="server" />
<asp:Label ID="NewSectionBlankEror" runat="server" Visible="false" Text="Enter a name." />
<asp:Label ID="SectionAlreadyExistsError" runat="server" Visible="false" Text="A section of that name already exists." />
</ContentTemplate></asp:UpdatePanel>
<uc:AdminFooter ID="AdminFooter1" runat="server" />
</asp:Content>
