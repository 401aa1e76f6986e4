<%@ Page Language="C#" Inherits="Zalrivex.Skyline.Web.Pages.Admin.Admin_xPaths" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<form id="form1" runat="server">
<telerik:RadComboBox ID="numRecordsDropDown" runat="server" AutoPostBack="true" OnSelectedIndexChanged="numRecordsDropDown_SelectedIndexChanged" />
<telerik:RadGrid ID="RadGrid1" runat="server" AllowPaging="true" AutoGenerateColumns="false" OnNeedDataSource="grdSettings_NeedDataSource" OnUpdateCommand="grdSettings_UpdateCommand">
<MasterTableView DataKeyNames="name">
<Columns>
<telerik:GridBoundColumn DataField="name" ReadOnly="true" />
<telerik:GridBoundColumn DataField="value" />
<telerik:GridEditCommandColumn UniqueName="EditCommandColumn" />
</Columns>
</MasterTableView>
</telerik:RadGrid>
</form>
