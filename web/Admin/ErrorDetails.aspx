<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Admin_ErrorDetails" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="adminheader" runat="server" />
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" AutoPostBack="true" OnSelectionChanged="PortalSelector_OnSelectionChanged" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
<telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
<asp:Label ID="Label1" runat="server" Text="Error log" />
<telerik:RadLabel ID="UxLabelStartDate" runat="server" Text="From" />
<telerik:RadDatePicker ID="UxStartDate" runat="server" OnSelectedDateChanged="UxStartDate_SelectedDateChanged" AutoPostBack="true" />
<telerik:RadLabel ID="UxLabelEndDate" runat="server" Text="To" />
<telerik:RadDatePicker ID="UxEndDate" runat="server" />
<telerik:RadButton ID="UxButtonShowErrors" runat="server" Text="Show errors" OnClick="UxButtonShowErrors_Click" />
<telerik:RadGrid ID="UxGridErrors" runat="server" OnNeedDataSource="UxGridErrors_OnNeedDataSource" AutoGenerateColumns="false" OnPageIndexChanged="UxGridErrors_PageIndexChanged" OnSelectedIndexChanged="UxGridErrors_SelectedIndexChanged"><MasterTableView DataKeyNames="ErrorId"><Columns><telerik:GridBoundColumn UniqueName="ErrorId" DataField="ErrorId" HeaderText="Error ID" /><telerik:GridBoundColumn UniqueName="Username" DataField="Username" HeaderText="Username" /><telerik:GridBoundColumn UniqueName="DateTime" DataField="DateTime" HeaderText="Date" /><telerik:GridBoundColumn UniqueName="ErrorMessage" DataField="ErrorMessage" HeaderText="Error message" /><telerik:GridButtonColumn UniqueName="Select" CommandName="Select" Text="Details" /></Columns></MasterTableView></telerik:RadGrid>
<telerik:RadLabel ID="UxLabelErrorMessgae" runat="server" Text="Error message" />
<telerik:RadTextBox ID="UxTextBoxErrorMessage" runat="server" />
<telerik:RadLabel ID="UxLabelErrorPage" runat="server" Text="Page" />
<telerik:RadTextBox ID="UxTextBoxErrorPage" runat="server" />
<telerik:RadLabel ID="UxLabelInnerError" runat="server" Text="Inner error" />
<telerik:RadTextBox ID="UxTextBoxInnerError" runat="server" />
<telerik:RadLabel ID="UxLabelStackTrace" runat="server" Text="Stack trace" />
<telerik:RadTextBox ID="UxTextBoxStackTrace" runat="server" />
</asp:Content>
