<%@ Page Language="C#" Inherits="Calviren_CreateOrder" %>
