<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.ChooseOptions" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register Assembly="eWorld.UI" Namespace="eWorld.UI" TagPrefix="ew" %>
<%@ Register Assembly="Zalrivex.Skyline.Web" Namespace="Zalrivex.Skyline.Jdf.WebControls" TagPrefix="jdf" %>
<%@ Register TagPrefix="uc" TagName="AddToBasketHeader" Src="~/WebControls/AddToBasketHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="Product" Src="~/WebControls/Product.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server">
<asp:Panel ID="wrapper" runat="server">
<uc:AddToBasketHeader ID="addToBasketHeader" runat="server" />
<asp:HiddenField ID="hidProduct" runat="server" />
<asp:HiddenField ID="hidDocument" runat="server" />
<asp:HiddenField ID="hidPages" runat="server" />
<asp:HiddenField ID="hidQuantity" runat="server" />
<asp:HiddenField ID="hidName" runat="server" />
<asp:HiddenField ID="hidGeneratedProductXml" runat="server" />
<asp:Panel ID="UxSimplePreview" runat="server"><asp:Image ID="thumbNail" runat="server" /></asp:Panel>
<asp:Panel ID="UxRotatorPreview" runat="server"><telerik:RadRotator ID="RadRotator1" runat="server" /></asp:Panel>
<asp:Label ID="uxLabelDocName" runat="server" />
<asp:Label ID="SelectedDocumentName" runat="server" />
<asp:Label ID="UxLabelDocPages" runat="server" />
<asp:Label ID="UxLabelPages" runat="server" />
<asp:Panel ID="ColourAnalysis" runat="server" Visible="false">
<asp:Label ID="UxLabelColourPagesTitle" runat="server" /><asp:Label ID="UxLabelColourPages" runat="server" />
<asp:Label ID="UxLabelMonoPagesTitle" runat="server" /><asp:Label ID="UxLabelMonoPages" runat="server" />
</asp:Panel>
<uc:Product ID="Product1" runat="server" />
<jdf:Parts ID="productParts" runat="server" />
<asp:PlaceHolder ID="PlaceholderAdditionalFields" runat="server" />
<asp:CheckBox ID="SaveOptionsCheckbox" runat="server" />
<telerik:RadButton ID="SaveOptionsButton" runat="server" OnClick="SaveOptionsButton_Click" />
<asp:Label ID="uxLabelQTY" runat="server" />
<ew:NumericBox ID="NumberOfCopies" runat="server" />
<telerik:RadDropDownList ID="UxDropDownQty" runat="server" />
<asp:Label ID="uxLabelRequired" runat="server" Visible="false" />
<asp:Panel ID="nextHyperLink" runat="server"><telerik:RadButton ID="nextButton" runat="server" OnClick="submitButton_Click" ValidationGroup="valGroup" /></asp:Panel>
</asp:Panel>
</telerik:RadAjaxPanel>
</asp:Content>
