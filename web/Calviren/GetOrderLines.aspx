<%@ Page Language="C#" Inherits="Calviren_GetOrderLines" %>
