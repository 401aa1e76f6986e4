<%@ WebService Language="C#" Class="ConverterService" %>
