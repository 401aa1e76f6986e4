<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_QuoteCreator" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register Assembly="eWorld.UI" Namespace="eWorld.UI" TagPrefix="ew" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="AdminFooter" Src="~/WebControls/AdminFooter.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="adminheader" runat="server" />
<asp:Label ID="noExpiryError" runat="server" Visible="false" />
<asp:Label ID="noQuoteError" runat="server" Visible="false" Text="Please enter a quote for every line." />
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource">
<MasterTableView DataKeyNames="OrderDetailId">
<Columns>
<telerik:GridBoundColumn UniqueName="OrderDetailId" DataField="OrderDetailId" HeaderText="Line" />
<telerik:GridBoundColumn UniqueName="Document" DataField="Document.FileName" HeaderText="Document" />
<telerik:GridBoundColumn UniqueName="ProductName" DataField="Product.Name" HeaderText="Product" />
</Columns>
<DetailTables>
<telerik:GridTableView AutoGenerateColumns="false">
<Columns>
<telerik:GridTemplateColumn UniqueName="Quote" HeaderText="Quote">
<ItemTemplate>
<asp:Label ID="QuoteLabel" runat="server" Text="Quote" />
<ew:NumericBox ID="Quote" runat="server" />
<asp:Label ID="QuoteNotesLabel" runat="server" Text="Notes" />
<asp:TextBox ID="QuoteNotes" runat="server" TextMode="MultiLine" />
</ItemTemplate>
</telerik:GridTemplateColumn>
</Columns>
</telerik:GridTableView>
</DetailTables>
</MasterTableView>
</telerik:RadGrid>
<uc:AdminFooter ID="AdminFooter1" runat="server" />
</asp:Content>
