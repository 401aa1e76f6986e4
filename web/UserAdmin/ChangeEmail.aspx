<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.ChangeEmail" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HyperLink ID="BackButton" runat="server" />
<asp:Label ID="changeEmailPageHeader" runat="server" />
<asp:Label ID="CurrentEmailTitleLabel" runat="server" />
<asp:Label ID="CurrentEmailLabel" runat="server" />
<asp:Label ID="newEmailLabel" runat="server" AssociatedControlID="NewEmailTextbox" />
<asp:TextBox ID="NewEmailTextbox" runat="server" />
<asp:Label ID="confirmEmailLabel" runat="server" AssociatedControlID="confirmEmailTextbox" />
<asp:TextBox ID="confirmEmailTextbox" runat="server" />
<asp:RequiredFieldValidator ID="RFVConfirm" runat="server" ControlToValidate="confirmEmailTextbox" />
<asp:CompareValidator ID="CVConfirmEmail" runat="server" ControlToValidate="confirmEmailTextbox" ControlToCompare="NewEmailTextbox" />
<asp:Button ID="changeEmailSubmitButton" runat="server" OnClick="changeEmailSubmitButton_Click" />
<asp:Label ID="changeEmailFailedLabel" runat="server" Visible="false" />
<asp:Label ID="changeEmailSuccessLabel" runat="server" Visible="false" />
<asp:Label ID="UxLabelReason" runat="server" Visible="false" />
</asp:Content>
