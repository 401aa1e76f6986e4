<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Admin_SmartCalendar" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadScriptBlock ID="RadCodeBlock1" runat="server" />
<telerik:RadAjaxManager ID="AjaxManager" runat="server" />
<telerik:RadAjaxLoadingPanel ID="LoadingPanel" runat="server" />
<asp:HiddenField ID="hidPortalId" runat="server" />
<asp:HiddenField ID="MondayWorkday" runat="server" />
<asp:HiddenField ID="TuesdayWorkday" runat="server" />
<asp:HiddenField ID="WednesdayWorkday" runat="server" />
<asp:HiddenField ID="ThursdayWorkday" runat="server" />
<asp:HiddenField ID="FridayWorkday" runat="server" />
<asp:HiddenField ID="SaturdayWorkday" runat="server" />
<asp:HiddenField ID="SundayWorkday" runat="server" />
<asp:HiddenField ID="ThresholdAmber" runat="server" />
<asp:HiddenField ID="ThresholdRed" runat="server" />
<uc:AdminHeader ID="adminheader" runat="server" />
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" AutoPostBack="true" OnSelectionChanged="PortalSelector_OnSelectionChanged" />
<asp:Label ID="AdminTitle" runat="server" />
<asp:CheckBox ID="UxCheckBoxShowCalendar" runat="server" AutoPostBack="true" OnCheckedChanged="UxCheckBoxShowCalendar_CheckedChanged" />
<telerik:RadLabel ID="UxLabelCheckoutHeading" runat="server" />
<telerik:RadTextBox ID="UxTextBoxCheckoutHeading" runat="server" />
<telerik:RadLabel ID="UxLabelUserPrompt" runat="server" />
<telerik:RadTextBox ID="UxTextboxUserPrompt" runat="server" />
<asp:CheckBox ID="UxCheckboxRed" runat="server" />
<telerik:RadLabel ID="UxLabelWarning" runat="server" />
<telerik:RadTextBox ID="UxTextBoxWarning" runat="server" />
<asp:Panel ID="UxCalendarPanel" runat="server">
<telerik:RadCalendar ID="UxCalendar" runat="server" OnDayRender="UxCalendar_DayRender" OnSelectionChanged="UxCalendar_SelectionChanged" />
<asp:CheckBox ID="UxCheckBoxAllowToday" runat="server" />
<telerik:RadLabel ID="UxLabelLeadTime" runat="server" />
<telerik:RadNumericTextBox ID="UxNumericLeadTime" runat="server" />
<telerik:RadLabel ID="UxLabelWorkDays" runat="server" />
<asp:CheckBox ID="UxCheckBoxMonday" runat="server" />
<asp:CheckBox ID="UxCheckBoxTuesday" runat="server" />
<asp:CheckBox ID="UxCheckBoxWednesday" runat="server" />
<asp:CheckBox ID="UxCheckBoxThursday" runat="server" />
<asp:CheckBox ID="UxCheckBoxFriday" runat="server" />
<asp:CheckBox ID="UxCheckBoxSaturday" runat="server" />
<asp:CheckBox ID="UxCheckBoxSunday" runat="server" />
<telerik:RadLabel ID="UxLabelJobsPerDayTitle" runat="server" />
<telerik:RadNumericTextBox ID="UxTextboxJobsPerDay" runat="server" />
<telerik:RadLabel ID="UxLabelJobsPerDay" runat="server" />
<telerik:RadLabel ID="UxLabelSelectedTitle" runat="server" />
<telerik:RadNumericTextBox ID="UxTextboxSelected" runat="server" />
<telerik:RadLabel ID="UxLabelSelected" runat="server" />
<telerik:RadLabel ID="UxLabelThresholdAmberTitle" runat="server" />
<telerik:RadNumericTextBox ID="UxNumericTextBoxAmber" runat="server" />
<telerik:RadLabel ID="UxLabelThresholdAmber" runat="server" />
<telerik:RadLabel ID="UxLabelThresholdRedTitle" runat="server" />
<telerik:RadNumericTextBox ID="UxNumericTextBoxRed" runat="server" />
<telerik:RadLabel ID="UxLabelThresholdRed" runat="server" />
<telerik:RadLabel ID="UxLabelDateAvailable" runat="server" />
<telerik:RadTextBox ID="UxTextboxDateAvailable" runat="server" />
<telerik:RadLabel ID="RadLabel1" runat="server" />
<telerik:RadTextBox ID="UxTextBoxDateGreen" runat="server" />
<telerik:RadLabel ID="RadLabel2" runat="server" />
<telerik:RadTextBox ID="UxTextBoxDateAmber" runat="server" />
<telerik:RadLabel ID="RadLabel3" runat="server" />
<telerik:RadTextBox ID="UxTextBoxDateRed" runat="server" />
<telerik:RadLabel ID="RadLabel4" runat="server" />
<telerik:RadTextBox ID="UxTextBoxDateClosed" runat="server" />
</asp:Panel>
<telerik:RadAjaxPanel ID="AjaxPanel" runat="server">
<asp:Label ID="UxLabelSavedOk" runat="server" Visible="false" Text="Saved" />
<telerik:RadButton ID="UxButtonSave" runat="server" Text="Save" OnClick="UxButtonSave_Click" />
<telerik:RadButton ID="UxButtonCancel" runat="server" Text="Cancel" OnClick="UxButtonCancel_Click" />
</telerik:RadAjaxPanel>
</asp:Content>
