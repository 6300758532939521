<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="TestJzLib.LockHeader" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<jz:GridViewEx ID="GridViewEx1" runat="server" BindMethod="BindGridViewEx" LockHeaderHeight="300px" HeaderStyle-BackColor="#DDDDDD" />
</asp:Content>
