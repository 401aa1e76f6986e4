<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Accounts.Mellarex.AccountsMellarexAccount" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="CheckoutHeader" Src="~/WebControls/CheckoutHeader.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:CheckoutHeader ID="checkoutHeader" runat="server" />
<telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
<asp:Panel ID="pnlErrror" runat="server"><asp:Label ID="UxLabelError" runat="server" /></asp:Panel>
<div id="pnlMain" runat="server">
<asp:Label ID="UxLabelEnterAccountCode" runat="server" />
<telerik:RadGrid ID="UxGridMain" runat="server" OnNeedDataSource="UxGridMain_NeedDataSource" OnSelectedIndexChanged="UxGridMain_SelectedIndexChanged">
<MasterTableView><Columns><telerik:GridBoundColumn DataField="AccountCode" /><telerik:GridBoundColumn DataField="AccountDescription" /></Columns></MasterTableView>
</telerik:RadGrid>
<asp:TextBox ID="UxTextBoxAccountCode" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="UxTextBoxAccountCode" />
<asp:Panel ID="PnlAccountTwo" runat="server"><telerik:RadGrid ID="UxGridCode2" runat="server" OnNeedDataSource="UxGridCode2_NeedDataSource">
<MasterTableView><Columns><telerik:GridBoundColumn DataField="AccountName" /></Columns></MasterTableView>
</telerik:RadGrid></asp:Panel>
<asp:Button ID="UxButtonNext" runat="server" OnClick="Button1_Click" />
<asp:HiddenField ID="hfAccountCode" runat="server" />
<asp:HiddenField ID="hfAccountCodeName" runat="server" />
<asp:HiddenField ID="hfAccountCodeDescription" runat="server" />
</div>
</asp:Content>
