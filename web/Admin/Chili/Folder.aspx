<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Admin_Chili_Folder" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="ChiliFolder" Src="~/WebControls/ChiliFolder.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="UxLabelAdminHeading" runat="server" />
<asp:Label ID="UxLabelError" runat="server" Visible="false" />
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server">
<asp:Panel ID="UxContainerPanel" runat="server">
<telerik:RadDropDownList ID="UxDropdownEnvironments" runat="server" />
<telerik:RadTreeView ID="UxTreeView" runat="server" DataTextField="name" DataValueField="path" Visible="false" />
<telerik:RadTreeView ID="RadTreeView2" runat="server" CheckBoxes="true" OnNodeClick="RadTreeView2_NodeClick" OnNodeCheck="RadTreeView2_NodeCheck" />
<div id="frameTitle" runat="server">
<asp:Label ID="UxLabelTitle" runat="server" /><asp:TextBox ID="UxFolderTitle" runat="server" />
<asp:RequiredFieldValidator ID="rfvTitle" runat="server" ControlToValidate="UxFolderTitle" />
<asp:Label ID="UxLabelSubTitle" runat="server" /><asp:TextBox ID="UxSubTitle" runat="server" />
<asp:Label ID="UxLabelDescription" runat="server" /><asp:TextBox ID="UxDescription" runat="server" TextMode="MultiLine" />
<asp:Label ID="UxLabelSpecialOffer" runat="server" /><asp:CheckBox ID="UxCheckSpecialOffer" runat="server" /><asp:TextBox ID="UxSpecialOffer" runat="server" />
<asp:Label ID="UxLabelBackColour" runat="server" />
<telerik:RadColorPicker ID="RadColorPicker1" runat="server" />
<telerik:RadColorPicker ID="RadColorPickerTitle" runat="server" OnColorChanged="RadColorPickerTitle_ColorChanged" />
<telerik:RadButton ID="UxButtonSave" runat="server" OnClick="UxButtonSave_Click" />
</div>
<div id="frameImage" runat="server">
<telerik:RadDropDownList ID="RadDropDownList1" runat="server" OnItemDataBound="RadDropDownList1_ItemDataBound" OnSelectedIndexChanged="RadDropDownList1_SelectedIndexChanged" />
<telerik:RadAsyncUpload ID="RadAsyncUpload" runat="server" OnFileUploaded="RadAsyncUpload_FileUploaded" />
<telerik:RadButton ID="btnRadConfirm" runat="server" OnClick="Button_Click" />
<telerik:RadButton ID="UxButtonSet" runat="server" OnClick="UxButtonSet_Click" />
<telerik:RadButton ID="UxButtonSaveImage" runat="server" OnClick="UxButtonSaveImage_Click" />
</div>
<div id="frameDocument" runat="server">
<asp:Label ID="UxLabelPreview" runat="server" />
<uc:ChiliFolder ID="ChiliFolder1" runat="server" />
</div>
<asp:HiddenField ID="HfId" runat="server" />
<asp:HiddenField ID="hfEnviro" runat="server" />
</asp:Panel>
<telerik:RadButton ID="UxBack" runat="server" OnClick="UxBack_Click" />
</telerik:RadAjaxPanel>
</asp:Content>
