<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_ExternalAccount" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="PortalSelector" Src="~/WebControls/PortalSelector.ascx" %>
<%@ Register TagPrefix="uc" TagName="AdminFooter" Src="~/WebControls/AdminFooter.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hidId" runat="server" />
<uc:AdminHeader ID="adminheader" runat="server" />
<uc:PortalSelector ID="PortalSelector1" runat="server" AllowNull="false" />
<asp:Label ID="MessageLabel" runat="server" />
<asp:Literal ID="NameLabel" runat="server" />
<telerik:RadTextBox ID="txtName" runat="server" />
<asp:RequiredFieldValidator ID="ConnectionNameRequiredFieldVal" runat="server" ControlToValidate="txtName" />
<asp:Literal ID="ConnectionStringLabel" runat="server" />
<telerik:RadTextBox ID="ConnectionStringTextBox" runat="server" />
<asp:RequiredFieldValidator ID="ConnectionStringRequiredFieldVal" runat="server" ControlToValidate="ConnectionStringTextBox" />
<asp:Literal ID="selectQueryLabel" runat="server" />
<asp:Label ID="selectQueryDescription" runat="server" />
<telerik:RadTextBox ID="selectTextbox" runat="server" TextMode="MultiLine" />
<asp:RequiredFieldValidator ID="SelectQueryRequiredFieldVal" runat="server" ControlToValidate="selectTextbox" />
<asp:Literal ID="messageLiteral" runat="server" />
<asp:Literal ID="parameter1Label" runat="server" />
<asp:TextBox ID="parameter1Textbox" runat="server" />
<asp:Literal ID="parameter2Label" runat="server" />
<asp:TextBox ID="parameter2Textbox" runat="server" />
<asp:Button ID="refreshButton1" runat="server" Text="Test" CausesValidation="false" OnClick="refreshButton1_Click" />
<asp:Label ID="GetOneAccountLabel" runat="server" />
<asp:Label ID="GetOneAccountDescription" runat="server" />
<telerik:RadTextBox ID="GetOneAccountTexbox" runat="server" TextMode="MultiLine" />
<asp:RequiredFieldValidator ID="GetOneAccountLabelRequiredFieldVal" runat="server" ControlToValidate="GetOneAccountTexbox" />
<asp:Literal ID="messageLiteral1" runat="server" />
<asp:Literal ID="parameter1Literal" runat="server" />
<asp:TextBox ID="parametertextbox1" runat="server" />
<asp:Literal ID="parameter2Literal" runat="server" />
<asp:TextBox ID="parametertextbox2" runat="server" />
<asp:Literal ID="parameter3Literal" runat="server" />
<asp:TextBox ID="parametertextbox3" runat="server" />
<asp:Button ID="refreshButton" runat="server" CausesValidation="false" OnClick="refreshButton_Click" />
<asp:GridView ID="GridView1" runat="server" />
<uc:AdminFooter ID="AdminFooter1" runat="server" />
</asp:Content>
