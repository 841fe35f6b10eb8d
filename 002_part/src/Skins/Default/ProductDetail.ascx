<%@ Control Language="C#" %>
<div class="ProductDetail">Product</div>
