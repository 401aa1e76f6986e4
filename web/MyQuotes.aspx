<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.MyQuotes" %>
<%@ Register TagPrefix="uc" TagName="QuoteView" Src="~/WebControls/QuoteView.ascx" %>
<%@ Register TagPrefix="uc" TagName="QuoteItem" Src="~/WebControls/quoteitem.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:QuoteView ID="QuoteView1" runat="server" />
<asp:Repeater ID="QuotesRepeater" runat="server">
<ItemTemplate>
<uc:QuoteItem ID="QuoteItem1" runat="server" OrderDetailEntity='<%# (Zalrivex.Skyline.EntityClasses.OrderDetailEntity)Container.DataItem %>' PriceQuoteEntity='<%# ((Zalrivex.Skyline.EntityClasses.OrderDetailEntity)Container.DataItem).PriceQuote[0] %>' ViewType='<%# QuoteView1.ViewType %>' />
</ItemTemplate>
</asp:Repeater>
<asp:Label ID="uxLabelVersion" runat="server" />
</asp:Content>
