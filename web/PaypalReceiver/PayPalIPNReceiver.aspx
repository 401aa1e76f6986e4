<%@ Page Language="C#" Inherits="PaypalReceiver_PayPalIPNRecevier" %>
