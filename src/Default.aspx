<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="TestJzLib._Default" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<jz:GridViewEx ID="GridViewEx1" runat="server" BindMethod="BindData" DataKeyNames="ID" ShowExport="true" CustomColumns-CheckBoxColumn-Enabled="true" CustomColumns-RadioButtonColumn-Enabled="true" CustomColumns-RadioButtonColumn-DataField="ID" />
<asp:Button ID="Button1" runat="server" Text="Copy" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="Checked indexes" OnClick="Button2_Click1" />
<asp:Button ID="Button3" runat="server" Text="Chosen value" OnClick="Button3_Click" />
<asp:Button ID="Button4" runat="server" Text="Checked IDs" OnClick="Button4_Click" />
<asp:Button ID="Button5" runat="server" Text="Rebind" OnClick="Button2_Click" />
<asp:Label ID="Label1" runat="server" />
<asp:GridView ID="GridView1" runat="server" />
</asp:Content>
