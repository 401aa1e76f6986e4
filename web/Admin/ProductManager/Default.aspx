<%@ Page Language="C#" Inherits="Admin_ProductManager_Default" %>
