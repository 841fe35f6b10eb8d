<%@ Control Language="C#" %>
<script runat="server">
	public int ExpandDepth { get; set; }
</script>
<div class="ProductClassTree">Product classes: ExpandDepth <%= ExpandDepth %></div>
