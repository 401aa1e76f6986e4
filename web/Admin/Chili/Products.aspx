<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Admin_Chili_Products" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="ChiliDoc" Src="~/WebControls/Chili/ChiliDoc.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="UxLabelAdminHeading" runat="server" />
<asp:Label ID="UxLabelError" runat="server" />
<telerik:RadAjaxPanel ID="UxDocPanel" runat="server">
<asp:Panel ID="UxContainerPanel" runat="server">
<telerik:RadTreeView ID="UxTree" runat="server" DataTextField="name" DataValueField="id" OnNodeClick="UxTree_NodeClick" OnNodeDataBound="UxTreeView_NodeDataBound" />
<telerik:RadPersistenceManager ID="RadPersistenceManager1" runat="server" />
<uc:ChiliDoc ID="ChiliDoc1" runat="server" />
<telerik:RadListBox ID="UxListProduts" runat="server" />
<telerik:RadButton ID="UxButtonRemove" runat="server" OnClick="UxButtonRemove_Click" />
<telerik:RadButton ID="UxButtonDisableProduct" runat="server" OnClick="UxButtonDisableProduct_Click" />
<telerik:RadListBox ID="UxListWorkspaces" runat="server" OnSelectedIndexChanged="UxListWorkspaces_SelectedIndexChanged" />
<telerik:RadButton ID="UxButtonRemoveWorkspace" runat="server" OnClick="UxButtonRemoveWorkspace_Click" />
<telerik:RadButton ID="UxButtonDefaultWorksapce" runat="server" OnClick="UxButtonDefaultWorksapce_Click" />
<telerik:RadListBox ID="UxListBoxView" runat="server" />
<telerik:RadButton ID="UxButtonViewDefault" runat="server" OnClick="UxButtonViewDefault_Click" />
<telerik:RadListBox ID="UxListBoxPdf" runat="server" />
<telerik:RadButton ID="UxBottonDefaultPdf" runat="server" OnClick="UxBottonDefaultPdf_Click" />
<telerik:RadButton ID="UxButtonSave" runat="server" OnClick="UxButtonSave_Click" />
<telerik:RadButton ID="UxButtonBack" runat="server" OnClick="UxButtonBack_Click" />
<asp:HiddenField ID="hfDocId" runat="server" />
<asp:HiddenField ID="hEnvironment" runat="server" />
<asp:HiddenField ID="HiddenChiliDocuments" runat="server" />
<asp:HiddenField ID="HfDefaultWorkspace" runat="server" />
<asp:HiddenField ID="HfDefaultView" runat="server" />
<asp:HiddenField ID="HfDefaultPdfExport" runat="server" />
</asp:Panel>
</telerik:RadAjaxPanel>
</asp:Content>
