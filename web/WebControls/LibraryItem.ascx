<%@ Control Language="C#" Inherits="Zalrivex.Skyline.Web.Controls.LibraryItem" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:HiddenField ID="hidId" runat="server" />
<asp:HiddenField ID="hfDocType" runat="server" />
<asp:CheckBox ID="chkDoc" runat="server" OnCheckedChanged="chkDoc_CheckedChanged" AutoPostBack="true" />
<asp:HyperLink ID="lnkPreview" runat="server" />
<asp:HyperLink ID="lnkDownload" runat="server" />
<asp:HyperLink ID="lnkInkCoverage" runat="server" />
<img id="basketImg" runat="server" />
<asp:HyperLink ID="BasketHyperLink" runat="server" />
<img id="linkPrint" runat="server" />
<asp:HyperLink ID="PrintHyperLink" runat="server" />
<div id="sp1" runat="server"></div>
<img id="ThumbImage" runat="server" />
<asp:HyperLink ID="ThumbLink" runat="server" />
<asp:ImageButton ID="ClickableThumb" runat="server" OnClick="ClickableThumb_Click" />
<telerik:RadButton ID="UxButtonOrder" runat="server" />
<telerik:RadButton ID="UxButtonDownload" runat="server" />
<telerik:RadButton ID="UxButtonAnalyse" runat="server" />
<telerik:RadButton ID="UxButtonPrint" runat="server" />
<div id="RightHandButton" runat="server"></div>
<asp:HyperLink ID="lnkRenameDocument" runat="server" />
<asp:Label ID="lblDocumentName" runat="server" />
<div id="uldocdetails" runat="server"></div>
<asp:Label ID="Description" runat="server" />
<asp:Label ID="Created" runat="server" />
<asp:Literal ID="CreatedText" runat="server" />
<div id="CreatedLi" runat="server"></div>
<asp:Label ID="Pages" runat="server" />
<asp:Literal ID="PagesText" runat="server" />
<div id="PagesLi" runat="server"></div>
<asp:Label ID="Size" runat="server" />
<asp:Literal ID="SizeText" runat="server" />
<div id="SizeLi" runat="server"></div>
<asp:Label ID="User" runat="server" />
<asp:Literal ID="UserText" runat="server" />
<div id="UserLi" runat="server"></div>
<asp:HyperLink ID="HyperLinkLibrary" runat="server" />
<asp:Label ID="LibraryName" runat="server" />
<div id="LibraryLi" runat="server"></div>
<div id="uldocdetails_description" runat="server"></div>
<asp:Panel ID="pnlLibraryItem" runat="server" />
