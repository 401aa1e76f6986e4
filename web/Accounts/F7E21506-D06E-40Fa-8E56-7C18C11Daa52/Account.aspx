<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="AccountsF7E21506D06E40Fa_8E56_7C18C11Daa52Account" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server">
<telerik:RadComboBox ID="UxDropDownCompany" runat="server" AutoPostBack="true" OnSelectedIndexChanged="UxDropDownCompany_SelectedIndexChanged" />
<telerik:RadComboBox ID="UxDropDownCompDesc" runat="server" AutoPostBack="true" OnSelectedIndexChanged="UxDropDownCompDesc_SelectedIndexChanged" />
<telerik:RadComboBox ID="UxDropDownActivityDes" runat="server" AutoPostBack="true" OnSelectedIndexChanged="UxDropDownActivityDes_SelectedIndexChanged" />
<asp:Label ID="UxLabelNominal" runat="server" />
<asp:Button ID="Button1" runat="server" OnClick="Button1_Click" />
</telerik:RadAjaxPanel>
</asp:Content>
