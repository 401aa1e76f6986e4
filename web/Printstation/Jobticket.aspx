<%@ Page Language="C#" Inherits="Printstation_Jobticket" %>
<%@ Register Assembly="Zalrivex.Skyline.Web" Namespace="Zalrivex.Skyline.Jdf.WebControls" TagPrefix="jdf" %>
<form id="form1" runat="server">
<asp:ScriptManager ID="script" runat="server" />
<asp:HiddenField ID="hidOrderDetailId" runat="server" />
<asp:HiddenField ID="hidDocumentId" runat="server" />
<asp:Label ID="UxLabelDocumentDeleted" runat="server" Visible="false" />
<asp:Panel ID="UxJobTicket" runat="server">
<input id="printbutton" type="button" runat="server" />
<asp:Literal ID="ProductType" runat="server" />
<asp:Image ID="imgProduct" runat="server" />
<asp:Label ID="DocumentName" runat="server" />
<asp:Label ID="ReferenceNumber" runat="server" />
<asp:Label ID="Created" runat="server" />
<asp:Label ID="RequiredDate" runat="server" />
<asp:Label ID="Owner" runat="server" />
<asp:Label ID="Pages" runat="server" />
<asp:Label ID="Quantity" runat="server" />
<asp:Label ID="Status" runat="server" />
<asp:Label ID="Account" runat="server" />
<asp:Label ID="AccountName" runat="server" />
<asp:Label ID="AccountDescription" runat="server" />
<asp:Label ID="Price" runat="server" />
<asp:Label ID="OriginalPrice" runat="server" />
<asp:Image ID="imgThumb" runat="server" />
<asp:Panel ID="ColourAnalysis" runat="server">
<asp:HyperLink ID="lnkInkCoverage" runat="server" />
<asp:Label ID="UxLabelColourPagesTitle" runat="server" />
<asp:Label ID="UxLabelColourPages" runat="server" />
<asp:Label ID="UxLabelMonoPagesTitle" runat="server" />
<asp:Label ID="UxLabelMonoPages" runat="server" />
</asp:Panel>
<jdf:Parts ID="productParts" runat="server" />
<asp:PlaceHolder ID="PlaceholderAdditionalFields" runat="server" />
</asp:Panel>
</form>
