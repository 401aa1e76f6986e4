<%@ Control Language="C#" Inherits="Zalrivex.Skyline.Web.Controls.CheckoutHeader" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<div id="breadcrumbimage1" runat="server"></div>
<div id="breadcrumbimage2" runat="server"></div>
<div id="breadcrumbimage3" runat="server"></div>
<div id="breadcrumbimage4" runat="server"></div>
<div id="breadcrumbimage5" runat="server"></div>
<div id="breadcrumbimage6" runat="server"></div>
<div id="breadcrumbimage7" runat="server"></div>
<div id="breadcrumbimage8" runat="server"></div>
<asp:HyperLink ID="breadcrumblink1" runat="server" />
<asp:HyperLink ID="breadcrumblink2" runat="server" />
<asp:HyperLink ID="breadcrumblink3" runat="server" />
<asp:HyperLink ID="breadcrumblink4" runat="server" />
<asp:HyperLink ID="breadcrumblink5" runat="server" />
<asp:HyperLink ID="breadcrumblink6" runat="server" />
<asp:HyperLink ID="breadcrumblink7" runat="server" />
<asp:HyperLink ID="breadcrumblink8" runat="server" />
<telerik:RadButton ID="backButton" runat="server" OnClick="BackImageButton_Click" />
<telerik:RadButton ID="nextButton" runat="server" OnClick="nextHyperLink_Click" />
<asp:Panel ID="backHyperLink" runat="server" />
