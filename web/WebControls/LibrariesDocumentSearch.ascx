<%@ Control Language="C#" Inherits="Zalrivex.Skyline.Web.Controls.WebControls_LibrariesDocumentSearch" %>
<asp:HiddenField ID="hidId" runat="server" />
<asp:HiddenField ID="hfDocType" runat="server" />
<img id="ThumbImage" runat="server" />
<asp:HyperLink ID="ThumbLink" runat="server" />
<asp:ImageButton ID="ClickableThumb" runat="server" OnClick="ClickableThumb_Click" />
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
<div id="uldocdetails_description1" runat="server"></div>
<asp:LinkButton ID="LibraryBtn" runat="server" />
<asp:ImageButton ID="LibraryImgBtn" runat="server" />
<div id="LibButton" runat="server"></div>
<asp:Panel ID="pnlLibraryItem" runat="server" />
