<%@ Control Language="C#" Inherits="Zalrivex.Skyline.Web.Controls.QuoteItem" %>
<asp:Panel ID="pnlLibraryItem" runat="server" />
<asp:HiddenField ID="hidId" runat="server" />
<asp:HiddenField ID="hfDocType" runat="server" />
<asp:HiddenField ID="HiOrderDetailId" runat="server" />
<asp:HiddenField ID="HiPriceQuoteId" runat="server" />
<asp:HyperLink ID="ThumbLink1" runat="server" />
<asp:Label ID="lblRename" runat="server" />
<asp:HyperLink ID="lnkPreview" runat="server" />
<asp:HyperLink ID="lnkDownload" runat="server" />
<asp:Label ID="lblQuoteComment" runat="server" />
<asp:Label ID="lblQuotePrice" runat="server" />
<asp:Label ID="description" runat="server" />
<div id="CreatedLi" runat="server"></div>
<asp:Label ID="Created" runat="server" />
<asp:Panel ID="RightHandButton" runat="server" />
<asp:LinkButton ID="AcceptHyperLink" runat="server" OnClick="AcceptHyperLink_Click" />
<asp:LinkButton ID="rejectbutton" runat="server" OnClick="rejectbutton_Click" />
