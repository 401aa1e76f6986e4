<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Manager.Admin_QuoteCreator" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminFooter" Src="~/WebControls/AdminFooter.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="noExpiryError" runat="server" Visible="false" Text="Enter an expiry date." />
<asp:Label ID="noQuoteError" runat="server" Visible="false" Text="Enter a quote for every item." />
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource" OnItemCreated="RadGrid1_ItemCreated">
<MasterTableView DataKeyNames="OrderDetailId">
<Columns>
<telerik:GridBoundColumn DataField="OrderDetailId" UniqueName="OrderDetailId" />
<telerik:GridBoundColumn DataField="Document.FileName" UniqueName="Document" />
<telerik:GridBoundColumn DataField="Product.Name" UniqueName="ProductName" />
</Columns>
<DetailTables>
<telerik:GridTableView Name="UserTable" AutoGenerateColumns="false">
<Columns>
<telerik:GridTemplateColumn UniqueName="QuoteColumn">
<ItemTemplate>
<asp:Label ID="Quotelabel" runat="server" />
<telerik:RadNumericTextBox ID="QuoteTextBox" runat="server" />
<asp:Label ID="QuoteNotesLabel" runat="server" />
<telerik:RadTextBox ID="QuoteNotesTextBox" runat="server" />
</ItemTemplate>
</telerik:GridTemplateColumn>
</Columns>
</telerik:GridTableView>
</DetailTables>
</MasterTableView>
</telerik:RadGrid>
<uc:AdminFooter ID="AdminFooter1" runat="server" />
</asp:Content>
