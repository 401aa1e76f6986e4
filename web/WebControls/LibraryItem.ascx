<%@ Control Language="C#" Inherits="Zalrivex.Skyline.Web.Controls.LibraryItem" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:Panel ID="pnlLibraryItem" runat="server">
<asp:HiddenField ID="hidId" runat="server" />
<asp:HiddenField ID="hfDocType" runat="server" />
<asp:CheckBox ID="chkDoc" runat="server" OnCheckedChanged="chkDoc_CheckedChanged" AutoPostBack="true" />
<asp:HyperLink ID="lnkPreview" runat="server" Text="Preview" />
<asp:HyperLink ID="lnkDownload" runat="server" />
<asp:HyperLink ID="lnkInkCoverage" runat="server" />
<asp:HyperLink ID="BasketHyperLink" runat="server"><img id="basketImg" runat="server" /></asp:HyperLink>
<asp:HyperLink ID="PrintHyperLink" runat="server"><img id="linkPrint" runat="server" /></asp:HyperLink>
<div id="sp1" runat="server">
<asp:HyperLink ID="ThumbLink" runat="server"><img id="ThumbImage" runat="server" /></asp:HyperLink>
<asp:ImageButton ID="ClickableThumb" runat="server" OnClick="ClickableThumb_Click" />
</div>
<div id="RightHandButton" runat="server">
<telerik:RadButton ID="UxButtonOrder" runat="server" />
<telerik:RadButton ID="UxButtonDownload" runat="server" />
<telerik:RadButton ID="UxButtonAnalyse" runat="server" />
<telerik:RadButton ID="UxButtonPrint" runat="server" />
</div>
<asp:HyperLink ID="lnkRenameDocument" runat="server" />
<asp:Label ID="lblDocumentName" runat="server" />
<ul id="uldocdetails" runat="server">
<li id="CreatedLi" runat="server"><asp:Label ID="Created" runat="server" /><asp:Literal ID="CreatedText" runat="server" /></li>
<li id="PagesLi" runat="server"><asp:Label ID="Pages" runat="server" /><asp:Literal ID="PagesText" runat="server" /></li>
<li id="SizeLi" runat="server"><asp:Label ID="Size" runat="server" /><asp:Literal ID="SizeText" runat="server" /></li>
<li id="UserLi" runat="server"><asp:Label ID="User" runat="server" /><asp:Literal ID="UserText" runat="server" /></li>
<li id="LibraryLi" runat="server" visible="false"><asp:HyperLink ID="HyperLinkLibrary" runat="server"><asp:Label ID="LibraryName" runat="server" /></asp:HyperLink></li>
</ul>
<div id="uldocdetails_description" runat="server"><asp:Label ID="Description" runat="server" /></div>
</asp:Panel>
