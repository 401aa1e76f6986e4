<%@ WebService Language="C#" Class="PrintRedirect" %>
