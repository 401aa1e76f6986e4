<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Admin_FormsSettings" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadAjaxPanel ID="RadAjaxPanel" runat="server">
<asp:HiddenField ID="hidFormId" runat="server" />
<asp:HiddenField ID="hidFieldId" runat="server" />
<asp:HiddenField ID="hidSearchPath" runat="server" />
<telerik:RadDropDownList ID="UxDropdownUserForms" runat="server" />
<telerik:RadDropDownList ID="UxDropdownMaskExamples" runat="server" AutoPostBack="true" OnSelectedIndexChanged="UxDropDownMaskExamples_SelectedIndexChanged" />
<telerik:RadDropDownList ID="UxDropdownExcelList" runat="server" />
<telerik:RadDropDownList ID="UxDropdownSearch" runat="server" />
<telerik:RadDropDownList ID="XuDropDownListNemericTextBoxType" runat="server" />
<asp:RadioButtonList ID="UxHtmlEditorWidth" runat="server"><asp:ListItem Value="0" Text="Narrow" Selected="True" /><asp:ListItem Value="1" Text="Wide" /></asp:RadioButtonList>
<asp:RadioButtonList ID="UxMultiLineHeight" runat="server"><asp:ListItem Value="0" Text="Small" Selected="True" /><asp:ListItem Value="1" Text="Large" /></asp:RadioButtonList>
<asp:RadioButtonList ID="UxMultiLineWidth" runat="server"><asp:ListItem Value="0" Text="Narrow" Selected="True" /><asp:ListItem Value="1" Text="Wide" /></asp:RadioButtonList>
<asp:RadioButtonList ID="UxTextBoxWidth" runat="server"><asp:ListItem Value="0" Text="Narrow" Selected="True" /><asp:ListItem Value="1" Text="Wide" /></asp:RadioButtonList>
<asp:RadioButtonList ID="UxButtonListPattern" runat="server"><asp:ListItem Value="0" Text="Starts with" Selected="True" /><asp:ListItem Value="1" Text="Contains" /></asp:RadioButtonList>
<telerik:RadTabStrip ID="UxTabStripFields" runat="server" OnTabClick="UxTabStripFields_TabClick"><Tabs><telerik:RadTab Text="Heading" Value="Heading" /><telerik:RadTab Text="SubHeading" Value="SubHeading" /><telerik:RadTab Text="HtmlEditor" Value="HtmlEditor" /><telerik:RadTab Text="TextBox" Value="TextBox" /><telerik:RadTab Text="MultiLine" Value="MultiLine" /><telerik:RadTab Text="CheckBox" Value="CheckBox" /><telerik:RadTab Text="DropDownList" Value="DropDownList" /><telerik:RadTab Text="CheckBoxList" Value="CheckBoxList" /><telerik:RadTab Text="OptionList" Value="OptionList" /><telerik:RadTab Text="FormattedTextBox" Value="FormattedTextBox" /><telerik:RadTab Text="Upload" Value="Upload" /><telerik:RadTab Text="DatePicker" Value="DatePicker" /><telerik:RadTab Text="SearchBox" Value="SearchBox" /><telerik:RadTab Text="NumericTextBox" Value="NumericTextBox" /></Tabs></telerik:RadTabStrip>
<telerik:RadListBox ID="UxListBoxFormFields" runat="server" AutoPostBack="true" SelectionMode="Single" OnSelectedIndexChanged="UxListBoxFormFields_SelectedIndexChanged" />
<telerik:RadListBox ID="UxListBoxCheckBoxList" runat="server" AutoPostBack="true" SelectionMode="Single" OnSelectedIndexChanged="UxListBoxCheckBoxList_SelectedIndexChanged"><FooterTemplate><telerik:RadTextBox ID="UxCheckBoxListOption" runat="server" /></FooterTemplate></telerik:RadListBox>
<telerik:RadListBox ID="UxListDropDown" runat="server" AutoPostBack="true" SelectionMode="Single" OnSelectedIndexChanged="UxListDropDown_SelectedIndexChanged"><FooterTemplate><telerik:RadTextBox ID="UxDropDownListOption" runat="server" /></FooterTemplate></telerik:RadListBox>
<telerik:RadListBox ID="UxListBoxOptionsList" runat="server" AutoPostBack="true" SelectionMode="Single" OnSelectedIndexChanged="UxListBoxOptionsList_SelectedIndexChanged"><FooterTemplate><telerik:RadTextBox ID="UxOptionListOption" runat="server" /></FooterTemplate></telerik:RadListBox>
<telerik:RadButton ID="UxButtonLoad" runat="server" OnClick="UxButtonLoad_Click" />
<telerik:RadButton ID="UxButtonSaveForm" runat="server" OnClick="UxButtonSaveForm_Click" />
<telerik:RadButton ID="UxButtonDeleteForm" runat="server" Visible="false" />
<telerik:RadButton ID="UxButtonExportForm" runat="server" OnClick="UxButtonExportForm_Click" />
<telerik:RadButton ID="UxButtonAddFieldToForm" runat="server" OnClick="UxButtonAddFieldToForm_Click" Visible="false" />
<telerik:RadButton ID="UxButtonDeleteFromForm" runat="server" Visible="false" />
<telerik:RadButton ID="UxButtonSave" runat="server" OnClick="UxButtonSave_Click" Visible="false" />
<telerik:RadButton ID="UxButtonLoadSearchData" runat="server" OnClick="UxButtonLoadSearchData_OnClick" />
<telerik:RadCheckBox ID="UxCheckboxProtect" runat="server" AutoPostBack="true" OnCheckedChanged="UxCheckboxProtect_CheckedChanged" />
<telerik:RadCheckBox ID="UxCheckboxOverwrite" runat="server" AutoPostBack="true" OnCheckedChanged="UxCheckboxOverwrite_CheckedChanged" />
<telerik:RadCheckBox ID="UxChechBoxPartialEntry" runat="server" />
<telerik:RadCheckBox ID="UxCheckBoxAllowCustomText" runat="server" />
<telerik:RadCheckBox ID="UxCheckBoxDatePickerMandatory" runat="server" />
<telerik:RadCheckBox ID="UxCheckBoxDropdownMandatory" runat="server" />
<telerik:RadCheckBox ID="UxCheckBoxFirstRowHeader" runat="server" />
<telerik:RadCheckBox ID="UxCheckBoxHideCheckBox" runat="server" />
<telerik:RadCheckBox ID="UxCheckBoxHideMaskedHidden" runat="server" />
<telerik:RadCheckBox ID="UxCheckBoxHideMultiline" runat="server" />
<telerik:RadCheckBox ID="UxCheckBoxListMandatory" runat="server" />
<telerik:RadCheckBox ID="UxCheckBoxMandatory" runat="server" />
<telerik:RadCheckBox ID="UxCheckBoxMaskedMandatory" runat="server" />
<telerik:RadCheckBox ID="UxCheckBoxMultiLineMandatory" runat="server" />
<telerik:RadCheckBox ID="UxCheckBoxOptionsListMandatory" runat="server" />
<telerik:RadCheckBox ID="UxCheckBoxSearchBoxMandatory" runat="server" />
<telerik:RadCheckBox ID="UxCheckBoxStartBlank" runat="server" />
<telerik:RadCheckBox ID="UxCheckBoxTextBoxHide" runat="server" />
<telerik:RadCheckBox ID="UxCheckBoxTextBoxMandatory" runat="server" />
<telerik:RadCheckBox ID="UxNumbericTextBoxMandatoryCheckBox" runat="server" />
<telerik:RadCheckBox ID="UxNumbericTextBoxSpinButtonsCheckbox" runat="server" />
<asp:Label ID="UxLabelFieldHeading" runat="server" />
<asp:Label ID="UxLabelLastSavedDate" runat="server" />
<asp:Label ID="UxLabelSavedOk" runat="server" Visible="false" />
<asp:Label ID="UxLabelUploadEror" runat="server" Visible="false" />
<asp:Label ID="UxProtectionWarning" runat="server" Visible="false" />
<asp:Panel ID="UxPanelFieldHeading" runat="server" Visible="false" />
<asp:Panel ID="UxPanelTextBox" runat="server" Visible="false" />
<asp:Panel ID="UxPanelMultiLine" runat="server" Visible="false" />
<asp:Panel ID="UxPanelCheckBox" runat="server" Visible="false" />
<asp:Panel ID="UxPanelCheckBoxList" runat="server" Visible="false" />
<asp:Panel ID="UxPanelDropDown" runat="server" Visible="false" />
<asp:Panel ID="UxPanelOptionList" runat="server" Visible="false" />
<asp:Panel ID="UxPanelDatePicker" runat="server" Visible="false" />
<asp:Panel ID="UxPanelNumericTextBox" runat="server" Visible="false" />
<asp:Panel ID="UxPanelFormattedTextBox" runat="server" Visible="false" />
<asp:Panel ID="UxPanelHtmlEditor" runat="server" Visible="false" />
<asp:Panel ID="UxPanelHeading" runat="server" Visible="false" />
<asp:Panel ID="UxPanelSubHeading" runat="server" Visible="false" />
<asp:Panel ID="UxPanelSearcBox" runat="server" Visible="false" />
<asp:Panel ID="UxPanelUpload" runat="server" Visible="false" />
<telerik:RadEditor ID="UxHtmlEditor" runat="server" />
<telerik:RadMaskedTextBox ID="UxMaskedTextBoxExample" runat="server" />
<telerik:RadNumericTextBox ID="UxNumbericTextBoxDigits" runat="server" />
<telerik:RadNumericTextBox ID="UxNumericTextBoxColumnNumber" runat="server" MinValue="1" />
<telerik:RadNumericTextBox ID="UxTextBoxSheetNumber" runat="server" MinValue="1" />
<telerik:RadGrid ID="UxGridSearchBox" runat="server" />
<telerik:RadTextBox ID="UxTextboxFormName" runat="server" />
<telerik:RadTextBox ID="UxTextboxFormDescription" runat="server" />
<telerik:RadTextBox ID="UxTextBoxSubmitButton" runat="server" />
<telerik:RadTextBox ID="UxTextBoxConfirmationMessage" runat="server" />
<telerik:RadTextBox ID="UxTextBoxEmail" runat="server" />
<telerik:RadTextBox ID="UxTextBoxName" runat="server" />
<telerik:RadTextBox ID="UxTextBoxCaption" runat="server" />
<telerik:RadTextBox ID="UxTextBoxHelpMessage" runat="server" />
<telerik:RadTextBox ID="UxTextBoxMandatoryMessage" runat="server" />
<telerik:RadTextBox ID="UxTextBoxMask" runat="server" />
<telerik:RadTextBox ID="UxTextBoxDefaultText" runat="server" />
<telerik:RadTextBox ID="UxTextBoxEmptyText" runat="server" />
<telerik:RadTextBox ID="UxTextBoxMultiLineName" runat="server" />
<telerik:RadTextBox ID="UxTextBoxMultiLineCaption" runat="server" />
<telerik:RadTextBox ID="UxMultilineTextBoxHelpMessage" runat="server" />
<telerik:RadTextBox ID="UxTextBoxMultiLineMandatoryMessage" runat="server" />
<telerik:RadTextBox ID="UxTextBoxMultiLineDefaultText" runat="server" />
<telerik:RadTextBox ID="UxTextBoxMultiLineEmptyText" runat="server" />
<telerik:RadTextBox ID="UxMaskedTextBoxName" runat="server" />
<telerik:RadTextBox ID="UxMaskedTextBoxMandatoryMessage" runat="server" />
<telerik:RadTextBox ID="UxTextBoxCheckBoxName" runat="server" />
<telerik:RadTextBox ID="UxTextBoxCheckBoxCaption" runat="server" />
<telerik:RadTextBox ID="UxTextBoxCheckBoxHelpMessage" runat="server" />
<telerik:RadTextBox ID="UxTextBoxCheckBoxMandatoryMessage" runat="server" />
<telerik:RadTextBox ID="TextBoxCheckBoxListName" runat="server" />
<telerik:RadTextBox ID="UxTextBoxCheckBoxListCaption" runat="server" />
<telerik:RadTextBox ID="UxCheckBoxListHelpMessage" runat="server" />
<telerik:RadTextBox ID="UxTextBoxCheckBoxListMandatoryMessage" runat="server" />
<telerik:RadTextBox ID="UxTextBoxDropDownName" runat="server" />
<telerik:RadTextBox ID="UxTextBoxDropDownCaption" runat="server" />
<telerik:RadTextBox ID="UxDropDownHelpMessage" runat="server" />
<telerik:RadTextBox ID="UxTextBoxDropDownMandatoryMessage" runat="server" />
<telerik:RadTextBox ID="UxTextBoxDefaultDropDownOption" runat="server" />
<telerik:RadTextBox ID="UxTextBoxOptionListName" runat="server" />
<telerik:RadTextBox ID="UxTextBoxOptionListCaption" runat="server" />
<telerik:RadTextBox ID="UxOptionsListHelpMessage" runat="server" />
<telerik:RadTextBox ID="UxTextBoxOptionListMandatoryMessage" runat="server" />
<telerik:RadTextBox ID="UxTextBoxOptionListDefault" runat="server" />
<telerik:RadTextBox ID="UxTextBoxDatePickerName" runat="server" />
<telerik:RadTextBox ID="UxTextBoxDatePickerCaption" runat="server" />
<telerik:RadTextBox ID="UxTextBoxDatePickerHelpMessage" runat="server" />
<telerik:RadTextBox ID="UxTextBoxDatePickerMandatoryMessage" runat="server" />
<telerik:RadTextBox ID="UxNumericTextBoxName" runat="server" />
<telerik:RadTextBox ID="UxNumericTextBoxCaption" runat="server" />
<telerik:RadTextBox ID="UxNumericTextBoxHelpMessage" runat="server" />
<telerik:RadTextBox ID="UxNumbericTextBoxMandatoryMessage" runat="server" />
<telerik:RadTextBox ID="UxFormattedTextBoxCaption" runat="server" />
<telerik:RadTextBox ID="UxFormattedTextBoxHelpMessage" runat="server" />
<telerik:RadTextBox ID="UxTextBoxHTMLFieldName" runat="server" />
<telerik:RadTextBox ID="UxTextBoxSearchBoxName" runat="server" />
<telerik:RadTextBox ID="UxTextBoxSearchBoxCaption" runat="server" />
<telerik:RadTextBox ID="UxTextBoxSearchBoxHelpMessage" runat="server" />
<telerik:RadTextBox ID="UxTextBoxSearchBoxMandatoryMessage" runat="server" />
<telerik:RadTextBox ID="UxTextBoxUploadButtonText" runat="server" />
<telerik:RadTextBox ID="UxTextBoxUploadMessage" runat="server" />
<telerik:RadTextBox ID="uxTextBoxHeading" runat="server" />
<telerik:RadTextBox ID="uxTextBoxSubHeadingText" runat="server" />
<telerik:RadSlider ID="uxSliderHeaderSize" runat="server"><asp:ListItem Value="1" Text="1" /><asp:ListItem Value="2" Text="2" /><asp:ListItem Value="3" Text="3" /><asp:ListItem Value="4" Text="4" /><asp:ListItem Value="5" Text="5" /><asp:ListItem Value="6" Text="6" /></telerik:RadSlider>
<telerik:RadCheckBoxList ID="uxCheckBoxListFileTypes" runat="server"><asp:ListItem Value="pdf" Text="pdf" /><asp:ListItem Value="doc" Text="doc" /><asp:ListItem Value="docx" Text="docx" /><asp:ListItem Value="xls" Text="xls" /><asp:ListItem Value="xlsx" Text="xlsx" /><asp:ListItem Value="jpg" Text="jpg" /><asp:ListItem Value="png" Text="png" /></telerik:RadCheckBoxList>
<telerik:RadButton ID="UxButtonNewForm" runat="server" OnClick="UxButtonNewForm_Click" />
<telerik:RadButton ID="UxButtonPreview" runat="server" OnClick="UxButtonPreview_Click" />
<telerik:RadButton ID="UxButtonAllocate" runat="server" OnClick="UxButtonAllocate_Click" />
<telerik:RadButton ID="UxButtonConfirmDeleteForm" runat="server" OnClick="UxButtonConfirmDeleteForm_Click" />
<telerik:RadButton ID="UxButtonConfirmDeleteFromForm" runat="server" OnClick="UxButtonConfirmDeleteFromForm_Click" />
<telerik:RadButton ID="UxButtonAddDropDownItem" runat="server" OnClick="UxButtonAddDropDownItem_Click" />
<telerik:RadButton ID="UxButtonDeleteDropDownItem" runat="server" OnClick="UxButtonDeleteDropDownItem_Click" />
<telerik:RadButton ID="UxButtonSaveDropDownItem" runat="server" OnClick="UxButtonSaveDropDownItem_Click" />
<telerik:RadButton ID="UxButtonSetDefaultDropdown" runat="server" OnClick="UxButtonSetDefaultDropdown_Click" />
<telerik:RadButton ID="UxButtonClearDefaultDropdown" runat="server" OnClick="UxButtonClearDefaultDropdown_Click" />
<telerik:RadButton ID="UxButtonAddCheckBoxListItem" runat="server" OnClick="UxButtonAddCheckBoxListItem_Click" />
<telerik:RadButton ID="UxButtonDeleteCheckBoxItem" runat="server" OnClick="UxButtonDeleteCheckBoxItem_Click" />
<telerik:RadButton ID="UxButtonSaveCheckBoxItem" runat="server" OnClick="UxButtonSaveCheckBoxItem_Click" />
<telerik:RadButton ID="UxButtonAddOptionsListItem" runat="server" OnClick="UxButtonAddOptionsListItem_Click" />
<telerik:RadButton ID="UxButtonDeleteOptionsItem" runat="server" OnClick="UxButtonDeleteOptionsItem_Click" />
<telerik:RadButton ID="UxButtonSaveOptionsItem" runat="server" OnClick="UxButtonSaveOptionsItem_Click" />
<telerik:RadButton ID="UxButtonSetDefaultOptionList" runat="server" OnClick="UxButtonSetDefaultOptionList_Click" />
<telerik:RadButton ID="UxButtonClearDefaultOptionList" runat="server" OnClick="UxButtonClearDefaultOptionList_Click" />
<telerik:RadButton ID="UxButtonTestMask" runat="server" OnClick="UxButtonTestMask_Click" />
<telerik:RadButton ID="UxButtonLoadSpreadsheet" runat="server" OnClick="UxButtonLoadSpreadsheet_OnClick" />
<telerik:RadAsyncUpload ID="Upload" runat="server" OnFileUploaded="Upload_FileUploaded" />
</telerik:RadAjaxPanel>
</asp:Content>
