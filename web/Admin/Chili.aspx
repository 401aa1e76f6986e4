<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="Admin_Chili" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:TreeView ID="tree" runat="server" OnSelectedNodeChanged="tree_SelectedNodeChanged">
<DataBindings><asp:TreeNodeBinding DataMember="item" TextField="name" ValueField="id" /><asp:TreeNodeBinding DataMember="fileInfo" TextField="numPages" FormatString="{0} page(s)" SelectAction="None" /></DataBindings>
</asp:TreeView>
<div id="fileInfo" runat="server"><asp:Label ID="UxLabelDocName" runat="server" /><asp:Image ID="ImagePreview" runat="server" /></div>
<div id="editorView" runat="server"><asp:Button ID="btnEdit" runat="server" OnClick="btnEdit_Click" Text="Edit" /><asp:Button ID="btnDelete" runat="server" OnClick="btnDelete_Click" Text="Delete" /></div>
</asp:Content>
