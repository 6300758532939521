<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="TestJzLib.CheckDataKeys" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<jz:GridViewEx ID="GridViewEx1" runat="server" BindMethod="BindGridViewEx" DataKeyNames="ID" CustomColumns-CheckBoxColumn-Enabled="true" />
<asp:Button ID="Button1" runat="server" Text="Checked indexes" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="Checked IDs" OnClick="Button2_Click" />
<asp:Label ID="Label1" runat="server" />
</asp:Content>
