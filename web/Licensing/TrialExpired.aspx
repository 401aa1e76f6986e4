<%@ Page Language="C#" Inherits="Licensing_TrialExpired" %>
