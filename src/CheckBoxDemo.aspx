<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="TestJzLib.CheckBoxDemo" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<jz:GridViewEx ID="GridViewEx1" runat="server" BindMethod="BindGridViewEx" CustomColumns-CheckBoxColumn-Enabled="true" />
<asp:Button ID="Button1" runat="server" Text="Checked indexes" OnClick="Button1_Click" />
<asp:Label ID="Label1" runat="server" />
</asp:Content>
