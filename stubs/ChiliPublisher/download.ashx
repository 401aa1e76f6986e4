<%@ WebHandler Language="C#" Class="ChiliPublisher.Download" %>
