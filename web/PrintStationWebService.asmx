<%@ WebService Language="C#" Class="PrintStationWebService" %>
