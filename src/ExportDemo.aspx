<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="TestJzLib.ExportDemo" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<jz:GridViewEx ID="GridViewEx1" runat="server" BindMethod="BindGridViewEx" ShowExport="true" />
</asp:Content>
