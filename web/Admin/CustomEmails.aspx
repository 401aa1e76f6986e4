<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_CustomEmails" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="adminheader" runat="server" />
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" AutoPostBack="true" OnSelectionChanged="PortalSelector_OnSelectionChanged" />
<telerik:RadAjaxPanel ID="MessagePanel" runat="server">
<asp:Label ID="NoContentOrSubjectError" runat="server" Visible="false" />
<asp:Label ID="FollowingPlaceHoldersMissingError" runat="server" Visible="false" />
<asp:Label ID="MissingPlaceholders" runat="server" Visible="false" />
</telerik:RadAjaxPanel>
<telerik:RadGrid ID="EmailsGrid" runat="server" AutoGenerateColumns="false" OnNeedDataSource="EmailsGrid_NeedDataSource" OnUpdateCommand="EmailsGrid_UpdateCommand" OnItemCommand="EmailsGrid_OnItemCommand" OnItemDataBound="EmailsGrid_OnDataBound">
<MasterTableView DataKeyNames="PortalId,EmailType">
<Columns>
<telerik:GridBoundColumn DataField="EmailTypeName" UniqueName="EmailTypeName" ReadOnly="true" />
<telerik:GridTemplateColumn UniqueName="Email">
<ItemTemplate><%# Eval("EmailSubject") %><br /><%# GetDisplayEmailContent((string)Eval("EmailContent")) %></ItemTemplate>
<EditItemTemplate>
<telerik:RadTextBox ID="SubjectTextBox" runat="server" Text='<%# Eval("EmailSubject") %>' />
<telerik:RadEditor ID="EmailEditor" runat="server" Content='<%# Eval("EmailContent") %>' />
<asp:Panel ID="SelectPortalUrl" runat="server" Visible="false"><telerik:RadListBox ID="UxListBoxUrls" runat="server" /></asp:Panel>
<telerik:RadTextBox ID="UxTextboxTestEmail" runat="server" />
<asp:LinkButton ID="TestEmailButton" runat="server" CommandName="TestEmail" Text="Test" />
<asp:LinkButton ID="RestoreDefaultButton" runat="server" OnClick="RestoreDefault" Text="Restore default" />
</EditItemTemplate>
</telerik:GridTemplateColumn>
<telerik:GridEditCommandColumn UniqueName="EditCommandColumn" />
</Columns>
</MasterTableView>
</telerik:RadGrid>
</asp:Content>
