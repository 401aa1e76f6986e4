<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Admin_Chili_Environments" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="UxLabel1" runat="server" />
<asp:Panel ID="PanelHostedPublisher" runat="server">
<asp:TextBox ID="UxTextBoxPublisherPassword" runat="server" TextMode="Password" />
<asp:Label ID="UxLabelPasswordError" runat="server" Visible="false" />
<asp:Button ID="UxButtonUnlock" runat="server" OnClick="UxButtonUnlock_Click" />
</asp:Panel>
<asp:Panel ID="PanelPublisherServerDetails" runat="server">
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" DataSourceID="PortalsDataSource" OnItemDataBound="RadGrid1_ItemDataBound" OnUpdateCommand="RadGrid1_UpdateCommand">
<MasterTableView DataKeyNames="PortalID">
<Columns>
<telerik:GridBoundColumn DataField="PortalName" UniqueName="PortalName" ReadOnly="true" />
<telerik:GridTemplateColumn UniqueName="Environment">
<ItemTemplate><%# Eval("Environment") %></ItemTemplate>
<EditItemTemplate><asp:DropDownList ID="EnvironmentDropDown" runat="server" /></EditItemTemplate>
</telerik:GridTemplateColumn>
<telerik:GridEditCommandColumn />
</Columns>
</MasterTableView>
</telerik:RadGrid>
<asp:SqlDataSource ID="PortalsDataSource" runat="server" DataSourceMode="DataSet" ConnectionString="<%$ ConnectionStrings:Skyline %>" ProviderName="Npgsql"
 SelectCommand='SELECT p."PortalId" AS "PortalID", p."PortalName", (SELECT cp."Environment" FROM "ChiliPortal" cp WHERE cp."PortalId" = p."PortalId" ORDER BY cp."Environment" LIMIT 1) AS "Environment" FROM "Portal" p ORDER BY p."PortalName"' />
</asp:Panel>
</asp:Content>
