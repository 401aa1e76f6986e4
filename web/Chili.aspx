<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Chili" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="ChiliFolder" Src="~/WebControls/ChiliFolder.ascx" %>
<%@ Register TagPrefix="uc" TagName="ChiliDoc" Src="~/WebControls/Chili/ChiliDoc.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hfEnviro" runat="server" />
<telerik:RadPanelBar ID="RadPanelBar1" runat="server" OnItemDataBound="RadPanelBar1_ItemDataBound" OnItemClick="RadPanelBar1_ItemClick" />
<asp:DataList ID="RepeaterFolder" runat="server" OnItemDataBound="RepeaterFolder_ItemDataBound1">
<ItemTemplate><a id="ItemLink" runat="server" onserverclick="NodeClick"><uc:ChiliFolder ID="ChiliFolder1" runat="server" /></a></ItemTemplate>
</asp:DataList>
<asp:DataList ID="UxDataListDocs" runat="server" OnItemDataBound="UxDataListDocs_ItemDataBound">
<ItemTemplate><a id="docLink" runat="server"><uc:ChiliDoc ID="ChiliDoc1" runat="server" /></a></ItemTemplate>
</asp:DataList>
<asp:Label ID="UxLabelError" runat="server" />
</asp:Content>
