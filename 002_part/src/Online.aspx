<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="Online" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
<div class="navbar"><asp:Label ID="lblNavbar" runat="server" /></div>
<ix:Login ID="UserLogin" runat="server" />
<ix:ProductClassTree ID="ProductClass" runat="server" />
<ix:AdBanner ID="adbanner" runat="server" />
</asp:Content>
