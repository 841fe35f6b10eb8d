<%@ Control Language="C#" %>
<div class="ErrorDetail">Error details</div>
