<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.LicensingLicense" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="UxLabelServiceSubscrition" runat="server" />
<asp:Label ID="UxLabelServiceSubscritionExpriryDate" runat="server" />
<asp:Label ID="UxLabelPortalSubscritionExpriryDate" runat="server" />
<div id="UxMessageDanger" runat="server" visible="false">
<asp:Label ID="uxLabelReason" runat="server" />
</div>
<asp:TextBox ID="tbLicense" runat="server" />
<asp:Label ID="lbLic" runat="server" />
<asp:Label ID="DriveIdVal" runat="server" />
<asp:Label ID="MachineNameVal" runat="server" />
<asp:Label ID="CpuIdVal" runat="server" />
<asp:Label ID="MacAddressVal" runat="server" />
<asp:Label ID="WindowsInstallDateVal" runat="server" />
<asp:Label ID="WindowsVersionVal" runat="server" />
<asp:Label ID="OStypeVal" runat="server" />
<asp:Label ID="SerialNumberLic" runat="server" />
<asp:Label ID="DriveIdLic" runat="server" />
<asp:Label ID="MachineNameLic" runat="server" />
<asp:Label ID="CpuIdLic" runat="server" />
<asp:Label ID="MacAddressLic" runat="server" />
<asp:Label ID="WindowsInstallDateLic" runat="server" />
<asp:Label ID="WindowsVersionLic" runat="server" />
<asp:Label ID="OStypeLic" runat="server" />
<asp:Label ID="ActivatedLic" runat="server" />
<asp:Label ID="ActivationDateLic" runat="server" />
<asp:Label ID="InstallDateLic" runat="server" />
<asp:Label ID="LastLoginDateLic" runat="server" />
<asp:Label ID="PrintStationsLic" runat="server" />
<asp:Label ID="PortalsLic" runat="server" />
<asp:Label ID="TemplateManagerLic" runat="server" />
<asp:Label ID="ProductManagerLic" runat="server" />
<asp:Label ID="PricingLic" runat="server" />
<asp:Label ID="CreditCardsLic" runat="server" />
<asp:Label ID="ChiliPublisherLic" runat="server" />
<asp:Label ID="IPaddressLic" runat="server" />
<asp:Label ID="PharosLic" runat="server" />
<asp:Label ID="PullPrintLic" runat="server" />
<asp:Label ID="IgnoreHardwareLic" runat="server" />
<asp:Label ID="ColourAnalysisLic" runat="server" />
<asp:Label ID="StripeLic" runat="server" />
<asp:Label ID="WpmLic" runat="server" />
<telerik:RadListBox ID="UxRadListBoxIPAddresses" runat="server" />
<telerik:RadAjaxPanel ID="pnlSerial" runat="server">
<asp:Label ID="lbEnterSerial" runat="server" />
<asp:TextBox ID="tbSerial" runat="server" />
<asp:Button ID="btnSerial" runat="server" OnClick="btnSerial_Click" />
<asp:Label ID="lbInvaidSerial" runat="server" />
<asp:Label ID="lblBrowsetext" runat="server" />
<telerik:RadAsyncUpload ID="Upload" runat="server" OnFileUploaded="Upload_FileUploaded" />
<asp:Label ID="WarningLabel" runat="server" Visible="false">
<asp:Label ID="lbInvalidFile" runat="server" />
</asp:Label>
</telerik:RadAjaxPanel>
<asp:Label ID="UxLabelReload" runat="server" />
<asp:Button ID="UxButtonReload" runat="server" OnClick="UxButtonReload_Click" />
</asp:Content>
