<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="pullprint_Default" %>
