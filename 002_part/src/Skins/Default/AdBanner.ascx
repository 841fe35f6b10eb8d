<%@ Control Language="C#" %>
<div class="AdBanner">Advertisement</div>
