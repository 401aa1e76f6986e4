<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Libraries" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="LibraryView" Src="~/WebControls/LibraryView.ascx" %>
<%@ Register TagPrefix="uc" TagName="LibraryItem" Src="~/WebControls/LibraryItem.ascx" %>
<%@ Register TagPrefix="uc" TagName="QueueSummary" Src="~/WebControls/QueueSummary.ascx" %>
<%@ Register TagPrefix="uc" TagName="Pager" Src="~/WebControls/pager.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hidId" runat="server" />
<asp:HiddenField ID="hidcount" runat="server" />
<asp:HiddenField ID="hidCkeckAll" runat="server" />
<asp:Label ID="UxLibraryName" runat="server" />
<asp:TextBox ID="TxtSearch" runat="server" />
<asp:ImageButton ID="BtnSearch" runat="server" OnClick="BtnSearch_Click" />
<asp:Panel ID="UxMessagePanel" runat="server" />
<uc:QueueSummary ID="QueueSummary1" runat="server" />
<uc:LibraryView ID="LibraryView1" runat="server" OnDelete="LibraryView1_Delete" OnCopy="LibraryView1_Copy" OnMove="LibraryView1_Move" OnSelecteAll="LibraryView1_SelectAll" OnConcatenate="LibraryView1_Concatenate" OnHelp="LibrararyView1_Help" />
<span id="selectAll" runat="server">
<asp:CheckBox ID="chk_selectall" runat="server" />
<asp:Label ID="lblSelectAll" runat="server" AssociatedControlID="chk_selectall" />
</span>
<asp:DataGrid ID="GridView1" runat="server" AutoGenerateColumns="false" AllowSorting="true" OnSortCommand="GridView1_Sorting">
<Columns>
<asp:TemplateColumn SortExpression="FileName">
<ItemTemplate>
<uc:LibraryItem ID="LibraryItem1" runat="server" Document='<%# (Zalrivex.Skyline.EntityFramework.Document)Container.DataItem %>' ListWidth='<%# ListWidth %>' PullPrint='<%# PullPrintLicensed %>' RemoteDocStore='<%# RemoteDocumentStore %>' ColourAnalysisOn='<%# ColourAnalysisOn %>' OnListItemSelected="LibraryItem1_ListItemSelected" />
</ItemTemplate>
</asp:TemplateColumn>
<asp:BoundColumn DataField="CreatedDate" SortExpression="CreatedDate" />
<asp:BoundColumn DataField="FileSize" SortExpression="FileSize" />
<asp:BoundColumn DataField="NumberOfPages" SortExpression="NumberOfPages" />
<asp:TemplateColumn SortExpression="UploadedBy"><ItemTemplate><%# HttpUtility.HtmlEncode(Eval("User.UserName")) %></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<asp:Repeater ID="rptThumbs" runat="server">
<ItemTemplate>
<uc:LibraryItem ID="LibraryItem1" runat="server" Document='<%# (Zalrivex.Skyline.EntityFramework.Document)Container.DataItem %>' TitleWidth='<%# TitleWidth %>' PullPrint='<%# PullPrintLicensed %>' RemoteDocStore='<%# RemoteDocumentStore %>' ColourAnalysisOn='<%# ColourAnalysisOn %>' OnListItemSelected="LibraryItem1_ListItemSelected" ViewType="ThreeUp" />
</ItemTemplate>
</asp:Repeater>
<asp:Panel ID="bookView" runat="server" Visible="false" />
<uc:Pager ID="Pager1" runat="server" OnPaged="Pager1_Paged" />
<telerik:RadWindow ID="RadWindow1" runat="server" />
</asp:Content>
