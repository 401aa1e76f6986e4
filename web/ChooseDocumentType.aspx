<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.ChooseDocumentType" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AddToBasketHeader" Src="~/WebControls/AddToBasketHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="Products" Src="~/WebControls/Products.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AddToBasketHeader ID="addToBasketHeader" runat="server" />
<asp:HiddenField ID="hidID" runat="server" />
<asp:HiddenField ID="hidName" runat="server" />
<asp:HiddenField ID="hidPages" runat="server" />
<asp:HiddenField ID="hidZipFile" runat="server" />
<asp:Panel ID="SystemNotSetUpMessage" runat="server">Ordering is not set up on this portal yet: an administrator must select a delivery template and a delivery type.</asp:Panel>
<asp:Panel ID="UxSimplePreview" runat="server"><asp:Image ID="thumbNail" runat="server" /></asp:Panel>
<asp:Panel ID="UxRotatorPreview" runat="server"><telerik:RadRotator ID="RadRotator1" runat="server" /></asp:Panel>
<asp:Label ID="uxLabelDocName" runat="server" />
<asp:Label ID="SelectedDocumentName" runat="server" />
<asp:Label ID="UxLabelDocPages" runat="server" />
<asp:Label ID="UxLabelPages" runat="server" />
<telerik:RadNumericTextBox ID="UxTextBoxPages" runat="server" OnTextChanged="UxTextBoxPages_TextChanged" />
<asp:CustomValidator ID="PagesValidator" runat="server" />
<asp:Button ID="UxPagesSave" runat="server" />
<asp:Panel ID="ColourAnalysis" runat="server">
<asp:Label ID="UxLabelColourPagesTitle" runat="server" /><asp:Label ID="UxLabelColourPages" runat="server" />
<asp:Label ID="UxLabelMonoPagesTitle" runat="server" /><asp:Label ID="UxLabelMonoPages" runat="server" />
</asp:Panel>
<telerik:RadTabStrip ID="UxTabStrip" runat="server" OnTabClick="UxTabStrip_TabClick" AutoPostBack="true" />
<uc:Products ID="Products1" runat="server" ShowDelete="false" ShowMoveArrows="false" />
</asp:Content>
