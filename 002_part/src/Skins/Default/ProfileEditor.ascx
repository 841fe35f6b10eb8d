<%@ Control Language="C#" %>
<div class="ProfileEditor">Edit your profile</div>
