<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Forms" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
<asp:HiddenField ID="hidFormId" runat="server" />
<asp:HiddenField ID="hidEmailAddress" runat="server" />
<telerik:RadAjaxLoadingPanel ID="LoadingPanel" runat="server" />
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server">
<asp:Panel ID="PreviewPanel" runat="server" Visible="false">
<asp:Label ID="UxLabelAdminHeader" runat="server" />
<telerik:RadButton ID="UxButtonBack" runat="server" OnClick="UxButtonBack_Click" />
</asp:Panel>
<asp:PlaceHolder ID="PlaceholderFormFields" runat="server" />
<telerik:RadButton ID="uxButtonSubmit" runat="server" OnClick="uxButtonSubmit_Click" />
<telerik:RadButton ID="uxButtonClose" runat="server" Visible="false" OnClick="uxButtonClose_Click" />
<telerik:RadTextBox ID="UxTextBoxError" runat="server" Visible="false" />
<asp:Panel ID="UxPanelConfirmation" runat="server" Visible="false">
<telerik:RadLabel ID="UxLabelConfirmation" runat="server" />
</asp:Panel>
<telerik:RadTextBox ID="UxTextboxXml" runat="server" Visible="false" />
</telerik:RadAjaxPanel>
</asp:Content>
