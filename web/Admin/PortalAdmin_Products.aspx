<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.PortalAdmin_Products" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<%@ Register TagPrefix="uc" TagName="Products" Src="~/WebControls/Products.ascx" %>
<%@ Register TagPrefix="uc" TagName="AdminFooter" Src="~/WebControls/AdminFooter.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="adminheader" runat="server" />
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" AutoPostBack="true" OnSelectionChanged="PortalSelector_OnSelectionChanged" />
<asp:Label ID="UxLabelProducts" runat="server" />
<telerik:RadListBox ID="AvailableProductsList" runat="server" SelectionMode="Multiple" />
<telerik:RadButton ID="UxButtonLoad" runat="server" OnClick="UxButtonLoad_Click" />
<telerik:RadButton ID="UxButtonRefresh" runat="server" OnClick="UxButtonRefresh_Click" />
<asp:Label ID="UxLabelGlobalProducts" runat="server" />
<telerik:RadListBox ID="AvailableProductsList2" runat="server" />
<telerik:RadButton ID="UxButtonCopy" runat="server" OnClick="CopyDefaultProductsToPortal" />
<telerik:RadButton ID="UxButtonProductCategories" runat="server" Text="Product categories" OnClick="UxButtonProductCategories_Click" />
<uc:Products ID="Products1" runat="server" />
<uc:AdminFooter ID="AdminFooter1" runat="server" />
</asp:Content>
