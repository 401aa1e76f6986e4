<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Accounts_Obteren_Account" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="UserPrompt" runat="server" />
<asp:Label ID="AccountCodeLabel" runat="server" />
<asp:TextBox ID="UxAccountCode" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="UxAccountCode" Enabled="false" ValidationGroup="Account" />
<telerik:RadButton ID="UxButtonNext" runat="server" OnClick="UxButtonNext_Click" />
<asp:Label ID="ErrorLabel" runat="server" />
<asp:HiddenField ID="HfAccountName" runat="server" />
<asp:HiddenField ID="HfAccountDescription" runat="server" />
</asp:Content>
