<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_DeliveryAddress" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<%@ Register TagPrefix="uc" TagName="AdminFooter" Src="~/WebControls/AdminFooter.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="adminheader" runat="server" />
<asp:HiddenField ID="hidID" runat="server" />
<asp:HiddenField ID="hidType" runat="server" />
<asp:Label ID="EditDeliveryAddressLabel" runat="server" />
<asp:Label ID="CreateDeliveryAddressLabel" runat="server" />
<asp:Label ID="EditDeliveryTypeLabel" runat="server" />
<asp:Label ID="CreateDeliveryTypeLabel" runat="server" />
<uc:PortalSelector ID="PortalSelector1" runat="server" />
<asp:Label ID="TypeNameLabel" runat="server" />
<telerik:RadTextBox ID="txtName" runat="server" />
<asp:Label ID="DescriptionLabel" runat="server" />
<telerik:RadTextBox ID="txtDescription" runat="server" />
<asp:Label ID="ProductsXMLLable" runat="server" />
<telerik:RadTextBox ID="txtJDF" runat="server" TextMode="MultiLine" />
<asp:Panel ID="pnlError" runat="server" Visible="false" />
<uc:AdminFooter ID="AdminFooter1" runat="server" />
</asp:Content>
