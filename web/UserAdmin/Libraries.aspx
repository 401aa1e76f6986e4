<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.UserAdmin_Libraries" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="LibrariesHeader" runat="server" />
<asp:Label ID="PersonalLibrariesHeaderLabel" runat="server" />
<asp:Label ID="AddLibraryInfo" runat="server" />
<asp:Label ID="LibraryNameLabel" runat="server" AssociatedControlID="txtName" />
<asp:TextBox ID="txtName" runat="server" />
<asp:RequiredFieldValidator ID="NameRequired" runat="server" ControlToValidate="txtName" ValidationGroup="AddLibrary" Text="*" />
<asp:Button ID="btnAdd" runat="server" OnClick="btnAdd_Click" ValidationGroup="AddLibrary" />
<telerik:RadGrid ID="grdLibraries" runat="server" AutoGenerateColumns="false" OnNeedDataSource="grdLibraries_NeedDataSource" OnUpdateCommand="grdLibraries_UpdateCommand">
<MasterTableView DataKeyNames="LibraryId">
<Columns>
<telerik:GridBoundColumn DataField="Name" UniqueName="Name" />
<telerik:GridTemplateColumn UniqueName="IsDefault">
<ItemTemplate><asp:CheckBox ID="IsDefaultCB" runat="server" Checked='<%# Eval("LibraryId").ToString() == Profile.DefaultLibrary %>' /></ItemTemplate>
</telerik:GridTemplateColumn>
<telerik:GridEditCommandColumn UniqueName="EditCommandColumn" />
<telerik:GridTemplateColumn UniqueName="Share">
<ItemTemplate><asp:HyperLink ID="ShareLink" runat="server" NavigateUrl='<%# "~/UserAdmin/Library.aspx?lid=" + Eval("LibraryId") %>' Text="Share" /></ItemTemplate>
</telerik:GridTemplateColumn>
<telerik:GridTemplateColumn UniqueName="Delete">
<ItemTemplate><asp:LinkButton ID="confirmButton" runat="server" CommandArgument='<%# Eval("LibraryId") %>' OnCommand="confirmButton_Clicked" Text="Delete" /></ItemTemplate>
</telerik:GridTemplateColumn>
</Columns>
</MasterTableView>
</telerik:RadGrid>
<asp:Label ID="DefaultLibraryError" runat="server" Visible="false" />
<asp:Label ID="CannotDeleteDefaultLibraryError" runat="server" Visible="false" />
<asp:Label ID="mustHaveLibraryLabel" runat="server" Visible="false" />
<asp:Label ID="CataloguesHeaderLabel" runat="server" />
<telerik:RadGrid ID="SharedLibraries" runat="server" AutoGenerateColumns="false" OnNeedDataSource="SharedLibraries_NeedDataSource" OnUpdateCommand="SharedLibraries_UpdateCommand">
<MasterTableView DataKeyNames="LibraryId">
<Columns>
<telerik:GridBoundColumn DataField="Name" UniqueName="Name" />
<telerik:GridCheckBoxColumn DataField="AllUsersHaveFullControl" UniqueName="AllUsersHaveFullControl" />
<telerik:GridEditCommandColumn UniqueName="EditCommandColumn" />
<telerik:GridTemplateColumn UniqueName="Share">
<ItemTemplate><asp:HyperLink ID="ShareLink" runat="server" NavigateUrl='<%# "~/UserAdmin/Library.aspx?lid=" + Eval("LibraryId") %>' Text="Share" /></ItemTemplate>
</telerik:GridTemplateColumn>
</Columns>
</MasterTableView>
</telerik:RadGrid>
<div id="OtherSharedLibraries" runat="server" visible="false">
<telerik:RadGrid ID="OtherLibraries" runat="server" AutoGenerateColumns="false" OnNeedDataSource="OtherLibraries_OnNeedDataSource">
<MasterTableView DataKeyNames="LibraryId">
<Columns>
<telerik:GridBoundColumn DataField="Name" UniqueName="Name" />
<telerik:GridBoundColumn DataField="OwnerUsername" UniqueName="OwnerUsername" />
</Columns>
</MasterTableView>
</telerik:RadGrid>
<telerik:RadGrid ID="RoleLibraries" runat="server" AutoGenerateColumns="false" OnNeedDataSource="RoleLibraries_NeedDataSource">
<MasterTableView DataKeyNames="LibraryId">
<Columns>
<telerik:GridBoundColumn DataField="Name" UniqueName="Name" />
<telerik:GridBoundColumn DataField="RoleName" UniqueName="RoleName" />
</Columns>
</MasterTableView>
</telerik:RadGrid>
</div>
</asp:Content>
