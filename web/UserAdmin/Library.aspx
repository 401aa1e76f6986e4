<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.UserAdmin_Library" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="UserSearch" Src="~/WebControls/UserSearch.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server">
<asp:HiddenField ID="hidLibraryID" runat="server" />
<asp:Label ID="LibraryPermissionHeader" runat="server" />
<asp:Image ID="Image1" runat="server" />
<asp:Label ID="UxLabelLibrary" runat="server" />
<asp:CheckBox ID="UxCheckBoxFullControl" runat="server" AutoPostBack="true" OnCheckedChanged="UxCheckBoxFullControl_CheckedChanged" />
<asp:RadioButton ID="UxOptionDate" runat="server" GroupName="Order" AutoPostBack="true" OnCheckedChanged="UxOptionDate_CheckedChanged" />
<asp:RadioButton ID="UxOptionName" runat="server" GroupName="Order" AutoPostBack="true" OnCheckedChanged="UxOptionName_CheckedChanged" />
<uc:UserSearch ID="UserSearch1" runat="server" />
<telerik:RadGrid ID="grdUsers" runat="server" AutoGenerateColumns="false" OnNeedDataSource="grdUsers_NeedDataSource1" OnDataBound="grdUsers_DataBound" OnUpdateCommand="grdUsers_UpdateCommand">
<MasterTableView DataKeyNames="UserId">
<Columns>
<telerik:GridBoundColumn DataField="User.UserName" UniqueName="AssignedUsers" />
<telerik:GridTemplateColumn UniqueName="Delete">
<ItemTemplate><asp:LinkButton ID="DeleteUserButton" runat="server" CommandArgument='<%# Eval("UserId") %>' OnCommand="DeleteUser" Text="Remove" /></ItemTemplate>
</telerik:GridTemplateColumn>
</Columns>
</MasterTableView>
</telerik:RadGrid>
<telerik:RadGrid ID="grdRoles" runat="server" AutoGenerateColumns="false" OnNeedDataSource="grdRoles_NeedDataSource" OnDataBound="grdRoles_DataBound">
<MasterTableView DataKeyNames="RoleId">
<Columns>
<telerik:GridBoundColumn DataField="RoleId" UniqueName="AssignedRoles" />
<telerik:GridTemplateColumn UniqueName="Delete">
<ItemTemplate><asp:LinkButton ID="DeleteRoleButton" runat="server" CommandArgument='<%# Eval("RoleId") %>' OnCommand="DeleteRole" Text="Remove" /></ItemTemplate>
</telerik:GridTemplateColumn>
</Columns>
</MasterTableView>
</telerik:RadGrid>
<asp:Panel ID="TransferOwner" runat="server" Visible="false">
<telerik:RadComboBox ID="UxListUsers" runat="server" />
<asp:Button ID="UxButtonTranferOwnership" runat="server" OnClick="UxButtonTranferOwnership_Click" />
</asp:Panel>
<asp:HyperLink ID="BackButton" runat="server" NavigateUrl="~/UserAdmin/Libraries.aspx" />
</telerik:RadAjaxPanel>
</asp:Content>
