<%@ Control Language="C#" %>
<script runat="server">
	public int ClassId { get; set; }
</script>
<div class="ProductList">Products: ClassId <%= ClassId %></div>
