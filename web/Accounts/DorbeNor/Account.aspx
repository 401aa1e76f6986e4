<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Accounts.DorbeNor.AccountsDorbeNorAccount" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="CheckoutHeader" Src="~/WebControls/CheckoutHeader.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:CheckoutHeader ID="checkoutHeader" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel" runat="server" />
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server">
<telerik:RadTextBox ID="UxErrorMessage" runat="server" />
<asp:Label ID="UxLabelClientName" runat="server" />
<telerik:RadSearchBox ID="UxSearchBoxClient" runat="server" DataSourceID="SqlDataSource1" DataTextField="ClientName" DataValueField="ClientCode" OnSearch="RadSearchBox1_Search" OnDataSourceSelect="UxSearchBoxClient_DataSourceSelect" />
<asp:Label ID="UxLabelClientCode" runat="server" />
<telerik:RadSearchBox ID="UxSearchBoxCode" runat="server" DataSourceID="SqlDataSource1" DataTextField="ClientCode" DataValueField="ClientCode" OnSearch="UxSearchBoxCode_OnSearch" OnDataSourceSelect="UxSearchBoxCode_DataSourceSelect" />
<telerik:RadLabel ID="UxTextboxJobOffice" runat="server" />
<asp:Label ID="UxLabelJobDesc" runat="server" />
<telerik:RadComboBox ID="UxComboJobCode" runat="server" DataSourceID="SqlDataSource2" DataTextField="JobDesc" DataValueField="JobCode" AutoPostBack="true" OnSelectedIndexChanged="UxComboJobCode_SelectedIndexChanged" />
<asp:Label ID="UxLabelJobCode" runat="server" />
<telerik:RadLabel ID="UxTextBoxJobCode" runat="server" />
<asp:Label ID="UxLabelProjectDesc" runat="server" />
<telerik:RadComboBox ID="UxComboProjectCode" runat="server" DataSourceID="SqlDataSource3" DataTextField="ProjectDesc" DataValueField="ProjectCode" AutoPostBack="true" OnSelectedIndexChanged="UxComboProjectCode_SelectedIndexChanged" />
<asp:Label ID="UxLabelProjectCode" runat="server" />
<telerik:RadLabel ID="UxTextBoxProjectCode" runat="server" />
<asp:SqlDataSource ID="SqlDataSource1" runat="server" />
<asp:SqlDataSource ID="SqlDataSource2" runat="server" />
<asp:SqlDataSource ID="SqlDataSource3" runat="server" />
<asp:SqlDataSource ID="SqlDataSource4" runat="server" />
<asp:SqlDataSource ID="SqlDataSourceFilter" runat="server" />
<asp:Panel ID="nextHyperLink" runat="server"><telerik:RadButton ID="nextButton" runat="server" OnClick="nextHyperLink_Click" /></asp:Panel>
</telerik:RadAjaxPanel>
</asp:Content>
