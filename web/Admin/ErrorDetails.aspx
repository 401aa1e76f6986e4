<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Admin_ErrorDetails" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="adminheader" runat="server" />
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" AutoPostBack="true" OnSelectionChanged="PortalSelector_OnSelectionChanged" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
<telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
<asp:Label ID="Label1" runat="server" />
<telerik:RadLabel ID="UxLabelStartDate" runat="server" />
<telerik:RadDatePicker ID="UxStartDate" runat="server" OnSelectedDateChanged="UxStartDate_SelectedDateChanged" AutoPostBack="true" />
<telerik:RadLabel ID="UxLabelEndDate" runat="server" />
<telerik:RadDatePicker ID="UxEndDate" runat="server" />
<telerik:RadButton ID="UxButtonShowErrors" runat="server" OnClick="UxButtonShowErrors_Click" />
<telerik:RadGrid ID="UxGridErrors" runat="server" OnNeedDataSource="UxGridErrors_OnNeedDataSource" AutoGenerateColumns="false" OnPageIndexChanged="UxGridErrors_PageIndexChanged"><MasterTableView DataKeyNames="ErrorId"><Columns><telerik:GridBoundColumn UniqueName="ErrorId" DataField="ErrorId" /><telerik:GridBoundColumn UniqueName="Username" DataField="Username" /><telerik:GridBoundColumn UniqueName="DateTime" DataField="DateTime" /><telerik:GridBoundColumn UniqueName="ErrorMessage" DataField="ErrorMessage" /></Columns></MasterTableView></telerik:RadGrid>
<telerik:RadLabel ID="UxLabelErrorMessgae" runat="server" />
<telerik:RadTextBox ID="UxTextBoxErrorMessage" runat="server" />
<telerik:RadLabel ID="UxLabelErrorPage" runat="server" />
<telerik:RadTextBox ID="UxTextBoxErrorPage" runat="server" />
<telerik:RadLabel ID="UxLabelInnerError" runat="server" />
<telerik:RadTextBox ID="UxTextBoxInnerError" runat="server" />
<telerik:RadLabel ID="UxLabelStackTrace" runat="server" />
<telerik:RadTextBox ID="UxTextBoxStackTrace" runat="server" />
</asp:Content>
