<%@ Control Language="C#" Inherits="Zalrivex.Skyline.Web.Controls.WebControls_UploadProgress" %>
