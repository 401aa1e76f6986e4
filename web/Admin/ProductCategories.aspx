<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Admin_ProductCategories" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" AutoPostBack="true" OnSelectionChanged="PortalSelector_OnSelectionChanged" />
<asp:HiddenField ID="TabStyle" runat="server" />
<asp:RadioButtonList ID="UxRadioAlign" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ChangeAlignment">
<asp:ListItem Value="Left" /><asp:ListItem Value="Center" /><asp:ListItem Value="Right" /><asp:ListItem Value="Justify" />
</asp:RadioButtonList>
<telerik:RadTabStrip ID="UxTabStrip" runat="server" />
<telerik:RadListBox ID="UxListCategories" runat="server" SelectionMode="Single" AutoPostBack="true" OnSelectedIndexChanged="UxListCategories_SelectedIndexChanged">
<FooterTemplate>
<telerik:RadTextBox ID="UxTextBoxCategory" runat="server" />
<telerik:RadButton ID="UxButtonAdd" runat="server" OnClick="UxButtonAdd_Click" Text="Add" />
<telerik:RadButton ID="UxButtonEdit" runat="server" OnClick="UxButtonEdit_Click" Text="Rename" />
<telerik:RadButton ID="UxButtonDelete" runat="server" OnClick="UxButtonDelete_Click" Text="Delete" />
</FooterTemplate>
</telerik:RadListBox>
<telerik:RadListBox ID="UxListUnallocated" runat="server" TransferToID="UxListAllocated" OnTransferred="UxListUnallocated_Transferred" />
<telerik:RadListBox ID="UxListAllocated" runat="server" TransferToID="UxListUnallocated" OnTransferred="UxListAllocated_Transferred">
<HeaderTemplate><telerik:RadLabel ID="UxLabelAllocated" runat="server" /></HeaderTemplate>
</telerik:RadListBox>
<telerik:RadButton ID="UxButtonSelectProducts" runat="server" OnClick="UxButtonSelectProducts_Click" Text="Select products" />
<telerik:RadButton ID="UxButtonBack" runat="server" OnClick="UxButtonBack_Click" Text="Back" />
</asp:Content>
