<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_PortalWatermark" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="AdminFooter" Src="~/WebControls/AdminFooter.ascx" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="AdminHeader1" runat="server" />
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" AutoPostBack="true" OnSelectionChanged="PortalSelector1_SelectionChanged" />
<asp:GridView ID="GridView1" runat="server" />
<asp:HiddenField ID="HfPortal" runat="server" />
<asp:Label ID="WatermarkTextLabel" runat="server" />
<telerik:RadTextBox ID="TextBoxWatermark" runat="server" />
<asp:Label ID="AngleLabel" runat="server" />
<telerik:RadComboBox ID="ddlAngle" runat="server" />
<asp:Label ID="SizeLabel" runat="server" />
<telerik:RadComboBox ID="ddlFontSize" runat="server" />
<asp:Label ID="ColourLabel" runat="server" />
<telerik:RadColorPicker ID="RadColorPicker1" runat="server" />
<asp:Label ID="OpacityLabel" runat="server" />
<telerik:RadComboBox ID="ddlFontOpacity" runat="server" />
<asp:Button ID="ButtonSave" runat="server" Text="Save" OnClick="ButtonSave_Click" />
<uc:AdminFooter ID="AdminFooter1" runat="server" />
</asp:Content>
