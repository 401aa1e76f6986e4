<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Manager_Approval" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="SLA1" runat="server" />
<asp:HiddenField ID="SLA2" runat="server" />
<asp:HiddenField ID="SLA3" runat="server" />
<telerik:RadLabel ID="UxApprovalTitle" runat="server" Text="Approval" />
<telerik:RadLabel ID="UxLabelTotalApprovalTitle" runat="server" Text="Documents waiting for approval" />
<telerik:RadLabel ID="UxLabelTotalApprovalCount" runat="server" />
<telerik:RadLabel ID="UxTotalApprovalLevel1Title" runat="server" Text="Level 1" />
<telerik:RadLabel ID="UxTotalApprovalLevel1Count" runat="server" />
<telerik:RadLabel ID="UxTotalApprovalLevel2Title" runat="server" Text="Level 2" />
<telerik:RadLabel ID="UxTotalApprovalLevel2Count" runat="server" />
<telerik:RadLabel ID="UxLabelTotalDeclinedTitle" runat="server" />
<telerik:RadLabel ID="UxLabelTotalDeclinedCount" runat="server" />
<telerik:RadTabStrip ID="RadTabStrip1" runat="server" MultiPageID="RadMultiPage1">
<Tabs>
<telerik:RadTab Text="Level 1" Selected="true" />
<telerik:RadTab Text="Level 2" />
<telerik:RadTab Text="Declined" />
</Tabs>
</telerik:RadTabStrip>
<telerik:RadMultiPage ID="RadMultiPage1" runat="server">
<telerik:RadPageView ID="level1" runat="server">
<telerik:RadGrid ID="UxGridApprovers" runat="server" AutoGenerateColumns="false" OnNeedDataSource="UxGridApprovers_NeedDataSource" OnItemDataBound="UxGridApprovers_ItemDataBound">
<MasterTableView DataKeyNames="OrderDetailId">
<Columns>
<telerik:GridBoundColumn DataField="Approver" UniqueName="Approver" HeaderText="Approver" />
<telerik:GridBoundColumn DataField="ShortOrderId" UniqueName="ShortOrderId" HeaderText="Order ID" />
<telerik:GridBoundColumn DataField="UserName" UniqueName="UserName" HeaderText="Username" />
<telerik:GridBoundColumn DataField="DateSubmitted" UniqueName="DateSubmitted" HeaderText="Date submitted" />
<telerik:GridBoundColumn DataField="DaysWaiting" UniqueName="DaysWaiting" HeaderText="Days waiting" />
</Columns>
</MasterTableView>
</telerik:RadGrid>
</telerik:RadPageView>
<telerik:RadPageView ID="Level2" runat="server">
<telerik:RadGrid ID="UxGridLevel2Approvers" runat="server" AutoGenerateColumns="false" OnNeedDataSource="UxGridLevel2Approvers_NeedDataSource" OnItemDataBound="UxGridLevel2Approvers_ItemDataBound">
<MasterTableView DataKeyNames="OrderDetailId">
<Columns>
<telerik:GridBoundColumn DataField="Approver" UniqueName="Approver" HeaderText="Approver" />
<telerik:GridBoundColumn DataField="ShortOrderId" UniqueName="ShortOrderId" HeaderText="Order ID" />
<telerik:GridBoundColumn DataField="UserName" UniqueName="UserName" HeaderText="Username" />
<telerik:GridBoundColumn DataField="DateSubmitted" UniqueName="DateSubmitted" HeaderText="Date submitted" />
<telerik:GridBoundColumn DataField="DaysWaiting" UniqueName="DaysWaiting" HeaderText="Days waiting" />
</Columns>
</MasterTableView>
</telerik:RadGrid>
</telerik:RadPageView>
<telerik:RadPageView ID="declined" runat="server">
<telerik:RadGrid ID="UxGridDeclined" runat="server" AutoGenerateColumns="false" OnNeedDataSource="UxGridDeclined_NeedDataSource">
<MasterTableView DataKeyNames="OrderDetailId">
<Columns>
<telerik:GridBoundColumn DataField="ShortOrderId" UniqueName="ShortOrderId" HeaderText="Order ID" />
<telerik:GridBoundColumn DataField="UserName" UniqueName="UserName" HeaderText="Username" />
<telerik:GridBoundColumn DataField="Approver" UniqueName="Approver" HeaderText="Approver" />
<telerik:GridBoundColumn DataField="ApprovalNotes" UniqueName="ApprovalNotes" HeaderText="Approval notes" />
</Columns>
</MasterTableView>
</telerik:RadGrid>
</telerik:RadPageView>
</telerik:RadMultiPage>
<telerik:RadLabel ID="UxLabelRefresh" runat="server" />
</asp:Content>
