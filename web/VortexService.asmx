<%@ WebService Language="C#" Class="VortexService" %>
