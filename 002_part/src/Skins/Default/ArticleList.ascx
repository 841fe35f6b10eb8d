<%@ Control Language="C#" %>
<script runat="server">
	public int ClassId { get; set; }
</script>
<div class="ArticleList">Articles: ClassId <%= ClassId %></div>
