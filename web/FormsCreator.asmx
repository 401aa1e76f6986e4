<%@ WebService Language="C#" Class="FormsCreator" %>
