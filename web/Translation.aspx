<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Translation" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:DropDownList ID="ddlApplyTo" runat="server">
<asp:ListItem Value="thisportal" />
<asp:ListItem Value="allportals" />
</asp:DropDownList>
<telerik:RadComboBox ID="ddlLanguageSelector" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlLanguageSelector_SelectedIndexChanged" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnRowEditing="GridView1_RowEditing" OnRowDataBound="GridView1_RowDataBound" OnRowCancelingEdit="GridView1_RowCancelingEdit" OnRowUpdating="GridView1_RowUpdating">
<Columns>
<asp:CommandField ShowEditButton="true" />
<asp:BoundField DataField="Key" ReadOnly="true" />
<asp:BoundField DataField="Type" ReadOnly="true" />
<asp:BoundField DataField="Value" ReadOnly="true" />
<asp:TemplateField>
<ItemTemplate>
<asp:Label ID="lblLanguage" runat="server" />
</ItemTemplate>
<EditItemTemplate>
<telerik:RadTextBox ID="txtLanguage" runat="server" />
</EditItemTemplate>
</asp:TemplateField>
</Columns>
</asp:GridView>
</asp:Content>
