<%@ Page Language="C#" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_Pharos_Default" %>
