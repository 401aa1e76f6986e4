<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Manager.Admin_Pricing_NumberConstants" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register Assembly="eWorld.UI" Namespace="eWorld.UI" TagPrefix="ew" %>
<%@ Register TagPrefix="uc" TagName="AdminFooter" Src="~/WebControls/AdminFooter.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<asp:Label ID="AlreadyExistsError" runat="server" Visible="false" Text="A constant of that name already exists." />
<asp:Label ID="partsErrorLabel" runat="server" Visible="false" Text="The constant is used by these parts:" />
<telerik:RadTextBox ID="PartsErrorListbox" runat="server" Visible="false" />
<telerik:RadGrid ID="numberGrid" runat="server" AutoGenerateColumns="false" OnNeedDataSource="numberGrid_NeedDataSource" OnUpdateCommand="numberGrid_UpdateCommand">
<MasterTableView DataKeyNames="PricePartId,Name">
<Columns>
<telerik:GridBoundColumn DataField="Name" UniqueName="Name" HeaderText="Name" ReadOnly="true" />
<telerik:GridTemplateColumn UniqueName="Value" HeaderText="Value">
<ItemTemplate><%# GetText((string)Eval("PricePartQuery")) %></ItemTemplate>
<EditItemTemplate> <ew:NumericBox ID="ValueBox" runat="server" Text='<%# GetText((string)Eval("PricePartQuery")) %>' /></EditItemTemplate>
</telerik:GridTemplateColumn>
<telerik:GridEditCommandColumn UniqueName="EditCommandColumn" />
<telerik:GridTemplateColumn UniqueName="Delete">
<ItemTemplate><asp:LinkButton ID="DeletePartButton" runat="server" Text="Delete" CommandArgument='<%# Eval("PricePartId") %>' OnCommand="DeletePartButton_Click" /></ItemTemplate>
</telerik:GridTemplateColumn>
</Columns>
</MasterTableView>
</telerik:RadGrid>
<asp:Label ID="AddNewNumberConstantLabel" runat="server" Text="Add a number constant" />
<asp:Label ID="numberConstantName" runat="server" Text="Name" />
<telerik:RadTextBox ID="numberConstantNameTextbox" runat="server" />
<asp:Label ID="numberConstantsValueLabel" runat="server" Text="Value" />
<ew:NumericBox ID="constantNumberBox" runat="server" />
<asp:Button ID="numberConstantSubmit" runat="server" Text="Add" OnClick="numberConstantSubmit_Click" />
<asp:Label ID="numberError" runat="server" Visible="false" Text="Enter a name and a value." />
</ContentTemplate></asp:UpdatePanel>
<uc:AdminFooter ID="AdminFooter1" runat="server" />
</asp:Content>
