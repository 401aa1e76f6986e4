<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Admin_FormsSettings" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadAjaxPanel ID="RadAjaxPanel" runat="server">
<asp:HiddenField ID="hidFormId" runat="server" />
<asp:HiddenField ID="hidFieldId" runat="server" />
<asp:HiddenField ID="hidSearchPath" runat="server" />
<telerik:RadDropDownList ID="UxDropdownUserForms" runat="server" />
<telerik:RadButton ID="UxButtonLoad" runat="server" Text="Load" OnClick="UxButtonLoad_Click" />
<telerik:RadButton ID="UxButtonNewForm" runat="server" Text="New form" OnClick="UxButtonNewForm_Click" />
<telerik:RadTextBox ID="UxTextboxFormName" runat="server" Label="Form name" />
<telerik:RadTextBox ID="UxTextboxFormDescription" runat="server" Label="Description" />
<telerik:RadTextBox ID="UxTextBoxSubmitButton" runat="server" Label="Submit button" EmptyMessage="Submit" />
<telerik:RadTextBox ID="UxTextBoxConfirmationMessage" runat="server" Label="Confirmation message" EmptyMessage="Thank you, your form has been sent." />
<telerik:RadTextBox ID="UxTextBoxEmail" runat="server" Label="E-mail the completed form to" />
<telerik:RadCheckBox ID="UxCheckboxProtect" runat="server" Text="Protected" AutoPostBack="true" OnCheckedChanged="UxCheckboxProtect_CheckedChanged" />
<telerik:RadCheckBox ID="UxCheckboxOverwrite" runat="server" Text="Overwrite on import" AutoPostBack="true" OnCheckedChanged="UxCheckboxOverwrite_CheckedChanged" />
<asp:Label ID="UxProtectionWarning" runat="server" Visible="false" Text="This form is protected." />
<asp:Label ID="UxLabelLastSavedDate" runat="server" />
<asp:Label ID="UxLabelSavedOk" runat="server" Visible="false" Text="Saved" />
<telerik:RadButton ID="UxButtonSaveForm" runat="server" Text="Save form" OnClick="UxButtonSaveForm_Click" />
<telerik:RadButton ID="UxButtonDeleteForm" runat="server" Text="Delete" Visible="false" />
<telerik:RadButton ID="UxButtonConfirmDeleteForm" runat="server" Text="Confirm delete" OnClick="UxButtonConfirmDeleteForm_Click" />
<telerik:RadButton ID="UxButtonExportForm" runat="server" Text="Export" OnClick="UxButtonExportForm_Click" />
<telerik:RadButton ID="UxButtonPreview" runat="server" Text="Preview" OnClick="UxButtonPreview_Click" />
<telerik:RadButton ID="UxButtonAllocate" runat="server" Text="Assign to users" OnClick="UxButtonAllocate_Click" />
<telerik:RadAsyncUpload ID="Upload" runat="server" OnFileUploaded="Upload_FileUploaded" />
<asp:Label ID="UxLabelUploadEror" runat="server" Visible="false" />
<telerik:RadTabStrip ID="UxTabStripFields" runat="server" OnTabClick="UxTabStripFields_TabClick"><Tabs><telerik:RadTab Text="Heading" Value="Heading" /><telerik:RadTab Text="SubHeading" Value="SubHeading" /><telerik:RadTab Text="HtmlEditor" Value="HtmlEditor" /><telerik:RadTab Text="TextBox" Value="TextBox" /><telerik:RadTab Text="MultiLine" Value="MultiLine" /><telerik:RadTab Text="CheckBox" Value="CheckBox" /><telerik:RadTab Text="DropDownList" Value="DropDownList" /><telerik:RadTab Text="CheckBoxList" Value="CheckBoxList" /><telerik:RadTab Text="OptionList" Value="OptionList" /><telerik:RadTab Text="FormattedTextBox" Value="FormattedTextBox" /><telerik:RadTab Text="Upload" Value="Upload" /><telerik:RadTab Text="DatePicker" Value="DatePicker" /><telerik:RadTab Text="SearchBox" Value="SearchBox" /><telerik:RadTab Text="NumericTextBox" Value="NumericTextBox" /></Tabs></telerik:RadTabStrip>
<telerik:RadListBox ID="UxListBoxFormFields" runat="server" AutoPostBack="true" SelectionMode="Single" OnSelectedIndexChanged="UxListBoxFormFields_SelectedIndexChanged" />
<asp:Panel ID="UxPanelFieldHeading" runat="server" Visible="false"><asp:Label ID="UxLabelFieldHeading" runat="server" /></asp:Panel>
<asp:Panel ID="UxPanelHeading" runat="server" Visible="false">
<telerik:RadTextBox ID="uxTextBoxHeading" runat="server" Label="Heading" />
<telerik:RadSlider ID="uxSliderHeaderSize" runat="server"><asp:ListItem Value="1" Text="1" /><asp:ListItem Value="2" Text="2" /><asp:ListItem Value="3" Text="3" /><asp:ListItem Value="4" Text="4" /><asp:ListItem Value="5" Text="5" /><asp:ListItem Value="6" Text="6" /></telerik:RadSlider>
</asp:Panel>
<asp:Panel ID="UxPanelSubHeading" runat="server" Visible="false">
<telerik:RadTextBox ID="uxTextBoxSubHeadingText" runat="server" Label="Sub heading" />
</asp:Panel>
<asp:Panel ID="UxPanelHtmlEditor" runat="server" Visible="false">
<telerik:RadTextBox ID="UxTextBoxHTMLFieldName" runat="server" Label="Field name" EmptyMessage="Enter a field name" />
<telerik:RadEditor ID="UxHtmlEditor" runat="server" />
<asp:RadioButtonList ID="UxHtmlEditorWidth" runat="server"><asp:ListItem Value="0" Text="Narrow" Selected="True" /><asp:ListItem Value="1" Text="Wide" /></asp:RadioButtonList>
</asp:Panel>
<asp:Panel ID="UxPanelTextBox" runat="server" Visible="false">
<telerik:RadTextBox ID="UxTextBoxName" runat="server" Label="Field name" EmptyMessage="Enter a field name" />
<telerik:RadTextBox ID="UxTextBoxCaption" runat="server" Label="Caption" EmptyMessage="Enter a caption" />
<telerik:RadTextBox ID="UxTextBoxHelpMessage" runat="server" Label="Help message" />
<telerik:RadTextBox ID="UxTextBoxEmptyText" runat="server" Label="Empty text" />
<telerik:RadTextBox ID="UxTextBoxDefaultText" runat="server" Label="Default text" />
<telerik:RadTextBox ID="UxTextBoxMandatoryMessage" runat="server" Label="Mandatory message" />
<telerik:RadCheckBox ID="UxCheckBoxTextBoxMandatory" runat="server" Text="Mandatory" />
<telerik:RadCheckBox ID="UxCheckBoxTextBoxHide" runat="server" Text="Hidden" />
<asp:RadioButtonList ID="UxTextBoxWidth" runat="server"><asp:ListItem Value="0" Text="Narrow" Selected="True" /><asp:ListItem Value="1" Text="Wide" /></asp:RadioButtonList>
</asp:Panel>
<asp:Panel ID="UxPanelMultiLine" runat="server" Visible="false">
<telerik:RadTextBox ID="UxTextBoxMultiLineName" runat="server" Label="Field name" EmptyMessage="Enter a field name" />
<telerik:RadTextBox ID="UxTextBoxMultiLineCaption" runat="server" Label="Caption" EmptyMessage="Enter a caption" />
<telerik:RadTextBox ID="UxMultilineTextBoxHelpMessage" runat="server" Label="Help message" />
<telerik:RadTextBox ID="UxTextBoxMultiLineEmptyText" runat="server" Label="Empty text" />
<telerik:RadTextBox ID="UxTextBoxMultiLineDefaultText" runat="server" Label="Default text" />
<telerik:RadTextBox ID="UxTextBoxMultiLineMandatoryMessage" runat="server" Label="Mandatory message" />
<telerik:RadCheckBox ID="UxCheckBoxMultiLineMandatory" runat="server" Text="Mandatory" />
<telerik:RadCheckBox ID="UxCheckBoxHideMultiline" runat="server" Text="Hidden" />
<asp:RadioButtonList ID="UxMultiLineHeight" runat="server"><asp:ListItem Value="0" Text="Small" Selected="True" /><asp:ListItem Value="1" Text="Large" /></asp:RadioButtonList>
<asp:RadioButtonList ID="UxMultiLineWidth" runat="server"><asp:ListItem Value="0" Text="Narrow" Selected="True" /><asp:ListItem Value="1" Text="Wide" /></asp:RadioButtonList>
</asp:Panel>
<asp:Panel ID="UxPanelCheckBox" runat="server" Visible="false">
<telerik:RadTextBox ID="UxTextBoxCheckBoxName" runat="server" Label="Field name" EmptyMessage="Enter a field name" />
<telerik:RadTextBox ID="UxTextBoxCheckBoxCaption" runat="server" Label="Caption" EmptyMessage="Enter a caption" />
<telerik:RadTextBox ID="UxTextBoxCheckBoxHelpMessage" runat="server" Label="Help message" />
<telerik:RadTextBox ID="UxTextBoxCheckBoxMandatoryMessage" runat="server" Label="Mandatory message" />
<telerik:RadCheckBox ID="UxCheckBoxMandatory" runat="server" Text="Mandatory" />
<telerik:RadCheckBox ID="UxCheckBoxHideCheckBox" runat="server" Text="Hidden" />
</asp:Panel>
<asp:Panel ID="UxPanelDropDown" runat="server" Visible="false">
<telerik:RadTextBox ID="UxTextBoxDropDownName" runat="server" Label="Field name" EmptyMessage="Enter a field name" />
<telerik:RadTextBox ID="UxTextBoxDropDownCaption" runat="server" Label="Caption" EmptyMessage="Enter a caption" />
<telerik:RadTextBox ID="UxDropDownHelpMessage" runat="server" Label="Help message" />
<telerik:RadTextBox ID="UxTextBoxDropDownMandatoryMessage" runat="server" Label="Mandatory message" />
<telerik:RadTextBox ID="UxTextBoxDefaultDropDownOption" runat="server" Label="Default option" />
<telerik:RadCheckBox ID="UxCheckBoxDropdownMandatory" runat="server" Text="Mandatory" />
<telerik:RadCheckBox ID="UxCheckBoxStartBlank" runat="server" Text="Start blank" />
<telerik:RadListBox ID="UxListDropDown" runat="server" AutoPostBack="true" SelectionMode="Single" OnSelectedIndexChanged="UxListDropDown_SelectedIndexChanged"><FooterTemplate><telerik:RadTextBox ID="UxDropDownListOption" runat="server" /></FooterTemplate></telerik:RadListBox>
<telerik:RadButton ID="UxButtonAddDropDownItem" runat="server" Text="Add" OnClick="UxButtonAddDropDownItem_Click" />
<telerik:RadButton ID="UxButtonDeleteDropDownItem" runat="server" Text="Delete" OnClick="UxButtonDeleteDropDownItem_Click" />
<telerik:RadButton ID="UxButtonSaveDropDownItem" runat="server" Text="Save" OnClick="UxButtonSaveDropDownItem_Click" />
<telerik:RadButton ID="UxButtonSetDefaultDropdown" runat="server" Text="Set default" OnClick="UxButtonSetDefaultDropdown_Click" />
<telerik:RadButton ID="UxButtonClearDefaultDropdown" runat="server" Text="Clear default" OnClick="UxButtonClearDefaultDropdown_Click" />
</asp:Panel>
<asp:Panel ID="UxPanelCheckBoxList" runat="server" Visible="false">
<telerik:RadTextBox ID="TextBoxCheckBoxListName" runat="server" Label="Field name" EmptyMessage="Enter a field name" />
<telerik:RadTextBox ID="UxTextBoxCheckBoxListCaption" runat="server" Label="Caption" EmptyMessage="Enter a caption" />
<telerik:RadTextBox ID="UxCheckBoxListHelpMessage" runat="server" Label="Help message" />
<telerik:RadTextBox ID="UxTextBoxCheckBoxListMandatoryMessage" runat="server" Label="Mandatory message" />
<telerik:RadCheckBox ID="UxCheckBoxListMandatory" runat="server" Text="Mandatory" />
<telerik:RadListBox ID="UxListBoxCheckBoxList" runat="server" AutoPostBack="true" SelectionMode="Single" OnSelectedIndexChanged="UxListBoxCheckBoxList_SelectedIndexChanged"><FooterTemplate><telerik:RadTextBox ID="UxCheckBoxListOption" runat="server" /></FooterTemplate></telerik:RadListBox>
<telerik:RadButton ID="UxButtonAddCheckBoxListItem" runat="server" Text="Add" OnClick="UxButtonAddCheckBoxListItem_Click" />
<telerik:RadButton ID="UxButtonDeleteCheckBoxItem" runat="server" Text="Delete" OnClick="UxButtonDeleteCheckBoxItem_Click" />
<telerik:RadButton ID="UxButtonSaveCheckBoxItem" runat="server" Text="Save" OnClick="UxButtonSaveCheckBoxItem_Click" />
</asp:Panel>
<asp:Panel ID="UxPanelOptionList" runat="server" Visible="false">
<telerik:RadTextBox ID="UxTextBoxOptionListName" runat="server" Label="Field name" EmptyMessage="Enter a field name" />
<telerik:RadTextBox ID="UxTextBoxOptionListCaption" runat="server" Label="Caption" EmptyMessage="Enter a caption" />
<telerik:RadTextBox ID="UxOptionsListHelpMessage" runat="server" Label="Help message" />
<telerik:RadTextBox ID="UxTextBoxOptionListMandatoryMessage" runat="server" Label="Mandatory message" />
<telerik:RadTextBox ID="UxTextBoxOptionListDefault" runat="server" Label="Default option" />
<telerik:RadCheckBox ID="UxCheckBoxOptionsListMandatory" runat="server" Text="Mandatory" />
<telerik:RadListBox ID="UxListBoxOptionsList" runat="server" AutoPostBack="true" SelectionMode="Single" OnSelectedIndexChanged="UxListBoxOptionsList_SelectedIndexChanged"><FooterTemplate><telerik:RadTextBox ID="UxOptionListOption" runat="server" /></FooterTemplate></telerik:RadListBox>
<telerik:RadButton ID="UxButtonAddOptionsListItem" runat="server" Text="Add" OnClick="UxButtonAddOptionsListItem_Click" />
<telerik:RadButton ID="UxButtonDeleteOptionsItem" runat="server" Text="Delete" OnClick="UxButtonDeleteOptionsItem_Click" />
<telerik:RadButton ID="UxButtonSaveOptionsItem" runat="server" Text="Save" OnClick="UxButtonSaveOptionsItem_Click" />
<telerik:RadButton ID="UxButtonSetDefaultOptionList" runat="server" Text="Set default" OnClick="UxButtonSetDefaultOptionList_Click" />
<telerik:RadButton ID="UxButtonClearDefaultOptionList" runat="server" Text="Clear default" OnClick="UxButtonClearDefaultOptionList_Click" />
</asp:Panel>
<asp:Panel ID="UxPanelFormattedTextBox" runat="server" Visible="false">
<telerik:RadTextBox ID="UxMaskedTextBoxName" runat="server" Label="Field name" EmptyMessage="Enter a field name" />
<telerik:RadTextBox ID="UxFormattedTextBoxCaption" runat="server" Label="Caption" EmptyMessage="Enter a caption" />
<telerik:RadTextBox ID="UxFormattedTextBoxHelpMessage" runat="server" Label="Help message" />
<telerik:RadTextBox ID="UxMaskedTextBoxMandatoryMessage" runat="server" Label="Mandatory message" />
<telerik:RadDropDownList ID="UxDropdownMaskExamples" runat="server" AutoPostBack="true" OnSelectedIndexChanged="UxDropDownMaskExamples_SelectedIndexChanged" />
<telerik:RadTextBox ID="UxTextBoxMask" runat="server" Label="Mask" />
<telerik:RadMaskedTextBox ID="UxMaskedTextBoxExample" runat="server" />
<telerik:RadButton ID="UxButtonTestMask" runat="server" Text="Test" OnClick="UxButtonTestMask_Click" />
<telerik:RadCheckBox ID="UxChechBoxPartialEntry" runat="server" Text="Allow partial entry" />
<telerik:RadCheckBox ID="UxCheckBoxMaskedMandatory" runat="server" Text="Mandatory" />
<telerik:RadCheckBox ID="UxCheckBoxHideMaskedHidden" runat="server" Text="Hidden" />
</asp:Panel>
<asp:Panel ID="UxPanelUpload" runat="server" Visible="false">
<telerik:RadTextBox ID="UxTextBoxUploadButtonText" runat="server" Label="Button text" />
<telerik:RadTextBox ID="UxTextBoxUploadMessage" runat="server" Label="Message" />
<telerik:RadCheckBoxList ID="uxCheckBoxListFileTypes" runat="server"><asp:ListItem Value="pdf" Text="pdf" /><asp:ListItem Value="doc" Text="doc" /><asp:ListItem Value="docx" Text="docx" /><asp:ListItem Value="xls" Text="xls" /><asp:ListItem Value="xlsx" Text="xlsx" /><asp:ListItem Value="jpg" Text="jpg" /><asp:ListItem Value="png" Text="png" /></telerik:RadCheckBoxList>
</asp:Panel>
<asp:Panel ID="UxPanelDatePicker" runat="server" Visible="false">
<telerik:RadTextBox ID="UxTextBoxDatePickerName" runat="server" Label="Field name" EmptyMessage="Enter a field name" />
<telerik:RadTextBox ID="UxTextBoxDatePickerCaption" runat="server" Label="Caption" EmptyMessage="Enter a caption" />
<telerik:RadTextBox ID="UxTextBoxDatePickerHelpMessage" runat="server" Label="Help message" />
<telerik:RadTextBox ID="UxTextBoxDatePickerMandatoryMessage" runat="server" Label="Mandatory message" />
<telerik:RadCheckBox ID="UxCheckBoxDatePickerMandatory" runat="server" Text="Mandatory" />
</asp:Panel>
<asp:Panel ID="UxPanelSearcBox" runat="server" Visible="false">
<telerik:RadTextBox ID="UxTextBoxSearchBoxName" runat="server" Label="Field name" EmptyMessage="Enter a field name" />
<telerik:RadTextBox ID="UxTextBoxSearchBoxCaption" runat="server" Label="Caption" EmptyMessage="Enter a caption" />
<telerik:RadTextBox ID="UxTextBoxSearchBoxHelpMessage" runat="server" Label="Help message" />
<telerik:RadTextBox ID="UxTextBoxSearchBoxMandatoryMessage" runat="server" Label="Mandatory message" />
<telerik:RadCheckBox ID="UxCheckBoxSearchBoxMandatory" runat="server" Text="Mandatory" />
<telerik:RadCheckBox ID="UxCheckBoxAllowCustomText" runat="server" Text="Allow other text" />
<asp:RadioButtonList ID="UxButtonListPattern" runat="server"><asp:ListItem Value="0" Text="Starts with" Selected="True" /><asp:ListItem Value="1" Text="Contains" /></asp:RadioButtonList>
<telerik:RadDropDownList ID="UxDropdownExcelList" runat="server" />
<telerik:RadButton ID="UxButtonLoadSpreadsheet" runat="server" Text="Upload spreadsheet" OnClick="UxButtonLoadSpreadsheet_OnClick" />
<telerik:RadNumericTextBox ID="UxTextBoxSheetNumber" runat="server" Label="Sheet" MinValue="1" />
<telerik:RadNumericTextBox ID="UxNumericTextBoxColumnNumber" runat="server" Label="Column" MinValue="1" />
<telerik:RadCheckBox ID="UxCheckBoxFirstRowHeader" runat="server" Text="First row is a header" />
<telerik:RadButton ID="UxButtonLoadSearchData" runat="server" Text="Load" OnClick="UxButtonLoadSearchData_OnClick" />
<telerik:RadDropDownList ID="UxDropdownSearch" runat="server" />
<telerik:RadGrid ID="UxGridSearchBox" runat="server" />
</asp:Panel>
<asp:Panel ID="UxPanelNumericTextBox" runat="server" Visible="false">
<telerik:RadTextBox ID="UxNumericTextBoxName" runat="server" Label="Field name" EmptyMessage="Enter a field name" />
<telerik:RadTextBox ID="UxNumericTextBoxCaption" runat="server" Label="Caption" EmptyMessage="Enter a caption" />
<telerik:RadTextBox ID="UxNumericTextBoxHelpMessage" runat="server" Label="Help message" />
<telerik:RadTextBox ID="UxNumbericTextBoxMandatoryMessage" runat="server" Label="Mandatory message" />
<telerik:RadCheckBox ID="UxNumbericTextBoxMandatoryCheckBox" runat="server" Text="Mandatory" />
<telerik:RadCheckBox ID="UxNumbericTextBoxSpinButtonsCheckbox" runat="server" Text="Spin buttons" />
<telerik:RadDropDownList ID="XuDropDownListNemericTextBoxType" runat="server" />
<telerik:RadNumericTextBox ID="UxNumbericTextBoxDigits" runat="server" Label="Decimal places" />
</asp:Panel>
<telerik:RadButton ID="UxButtonAddFieldToForm" runat="server" Text="Add to form" OnClick="UxButtonAddFieldToForm_Click" Visible="false" />
<telerik:RadButton ID="UxButtonSave" runat="server" Text="Save field" OnClick="UxButtonSave_Click" Visible="false" />
<telerik:RadButton ID="UxButtonDeleteFromForm" runat="server" Text="Delete" Visible="false" />
<telerik:RadButton ID="UxButtonConfirmDeleteFromForm" runat="server" Text="Confirm delete" OnClick="UxButtonConfirmDeleteFromForm_Click" />
</telerik:RadAjaxPanel>
</asp:Content>
