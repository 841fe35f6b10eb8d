<%@ Control Language="C#" %>
<div class="ArticleDetail">Article</div>
