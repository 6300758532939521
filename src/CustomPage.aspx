<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="TestJzLib.CustomPage" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<jz:GridViewEx ID="GridViewEx1" runat="server" BindMethod="BindGridViewEx" AllowPaging="true" PageSize="10">
<PagerTemplate>
<asp:LinkButton runat="server" CommandName="Page" CommandArgument="First" Text="First" />
<asp:LinkButton runat="server" CommandName="Page" CommandArgument="Prev" Text="Previous" />
<asp:LinkButton runat="server" CommandName="Page" CommandArgument="Next" Text="Next" />
<asp:LinkButton runat="server" CommandName="Page" CommandArgument="Last" Text="Last" />
Page <%# GridViewEx1.PageIndex + 1 %> of <%# GridViewEx1.PageCount %>
</PagerTemplate>
</jz:GridViewEx>
</asp:Content>
