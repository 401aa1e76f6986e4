<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_ManageRoles" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<%@ Register Assembly="SD.LLBLGen.Pro.ORMSupportClasses" Namespace="SD.LLBLGen.Pro.ORMSupportClasses" TagPrefix="llblgenpro" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="adminheader" runat="server" />
<llblgenpro:LLBLGenProDataSource2 ID="LLBLGenProDataSource2_1" runat="server" AdapterTypeName="Zalrivex.Skyline.SqlServerDataLayer.DataAccessAdapter" EntityFactoryTypeName="Zalrivex.Skyline.FactoryClasses.UserEntityFactory" />
<asp:Label ID="CurrentUsersLabel" runat="server" />
<asp:ListBox ID="ListBox1" runat="server" SelectionMode="Multiple" AutoPostBack="true" DataSourceID="LLBLGenProDataSource2_1" DataTextField="UserName" DataValueField="UserName" OnSelectedIndexChanged="ListBox1_SelectedIndexChanged" OnDataBound="ListBox1_DataBound" />
<asp:Label ID="ListOfRolesLabel" runat="server" />
<asp:ListBox ID="ListBox2" runat="server" SelectionMode="Multiple" />
<asp:ImageButton ID="btn1" runat="server" AlternateText="Remove" OnCommand="confirmButton_Clicked" />
<ajaxToolkit:ConfirmButtonExtender ID="cfe1" runat="server" TargetControlID="btn1" ConfirmText="Remove the user from the selected roles?" />
<asp:Label ID="CurrentRolesTableLabel" runat="server" />
<asp:ListBox ID="ListBox3" runat="server" />
<asp:Button ID="NumberOfUsersInRoleButton" runat="server" Text="Add to role" OnClick="ButtonOneRoleToMany_Click" />
<asp:Label ID="LabelMessage" runat="server" />
<asp:Label ID="UsersInrolesLabel" runat="server" />
<asp:GridView ID="GridView1" runat="server" />
</asp:Content>
