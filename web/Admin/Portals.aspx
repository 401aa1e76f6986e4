<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_Portals" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="AdminFooter" Src="~/WebControls/AdminFooter.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="adminheader" runat="server" />
<telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
<telerik:RadAjaxPanel ID="pnl" runat="server">
<telerik:RadGrid ID="grdPortals" runat="server" AutoGenerateColumns="false" OnNeedDataSource="grdPortals_NeedDataSource" OnUpdateCommand="grdPortals_UpdateCommand" OnItemDataBound="grdPortal_ItemDataBound">
<MasterTableView DataKeyNames="PortalId,HTTPS">
<Columns>
<telerik:GridTemplateColumn UniqueName="Portal">
<ItemTemplate><%# GetPortalDetails((string)Eval("PortalName"), (Guid)Eval("PortalId")) %><asp:HyperLink ID="EditPortalLink" runat="server" Text="Websites" NavigateUrl='<%# "~/Admin/EditPortal.aspx?pid=" + Eval("PortalId") + "&return=1" %>' /></ItemTemplate>
</telerik:GridTemplateColumn>
<telerik:GridBoundColumn UniqueName="PortalName" DataField="PortalName" ReadOnly="true" />
<telerik:GridBoundColumn UniqueName="ExpiryDate" DataField="ExpiryDate" />
<telerik:GridBoundColumn UniqueName="AutoDeleteDate" DataField="AutoDeleteDate" />
<telerik:GridTemplateColumn UniqueName="https" HeaderText="HTTPS">
<EditItemTemplate><asp:CheckBox ID="HttpsCheckBox" runat="server" Checked='<%# Eval("HTTPS") as bool? == true %>' /></EditItemTemplate>
</telerik:GridTemplateColumn>
<telerik:GridTemplateColumn UniqueName="membershipProviders" HeaderText="Membership">
<ItemTemplate><%# Eval("MembershipProviderName") %></ItemTemplate>
<EditItemTemplate><telerik:RadComboBox ID="MembershipProviderCombo" runat="server" /></EditItemTemplate>
</telerik:GridTemplateColumn>
<telerik:GridEditCommandColumn UniqueName="EditCommandColumn" />
<telerik:GridTemplateColumn UniqueName="Delete">
<ItemTemplate><asp:LinkButton ID="confirmButton" runat="server" Text="Delete" CommandArgument='<%# Eval("PortalId") %>' OnCommand="confirmButton_Clicked" OnClientClick="return confirm('Delete this portal with all its records and users?');" /></ItemTemplate>
</telerik:GridTemplateColumn>
</Columns>
</MasterTableView>
</telerik:RadGrid>
<asp:Label ID="PortalsUsedLabel" runat="server" />
<div id="addNewDiv" runat="server">
<asp:Label ID="AddNewPortalLabel" runat="server" />
<asp:Label ID="nameLabel" runat="server" />
<telerik:RadTextBox ID="nameTextBox" runat="server" />
<asp:RequiredFieldValidator ID="nameRequiredFieldValidator" runat="server" ControlToValidate="nameTextBox" ErrorMessage="Enter the portal name." Text="*" />
<asp:Label ID="urlLabel" runat="server" />
<telerik:RadTextBox ID="urlTextBox" runat="server" />
<asp:RequiredFieldValidator ID="urlRequiredFieldValidator" runat="server" ControlToValidate="urlTextBox" ErrorMessage="Enter the portal URL." Text="*" />
<asp:Label ID="adminUsernameLabel" runat="server" />
<telerik:RadTextBox ID="adminUsernameTextBox" runat="server" />
<asp:RequiredFieldValidator ID="adminUsernameRequiredFieldValidator" runat="server" ControlToValidate="adminUsernameTextBox" ErrorMessage="Enter the administrator's user name." Text="*" />
<asp:Label ID="adminEmailLabel" runat="server" />
<telerik:RadTextBox ID="adminEmailTextBox" runat="server" />
<asp:RequiredFieldValidator ID="EmailRequiredFieldValidator" runat="server" ControlToValidate="adminEmailTextBox" ErrorMessage="Enter the administrator's e-mail address." Text="*" />
<asp:RegularExpressionValidator ID="ValidEmailExpressionValidator" runat="server" ControlToValidate="adminEmailTextBox" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Enter a valid e-mail address." Text="*" />
<asp:Label ID="adminPasswordLabel" runat="server" />
<telerik:RadTextBox ID="adminPasswordTextBox" runat="server" />
<asp:RequiredFieldValidator ID="adminPasswordRequiredFieldValidator" runat="server" ControlToValidate="adminPasswordTextBox" ErrorMessage="Enter the administrator's password." Text="*" />
<asp:Label ID="ConfirmPasswordLabel" runat="server" />
<telerik:RadTextBox ID="ConfirmPasswordTextbox" runat="server" />
<asp:RequiredFieldValidator ID="ConfirmPasswordRequiredFieldValidator" runat="server" ControlToValidate="ConfirmPasswordTextbox" ErrorMessage="Confirm the password." Text="*" />
<asp:CompareValidator ID="PasswordCompareValidator" runat="server" ControlToValidate="ConfirmPasswordTextbox" ControlToCompare="adminPasswordTextBox" ErrorMessage="The passwords do not match." Text="*" />
<asp:Label ID="clonePortalLabel" runat="server" />
<telerik:RadComboBox ID="clonePortalDropDown" runat="server" />
<asp:Label ID="PortalExpiryDateLabel" runat="server" />
<telerik:RadDatePicker ID="ExpiryDatePicker" runat="server" />
<asp:ValidationSummary ID="valSummary" runat="server" />
<asp:Label ID="portalExistsLabel" runat="server" Visible="false" />
<asp:Label ID="PortalNameLengthError" runat="server" Visible="false" />
<asp:Label ID="autoDeletCompulsaryLabel" runat="server" Visible="false" />
<asp:Label ID="expiryDateCompulsaryLabel" runat="server" Visible="false" />
</div>
<asp:Label ID="ErrorMessage" runat="server" />
<uc:AdminFooter ID="AdminFooter1" runat="server" CauseValidation="true" />
</telerik:RadAjaxPanel>
</asp:Content>
