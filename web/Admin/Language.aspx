<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_Language" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="adminheader" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
<telerik:RadAjaxPanel ID="pnl" runat="server">
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="true" AutoPostBack="true" OnSelectionChanged="PortalSelector_OnSelectionChanged" />
<telerik:RadComboBox ID="language1" runat="server" />
<asp:Image ID="languageImage1" runat="server" />
<telerik:RadComboBox ID="language2" runat="server" />
<asp:Image ID="languageImage2" runat="server" />
<telerik:RadComboBox ID="language3" runat="server" />
<asp:Image ID="languageImage3" runat="server" />
<telerik:RadComboBox ID="language4" runat="server" />
<asp:Image ID="languageImage4" runat="server" />
<telerik:RadComboBox ID="language5" runat="server" />
<asp:Image ID="languageImage5" runat="server" />
<asp:Button ID="submitbtn" runat="server" Text="Save" OnClick="submitbtn_Click" />
</telerik:RadAjaxPanel>
</asp:Content>
