<%@ Page Language="C#" Inherits="Admin_ProductManager_Default" %>
<form id="form1" runat="server"></form>
