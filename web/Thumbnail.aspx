<%@ Page Language="C#" Inherits="Zalrivex.Skyline.Web.Pages.Thumbnail" %>
