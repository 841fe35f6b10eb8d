<%@ Control Language="C#" %>
<script runat="server">
	public int ExpandDepth { get; set; }
</script>
<div class="ArticleClassTree">Article classes: ExpandDepth <%= ExpandDepth %></div>
