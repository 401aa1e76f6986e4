<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.DocumentTypes" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="adminheader" runat="server" />
<telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
<telerik:RadAjaxPanel ID="pnl" runat="server">
<uc:PortalSelector ID="PortalSelector1" runat="server" AutoPostBack="true" OnSelectionChanged="PortalSelector_OnSelectionChanged" />
<telerik:RadGrid ID="grdDoctype" runat="server" AutoGenerateColumns="false" OnNeedDataSource="grdDoctype_NeedDataSource" OnUpdateCommand="grdDoctype_UpdateCommand" OnDeleteCommand="confirmButton_Clicked">
<MasterTableView DataKeyNames="DocumentTypeId">
<Columns>
<telerik:GridBoundColumn UniqueName="DocumentType" DataField="DocumentType1" HeaderText="Document type" />
<telerik:GridBoundColumn UniqueName="Extension" DataField="Extension" HeaderText="Extension" />
<telerik:GridEditCommandColumn UniqueName="EditCommandColumn" />
<telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" Text="Delete" />
</Columns>
</MasterTableView>
</telerik:RadGrid>
<asp:Label ID="DocumentTypeLabel" runat="server" />
<telerik:RadTextBox ID="DocumentTypeTextBox" runat="server" />
<asp:RequiredFieldValidator ID="DocumentTypeValidator" runat="server" ControlToValidate="DocumentTypeTextBox" ValidationGroup="addnew" />
<asp:Label ID="ExtensionLabel" runat="server" />
<telerik:RadTextBox ID="ExtensionTextBox" runat="server" />
<asp:RequiredFieldValidator ID="ExtensionValidator" runat="server" ControlToValidate="ExtensionTextBox" ValidationGroup="addnew" />
<asp:Button ID="addnew" runat="server" Text="Add" ValidationGroup="addnew" OnClick="addnew_Click" />
</telerik:RadAjaxPanel>
</asp:Content>
