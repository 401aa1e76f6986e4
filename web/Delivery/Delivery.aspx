<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Delivery" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="CheckoutHeader" Src="~/WebControls/CheckoutHeader.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:CheckoutHeader ID="checkoutHeader" runat="server" />
<telerik:RadAjaxPanel ID="pnl" runat="server">
<asp:Panel ID="AdminView" runat="server">
<asp:Label ID="uxLabelConnectionString" runat="server" />
<telerik:RadTextBox ID="uxRadTextBoxConnection" runat="server" />
<asp:Label ID="uxLabelGridSelect" runat="server" />
<telerik:RadTextBox ID="uxRadTextBoxGridSelect" runat="server" />
<telerik:RadTextBox ID="uxRadTextBoxFieldsSelect" runat="server" />
<telerik:RadTextBox ID="uxRadTextBoxTest" runat="server" />
<asp:Button ID="uxButtonLoadGrid" runat="server" OnClick="uxButtonLoadGrid_Click" />
<asp:Button ID="uxButtonHideGrid" runat="server" OnClick="uxButtonHideGrid_Click" />
<asp:Button ID="uxButtonLoadFields" runat="server" OnClick="uxButtonLoadFields_Click" />
<asp:Button ID="uxButtonSave" runat="server" OnClick="uxButtonSave_Click" />
<asp:Label ID="uxLabelGridError" runat="server" Visible="false" />
<telerik:RadGrid ID="RadGrid1" runat="server" Visible="false" />
</asp:Panel>
<asp:Label ID="uxLabelFieldsError" runat="server" Visible="false" />
<asp:Label ID="uxLabelRecords" runat="server" />
<asp:Label ID="uxLabelFirstName" runat="server" />
<telerik:RadTextBox ID="RadTextBoxFirstName" runat="server" ReadOnly="true" />
<asp:Label ID="uxLabelFamilyName" runat="server" />
<telerik:RadTextBox ID="RadTextBoxFamilyName" runat="server" ReadOnly="true" />
<asp:Label ID="uxLabelPhoneNumber" runat="server" />
<telerik:RadTextBox ID="RadTextBoxPhoneNumber" runat="server" ReadOnly="true" />
<asp:Label ID="uxLabelEmail" runat="server" />
<telerik:RadTextBox ID="RadTextBoxEmail" runat="server" ReadOnly="true" />
<asp:Label ID="uxLabelOrgName" runat="server" />
<telerik:RadTextBox ID="RadTextBoxOrgName" runat="server" ReadOnly="true" />
<asp:Label ID="uxLabelStreet" runat="server" />
<telerik:RadTextBox ID="RadTextBoxStreet" runat="server" ReadOnly="true" />
<asp:Label ID="uxLabelCity" runat="server" />
<telerik:RadTextBox ID="RadTextBoxCity" runat="server" ReadOnly="true" />
<asp:Label ID="uxLabelRegion" runat="server" />
<telerik:RadTextBox ID="RadTextBoxRegion" runat="server" ReadOnly="true" />
<asp:Label ID="uxLabelPostcode" runat="server" />
<telerik:RadTextBox ID="RadTextBoxPostcode" runat="server" ReadOnly="true" />
<asp:LinkButton ID="nextHyperLink" runat="server" OnClick="nextHyperLink_Click" />
<asp:Button ID="nextButton" runat="server" OnClick="nextHyperLink_Click" />
</telerik:RadAjaxPanel>
</asp:Content>
