<%@ Control Language="C#" Inherits="Zalrivex.Skyline.Web.Controls.WebControls_UploadQueue" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:Timer ID="Timer1" runat="server" />
<asp:Label ID="ConversionLegendHeader" runat="server" />
<asp:Label ID="ConversionLegendMessage" runat="server" />
<asp:Label ID="ConversionStages" runat="server" />
<asp:Label ID="UxLabelConverting" runat="server" />
<telerik:RadGrid ID="UploadRadGrid" runat="server" OnNeedDataSource="UploadRadGrid_NeedDataSource" AutoGenerateColumns="false">
<MasterTableView>
<Columns>
<telerik:GridBoundColumn UniqueName="StatusId" DataField="StatusId" />
<telerik:GridBoundColumn UniqueName="Position" DataField="Position" />
<telerik:GridBoundColumn UniqueName="FileName" DataField="FileName" />
</Columns>
</MasterTableView>
</telerik:RadGrid>
