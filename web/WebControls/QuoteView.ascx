<%@ Control Language="C#" Inherits="Zalrivex.Skyline.Web.Controls.QuoteView" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<telerik:RadToolBar ID="toolbar" runat="server" OnButtonClick="toolbar_onButtonClick">
<Items>
<telerik:RadToolBarDropDown Text=" ">
<Buttons>
<telerik:RadToolBarButton CommandName="view" CommandArgument="detailsview" />
<telerik:RadToolBarButton CommandName="view" CommandArgument="listview" />
<telerik:RadToolBarButton CommandName="view" CommandArgument="thumbsview" />
<telerik:RadToolBarButton CommandName="view" CommandArgument="bookview" />
<telerik:RadToolBarButton CommandName="view" CommandArgument="catalogview" />
</Buttons>
</telerik:RadToolBarDropDown>
</Items>
</telerik:RadToolBar>
