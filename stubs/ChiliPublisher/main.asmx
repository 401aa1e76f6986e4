<%@ WebService Language="C#" Class="ChiliPublisher.Main" %>
