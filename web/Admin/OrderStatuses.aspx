<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_OrderStatuses" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" AutoPostBack="true" OnSelectionChanged="PortalSelector_OnSelectionChanged" />
<asp:Label ID="UpdatedMessageLabel" runat="server" Visible="false" />
<asp:Label ID="EmailBlankError" runat="server" Visible="false" />
<asp:Label ID="OrderStatusBeingUsedLabel" runat="server" Visible="false" />
<asp:RadioButton ID="UxOnePerOrder" runat="server" GroupName="EmailMode" AutoPostBack="true" OnCheckedChanged="UxOnePerOrder_CheckedChanged" />
<asp:RadioButton ID="UxOnePerDocument" runat="server" GroupName="EmailMode" AutoPostBack="true" OnCheckedChanged="UxOnePerDocument_CheckedChanged" />
<asp:CheckBox ID="UxCheckboxPrice" runat="server" AutoPostBack="true" OnCheckedChanged="UxCheckboxPrice_CheckedChanged" />
<asp:Label ID="SystemStatusesLabel" runat="server" />
<telerik:RadGrid ID="SystemStatusGrid" runat="server" AutoGenerateColumns="false" OnNeedDataSource="SystemStatusGrid_NeedDataSource" OnUpdateCommand="SystemStatusGrid_UpdateCommand" OnItemDataBound="SystemStatusGrid_ItemDataBound">
<MasterTableView DataKeyNames="OrderDetailStatusId">
<Columns>
<telerik:GridBoundColumn UniqueName="Type" DataField="Type" ReadOnly="true" />
<telerik:GridTemplateColumn UniqueName="Name">
<ItemTemplate><%# HttpUtility.HtmlEncode(Eval("Name")) %><asp:LinkButton ID="EditButton" runat="server" CommandName="Edit" Text="Edit" /></ItemTemplate>
<EditItemTemplate>
<telerik:RadTextBox ID="NameTextbox" runat="server" Text='<%# Bind("Name") %>' />
<telerik:RadTextBox ID="EndUserDisplayTextBox" runat="server" Text='<%# Bind("EndUserDisplay") %>' />
<asp:CheckBox ID="EmailUserCheckBox" runat="server" Checked='<%# Bind("EmailUser") %>' />
<asp:CheckBox ID="AllowDeleteCheckBox" runat="server" Checked='<%# Bind("AllowDelete") %>' />
<asp:CheckBox ID="ShowOnPsCheckbox" runat="server" Checked='<%# Bind("Hidden") %>' />
<telerik:RadTextBox ID="SubjectTextBox" runat="server" Text='<%# Bind("EmailSubject") %>' />
<telerik:RadTextBox ID="UxTextBoxCC" runat="server" />
<asp:Label ID="UxLabelPriority" runat="server" />
<asp:Label ID="UxLabelDelivery" runat="server" />
<asp:Label ID="UxLabelAppended" runat="server" Text="{Priority} {Delivery}" />
<asp:Panel ID="PanelShowSome" runat="server" />
<asp:Panel ID="PanelShowAll" runat="server" />
<telerik:RadEditor ID="EmailEditor" runat="server" Content='<%# Bind("EmailContent") %>' />
<asp:Button ID="UpdateButton" runat="server" CommandName="Update" Text="Update" />
</EditItemTemplate>
</telerik:GridTemplateColumn>
<telerik:GridBoundColumn UniqueName="EndUserDisplay" DataField="EndUserDisplay" ReadOnly="true" />
<telerik:GridCheckBoxColumn UniqueName="EmailUser" DataField="EmailUser" ReadOnly="true" />
<telerik:GridCheckBoxColumn UniqueName="AllowDelete" DataField="AllowDelete" ReadOnly="true" />
<telerik:GridCheckBoxColumn UniqueName="ShowOnPS" DataField="Hidden" ReadOnly="true" />
</Columns>
</MasterTableView>
</telerik:RadGrid>
<asp:Label ID="CustomStatusLabel" runat="server" />
<telerik:RadGrid ID="grdStatuses" runat="server" AutoGenerateColumns="false" OnNeedDataSource="grdStatuses_NeedDataSource" OnUpdateCommand="grdStatuses_OnUpdateCommand" OnItemDataBound="grdStatuses_ItemDataBound">
<MasterTableView DataKeyNames="OrderDetailStatusId">
<Columns>
<telerik:GridTemplateColumn UniqueName="StatusName">
<ItemTemplate><%# HttpUtility.HtmlEncode(Eval("StatusName")) %><asp:LinkButton ID="EditButton" runat="server" CommandName="Edit" Text="Edit" /><asp:LinkButton ID="DeleteButton" runat="server" Text="Delete" CommandArgument='<%# Eval("OrderDetailStatusId") %>' OnCommand="confirmButton_Clicked" /></ItemTemplate>
<EditItemTemplate>
<telerik:RadTextBox ID="NameTextbox" runat="server" Text='<%# Bind("StatusName") %>' />
<telerik:RadTextBox ID="EndUserDisplayTextBox" runat="server" Text='<%# Bind("EndUserDisplay") %>' />
<asp:CheckBox ID="EmailUserCheckBox" runat="server" Checked='<%# Bind("EmailUser") %>' />
<asp:CheckBox ID="AllowDeleteCheckBox" runat="server" Checked='<%# Bind("AllowDelete") %>' />
<asp:CheckBox ID="ShowOnPsCheckbox" runat="server" Checked='<%# Bind("ShowPrintStation") %>' />
<telerik:RadTextBox ID="SubjectTextBox" runat="server" Text='<%# Bind("EmailSubject") %>' />
<telerik:RadEditor ID="EmailEditor" runat="server" Content='<%# Bind("EmailContent") %>' />
<asp:Button ID="UpdateButton" runat="server" CommandName="Update" Text="Update" />
</EditItemTemplate>
</telerik:GridTemplateColumn>
</Columns>
</MasterTableView>
</telerik:RadGrid>
<asp:Label ID="NewStatusLabel" runat="server" />
<asp:Label ID="StatusNameLabel" runat="server" />
<telerik:RadTextBox ID="StatusNameTextbox" runat="server" />
<asp:Label ID="EmptyStatusNameErrorLabel" runat="server" Visible="false" Text="Enter a name for the new status." />
<asp:Label ID="EndUserDiplayLabel" runat="server" />
<telerik:RadTextBox ID="EndUserDisplayTextbox" runat="server" />
<asp:Label ID="EmailUserLabel" runat="server" />
<asp:CheckBox ID="EmailUserCheckBox" runat="server" />
<asp:Label ID="AllowDeleteLabel" runat="server" />
<asp:CheckBox ID="AllowDeleteCheckBox" runat="server" />
<asp:Label ID="showPrintStationlabel" runat="server" />
<asp:CheckBox ID="showPrintStationCheckBox" runat="server" />
<asp:Button ID="SubmitNewStatusButton" runat="server" OnClick="SubmitNewStatusButton_Click" />
</asp:Content>
