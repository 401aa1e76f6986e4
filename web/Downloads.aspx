<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Downloads" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Panel ID="DownloadsPanel" runat="server">
<span id="PrintStationSpan" runat="server"><asp:HyperLink ID="PrintStationLabel" runat="server" /><asp:Label ID="PSLicences" runat="server" /><asp:Literal ID="PrintStationDescriptionLabel" runat="server" /></span>
<span id="ProductManagerSpan" runat="server"><asp:HyperLink ID="ProductManagerHyperLink" runat="server" /><asp:Literal ID="ProductManagerDescriptionLabel" runat="server" /></span>
<span id="SpanCostManager" runat="server"><asp:HyperLink ID="CostManagerHyperLink" runat="server" /><asp:Literal ID="Literal1" runat="server" /></span>
</asp:Panel>
<span id="DriverSpan" runat="server"><asp:HyperLink ID="SkylineDriverLink" runat="server" NavigateUrl="~/downloaddriver.aspx" /><asp:Literal ID="SkylineDriverDesc" runat="server" /></span>
</asp:Content>
