<%@ Page Language="C#" Inherits="FileTypes_ZIP" %>
