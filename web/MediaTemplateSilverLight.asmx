<%@ WebService Language="C#" Class="MediaTemplateSilverLight" %>
