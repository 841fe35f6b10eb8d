<%@ Control Language="C#" %>
<script runat="server">
	public int SelectRecordCount { get; set; }
</script>
<div class="ArticleNew">New articles: SelectRecordCount <%= SelectRecordCount %></div>
