<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Manager.Admin_Pricing_TextConstants" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminFooter" Src="~/WebControls/AdminFooter.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<asp:Label ID="AlreadyExistsError" runat="server" Visible="false" Text="A constant of that name already exists." />
<asp:Label ID="partsErrorLabel" runat="server" Visible="false" Text="The constant is used by these parts:" />
<telerik:RadTextBox ID="PartsErrorListbox" runat="server" Visible="false" />
<telerik:RadGrid ID="textGrid" runat="server" AutoGenerateColumns="false" OnNeedDataSource="textGrid_NeedDataSource" OnUpdateCommand="textGrid_UpdateCommand">
<MasterTableView DataKeyNames="PricePartId">
<Columns>
<telerik:GridBoundColumn DataField="Name" UniqueName="Name" ReadOnly="true" />
<telerik:GridTemplateColumn UniqueName="Value">
<ItemTemplate><%# GetText((string)Eval("PricePartQuery")) %></ItemTemplate>
<EditItemTemplate> <telerik:RadTextBox ID="ValueTextBox" runat="server" Text='<%# GetText((string)Eval("PricePartQuery")) %>' /></EditItemTemplate>
</telerik:GridTemplateColumn>
<telerik:GridTemplateColumn UniqueName="Delete">
<ItemTemplate><asp:LinkButton ID="DeletePartButton" runat="server" Text="Delete" CommandArgument='<%# Eval("PricePartId") %>' OnCommand="DeletePartButton_Click" /></ItemTemplate>
</telerik:GridTemplateColumn>
</Columns>
</MasterTableView>
</telerik:RadGrid>
<asp:Label ID="AddNewStringConstantLabel" runat="server" Text="Add a text constant" />
<asp:Label ID="stringConstantNameLabel" runat="server" Text="Name" />
<telerik:RadTextBox ID="stringConstantNameTextbox" runat="server" />
<asp:Label ID="stringConstantValueLabel" runat="server" Text="Value" />
<telerik:RadTextBox ID="stringConstantValueTextBox" runat="server" />
<asp:Button ID="StringConstantSubmit" runat="server" Text="Add" OnClick="StringConstantSubmit_Click" />
<asp:Label ID="textError" runat="server" Visible="false" Text="Enter a name and a value." />
</ContentTemplate></asp:UpdatePanel>
<uc:AdminFooter ID="AdminFooter1" runat="server" />
</asp:Content>
