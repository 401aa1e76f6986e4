<%@ Application Inherits="Zalrivex.Skyline.Web.Pages.Global" Language="C#" %>
