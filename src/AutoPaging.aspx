<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="TestJzLib.AutoPaging" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<jz:GridViewEx ID="GridViewEx1" runat="server" BindMethod="BindGridViewEx" AllowPaging="true" PageSize="10" />
</asp:Content>
