<%@ Control Language="C#" %>
<%@ Import Namespace="System.Web.Security" %>
<script runat="server">
	void SignIn(object sender, EventArgs e)
	{
		if (FormsAuthentication.Authenticate(txtName.Text, txtPassword.Text))
		{
			FormsAuthentication.SetAuthCookie(txtName.Text, false);
			Response.Redirect(Request.RawUrl);
		}
		else
			lblMessage.Text = "Wrong name or password.";
	}
</script>
<div class="Login">
	<asp:TextBox ID="txtName" runat="server" />
	<asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
	<asp:Button ID="btnSignIn" runat="server" Text="Sign in" OnClick="SignIn" />
	<asp:Label ID="lblMessage" runat="server" />
</div>
