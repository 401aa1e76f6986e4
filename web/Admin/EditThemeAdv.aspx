<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_EditThemeAdv" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminFooter" Src="~/WebControls/AdminFooter.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hidThemeID" runat="server" />
<telerik:RadTextBox ID="CSSTextBox" runat="server" TextMode="MultiLine" />
<uc:AdminFooter ID="AdminFooter1" runat="server" />
</asp:Content>
