<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="TestJzLib.ResizeHeader" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<jz:GridViewEx ID="GridViewEx1" runat="server" BindMethod="BindGridViewEx" ResizableHeader="true" />
</asp:Content>
