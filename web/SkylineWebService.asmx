<%@ WebService Language="C#" Class="SkylineWebService" %>
