<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_Queue" %>
<%@ Register TagPrefix="uc" TagName="AdminHeader" Src="~/WebControls/AdminHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="AdminFooter" Src="~/WebControls/AdminFooter.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AdminHeader ID="adminheader" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
<ContentTemplate>
<asp:Timer ID="Timer1" runat="server" Interval="10000" />
<asp:GridView ID="grdJobs" runat="server" AutoGenerateColumns="false" DataKeyNames="DocumentId">
<Columns>
<asp:BoundField DataField="Name" HeaderText="Document" />
<asp:BoundField DataField="StatusId" HeaderText="Status" />
<asp:TemplateField HeaderText="Time">
<ItemTemplate><%# GetDuration((System.DateTime)Eval("CreatedDate")) %></ItemTemplate>
</asp:TemplateField>
<asp:TemplateField>
<ItemTemplate><asp:LinkButton ID="DeleteButton" runat="server" Text="Delete" CommandArgument='<%# Eval("DocumentId") %>' OnCommand="Delete" /></ItemTemplate>
</asp:TemplateField>
</Columns>
</asp:GridView>
</ContentTemplate>
</asp:UpdatePanel>
<uc:AdminFooter ID="AdminFooter1" runat="server" />
</asp:Content>
