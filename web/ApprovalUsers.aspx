<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="ApprovalUsers" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
<asp:Label ID="AdminTitle" runat="server" />
<asp:HiddenField ID="SelectedApproverId" runat="server" />
<asp:Panel ID="ApproverList" runat="server">
<asp:Label ID="UxLabelApprovers" runat="server" />
<telerik:RadListBox ID="UxListApprovers" runat="server" SelectionMode="Single" AutoPostBack="true" OnSelectedIndexChanged="UxListApprovers_SelectedIndexChanged" />
<telerik:RadDropDownList ID="UxDropdownApproverLevel" runat="server" Enabled="false" />
<asp:Button ID="UxButtonSet" runat="server" Text="Set" Enabled="false" OnClick="UxButtonSet_Click" />
</asp:Panel>
<asp:Label ID="UxLabelAllocaltedUsers" runat="server" />
<asp:Label ID="UxLabelAllocatedUserIsApprover" runat="server" />
<asp:TextBox ID="UxTextBoxSearch2" runat="server" /><asp:Button ID="UxButtonSearch2" runat="server" Text="Search" OnClick="UxButtonSearch2_Click" />
<telerik:RadListBox ID="UxListBoxAllocated" runat="server" OnTransferred="UxListBoxAllocated_Transferred" />
<asp:Label ID="UxLabelNotAllocated" runat="server" />
<asp:CheckBox ID="UxCheckBoxHideAllocatedUsers" runat="server" AutoPostBack="true" OnCheckedChanged="UxCheckBoxHideAllocatedUsers_CheckedChanged" />
<asp:TextBox ID="UxTextBoxSearch3" runat="server" /><asp:Button ID="UxButtonSearch3" runat="server" Text="Search" OnClick="UxButtonSearch3_Click" />
<telerik:RadListBox ID="UxListBoxNotAllocated" runat="server" TransferToID="UxListBoxAllocated" />
<asp:Button ID="UxButtonSave" runat="server" OnClick="UxButtonSave_Click" />
<asp:Button ID="UxButtonBack" runat="server" OnClick="UxButtonBack_Click" />
</asp:Content>
