<%@ Page Language="C#" Inherits="ChiliPreview" %>
