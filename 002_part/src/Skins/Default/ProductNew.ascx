<%@ Control Language="C#" %>
<script runat="server">
	public int SelectRecordCount { get; set; }
</script>
<div class="ProductNew">New products: SelectRecordCount <%= SelectRecordCount %></div>
