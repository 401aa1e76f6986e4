<%@ Page Language="C#" Inherits="Calviren_AddBasketEntry" %>
