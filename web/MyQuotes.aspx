<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.MyQuotes" %>
<%@ Register TagPrefix="uc" TagName="QuoteView" Src="~/WebControls/QuoteView.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:QuoteView ID="QuoteView1" runat="server" />
<asp:Label ID="uxLabelVersion" runat="server" />
</asp:Content>
