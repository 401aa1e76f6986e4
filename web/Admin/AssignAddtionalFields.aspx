<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Admin_AssignAddtionalFields" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="adminheader" runat="server" />
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" AutoPostBack="true" OnSelectionChanged="PortalSelector_OnSelectionChanged" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
<asp:Label ID="UxLabelProducts" runat="server" />
<asp:Label ID="UxLabelAssingAdditionalFieldsHeader" runat="server" />
<telerik:RadButton ID="UxButtonDefine" runat="server" OnClick="UxButtonDefine_Click" />
<telerik:RadListBox ID="UxListBoxProducts" runat="server" OnSelectedIndexChanged="UxListBoxProducts_OnSelectedIndexChanged" AutoPostBack="true" SelectionMode="Single" />
<telerik:RadListBox ID="UxListBoxSelected" runat="server" OnSelectedIndexChanged="UxListBoxSelected_SelectedIndexChanged" AutoPostBack="true" SelectionMode="Single" AllowReorder="true"><FooterTemplate><telerik:RadTextBox ID="UxTextBoxOption" runat="server" /></FooterTemplate></telerik:RadListBox>
<telerik:RadListBox ID="UxListBoxAvailable" runat="server" OnTransferred="UxListBoxAvailable_OnTransferred" TransferToID="UxListBoxSelected" />
<telerik:RadLabel ID="UxLabelAddtionalFieldsHeading" runat="server" />
<telerik:RadTextBox ID="UxTextBoxAddtionalFieldsHeading" runat="server" />
<telerik:RadButton ID="UxButtonSave" runat="server" OnClick="UxButtonSave_Click" />
<telerik:RadLabel ID="UxLabelError" runat="server" />
<telerik:RadButton ID="UxButtonSaveItem" runat="server" OnClick="UxButtonSaveItem_Click" />
</asp:Content>
