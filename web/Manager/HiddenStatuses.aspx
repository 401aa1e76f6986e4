<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Manager.Manager_HiddenStatuses" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadGrid ID="RadGrid2" runat="server" AutoGenerateColumns="false" OnNeedDataSource="RadGrid2_NeedDataSource">
<MasterTableView DataKeyNames="OrderDetailId,OrderId">
<Columns>
<telerik:GridBoundColumn DataField="ShortOrderId" UniqueName="ShortOrderId" HeaderText="Order ID" />
<telerik:GridBoundColumn DataField="OrderDate" UniqueName="OrderDate" HeaderText="Order date" />
<telerik:GridBoundColumn DataField="FileName" UniqueName="FileName" HeaderText="File name" />
<telerik:GridBoundColumn DataField="StatusName" UniqueName="StatusName" HeaderText="Status" />
</Columns>
</MasterTableView>
</telerik:RadGrid>
<asp:Label ID="ChangeStatusLabel" runat="server" Text="Change the status of the selected lines" />
<asp:Label ID="OrderStatusLabel" runat="server" Text="Status" />
<telerik:RadComboBox ID="StatusesDropDown" runat="server" />
<asp:Button ID="UpdateStatusButton" runat="server" Text="Update" OnClick="UpdateStatusButton_Click" />
</asp:Content>
