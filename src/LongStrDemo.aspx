<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="TestJzLib.LongStrDemo" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<jz:GridViewEx ID="GridViewEx1" runat="server" BindMethod="BindGridViewEx" MaxTextLength="8" />
</asp:Content>
