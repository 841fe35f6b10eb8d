<%@ Control Language="C#" %>
<div class="Menu">Menu</div>
