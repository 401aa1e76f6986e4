<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Manager_Archive" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
<uc:PortalSelector ID="PortalSelector1" runat="server" OnSelectionChanged="PortalSelector_OnSelectionChanged" />
<telerik:RadGrid ID="RadGrid1" runat="server" />
</asp:Content>
