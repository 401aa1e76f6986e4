<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.LibrarySearch" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="LibraryItem" Src="~/WebControls/LibraryItem.ascx" %>
<%@ Register TagPrefix="uc" TagName="Pager" Src="~/WebControls/pager.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadWindowManager ID="RadWindowManager2" runat="server" />
<telerik:RadWindow ID="RadWindow1" runat="server" />
<asp:HiddenField ID="hidId" runat="server" />
<asp:HiddenField ID="hidcount" runat="server" />
<telerik:RadButton ID="UxHomeButton" runat="server" OnClick="UxHomeButton_Click" />
<asp:TextBox ID="TxtSearch" runat="server" />
<asp:ImageButton ID="BtnSearch" runat="server" OnClick="BtnSearch_Click" />
<div id="AlertPanel" runat="server" visible="false">
<telerik:RadLabel ID="UxLabelAlert" runat="server" />
</div>
<asp:DataGrid ID="GridView1" runat="server" AutoGenerateColumns="false" Visible="false">
<Columns>
<asp:TemplateColumn>
<ItemTemplate>
<uc:LibraryItem ID="LibraryItem1" runat="server" Document='<%# (Zalrivex.Skyline.EntityFramework.Document)Container.DataItem %>' ListWidth='<%# ListWidth %>' />
</ItemTemplate>
</asp:TemplateColumn>
<asp:BoundColumn DataField="CreatedDate" />
<asp:BoundColumn DataField="FileSize" />
<asp:BoundColumn DataField="NumberOfPages" />
<asp:BoundColumn DataField="UploadedBy" />
</Columns>
</asp:DataGrid>
<asp:Repeater ID="rptThumbs" runat="server">
<ItemTemplate>
<uc:LibraryItem ID="LibraryItem1" runat="server" Document='<%# (Zalrivex.Skyline.EntityFramework.Document)Container.DataItem %>' TitleWidth='<%# TitleWidth %>' PullPrint='<%# PullPrintLicensed %>' RemoteDocStore='<%# RemoteDocumentStore %>' ColourAnalysisOn='<%# ColourAnalysisOn %>' HighlightText='<%# TxtSearch.Text %>' ShowLibraryName="true" ViewType="ThreeUp" />
</ItemTemplate>
</asp:Repeater>
<uc:Pager ID="Pager1" runat="server" OnPaged="Pager1_Paged" />
</asp:Content>
