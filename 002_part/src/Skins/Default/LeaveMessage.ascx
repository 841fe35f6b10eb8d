<%@ Control Language="C#" %>
<div class="LeaveMessage">Leave a message</div>
