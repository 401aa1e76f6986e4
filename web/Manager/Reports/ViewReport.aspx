<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Manager.Manager_ViewReport" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:ImageButton ID="ImageBack" runat="server" PostBackUrl="Reports.aspx" />
<asp:HyperLink ID="Backbutton" runat="server" NavigateUrl="Reports.aspx" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
<asp:Label ID="QueryNameLabel" runat="server" />
<asp:Label ID="QueryDescriptionLabel" runat="server" />
<asp:Label ID="ReportName" runat="server" />
<asp:Label ID="ReportDescription" runat="server" />
<asp:Label ID="ReportPeriodLabel" runat="server" Text="Period" />
<telerik:RadComboBox ID="ReportPeriodDropDown" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ReportPeriodDropDown_SelectedIndexChanged" />
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" OnSelectionChanged="PortalSelector_OnSelectionChanged" />
<telerik:RadDateTimePicker ID="FromDatePicker" runat="server" OnSelectedDateChanged="FromDatePicker_SelectedDateChanged" />
<asp:Label ID="ToLabel" runat="server" Text="to" />
<telerik:RadDateTimePicker ID="ToDatePicker" runat="server" OnSelectedDateChanged="ToDatePicker_SelectedDateChanged" />
<telerik:RadAjaxPanel ID="ajaxPanel" runat="server">
<asp:Label ID="ReportLabel" runat="server" />
<asp:Label ID="UxLabelError" runat="server" />
<asp:Button ID="RunQueryButton" runat="server" OnClick="RunQueryButton_Click" />
<asp:Label ID="UxLabelRecords" runat="server" />
<asp:Button ID="ExportButton" runat="server" OnClick="ExportButton_Click" />
<asp:Label ID="UxLabelSeperator" runat="server" />
<telerik:RadComboBox ID="UxRadComboBoxSeparator" runat="server" />
<asp:CheckBox ID="UxCheckBoxQuotes" runat="server" />
<telerik:RadGrid ID="Report" runat="server" AutoGenerateColumns="false" />
<asp:Label ID="ReportNotSetUpCorrectly" runat="server" Visible="false" />
</telerik:RadAjaxPanel>
</asp:Content>
