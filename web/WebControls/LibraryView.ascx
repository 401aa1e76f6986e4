<%@ Control Language="C#" Inherits="Zalrivex.Skyline.Web.Controls.LibraryView" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:HiddenField ID="hidId" runat="server" />
<asp:Literal ID="MoveText" runat="server" />
<telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
<telerik:RadComboBox ID="SharedLibrariesDropDown" runat="server" OnItemDataBound="SharedLibrariesDropDown_ItemDataBound" OnSelectedIndexChanged="SharedLibrariesDropDown_SelectedIndexChanged" AutoPostBack="true" />
<telerik:RadButton ID="UxHomeButton" runat="server" OnClick="UxHomeButton_Click" />
<telerik:RadToolBar ID="toolbar" runat="server" OnPreRender="toolbar_PreRender" OnButtonClick="toolbar_onButtonClick">
<Items>
<telerik:RadToolBarButton CommandName="selectall" />
<telerik:RadToolBarButton CommandName="delete" />
<telerik:RadToolBarDropDown ImageUrl="~/images/LibraryToolBar/copy-32.png" />
<telerik:RadToolBarDropDown ImageUrl="~/images/LibraryToolBar/move-32.png" />
<telerik:RadToolBarButton CommandName="useradmin" />
<telerik:RadToolBarButton CommandName="concatenate" />
<telerik:RadToolBarDropDown Text=" ">
<Buttons>
<telerik:RadToolBarButton CommandName="view" CommandArgument="detailsview" />
<telerik:RadToolBarButton CommandName="view" CommandArgument="listview" />
<telerik:RadToolBarButton CommandName="view" CommandArgument="thumbsview" />
<telerik:RadToolBarButton CommandName="view" CommandArgument="catalogview" />
</Buttons>
</telerik:RadToolBarDropDown>
<telerik:RadToolBarButton CommandName="help" />
</Items>
</telerik:RadToolBar>
<asp:HiddenField ID="hdnPreviewed" runat="server" />
