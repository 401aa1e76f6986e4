<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Concatenate" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server">
<asp:HiddenField ID="HidDocName" runat="server" />
<asp:HiddenField ID="HfLibraryId" runat="server" />
<asp:Panel ID="PanelError" runat="server" Visible="false">
<asp:Label ID="LabelErrorMessageTitle" runat="server" />
<asp:Label ID="LabelErrorMessage" runat="server" />
</asp:Panel>
<telerik:RadLabel ID="UxLabelTitle" runat="server" />
<telerik:RadLabel ID="UxLabelNewDocumentName" runat="server" />
<asp:TextBox ID="UxTextboxFilename" runat="server" />
<asp:RequiredFieldValidator ID="rvfTitle" runat="server" ControlToValidate="UxTextboxFilename" />
<asp:Button ID="ButtonConcatenate" runat="server" OnClick="ButtonConcatenate_Click" />
<asp:Button ID="ButtonBack" runat="server" CausesValidation="false" />
<telerik:RadListBox ID="ListBoxFiles" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ListBoxFiles_SelectedIndexChanged" OnReordered="ListBoxFiles_Reordered" />
<div id="UxBindingLeft" runat="server"></div>
<asp:Repeater ID="UxBook" runat="server" OnItemDataBound="UxBook_ItemDataBound">
<ItemTemplate><div id="UxPageTitle" runat="server"></div></ItemTemplate>
</asp:Repeater>
<div id="UxBindingRight" runat="server"></div>
<telerik:RadButton ID="UxButtonReload" runat="server" OnClick="UxButtonReload_Click" CausesValidation="false" />
<telerik:RadLabel ID="UxLabelDocumentTitle" runat="server" />
<telerik:RadLabel ID="UxLabelDocumentPages" runat="server" />
<telerik:RadListView ID="UxThumnails" runat="server" OnItemDataBound="UxThumnails_ItemDataBound">
<ItemTemplate><asp:Image ID="UxImageThumbnail" runat="server" ImageUrl='<%# Eval("Value") %>' /><asp:Label ID="UxLabelPageNUmber" runat="server" Text='<%# Eval("Text") %>' /><asp:CheckBox ID="UxCheckboxDoc" runat="server" /></ItemTemplate>
</telerik:RadListView>
<telerik:RadButton ID="UxButtonDelete" runat="server" OnClick="UxButtonDelete_OnClick" CausesValidation="false" />
<telerik:RadLabel ID="UxLabelAddBlankPage" runat="server" />
<asp:RadioButton ID="UxBefore" runat="server" GroupName="BlankPage" />
<asp:RadioButton ID="UxAfter" runat="server" GroupName="BlankPage" Checked="true" />
<telerik:RadLabel ID="UxLabelSelectedPage" runat="server" />
<telerik:RadButton ID="UxButtonAddPage" runat="server" OnClick="UxButtonAddPage_Click" CausesValidation="false" />
</telerik:RadAjaxPanel>
</asp:Content>
