<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Admin_Prices" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" AutoPostBack="true" OnSelectionChanged="PortalSelector_OnSelectionChanged" />
<telerik:RadDropDownList ID="UxDropdownPrices" runat="server" AutoPostBack="true" OnSelectedIndexChanged="UxDropdownPrices_SelectedIndexChanged" />
<telerik:RadGrid ID="RadGrid1" runat="server" OnNeedDataSource="RadGrid1_OnNeedDataSource" />
<telerik:RadTextBox ID="UxTextBoxColourSS" runat="server" />
</asp:Content>
