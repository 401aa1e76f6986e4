<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Manager.Admin_Orders" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server">
<telerik:RadLabel ID="OrdersTitle" runat="server" />
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" AutoPostBack="true" OnSelectionChanged="PortalSelector_OnSelectionChanged" />
<asp:HiddenField ID="HiddenFieldPortalId" runat="server" />
<asp:HiddenField ID="HiddenFieldDeleteId" runat="server" />
<asp:HiddenField ID="HiddenFieldGridDataSouce" runat="server" />
<asp:HiddenField ID="HiddenFieldSelectedStatusValue" runat="server" />
<asp:HiddenField ID="HiddenFieldStatusChanged" runat="server" />
<asp:HiddenField ID="HddenFieldOrderDetailId" runat="server" />
<asp:HiddenField ID="HiddenFieldBodyNup" runat="server" />
<asp:HiddenField ID="HiddenFieldFrontCoverNup" runat="server" />
<asp:HiddenField ID="HiddenFieldBackCoverNup" runat="server" />
<telerik:RadLabel ID="UxLabelDateRange" runat="server" />
<telerik:RadComboBox ID="ReportPeriodDropDown" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ReportPeriodDropDown_SelectedIndexChanged" />
<telerik:RadLabel ID="UxLabelDateFrom" runat="server" />
<telerik:RadDatePicker ID="FromDatePicker" runat="server" AutoPostBack="true" OnSelectedDateChanged="FromDatePicker_SelectedDateChanged" />
<telerik:RadLabel ID="UxLabelDateTo" runat="server" />
<telerik:RadDatePicker ID="ToDatePicker" runat="server" AutoPostBack="true" OnSelectedDateChanged="ToDatePicker_SelectedDateChanged" />
<telerik:RadLabel ID="UxLabelStatus" runat="server" />
<telerik:RadComboBox ID="UxComboBoxStatus" runat="server" AutoPostBack="true" OnSelectedIndexChanged="UxComboBoxStatus_SelectedIndexChanged" />
<asp:Button ID="UxButtonLoadGrid" runat="server" OnClick="UxButtonLoadGrid_Click" />
<telerik:RadLabel ID="UxLabelLoad100" runat="server" />
<asp:Button ID="UxButtonShow100" runat="server" Text="Latest 100" OnClick="UxButtonShow100_Click" />
<asp:Button ID="UxButtonShowPrinted" runat="server" Text="Printed" OnClick="UxButtonShowPrinted_Click" />
<asp:Button ID="UxButtonDuplicates" runat="server" Text="Duplicates" OnClick="UxButtonDuplicates_Click" />
<asp:Button ID="uxButtonMissing" runat="server" Text="Missing" OnClick="uxButtonMissing_Click" />
<telerik:RadSearchBox ID="UxSearchBox" runat="server" OnSearch="UxSearchBox_Search" />
<telerik:RadLabel ID="UxLabelInfo" runat="server" />
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50" AllowMultiRowSelection="true" OnNeedDataSource="RadGrid1_NeedDataSource" OnItemCommand="RadGrid1_ItemCommand" OnItemDataBound="RadGrid1_ItemDataBound" OnPreRender="RadGrid1_PreRender">
<MasterTableView DataKeyNames="OrderDetailId">
<Columns>
<telerik:GridClientSelectColumn UniqueName="ClientSelectColumn" />
<telerik:GridButtonColumn UniqueName="EditRecord" CommandName="EditRecord" Text="Edit" />
<telerik:GridTemplateColumn UniqueName="View" />
<telerik:GridButtonColumn UniqueName="PrintedIcon" ButtonType="ImageButton" />
<telerik:GridBoundColumn DataField="UserName" UniqueName="UserName" />
<telerik:GridBoundColumn DataField="ShortOrderId" UniqueName="ShortOrderId" />
<telerik:GridBoundColumn DataField="DocumentName" UniqueName="DocumentName" />
<telerik:GridBoundColumn DataField="Product" UniqueName="Product" />
<telerik:GridBoundColumn DataField="AccountCode" UniqueName="AccountCode" />
<telerik:GridBoundColumn DataField="Pages" UniqueName="Pages" />
<telerik:GridBoundColumn DataField="Copies" UniqueName="Copies" />
<telerik:GridBoundColumn DataField="TotalPages" UniqueName="TotalPages" />
<telerik:GridBoundColumn DataField="SubmittedDate" UniqueName="SubmittedDate" />
<telerik:GridBoundColumn DataField="RequiredDate" UniqueName="RequiredDate" />
<telerik:GridBoundColumn DataField="Priority" UniqueName="Priority" />
<telerik:GridBoundColumn DataField="Status" UniqueName="Status" />
<telerik:GridBoundColumn DataField="OrderDetailId" UniqueName="OrderDetailId" />
<telerik:GridBoundColumn DataField="DocumentId" UniqueName="DocumentId" />
<telerik:GridBoundColumn DataField="ProductId" UniqueName="ProductId" />
<telerik:GridBoundColumn DataField="TrackingId" UniqueName="TrackingId" />
<telerik:GridBoundColumn DataField="Printed" UniqueName="Printed" />
<telerik:GridBoundColumn DataField="OrderId" UniqueName="OrderId" />
<telerik:GridBoundColumn DataField="OrderStatusId" UniqueName="OrderStatusId" />
<telerik:GridBoundColumn DataField="DisplayOrder" UniqueName="DisplayOrder" />
<telerik:GridButtonColumn UniqueName="DeleteRecord" CommandName="DeleteRecord" Text="Delete" />
</Columns>
</MasterTableView>
</telerik:RadGrid>
<telerik:RadLabel ID="UxLabelChangeStatus" runat="server" />
<telerik:RadComboBox ID="UxComboBoxChangeStatus" runat="server" />
<asp:Button ID="UxButtonChange" runat="server" OnClick="UxButtonChange_Click" />
<asp:Button ID="ExportCSVButton" runat="server" OnClick="ExportCSVButton_Click" />
<telerik:RadLabel ID="UxLabelSeperator" runat="server" />
<telerik:RadComboBox ID="UxRadComboBoxSeparator" runat="server" />
<asp:CheckBox ID="UxCheckBoxQuotes" runat="server" />
<asp:Panel ID="PanelDetails" runat="server">
<telerik:RadTextBox ID="UxTextboxOrderDetailId" runat="server" ReadOnly="true" />
<asp:HyperLink ID="ImagePreview" runat="server" />
<asp:HyperLink ID="DownloadPDF" runat="server" />
<telerik:RadTabStrip ID="UxTabStripDetails" runat="server" MultiPageID="UxMultiPage1">
<Tabs>
<telerik:RadTab />
<telerik:RadTab />
<telerik:RadTab />
<telerik:RadTab />
<telerik:RadTab />
<telerik:RadTab />
</Tabs>
</telerik:RadTabStrip>
<telerik:RadMultiPage ID="UxMultiPage1" runat="server">
<telerik:RadPageView ID="PageOverview" runat="server">
<telerik:RadLabel ID="UxLabelDocName" runat="server" />
<telerik:RadLabel ID="UxLabelProduct" runat="server" />
<telerik:RadLabel ID="UxLabelDocument" runat="server" />
<telerik:RadLabel ID="UxLabelFrontCover" runat="server" />
<telerik:RadLabel ID="UxLabelBackCover" runat="server" />
</telerik:RadPageView>
<telerik:RadPageView ID="PageDetails" runat="server">
<telerik:RadTextBox ID="UxTextBoxAccountCode" runat="server" />
<telerik:RadTextBox ID="UxTextBoxAccountName" runat="server" />
<telerik:RadTextBox ID="UxTextBoxAccountDesc" runat="server" />
<telerik:RadTextBox ID="UxTextBoxPages" runat="server" />
<telerik:RadTextBox ID="UxTextBoxCopies" runat="server" />
<telerik:RadTextBox ID="UxTextBoxPrice" runat="server" />
<asp:Button ID="UxButtonCalcultePrice" runat="server" OnClick="UxButtonCalcultePrice_Click" />
<telerik:RadLabel ID="UxRequiredDate" runat="server" />
<telerik:RadDatePicker ID="RequiredDate" runat="server" />
<telerik:RadTextBox ID="RequiredDateInput" runat="server" ReadOnly="true" />
<telerik:RadLabel ID="UxLabelBinding" runat="server" />
<telerik:RadDropDownList ID="UxDropDownListBinding" runat="server" />
<telerik:RadLabel ID="UxLabelPriority" runat="server" />
<telerik:RadDropDownList ID="UxDropDownPriority" runat="server" />
<telerik:RadLabel ID="UxLabelDelivery" runat="server" />
<telerik:RadDropDownList ID="UxDropDownDelivery" runat="server" />
<telerik:RadLabel ID="UxLabelScaling" runat="server" />
<telerik:RadDropDownList ID="UxDropDownScaling" runat="server" />
<telerik:RadLabel ID="UxLabelFolding" runat="server" />
<telerik:RadDropDownList ID="UxDropDownFolding" runat="server" />
<telerik:RadLabel ID="UxLabelHolePunching" runat="server" />
<telerik:RadDropDownList ID="UxDropDownHolePunching" runat="server" />
<telerik:RadLabel ID="UxLabelStapling" runat="server" />
<telerik:RadDropDownList ID="UxDropDownStapling" runat="server" />
<telerik:RadLabel ID="UxLabelLaminating" runat="server" />
<telerik:RadDropDownList ID="UxDropDownCustomOption1" runat="server" />
<telerik:RadTextBox ID="UxTextboxCustomOption1" runat="server" />
<telerik:RadDropDownList ID="UxDropDownCustomOption2" runat="server" />
<telerik:RadTextBox ID="UxTextboxCustomOption2" runat="server" />
<telerik:RadDropDownList ID="UxDropDownCustomOption3" runat="server" />
<telerik:RadTextBox ID="UxTextboxCustomOption3" runat="server" />
<telerik:RadDropDownList ID="UxDropDownCustomOption4" runat="server" />
<telerik:RadTextBox ID="UxTextboxCustomOption4" runat="server" />
<telerik:RadDropDownList ID="UxDropDownCustomOption5" runat="server" />
<telerik:RadTextBox ID="UxTextboxCustomOption5" runat="server" />
<telerik:RadDropDownList ID="UxDropDownCustomOption6" runat="server" />
<telerik:RadTextBox ID="UxTextboxCustomOption6" runat="server" />
</telerik:RadPageView>
<telerik:RadPageView ID="PageCustomer" runat="server">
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
<telerik:RadPageView ID="PageHistory" runat="server">
<telerik:RadLabel ID="UxLabelPrinted" runat="server" />
<asp:Button ID="UxButtonNotPrinted" runat="server" OnClick="UxButtonNotPrinted_Click" />
<telerik:RadGrid ID="PrintingTable" runat="server" AutoGenerateColumns="false" OnPreRender="PrintingTable_PreRender">
<MasterTableView>
<Columns>
<telerik:GridTemplateColumn UniqueName="Select"><ItemTemplate><asp:CheckBox ID="CheckBoxPrinting" runat="server" /></ItemTemplate></telerik:GridTemplateColumn>
<telerik:GridBoundColumn DataField="PrintedId" UniqueName="PrintedId" />
<telerik:GridBoundColumn DataField="DatePrinted" UniqueName="DatePrinted" />
<telerik:GridBoundColumn DataField="PrinterName" UniqueName="PrinterName" />
<telerik:GridBoundColumn DataField="ProductName" UniqueName="ProductName" />
<telerik:GridBoundColumn DataField="PrintedPages" UniqueName="PrintedPages" />
<telerik:GridBoundColumn DataField="PrintedCopies" UniqueName="PrintedCopies" />
<telerik:GridBoundColumn DataField="TotalPrintedPages" UniqueName="TotalPrintedPages" />
<telerik:GridBoundColumn DataField="PrintedSides" UniqueName="PrintedSides" />
<telerik:GridBoundColumn DataField="Price" UniqueName="Price" />
<telerik:GridBoundColumn DataField="DateRequired" UniqueName="DateRequired" />
</Columns>
</MasterTableView>
</telerik:RadGrid>
</telerik:RadPageView>
<telerik:RadPageView ID="PagePrinting" runat="server">
<telerik:RadDropDownList ID="UxDropDownBodyPaper" runat="server" />
<telerik:RadDropDownList ID="UxDropDownBodyPrintedSides" runat="server" />
<telerik:RadDropDownList ID="UxDropDownBodyColour" runat="server" />
<asp:CheckBox ID="UxDocumentLaminated" runat="server" />
<telerik:RadDropDownList ID="UxDropDownFrontPaper" runat="server" />
<telerik:RadDropDownList ID="UxDropDownFrontPrintedSides" runat="server" />
<telerik:RadDropDownList ID="UxDropDownFrontColour" runat="server" />
<asp:CheckBox ID="UxFrontLaminated" runat="server" />
<telerik:RadDropDownList ID="UxDropDownBackPaper" runat="server" />
<telerik:RadDropDownList ID="UxDropDownBackPrintedSides" runat="server" />
<telerik:RadDropDownList ID="UxDropDownBackColour" runat="server" />
<asp:CheckBox ID="UxBackLamiated" runat="server" />
</telerik:RadPageView>
<telerik:RadPageView ID="PageNotes" runat="server">
<telerik:RadLabel ID="UxLabelUserNotes" runat="server" />
<telerik:RadTextBox ID="UxDocumentUserNotes" runat="server" TextMode="MultiLine" />
<telerik:RadLabel ID="UxLabelChangeNotes" runat="server" />
<telerik:RadTextBox ID="UxChangeNotes" runat="server" TextMode="MultiLine" />
</telerik:RadPageView>
</telerik:RadMultiPage>
<asp:Button ID="UxButtonSave" runat="server" OnClick="UxButtonSave_Click" />
<asp:Button ID="UxButtonCancel" runat="server" OnClick="UxButtonCancel_Click" />
</asp:Panel>
</telerik:RadAjaxPanel>
</asp:Content>
