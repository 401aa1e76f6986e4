<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_Configuration" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="AdminTitle" runat="server" />
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server">
<asp:Label ID="UxLabelDocumentFolder" runat="server" />
<asp:Label ID="UxLabelErrorFolder" runat="server" />
<asp:Label ID="UxLabelDriverFolder" runat="server" />
<asp:Label ID="UxLabelUploadFolder" runat="server" />
<asp:Label ID="UxLabelGlobalProducts" runat="server" />
<telerik:RadGrid ID="grdSettings" runat="server" AutoGenerateColumns="false" OnNeedDataSource="grdSettings_NeedDataSource" OnUpdateCommand="grdSettings_UpdateCommand" OnItemDataBound="grdSettings_OnItemDataBound">
<MasterTableView DataKeyNames="ConfigurationId,Key,DataType,AvailableValues">
<Columns>
<telerik:GridBoundColumn UniqueName="Key" DataField="Key" HeaderText="Setting" ReadOnly="true" />
<telerik:GridBoundColumn UniqueName="Value" DataField="Value" HeaderText="Value" ReadOnly="true" />
<telerik:GridTemplateColumn UniqueName="Edit" HeaderText="">
<EditItemTemplate>
<asp:Panel ID="EditPanel" runat="server"><asp:Label ID="DirectoryErrorLabel" runat="server" Text="The folder does not exist." Visible="false" /></asp:Panel>
</EditItemTemplate>
</telerik:GridTemplateColumn>
<telerik:GridEditCommandColumn UniqueName="EditCommandColumn" />
</Columns>
</MasterTableView>
</telerik:RadGrid>
</telerik:RadAjaxPanel>
<asp:Button ID="UxButtonSave" runat="server" />
<asp:Button ID="UxButtonBack" runat="server" OnClick="UxButtonBack_Click" />
</asp:Content>
