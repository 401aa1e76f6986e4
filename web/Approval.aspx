<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Approval" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Button ID="HiddenButtonUniqueID" runat="server" />
<asp:Label ID="ApprovalTitle" runat="server" />
<telerik:RadButton ID="UxButtonSelectUsers" runat="server" OnClick="UxButtonSelectUsers_Click" />
<telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
<telerik:RadLabel ID="UxLabelApprovalHeading" runat="server" />
<telerik:RadButton ID="UxButtonRefresh" runat="server" OnClick="UxButtonRefresh_Click" />
<div id="PanelWarning" runat="server" visible="false"><asp:Label ID="UxLabelOrderWithNoApprover" runat="server" /></div>
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server">
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource" OnItemDataBound="RadGrid1_ItemDataBound" OnItemCommand="RadGrid1_ItemCommand" OnPreRender="RadGrid1_PreRender">
<MasterTableView DataKeyNames="OrderDetailId">
<Columns>
<telerik:GridButtonColumn UniqueName="RowClick" CommandName="RowClick" Text="RowClick" />
<telerik:GridTemplateColumn UniqueName="ImageLockColumn"><ItemTemplate><asp:Image ID="ImageLock" runat="server" /></ItemTemplate></telerik:GridTemplateColumn>
<telerik:GridBoundColumn DataField="OrderId" UniqueName="OrderId" />
<telerik:GridBoundColumn DataField="UserId" UniqueName="UserId" />
<telerik:GridBoundColumn DataField="OrderDetailId" UniqueName="OrderDetailId" />
<telerik:GridBoundColumn DataField="ShortOrderId" UniqueName="ShortOrderId" />
<telerik:GridBoundColumn DataField="UserName" UniqueName="UserName" />
<telerik:GridBoundColumn DataField="DocumentName" UniqueName="DocumentName" />
<telerik:GridBoundColumn DataField="Product" UniqueName="Product" />
<telerik:GridBoundColumn DataField="AccountCode" UniqueName="AccountCode" />
<telerik:GridBoundColumn DataField="Pages" UniqueName="Pages" />
<telerik:GridBoundColumn DataField="Copies" UniqueName="Copies" />
<telerik:GridBoundColumn DataField="TotalPages" UniqueName="TotalPages" />
<telerik:GridBoundColumn DataField="SubmittedDate" UniqueName="SubmittedDate" />
<telerik:GridBoundColumn DataField="RequiredDate" UniqueName="RequiredDate" />
<telerik:GridBoundColumn DataField="Priority" UniqueName="Priority" />
<telerik:GridBoundColumn DataField="DocumentId" UniqueName="DocumentId" />
<telerik:GridBoundColumn DataField="ProductId" UniqueName="ProductId" />
<telerik:GridBoundColumn DataField="TrackingId" UniqueName="TrackingId" />
<telerik:GridBoundColumn DataField="LockUserId" UniqueName="LockUserId" />
</Columns>
</MasterTableView>
</telerik:RadGrid>
<asp:Panel ID="PanelDetails" runat="server">
<telerik:RadTabStrip ID="UxTabStripDetails" runat="server" OnTabClick="UxTabStripDetails_TabClick" MultiPageID="UxMultiPage1">
<Tabs>
<telerik:RadTab Text="Overview" Selected="true" />
<telerik:RadTab Text="Details" />
<telerik:RadTab Text="Customer details" />
<telerik:RadTab Text="History" />
<telerik:RadTab Text="Notes" />
<telerik:RadTab Text="Additional fields" />
</Tabs>
</telerik:RadTabStrip>
<telerik:RadMultiPage ID="UxMultiPage1" runat="server">
<telerik:RadPageView ID="RadPageView1" runat="server">
<asp:HyperLink ID="DownloadPDF" runat="server" />
<asp:ImageButton ID="ImagePreview" runat="server" />
<asp:Image ID="ImageStapling" runat="server" />
<asp:Image ID="ImageHoles" runat="server" />
<asp:Image ID="ImageFolding" runat="server" />
<telerik:RadLabel ID="UxLabelDocName" runat="server" />
<telerik:RadLabel ID="UxLabelProduct" runat="server" />
<asp:Label ID="UxLabelLaminating" runat="server" />
<telerik:RadLabel ID="UxLabelDocument" runat="server" />
<telerik:RadDropDownList ID="UxDropDownBodyPaper" runat="server" />
<telerik:RadDropDownList ID="UxDropDownBodyPrintedSides" runat="server" />
<telerik:RadDropDownList ID="UxDropDownBodyColour" runat="server" />
<telerik:RadButton ID="UxDocumentLaminated" runat="server" />
<telerik:RadLabel ID="UxLabelFrontCover" runat="server" />
<telerik:RadDropDownList ID="UxDropDownFrontPaper" runat="server" />
<telerik:RadDropDownList ID="UxDropDownFrontPrintedSides" runat="server" />
<telerik:RadDropDownList ID="UxDropDownFrontColour" runat="server" />
<telerik:RadButton ID="UxFrontLaminated" runat="server" />
<telerik:RadLabel ID="UxLabelBackCover" runat="server" />
<telerik:RadDropDownList ID="UxDropDownBackPaper" runat="server" />
<telerik:RadDropDownList ID="UxDropDownBackPrintedSides" runat="server" />
<telerik:RadDropDownList ID="UxDropDownBackColour" runat="server" />
<telerik:RadButton ID="UxBackLamiated" runat="server" />
<telerik:RadTextBox ID="UxTextBoxAccountCode" runat="server" />
<telerik:RadTextBox ID="UxTextBoxAccountName" runat="server" />
<telerik:RadTextBox ID="UxTextBoxAccountDesc" runat="server" />
<telerik:RadLabel ID="UxLabelBinding" runat="server" />
<telerik:RadDropDownList ID="UxDropDownListBinding" runat="server" />
<telerik:RadNumericTextBox ID="UxTextBoxPages" runat="server" />
<telerik:RadNumericTextBox ID="UxTextBoxCopies" runat="server" />
<telerik:RadNumericTextBox ID="UxTextBoxPrice" runat="server" />
<telerik:RadLabel ID="UxRequiredDate" runat="server" />
<telerik:RadDateInput ID="RequiredDateInput" runat="server" />
<telerik:RadDateTimePicker ID="RequiredDate" runat="server" OnSelectedDateChanged="RequiredDate_SelectedDateChanged" />
<telerik:RadButton ID="UxButtonCalcultePrice" runat="server" OnClick="UxButtonCalcultePrice_Click" />
</telerik:RadPageView>
<telerik:RadPageView ID="RadPageView2" runat="server">
<telerik:RadLabel ID="UxLabelPriority" runat="server" />
<telerik:RadDropDownList ID="UxDropDownPriority" runat="server" />
<telerik:RadLabel ID="UxLabelDelivery" runat="server" />
<telerik:RadDropDownList ID="UxDropDownDelivery" runat="server" />
<telerik:RadLabel ID="UxLabelScaling" runat="server" />
<telerik:RadDropDownList ID="UxDropDownScaling" runat="server" />
<telerik:RadLabel ID="UxLabelCustomDocumentOption1" runat="server" />
<telerik:RadDropDownList ID="UxDropDownCustomOption1" runat="server" />
<telerik:RadTextBox ID="UxTextboxCustomOption1" runat="server" />
<telerik:RadLabel ID="UxLabelCustomDocumentOption2" runat="server" />
<telerik:RadDropDownList ID="UxDropDownCustomOption2" runat="server" />
<telerik:RadTextBox ID="UxTextboxCustomOption2" runat="server" />
<telerik:RadLabel ID="UxLabelCustomDocumentOption3" runat="server" />
<telerik:RadDropDownList ID="UxDropDownCustomOption3" runat="server" />
<telerik:RadTextBox ID="UxTextboxCustomOption3" runat="server" />
<telerik:RadLabel ID="UxLabelFolding" runat="server" />
<telerik:RadDropDownList ID="UxDropDownFolding" runat="server" />
<telerik:RadLabel ID="UxLabelHolePunching" runat="server" />
<telerik:RadDropDownList ID="UxDropDownHolePunching" runat="server" />
<telerik:RadLabel ID="UxLabelStapling" runat="server" />
<telerik:RadDropDownList ID="UxDropDownStapling" runat="server" />
<telerik:RadLabel ID="UxLabelCustomDocumentOption4" runat="server" />
<telerik:RadDropDownList ID="UxDropDownCustomOption4" runat="server" />
<telerik:RadTextBox ID="UxTextboxCustomOption4" runat="server" />
<telerik:RadLabel ID="UxLabelCustomDocumentOption5" runat="server" />
<telerik:RadDropDownList ID="UxDropDownCustomOption5" runat="server" />
<telerik:RadTextBox ID="UxTextboxCustomOption5" runat="server" />
<telerik:RadLabel ID="UxLabelCustomDocumentOption6" runat="server" />
<telerik:RadDropDownList ID="UxDropDownCustomOption6" runat="server" />
<telerik:RadTextBox ID="UxTextboxCustomOption6" runat="server" />
</telerik:RadPageView>
<telerik:RadPageView ID="RadPageView3" runat="server">
<telerik:RadTextBox ID="UxNamePrefix" runat="server" />
<telerik:RadTextBox ID="UxFirstName" runat="server" />
<telerik:RadTextBox ID="UxFamilyName" runat="server" />
<telerik:RadTextBox ID="UxEmailAddress" runat="server" />
<telerik:RadTextBox ID="UxPhoneNumber" runat="server" />
<telerik:RadTextBox ID="UxOrganisationName" runat="server" />
<telerik:RadTextBox ID="UxStreet" runat="server" />
<telerik:RadTextBox ID="UxCity" runat="server" />
<telerik:RadTextBox ID="UxRegion" runat="server" />
<telerik:RadTextBox ID="UxPostCode" runat="server" />
</telerik:RadPageView>
<telerik:RadPageView ID="RadPageView4" runat="server">
<telerik:RadGrid ID="History" runat="server" AutoGenerateColumns="false">
<MasterTableView>
<Columns>
<telerik:GridBoundColumn DataField="Date" UniqueName="Date" />
<telerik:GridBoundColumn DataField="Status" UniqueName="Status" />
<telerik:GridBoundColumn DataField="UserName" UniqueName="UserName" />
</Columns>
</MasterTableView>
</telerik:RadGrid>
</telerik:RadPageView>
<telerik:RadPageView ID="RadPageView5" runat="server">
<telerik:RadLabel ID="UxLabelUserNotes" runat="server" />
<telerik:RadTextBox ID="UxDocumentUserNotes" runat="server" />
<telerik:RadLabel ID="UxLabelChangeNotes" runat="server" />
<telerik:RadTextBox ID="UxChangeNotes" runat="server" />
</telerik:RadPageView>
<telerik:RadPageView ID="RadPageView6" runat="server">
<telerik:RadLabel ID="UxLabelAdditionalFields" runat="server" />
<telerik:RadLabel ID="UxLabelAdditionalValue" runat="server" />
<telerik:RadLabel ID="UxLabelAdditionalField" runat="server" />
<telerik:RadTextBox ID="UxTextBoxAdditional" runat="server" />
<telerik:RadTextBox ID="UxTextBoxMultilineAdditonal" runat="server" />
<asp:CheckBox ID="UxCheckBoxAdditional" runat="server" />
<telerik:RadDatePicker ID="UxDatePickerAdditional" runat="server" />
<telerik:RadDropDownList ID="UxDropDownAdditional" runat="server" />
<telerik:RadMaskedTextBox ID="UxMaskedTextBoxAdditional" runat="server" />
<telerik:RadNumericTextBox ID="UxNumbericTextBoxAdditional" runat="server" />
<telerik:RadGrid ID="UxGridAdditionalFields" runat="server" AutoGenerateColumns="false" OnItemCommand="UxGridAdditionalFields_OnItemCommand" OnItemDataBound="UxGridAdditionalFields_OnItemDataBound">
<MasterTableView>
<Columns>
<telerik:GridBoundColumn DataField="AdditionalFieldId" UniqueName="AdditionalFieldId" />
<telerik:GridBoundColumn DataField="ControlId" UniqueName="ControlId" />
<telerik:GridBoundColumn DataField="ControlType" UniqueName="ControlType" />
<telerik:GridBoundColumn DataField="Label" UniqueName="Label" />
<telerik:GridBoundColumn DataField="Value" UniqueName="Value" />
<telerik:GridBoundColumn DataField="Cost" UniqueName="Cost" />
<telerik:GridBoundColumn DataField="CostPerOdrer" UniqueName="CostPerOdrer" />
<telerik:GridBoundColumn DataField="ProductName" UniqueName="ProductName" />
<telerik:GridBoundColumn DataField="Required" UniqueName="Required" />
<telerik:GridBoundColumn DataField="PortalId" UniqueName="PortalId" />
</Columns>
</MasterTableView>
</telerik:RadGrid>
</telerik:RadPageView>
</telerik:RadMultiPage>
</asp:Panel>
<div id="PanelApproval" runat="server">
<telerik:RadButton ID="UxButtonSave" runat="server" OnClick="UxButtonSave_Click" />
<telerik:RadLabel ID="UxLabelApprovalTitle" runat="server" />
<telerik:RadTextBox ID="UxTextBoxReason" runat="server" />
<telerik:RadButton ID="UxButtonApprove" runat="server" OnClick="UxButtonApprove_Click" />
<telerik:RadButton ID="UxButtonReject" runat="server" OnClick="UxButtonReject_Click" />
<telerik:RadButton ID="UxButtonUnlock" runat="server" OnClick="UxButtonUnlock_Click" />
</div>
<div id="PanelApproval2" runat="server">
<telerik:RadLabel ID="UxLabelSelectNextApprover" runat="server" />
<telerik:RadComboBox ID="UxListApprovers" runat="server" CheckBoxes="true" />
</div>
<div id="PanelApprovalNotes2" runat="server" visible="false"><telerik:RadLabel ID="UxLabelNotes2" runat="server" /></div>
</telerik:RadAjaxPanel>
</asp:Content>
