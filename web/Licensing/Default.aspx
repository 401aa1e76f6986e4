<%@ Page Language="C#" Inherits="Licensing_Default" %>
