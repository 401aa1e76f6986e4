<%@ WebHandler Language="C#" Class="ChiliPublisher.Editor" %>
