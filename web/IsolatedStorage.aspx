<%@ Page Language="C#" Inherits="IsolatedStorage" %>
