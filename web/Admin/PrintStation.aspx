<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_PrintStation" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="AdminFooter" Src="~/WebControls/AdminFooter.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadStyleSheetManager ID="RadStyleSheetManager1" runat="server" />
<uc:AdminHeader ID="adminheader" runat="server" />
<asp:Label ID="PrintStationCurrentOptionLabel" runat="server" />
<asp:Label ID="numItemsLabel" runat="server" />
<telerik:RadComboBox ID="PageSizeCombo" runat="server" AutoPostBack="true" OnSelectedIndexChanged="PageSizeCombo_SelectedIndexChanged" />
<telerik:RadGrid ID="PrintStationGrid" runat="server" AllowPaging="true" PageSize="10" AutoGenerateColumns="false" OnNeedDataSource="PrintStationGrid_NeedDataSource">
<MasterTableView DataKeyNames="PrintstationId">
<Columns>
<telerik:GridClientSelectColumn UniqueName="Select" />
<telerik:GridBoundColumn UniqueName="ServerName" DataField="ServerName" />
<telerik:GridTemplateColumn UniqueName="AssignedPortals">
<ItemTemplate><%# HttpUtility.HtmlEncode(GetPrintStationPortals((System.Guid)Eval("PrintstationId"))) %></ItemTemplate>
</telerik:GridTemplateColumn>
<telerik:GridTemplateColumn UniqueName="Delete">
<ItemTemplate><asp:LinkButton ID="confirmButton" runat="server" Text="Delete" CommandArgument='<%# Eval("PrintstationId") %>' OnCommand="confirmButton_Clicked" OnClientClick="return confirm('Delete this print station?');" /></ItemTemplate>
</telerik:GridTemplateColumn>
</Columns>
</MasterTableView>
</telerik:RadGrid>
<asp:Label ID="PSLicences" runat="server" />
<asp:Panel ID="assignPanel" runat="server">
<asp:Label ID="AddRemovePortalLabel" runat="server" />
<asp:Label ID="PrintStationDescLabel" runat="server" />
<telerik:RadComboBox ID="PrintStationDropDown" runat="server" />
<asp:Label ID="PortalDescLabel" runat="server" />
<telerik:RadComboBox ID="PortalDropDown" runat="server" />
<asp:Button ID="RemovePortalFromPrintStationButton" runat="server" OnClick="RemovePortalFromPrintStationButton_Click" />
<asp:Button ID="AddPortalToPrintStationButton" runat="server" OnClick="AddPortalToPrintStationButton_Click" />
</asp:Panel>
<asp:Label ID="UxLabelPrintStationName" runat="server" />
<telerik:RadTextBox ID="UxTextBoxPrintStationName" runat="server" />
<telerik:RadButton ID="UxButtonSaveName" runat="server" Text="Save" OnClick="UxButtonSaveName_Click" />
<uc:AdminFooter ID="AdminFooter1" runat="server" />
</asp:Content>
