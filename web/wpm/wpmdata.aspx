<%@ Page Language="C#" Inherits="Zalrivex.Skyline.WebMart.wpmdata" %>
<html>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
