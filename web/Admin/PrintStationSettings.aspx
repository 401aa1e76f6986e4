<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Admin_PrintStationSettings" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" AutoPostBack="true" OnSelectionChanged="PortalSelector_OnSelectionChanged" />
<asp:HiddenField ID="hidPortalId" runat="server" />
</asp:Content>
