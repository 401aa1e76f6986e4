<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Admin_Tabs" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="adminheader" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server">
<asp:HiddenField ID="HfLanguage" runat="server" />
<asp:Label ID="UxLabelPortal" runat="server" Text="Portal" />
<asp:DropDownList ID="ddlPortal" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPortal_SelectedIndexChanged" />
<asp:Label ID="UxLabelLanguage" runat="server" Text="Language" />
<asp:DropDownList ID="ddlLanguage" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlLanguage_SelectedIndexChanged" />
<telerik:RadListBox ID="UxRadListBox" runat="server" AutoPostBack="true" AllowReorder="true" OnSelectedIndexChanged="UxRadListBox_SelectedIndexChanged" />
<asp:Panel ID="Panel1" runat="server">
<asp:Label ID="UxLabelName" runat="server" Text="Title" />
<telerik:RadTextBox ID="UxRadTextBoxName" runat="server" />
<asp:Button ID="UxButtonSave" runat="server" Text="Save" OnClick="UxButtonSave_Click" />
</asp:Panel>
</telerik:RadAjaxPanel>
</asp:Content>
