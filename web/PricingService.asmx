<%@ WebService Language="C#" Class="PricingService" %>
