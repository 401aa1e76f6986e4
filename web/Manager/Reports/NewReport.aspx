<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Manager.Manager_NewReport" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register Assembly="Zalrivex.Skyline.Web" Namespace="Zalrivex.Skyline.Web.Controls" TagPrefix="skyline" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:ImageButton ID="ImageBack" runat="server" PostBackUrl="Reports.aspx" />
<asp:HyperLink ID="Backbutton" runat="server" NavigateUrl="Reports.aspx" />
<asp:Label ID="QueryNameLabel" runat="server" />
<telerik:RadTextBox ID="NewQueryNameTextBox" runat="server" />
<asp:RequiredFieldValidator ID="RFVName" runat="server" ControlToValidate="NewQueryNameTextBox" ValidationGroup="Save" />
<asp:Label ID="QueryDescriptionLabel" runat="server" />
<telerik:RadTextBox ID="NewQueryDescriptionTextBox" runat="server" />
<asp:RequiredFieldValidator ID="RFVDescription" runat="server" ControlToValidate="NewQueryDescriptionTextBox" ValidationGroup="Save" />
<asp:Button ID="SaveQueryButton" runat="server" ValidationGroup="Save" OnClick="SaveQueryButton_Click" />
<asp:Label ID="helplink" runat="server" />
<skyline:WebControls_QueryCreator ID="QueryCreator1" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
<asp:Label ID="ReportLabel" runat="server" />
<asp:Label ID="UxLabelError" runat="server" />
<asp:Button ID="RunQueryButton" runat="server" OnClick="RunQueryButton_Click" />
<asp:Button ID="ExportButton" runat="server" Enabled="false" OnClick="ExportButton_Click" />
<asp:Label ID="UxLabelSeperator" runat="server" />
<telerik:RadComboBox ID="UxRadComboBoxSeparator" runat="server" />
<asp:CheckBox ID="UxCheckBoxQuotes" runat="server" />
<asp:Label ID="ErrorMessageLabel" runat="server" Visible="false" />
<telerik:RadGrid ID="ReportTest" runat="server" AutoGenerateColumns="false" Visible="false" />
<asp:ValidationSummary ID="ValidationSummary1" runat="server" ValidationGroup="Save" />
</asp:Content>
