<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_SecurityGroups" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register Assembly="SD.LLBLGen.Pro.ORMSupportClasses" Namespace="SD.LLBLGen.Pro.ORMSupportClasses" TagPrefix="llblgenpro" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="AdminFooter" Src="~/WebControls/AdminFooter.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="adminheader" runat="server" />
<asp:Label ID="RowCantBeDeletedLabel" runat="server" Visible="false" Text="This security group cannot be deleted." />
<telerik:RadGrid ID="securityGroupsGrid" runat="server" DataSourceID="securityGroupDataSource" AutoGenerateColumns="false" AllowAutomaticInserts="true" AllowAutomaticUpdates="true" AllowAutomaticDeletes="true">
<MasterTableView DataKeyNames="SecurityGroupId" CommandItemDisplay="Top">
<Columns>
<telerik:GridBoundColumn DataField="SecurityGroupName" />
<telerik:GridEditCommandColumn />
<telerik:GridButtonColumn CommandName="Delete" />
</Columns>
</MasterTableView>
</telerik:RadGrid>
<llblgenpro:LLBLGenProDataSource2 ID="securityGroupDataSource" runat="server" LivePersistence="false" AdapterTypeName="Zalrivex.Skyline.SqlServerDataLayer.DataAccessAdapter" EntityFactoryTypeName="Zalrivex.Skyline.FactoryClasses.SecurityGroupEntityFactory" OnPerformSelect="securityGroupDataSource_PerformSelect" OnPerformWork="securityGroupDataSource_PerformWork" />
<llblgenpro:LLBLGenProDataSource2 ID="portals" runat="server" LivePersistence="false" AdapterTypeName="Zalrivex.Skyline.SqlServerDataLayer.DataAccessAdapter" EntityFactoryTypeName="Zalrivex.Skyline.FactoryClasses.PortalEntityFactory" OnPerformSelect="portals_PerformSelect" />
<llblgenpro:LLBLGenProDataSource2 ID="securityGroups" runat="server" AdapterTypeName="Zalrivex.Skyline.SqlServerDataLayer.DataAccessAdapter" EntityFactoryTypeName="Zalrivex.Skyline.FactoryClasses.SecurityGroupEntityFactory" />
<asp:ObjectDataSource ID="rolesDataSource" runat="server" />
<uc:AdminFooter ID="AdminFooter1" runat="server" />
</asp:Content>
