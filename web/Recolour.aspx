<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Recolour" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
<telerik:RadAjaxLoadingPanel ID="pnlLoading" runat="server" />
<asp:Image ID="imgLeft" runat="server" />
<asp:Image ID="imgRight" runat="server" />
<telerik:RadComboBox ID="UxColourPicker" runat="server" AutoPostBack="true" OnSelectedIndexChanged="UxColourPicker_OnSelectedIndexChanged" />
<asp:XmlDataSource ID="XmlDataSource1" runat="server" />
<asp:Button ID="btnBack" runat="server" OnClick="btnBack_OnClick" />
<asp:Button ID="btnNext" runat="server" OnClick="btnNext_OnClick" />
<asp:HiddenField ID="hfDocId" runat="server" />
<asp:HiddenField ID="hfDocPath" runat="server" />
<asp:HiddenField ID="hfPages" runat="server" />
<asp:HiddenField ID="hfCurrentPage" runat="server" />
</asp:Content>
