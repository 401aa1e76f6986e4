<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_Themes" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="ExistingThemesLabel" runat="server" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundField DataField="Text" />
<asp:TemplateField><ItemTemplate><asp:HyperLink ID="EditThemeLink" runat="server" Text="Advanced CSS" NavigateUrl='<%# "~/Admin/EditThemeAdv.aspx?id=" + HttpUtility.UrlEncode((string)Eval("Text")) %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:LinkButton ID="DownloadThemeButton" runat="server" Text="Download" CommandArgument='<%# Eval("Text") %>' OnClick="DownloadThemeButton_Click" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Button ID="ConfirmButton1" runat="server" Text="Delete" CommandArgument='<%# Eval("Text") %>' OnCommand="ConfirmButton1_Click" /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:Label ID="ThemeIsUse" runat="server" Visible="false" />
<asp:Label ID="uploadThemeLabel" runat="server" />
<telerik:RadAsyncUpload ID="ThemeUpload" runat="server" />
<asp:Button ID="UploadThemeSubmitButton" runat="server" OnClick="UploadThemeSubmitButton_Click" />
<asp:Label ID="ThemeAlreadyExistsMessage" runat="server" Visible="false" />
<asp:Label ID="CloneThemeLabel" runat="server" />
<asp:DropDownList ID="ThemesDropDown" runat="server" />
<asp:Label ID="NewThemeNameLabel" runat="server" />
<asp:TextBox ID="NewThemeNameTextbox" runat="server" />
<asp:Label ID="MustEnterAThemeNameLabel" runat="server" Visible="false" />
<asp:Button ID="CloneButton" runat="server" OnClick="CloneButton_Click" />
</asp:Content>
