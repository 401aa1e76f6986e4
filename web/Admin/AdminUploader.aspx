<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Admin.AdminUploader" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="adminheader" runat="server" />
<asp:Label ID="AdminTitle" runat="server" />
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server">
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" AutoPostBack="true" OnSelectionChanged="PortalSelector_OnSelectionChanged" />
<asp:HiddenField ID="hidPortalId" runat="server" />
</telerik:RadAjaxPanel>
</asp:Content>
