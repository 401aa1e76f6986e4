<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Admin_AdditionalFields" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadScriptBlock ID="RadCodeBlock1" runat="server"></telerik:RadScriptBlock>
<asp:Button ID="HiddenButtonUniqueID" runat="server" />
<asp:Panel ID="DummyPanel" runat="server" />
<uc:AdminHeader ID="adminheader" runat="server" />
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" AutoPostBack="true" OnSelectionChanged="PortalSelector_OnSelectionChanged" />
<asp:Label ID="UxLabelGlobalProtalProducts" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
<telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
<asp:Label ID="UxLabelAdminHeader" runat="server" />
<telerik:RadButton ID="UxButtonAssign" runat="server" OnClick="UxButtonAssign_Click" />
<telerik:RadDropDownList ID="UxDropDownProductFilter" runat="server" OnSelectedIndexChanged="UxDropDownProductFilter_Changed" AutoPostBack="true" />
<telerik:RadLabel ID="UxLabelAdditionalFieldsDesc" runat="server" />
<telerik:RadListBox ID="UxListBoxAdditionalFields" runat="server" OnSelectedIndexChanged="UxListBoxAdditionalFields_OnSelectedIndexChanged" AutoPostBack="true" SelectionMode="Single" />
<telerik:RadTabStrip ID="RadTabStrip1" runat="server" OnTabClick="RadTabStrip1_TabClick"><Tabs><telerik:RadTab Text="textbox" Value="textbox" /><telerik:RadTab Text="multiline" Value="multiline" /><telerik:RadTab Text="numeric" Value="numeric" /><telerik:RadTab Text="checkbox" Value="checkbox" /><telerik:RadTab Text="dropdown" Value="dropdown" /><telerik:RadTab Text="date" Value="date" /></Tabs></telerik:RadTabStrip>
<telerik:RadLabel ID="UxLabelFieldName" runat="server" />
<telerik:RadLabel ID="uxLabelFieldLabel" runat="server" />
<telerik:RadTextBox ID="UxTextBoxFieldName" runat="server" />
<asp:Panel ID="UxPanelFieldName" runat="server" />
<telerik:RadLabel ID="UxLabelNMinValue" runat="server" />
<telerik:RadNumericTextBox ID="UxNumericTextBoxMinValue" runat="server" />
<telerik:RadLabel ID="UxLabelMaxValue" runat="server" />
<telerik:RadNumericTextBox ID="UxNumericTextBoxMaxValue" runat="server" />
<asp:Panel ID="PanelNumeric" runat="server" />
<telerik:RadLabel ID="UxLabelEmptyText" runat="server" />
<telerik:RadTextBox ID="UxTextBoxEmptyText" runat="server" />
<telerik:RadLabel ID="UxLabelDefaultText" runat="server" />
<telerik:RadTextBox ID="UxTextBoxDefaultText" runat="server" />
<asp:Panel ID="PanelDefaultText" runat="server" />
<telerik:RadLabel ID="uxLabelMin" runat="server" />
<telerik:RadNumericTextBox ID="uxNumbericTextBoxMin" runat="server" />
<telerik:RadLabel ID="UxLabelMax" runat="server" />
<telerik:RadNumericTextBox ID="uxNumbericTextBoxMax" runat="server" />
<telerik:RadLabel ID="uxLabelDecimal" runat="server" />
<telerik:RadNumericTextBox ID="uxNumbericTextBoxDecimal" runat="server" />
<asp:Panel ID="PanelDecimal" runat="server" />
<asp:CheckBox ID="UxCheckBoxPastDates" runat="server" />
<asp:CheckBox ID="UxCheckBoxAllowWeekends" runat="server" />
<telerik:RadLabel ID="UxLabelLeadTime" runat="server" />
<telerik:RadNumericTextBox ID="UxNumericLeadTime" runat="server" />
<asp:Panel ID="PanelCalendar" runat="server" />
<asp:CheckBox ID="UxCheckBox" runat="server" />
<asp:Panel ID="PanelCheckbox" runat="server" />
<asp:CheckBox ID="uxCheckBoxRequired" runat="server" />
<telerik:RadLabel ID="uxLabelErrorMessage" runat="server" />
<telerik:RadTextBox ID="UxTextBoxErrorMessage" runat="server" />
<asp:Panel ID="PanelMandatory" runat="server" />
<telerik:RadLabel ID="uxLabelMaskedTextBoxType" runat="server" />
<telerik:RadDropDownList ID="uxDropDownMaskType" runat="server" OnItemSelected="uxDropDownMaskType_ItemSelected" AutoPostBack="true" />
<telerik:RadTextBox ID="uxTextBoxCustomMask" runat="server" />
<telerik:RadLabel ID="RadLabel6" runat="server" />
<telerik:RadTextBox ID="uxTextBoxMaskedValidation" runat="server" />
<asp:Panel ID="PanelMasked" runat="server" />
<telerik:RadLabel ID="uxLabelDropDown" runat="server" />
<telerik:RadListBox ID="UxListDropDown" runat="server" OnSelectedIndexChanged="UxListDropDown_SelectedIndexChanged" AutoPostBack="true" SelectionMode="Single"><FooterTemplate><telerik:RadTextBox ID="UxTextBoxOption" runat="server" /></FooterTemplate></telerik:RadListBox>
<asp:CheckBox ID="UxCheckBoxStartBlank" runat="server" />
<telerik:RadLabel ID="UxLabelDropDownDefault" runat="server" />
<telerik:RadTextBox ID="UxTextBoxDefaultOption" runat="server" />
<telerik:RadButton ID="UxButtonSetDefault" runat="server" OnClick="UxButtonSetDefault_Click" />
<telerik:RadButton ID="UxButtonClearDefault" runat="server" OnClick="UxButtonClearDefault_Click" />
<asp:Panel ID="PanelDropDown" runat="server" />
<telerik:RadLabel ID="UxLabelError" runat="server" />
<telerik:RadButton ID="UxButtonAddField" runat="server" OnClick="UxButtonAddField_OnClick" />
<telerik:RadButton ID="UxButtonSave" runat="server" OnClick="UxButtonSave_Click" />
<telerik:RadButton ID="UxButtonDeleteField" runat="server" OnClick="UxButtonDeleteField_OnClick" />
<asp:Label ID="UxLabelSavedOk" runat="server" />
<telerik:RadLabel ID="UxLabelPreview" runat="server" />
<telerik:RadTextBox ID="UxTextBoxPreview" runat="server" />
<telerik:RadTextBox ID="UxTextBoxMultilinePreview" runat="server" />
<telerik:RadNumericTextBox ID="UxNumericTextBoxPreview" runat="server" />
<asp:CheckBox ID="UxCheckBoxPreview" runat="server" />
<telerik:RadDropDownList ID="UxDropDownPreview" runat="server" />
<asp:Label ID="UxLabelAsterix" runat="server" />
<telerik:RadButton ID="UxButtonTest" runat="server" OnClick="UxButtonTest_OnClick" />
<asp:Label ID="UxLabelValidator" runat="server" />
<asp:Panel ID="PanelPreview" runat="server" />
<asp:Label ID="UxLabelPricing" runat="server" />
<asp:Label ID="UxLabelPricePerPage" runat="server" />
<asp:Label ID="UxLabelPricePerDocument" runat="server" />
<asp:Label ID="UxLabelPricePerOrder" runat="server" />
<telerik:RadNumericTextBox ID="uxTextBoxPricePerPage" runat="server" />
<telerik:RadNumericTextBox ID="uxTextBoxPricePerDocument" runat="server" />
<telerik:RadNumericTextBox ID="uxTextBoxPricePerOrder" runat="server" />
<asp:Panel ID="UxPanelCheckBoxPricing" runat="server" />
<asp:Label ID="UxLabelDropdownPricing" runat="server" />
<telerik:RadGrid ID="UxGridPricing" runat="server" OnNeedDataSource="UxGridPricing_OnNeedDataSource"><MasterTableView><Columns><telerik:GridBoundColumn UniqueName="Option" DataField="Option" /><telerik:GridTemplateColumn UniqueName="CostPerPage"><ItemTemplate><telerik:RadNumericTextBox ID="UxTextBoxCostPerPage" runat="server" Text='<%# Eval("CostPerPage") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="CostPerDocument"><ItemTemplate><telerik:RadNumericTextBox ID="UxTextBoxCostPerDocument" runat="server" Text='<%# Eval("CostPerDocument") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="CostPerOrder"><ItemTemplate><telerik:RadNumericTextBox ID="UxTextBoxCostPerOrder" runat="server" Text='<%# Eval("CostPerOrder") %>' /></ItemTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
<asp:Panel ID="UxPanelDropdowmPricing" runat="server" />
<telerik:RadLabel ID="UxLabelProducts" runat="server" />
<telerik:RadListBox ID="UxListBoxProducts" runat="server" />
<asp:Panel ID="UxPanelAssigned" runat="server" />
<asp:Label ID="UxLabelHelpTitle" runat="server" />
<asp:Label ID="UxLabelHelp" runat="server" />
<asp:HyperLink ID="UxLinkManual" runat="server" />
<telerik:RadButton ID="UxButtonAddItem" runat="server" OnClick="UxButtonAddItem_Click" />
<telerik:RadButton ID="UxButtonDeleteItem" runat="server" OnClick="UxButtonDeleteItem_Click" />
<telerik:RadButton ID="UxButtonSaveItem" runat="server" OnClick="UxButtonSaveItem_Click" />
</asp:Content>
