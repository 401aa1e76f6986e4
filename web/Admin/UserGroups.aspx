<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Admin_UserGroups" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="adminheader" runat="server" />
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" AutoPostBack="true" OnSelectionChanged="PortalSelector_OnSelectionChanged" />
<asp:HiddenField ID="hfGroupId" runat="server" />
<telerik:RadTreeView ID="RadTreeView1" runat="server" OnNodeDataBound="RadTreeView1_NodeDataBound" OnNodeClick="RadTreeView1_NodeClick" />
<telerik:RadTextBox ID="UxTextBoxGroupName" runat="server" />
<asp:ImageButton ID="uxImageButtonAdd" runat="server" AlternateText="Add" OnClick="uxImageButtonAdd_Click" />
<asp:ImageButton ID="uxImageButtonUpdate" runat="server" AlternateText="Rename" OnClick="uxImageButtonUpdate_Click" />
<asp:ImageButton ID="uxImageButtonDelete" runat="server" AlternateText="Delete" OnClick="uxImageButtonDelete_Click" />
<telerik:RadButton ID="UxButtonSaveTree" runat="server" Text="Save order" OnClick="UxButtonSaveTree_Click" />
<asp:Label ID="UxLabelError" runat="server" Visible="false" />
<telerik:RadTextBox ID="UxRadTextBoxSearchGroup" runat="server" />
<asp:ImageButton ID="ImageButtonSearchGroup" runat="server" AlternateText="Search" OnClick="ImageButtonSearchGroup_Click" />
<telerik:RadTextBox ID="UxRadTextBoxSearchUsers" runat="server" />
<asp:ImageButton ID="ImageButtonSearchUsers" runat="server" AlternateText="Search" OnClick="ImageButtonSearchUsers_Click" />
<asp:Label ID="UxLabelUsersNotInGroup" runat="server" />
<telerik:RadListBox ID="UxListBoxUsersNotInGroup" runat="server" SelectionMode="Multiple" TransferToID="UxListBoxUsersInGroup" />
<asp:Label ID="uxLabelUsers" runat="server" />
<telerik:RadListBox ID="UxListBoxUsersInGroup" runat="server" SelectionMode="Multiple" />
<telerik:RadButton ID="UxButtonSave" runat="server" Text="Save" OnClick="UxButtonSave_OnClick" />
</asp:Content>
