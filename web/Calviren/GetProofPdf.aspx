<%@ Page Language="C#" Inherits="Calviren_GetProofPdf" %>
