<%@ Control Language="C#" %>
<div class="CreateUser">Create an account</div>
