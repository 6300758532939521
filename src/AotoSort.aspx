<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="TestJzLib.AotoSort" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<jz:GridViewEx ID="GridViewEx1" runat="server" BindMethod="BindGridViewEx" AllowSorting="true" />
</asp:Content>
