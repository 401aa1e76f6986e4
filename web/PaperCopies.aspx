<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.PaperCopies" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register Assembly="eWorld.UI" Namespace="eWorld.UI" TagPrefix="ew" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="PaperCopiesNotAllowedLabel" runat="server" Visible="false" />
<asp:Panel ID="wrapper" runat="server">
<asp:Label ID="DocumentNamLabel" runat="server" />
<telerik:RadTextBox ID="DocumentNameTextbox" runat="server" />
<asp:Label ID="NumberOfPageLabel" runat="server" />
<ew:NumericBox ID="NumberOfPagesTextbox" runat="server" />
<asp:LinkButton ID="PaperOriginalsSubmitButton" runat="server" OnClick="PaperOriginalsSubmitButton_click" />
<asp:ImageButton ID="NextImageButton" runat="server" OnClick="PaperOriginalsSubmitButtonImage_Click" />
<asp:Label ID="documentNameErrorLabel" runat="server" Visible="false" />
</asp:Panel>
</asp:Content>
