<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Admin_UserAccounts" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" AutoPostBack="true" OnSelectionChanged="PortalSelector_OnSelectionChanged" />
<asp:HiddenField ID="hfPortalid" runat="server" />
<asp:CheckBox ID="UxCheckBoxAllocate" runat="server" OnCheckedChanged="UxCheckBoxAllocate_OnCheckedChanged" AutoPostBack="true" />
<asp:Panel ID="UxPanelAccounts" runat="server" />
<telerik:RadTextBox ID="UxTextBoxSearch" runat="server" />
<telerik:RadListBox ID="UxListUsers" runat="server" OnSelectedIndexChanged="UxListUsers_SelectedIndexChanged" AutoPostBack="true" SelectionMode="Single" />
<telerik:RadListBox ID="UxListAccounts" runat="server" TransferToID="UxListSelected" />
<telerik:RadListBox ID="UxListSelected" runat="server" />
<telerik:RadButton ID="UxButtonSave" runat="server" OnClick="UxButtonSave_Click" />
<telerik:RadButton ID="UxButtonCancel" runat="server" OnClick="UxButtonCancel_Click" />
<telerik:RadButton ID="UxButtonSearch" runat="server" OnClick="UxButtonSearch_Click" />
<telerik:RadButton ID="UxBottonAll" runat="server" OnClick="UxBottonAll_Click" />
</asp:Content>
