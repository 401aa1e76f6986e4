<%@ WebService Language="C#" Class="Zalrivex.Skyline.Webservice.MediaTemplate" %>
