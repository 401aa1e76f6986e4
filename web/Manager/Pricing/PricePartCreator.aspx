<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Zalrivex.Skyline.Web.Pages.Manager.Admin_PricePartCreator" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register TagPrefix="uc" TagName="AdminFooter" Src="~/WebControls/AdminFooter.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:UpdatePanel ID="updatePanel1" runat="server"><ContentTemplate>
<asp:Label ID="QuerySavedLabel" runat="server" Visible="false" Text="Saved." />
<asp:Label ID="MustSaveLabel" runat="server" Visible="false" Text="Save the part before opening another." />
<asp:Label ID="NameAlreadExistsLabel" runat="server" Visible="false" Text="A part of that name already exists." />
<asp:Label ID="nameErrorLabel" runat="server" Visible="false" Text="Enter a name." />
<asp:Panel ID="breadCrumbPanel" runat="server" />
<asp:Label ID="priceSectionLabel" runat="server" Text="Section" />
<telerik:RadComboBox ID="PriceSectionDropDown" runat="server" />
<asp:Label ID="partNameLabel" runat="server" Text="Name" />
<telerik:RadTextBox ID="partNameTextBox" runat="server" />
<telerik:RadToolBar ID="RadToolbar1" runat="server" OnButtonClick="RadToolbar1_OnClick">
<Items>
<telerik:RadToolBarButton Text="if" CommandName="if" CommandArgument="condition" />
<telerik:RadToolBarButton Text="then" CommandName="then" CommandArgument="condition" />
<telerik:RadToolBarButton Text="else if" CommandName="elseif" CommandArgument="condition" />
<telerik:RadToolBarButton Text="else" CommandName="else" CommandArgument="condition" />
<telerik:RadToolBarButton Text="return" CommandName="return" CommandArgument="condition" />
<telerik:RadToolBarButton Text="and" CommandName="and" CommandArgument="condition" />
<telerik:RadToolBarButton Text="or" CommandName="or" CommandArgument="condition" />
<telerik:RadToolBarButton Text="(" CommandName="(" CommandArgument="op" />
<telerik:RadToolBarButton Text=")" CommandName=")" CommandArgument="op" />
<telerik:RadToolBarButton Text="+" CommandName="+" CommandArgument="op" />
<telerik:RadToolBarButton Text="-" CommandName="-" CommandArgument="op" />
<telerik:RadToolBarButton Text="*" CommandName="*" CommandArgument="op" />
<telerik:RadToolBarButton Text="/" CommandName="/" CommandArgument="op" />
<telerik:RadToolBarButton Text="=" CommandName="=" CommandArgument="op" />
<telerik:RadToolBarButton Text="!=" CommandName="!=" CommandArgument="op" />
<telerik:RadToolBarButton Text="&gt;" CommandName="&gt;" CommandArgument="op" />
<telerik:RadToolBarButton Text="&lt;" CommandName="&lt;" CommandArgument="op" />
<telerik:RadToolBarButton Text="&gt;=" CommandName="&gt;=" CommandArgument="op" />
<telerik:RadToolBarButton Text="&lt;=" CommandName="&lt;=" CommandArgument="op" />
<telerik:RadToolBarButton Text="Number" CommandName="numberbox" CommandArgument="control" />
<telerik:RadToolBarButton Text="Text" CommandName="textbox" CommandArgument="control" />
</Items>
</telerik:RadToolBar>
<asp:Label ID="functionLabel" runat="server" Text="Functions" />
<telerik:RadComboBox ID="functions" runat="server" AutoPostBack="true" OnSelectedIndexChanged="functions_OnSelectedIndexChanged" />
<asp:Panel ID="pnlcreator" runat="server" />
<asp:Label ID="Prices" runat="server" Text="Constants" />
<telerik:RadTreeView ID="constantsTree" runat="server" OnNodeClick="treeview_nodeClick" />
<asp:Label ID="OtherValuesLabel" runat="server" Text="Parts" />
<telerik:RadTreeView ID="RadTreeView1" runat="server" OnNodeClick="treeview_nodeClick" />
<asp:Label ID="jdfValuesLabel" runat="server" Text="Job values" />
<telerik:RadTreeView ID="JDFTree" runat="server" OnNodeClick="treeview_nodeClick" />
<asp:Button ID="RemoveButton" runat="server" Text="Remove last" OnClick="RemoveButton_Click" />
<asp:Button ID="RemoveAllItems" runat="server" Text="Remove all" OnClick="RemoveAllItems_Click" />
<asp:Button ID="SaveButton" runat="server" Text="Save" OnClick="SaveButton_Click" />
<asp:Button ID="updateButton" runat="server" Text="Update" OnClick="updateButton_Click" />
<asp:Label ID="newNameLabel" runat="server" Text="New name" />
<telerik:RadTextBox ID="NewNameTextBox" runat="server" />
<asp:Button ID="saveAsButton" runat="server" Text="Save as" OnClick="SaveAsButton_Click" />
<asp:Label ID="testPriceQueryHeader" runat="server" />
<asp:Label ID="chooseAnOrderLabel" runat="server" />
<telerik:RadGrid ID="grdOrders" runat="server" AutoGenerateColumns="false" OnNeedDataSource="grdOrders_NeedDataSource">
<MasterTableView DataKeyNames="OrderDetailId">
<Columns>
<telerik:GridBoundColumn DataField="OrderDetailId" UniqueName="OrderDetailId" />
</Columns>
</MasterTableView>
</telerik:RadGrid>
<asp:Label ID="MustSelectLabel" runat="server" Visible="false" />
<asp:Button ID="TestButton" runat="server" OnClick="TestPricing_Click" />
<asp:Label ID="ActualQueryLabel" runat="server" />
<telerik:RadTextBox ID="testTextBox" runat="server" />
<asp:Label ID="FinalValueLable" runat="server" />
<telerik:RadTextBox ID="priceTextbox" runat="server" />
<asp:HiddenField ID="hdnCurrentGuid" runat="server" />
</ContentTemplate></asp:UpdatePanel>
<uc:AdminFooter ID="AdminFooter1" runat="server" />
</asp:Content>
