<%@ Page Language="C#" Inherits="FileTypes_pdf" %>
