<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="TestJzLib.RadioColumn" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<jz:GridViewEx ID="GridViewEx1" runat="server" BindMethod="BindGridViewEx" CustomColumns-RadioButtonColumn-Enabled="true" CustomColumns-RadioButtonColumn-DataField="ID" />
<asp:Button ID="Button1" runat="server" Text="Chosen value" OnClick="Button1_Click" />
<asp:Label ID="Label1" runat="server" />
</asp:Content>
