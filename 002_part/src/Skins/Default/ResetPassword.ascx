<%@ Control Language="C#" %>
<div class="ResetPassword">Reset your password</div>
