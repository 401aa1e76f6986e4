<%@ Control Language="C#" Inherits="Zalrivex.Skyline.Web.Controls.EditMode" %>
<div id="divEditMode" runat="server" visible="false">
<asp:Image ID="btnHTML" runat="server" Visible="false" ImageUrl="~/images/edit.png" />
<asp:Image ID="btnStyle" runat="server" Visible="false" ImageUrl="~/images/edit.png" />
<asp:Image ID="btnColumnEditor" runat="server" Visible="false" ImageUrl="~/images/edit.png" />
</div>
