<%@ Control Language="C#" Inherits="Zalrivex.Skyline.Web.Controls.WebControls_QueueSummary" %>
<asp:Timer ID="timer" runat="server" />
<asp:HiddenField ID="hidOldCount" runat="server" />
<asp:HiddenField ID="hidOldThumbCount" runat="server" />
<div id="QueueSummaryDiv" runat="server">
<asp:Panel ID="pnlQueue" runat="server"><asp:Label ID="ConversionQueueLabel" runat="server" /></asp:Panel>
<asp:Panel ID="pnlNew" runat="server"><asp:Label ID="NewDocsAvailabelLabel" runat="server" /></asp:Panel>
</div>
<div id="thumbnailsQueueDiv" runat="server">
<asp:Panel ID="pnlThumbQueue" runat="server"><asp:Label ID="ThumbnailsConversionQueueLabel" runat="server" /></asp:Panel>
<asp:Panel ID="pnlNewThumbnails" runat="server"><asp:Label ID="NewThumbssAvailabelLabel" runat="server" /></asp:Panel>
</div>
