<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Manager_Reports_OrderReports" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" AutoPostBack="true" OnSelectionChanged="PortalSelector_OnSelectionChanged" />
<telerik:RadAjaxPanel ID="MessagePanel" runat="server">
<asp:Label ID="helplink" runat="server" />
<telerik:RadTreeView ID="UxTreeView" runat="server" CheckBoxes="true" />
<telerik:RadComboBox ID="ReportPeriodDropDown" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ReportPeriodDropDown_SelectedIndexChanged" />
<telerik:RadDateTimePicker ID="FromDatePicker" runat="server" />
<telerik:RadDateTimePicker ID="ToDatePicker" runat="server" />
<asp:Button ID="UxButtonLoadGrid" runat="server" Text="Load" OnClick="UxButtonLoadGrid_Click" />
<telerik:RadDropDownList ID="UxDropdownReports" runat="server" />
<asp:Button ID="UxButtonLoad" runat="server" Text="Load report" Enabled="false" OnClick="UxButtonLoad_Click" />
<telerik:RadTextBox ID="UxTextboxReportName" runat="server" />
<telerik:RadTextBox ID="UxTextboxReportDescription" runat="server" />
<asp:Button ID="UxButtonSave" runat="server" Text="Save report" OnClick="UxButtonSave_Click" />
<asp:Button ID="UxButtonRDelete" runat="server" Text="Delete report" OnClick="UxButtonRDelete_Click" />
<telerik:RadComboBox ID="UxRadComboBoxSeparator" runat="server" />
<asp:CheckBox ID="UxCheckBoxQuotes" runat="server" />
<asp:Button ID="UxButtonExport" runat="server" Text="Export" OnClick="UxButtonExport_Click" />
<telerik:RadGrid ID="UxOrdersGrid" runat="server" AutoGenerateColumns="true" AllowSorting="true" OnNeedDataSource="UxOrdersGrid_NeedDataSource" OnColumnCreated="UxOrdersGrid_ColumnCreated" OnItemDataBound="UxOrdersGrid_ItemDataBound" OnSortCommand="UxOrdersGrid_SortCommand" />
</telerik:RadAjaxPanel>
</asp:Content>
