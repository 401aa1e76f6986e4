<%@ Page Language="C#" Inherits="Zalrivex.Skyline.Web.Pages.SignOut" %>
