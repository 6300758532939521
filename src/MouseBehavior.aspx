<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="TestJzLib.MouseBehavior" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<jz:GridViewEx ID="GridViewEx1" runat="server" BindMethod="BindGridViewEx" MouseOverColor="#FFCC66" />
</asp:Content>
