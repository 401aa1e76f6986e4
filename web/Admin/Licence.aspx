<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Licence" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="adminheader" runat="server" />
<asp:Label ID="portalLicencesNumberLabel" runat="server" />
<asp:Label ID="printStationLicencesNumberLabel" runat="server" />
<asp:Label ID="SerialNumbersLabel" runat="server" />
</asp:Content>
