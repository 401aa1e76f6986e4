<%@ Page Language="C#" Inherits="PreviewMissing" %>
<asp:Label ID="UxLabelPreviewMissing" runat="server" />
