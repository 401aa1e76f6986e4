<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Upload" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="UploadQueue" Src="~/WebControls/UploadQueue.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="HiddenFieldLibraryID" runat="server" />
<asp:Label ID="uxLabelServiceStatus" runat="server" />
<telerik:RadAsyncUpload ID="multipleUpload" runat="server" OnFileUploaded="multipleUpload_FileUploaded" />
<asp:Button ID="UxButtonSave" runat="server" OnClick="UxButtonSave_Click1" />
<asp:HyperLink ID="UploadSupportedFilesLink" runat="server" NavigateUrl="#" />
<uc:UploadQueue ID="UploadQueue1" runat="server" OnLastConversionComplete="UploadQueue1_LastConversionComplete" />
<telerik:RadWindow ID="modalPopup" runat="server">
<ContentTemplate>
<asp:DataGrid ID="MimeTypesGrid" runat="server" />
<telerik:RadGrid ID="FileExtensionsGrid" runat="server" AutoGenerateColumns="false">
<MasterTableView>
<Columns>
<telerik:GridBoundColumn DataField="DocumentType1" UniqueName="DocumentType" />
<telerik:GridBoundColumn DataField="Extension" UniqueName="Extension" />
</Columns>
</MasterTableView>
</telerik:RadGrid>
</ContentTemplate>
</telerik:RadWindow>
</asp:Content>
