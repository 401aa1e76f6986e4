<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="ChiliEditor" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
<telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server">
<asp:UpdatePanel ID="UxUpdatePanel" runat="server"><ContentTemplate><asp:Label ID="UxLabelCounter" runat="server" /></ContentTemplate></asp:UpdatePanel>
<asp:Panel ID="Panel1" runat="server">
<div id="editorView" runat="server" visible="false">
<iframe id="iframe" runat="server"></iframe>
</div>
<telerik:RadButton ID="UxButtonBack" runat="server" OnClick="UxButtonBack_Click" />
<telerik:RadButton ID="btnNext" runat="server" OnClick="btnNext_Click" />
</asp:Panel>
<asp:HiddenField ID="hfDocId" runat="server" />
<asp:HiddenField ID="hfName" runat="server" />
<asp:HiddenField ID="hfNewId" runat="server" />
<asp:HiddenField ID="HfDate" runat="server" />
<asp:HiddenField ID="hDateSaved" runat="server" />
</telerik:RadAjaxPanel>
</asp:Content>
