<%@ Control Language="C#" Inherits="Zalrivex.Skyline.Web.Controls.DeliveryTypes" %>
