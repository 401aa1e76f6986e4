<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="ColourAnalysis" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="uxLabelDocName" runat="server" /><asp:Label ID="SelectedDocumentName" runat="server" />
<asp:Image ID="thumbNail" runat="server" />
<asp:Label ID="UxLabelDocPages" runat="server" /><asp:Label ID="UxLabelPages" runat="server" />
<asp:Label ID="UxLabelColourAnalysis" runat="server" />
<asp:Panel ID="ColourDetailsPanel" runat="server">
<asp:Label ID="UxLabelColourPagesTitle" runat="server" /><asp:Label ID="UxLabelColourPages" runat="server" />
<asp:Label ID="UxLabelMonoPagesTitle" runat="server" /><asp:Label ID="UxLabelMonoPages" runat="server" />
</asp:Panel>
<asp:XmlDataSource ID="XmlDataSource" runat="server" XPath="//Page" EnableCaching="false" />
<telerik:RadGrid ID="UxGridDetails" runat="server" DataSourceID="XmlDataSource" AutoGenerateColumns="false" OnItemDataBound="UxGridDetails_ItemDataBound" OnPreRender="UxGridDetails_PreRender">
<MasterTableView>
<Columns>
<telerik:GridBoundColumn DataField="monochrome" UniqueName="monochrome" />
<telerik:GridBoundColumn DataField="valid" UniqueName="valid" />
<telerik:GridBoundColumn DataField="cyan" UniqueName="cyan" HeaderText="Cyan" />
<telerik:GridBoundColumn DataField="magenta" UniqueName="magenta" HeaderText="Magenta" />
<telerik:GridBoundColumn DataField="yellow" UniqueName="yellow" HeaderText="Yellow" />
<telerik:GridBoundColumn DataField="black" UniqueName="black" HeaderText="Black" />
</Columns>
</MasterTableView>
</telerik:RadGrid>
<telerik:RadButton ID="UxButtonDownload" runat="server" />
<telerik:RadButton ID="UxButtonOrder" runat="server" OnPreRender="UxButtonOrder_PreRender" />
<telerik:RadButton ID="UxButtonBack" runat="server" OnClick="UxButtonBack_Click" />
<asp:HiddenField ID="hiddenDocumentId" runat="server" />
<asp:HiddenField ID="ReturnUrl" runat="server" />
</asp:Content>
