<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Admin_PortalTimezone" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="adminheader" runat="server" />
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" AutoPostBack="true" OnSelectionChanged="PortalSelector_OnSelectionChanged" />
<div id="PanelHeading" runat="server"><asp:Label ID="UxLabelPanelHeading" runat="server" /></div>
<telerik:RadLabel ID="UxLabelHeading" runat="server" />
<telerik:RadDropDownList ID="UxDropdownTimeZones" runat="server" />
<telerik:RadLabel ID="UxLabelCurrentTime" runat="server" />
<telerik:RadLabel ID="UxLocalTimeValue" runat="server" />
<telerik:RadButton ID="UxButtonSelect" runat="server" OnClick="UxButtonSelect_Click" Text="Save" />
</asp:Content>
