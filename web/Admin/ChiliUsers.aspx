<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Admin_ChiliUsers" %>
