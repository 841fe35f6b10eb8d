<%@ Page Language="C#" MasterPageFile="~/Site.master" Title="Controls" %>
<script runat="server">
	protected override void OnInit(EventArgs e)
	{
		base.OnInit(e);
		ctlSkinnedTree.LoadSkin("~/Skins/Default/ArticleClassTree.ascx");
	}
</script>
<asp:Content ContentPlaceHolderID="Main" runat="server">
<ix:AdBanner ID="ctlAdBanner" runat="server" />
<ix:ArticleClassTree ID="ctlArticleClassTree" runat="server" ExpandDepth="3" />
<ix:ArticleDetail ID="ctlArticleDetail" runat="server" />
<ix:ArticleList ID="ctlArticleList" runat="server" ClassId="7" />
<ix:ArticleNew ID="ctlArticleNew" runat="server" SelectRecordCount="8" />
<ix:CreateUser ID="ctlCreateUser" runat="server" />
<ix:ErrorDetail ID="ctlErrorDetail" runat="server" />
<ix:LeaveMessage ID="ctlLeaveMessage" runat="server" />
<ix:Login ID="ctlLogin" runat="server" />
<ix:Menu ID="ctlMenu" runat="server" />
<ix:ProductClassTree ID="ctlProductClassTree" runat="server" ExpandDepth="2" />
<ix:ProductDetail ID="ctlProductDetail" runat="server" />
<ix:ProductList ID="ctlProductList" runat="server" ClassId="9" />
<ix:ProductNew ID="ctlProductNew" runat="server" SelectRecordCount="6" />
<ix:ProfileEditor ID="ctlProfileEditor" runat="server" />
<ix:ResetPassword ID="ctlResetPassword" runat="server" />
<ix:ProductClassTree ID="ctlSkinnedTree" runat="server" ExpandDepth="4" />
</asp:Content>
