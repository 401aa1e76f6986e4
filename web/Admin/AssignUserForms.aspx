<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Admin_AssignUserForms" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Button ID="HiddenButtonUniqueID" runat="server" />
<asp:Panel ID="DummyPanel" runat="server" />
<uc:AdminHeader ID="adminheader" runat="server" />
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
<telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
<asp:Label ID="Label1" runat="server" />
<telerik:RadButton ID="UxButtonCustomerForms" runat="server" OnClick="UxButtonCustomerForms_OnClick" />
<telerik:RadLabel ID="UxLabelAssignForms" runat="server" />
<asp:RadioButton ID="UxOptionUnassigned" runat="server" GroupName="AssignTo" />
<asp:RadioButton ID="UxOptionAllUsers" runat="server" GroupName="AssignTo" OnCheckedChanged="UxOptionAllUsers_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="UxOptionUsers" runat="server" GroupName="AssignTo" OnCheckedChanged="UxOptionUsers_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="UxOptionUserGroups" runat="server" GroupName="AssignTo" OnCheckedChanged="UxOptionUserGroups_CheckedChanged" AutoPostBack="true" />
<telerik:RadButton ID="UxButtonSave" runat="server" OnClick="UxButtonSave_OnClick" />
<telerik:RadLabel ID="UxLabelForms" runat="server" />
<telerik:RadListBox ID="UxListBoxForms" runat="server" OnSelectedIndexChanged="UxListBoxForms_SelectedIndexChanged" AutoPostBack="true" SelectionMode="Single" />
<telerik:RadLabel ID="UxLabelAssigned" runat="server" />
<telerik:RadListBox ID="UxListBoxAsigned" runat="server" />
<telerik:RadLabel ID="UxLabelUsers" runat="server" />
<telerik:RadSearchBox ID="UxSearchBox" runat="server" OnDataSourceSelect="UxSearch_OnDataSourceSelect" OnSearch="UxSearch_OnSearch" />
<telerik:RadListBox ID="UxListBoxUsers" runat="server" TransferToID="UxListBoxAsigned" />
<telerik:RadAjaxPanel ID="AjaxPanel" runat="server" />
</asp:Content>
