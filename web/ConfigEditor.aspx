<%@ Page Language="C#" Inherits="Zalrivex.Skyline.Web.Pages.ConfigEditor" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<form id="form1" runat="server">
<telerik:RadGrid ID="grdSettings" runat="server" AutoGenerateColumns="false" OnNeedDataSource="grdSettings_NeedDataSource" OnUpdateCommand="grdSettings_UpdateCommand" OnDeleteCommand="grdSettings_DeleteCommand" OnItemDataBound="grdSettings_OnItemDataBound">
<MasterTableView DataKeyNames="ConfigurationId,Key,DataType,PortalId,AvailableValues">
<Columns>
<telerik:GridBoundColumn UniqueName="Key" DataField="Key" ReadOnly="true" />
<telerik:GridTemplateColumn UniqueName="Value">
<ItemTemplate><%# Eval("Value") %></ItemTemplate>
<EditItemTemplate><asp:Panel ID="EditPanel" runat="server" /></EditItemTemplate>
</telerik:GridTemplateColumn>
<telerik:GridEditCommandColumn UniqueName="EditCommandColumn" />
<telerik:GridTemplateColumn UniqueName="DeleteColumn">
<ItemTemplate><asp:ImageButton ID="btn11" runat="server" CommandName="Delete" /></ItemTemplate>
</telerik:GridTemplateColumn>
</Columns>
</MasterTableView>
</telerik:RadGrid>
</form>
