/*
 * Serves the portal's "Online" page: during init it gives the login, product class tree and ad
 * banner controls skin files named for the current skin, and on load it shows an error when no
 * member is set and fills in the navigator label, the navbar label and the title.
 */
using Ixrario.Config;
using Ixrario.Web;
using System;
public class Online : SiteRoot, System.Web.SessionState.IRequiresSessionState
{
	protected global::Ixrario.Product.Controls.Login UserLogin;
	protected global::Ixrario.Product.Controls.ProductClassTree ProductClass;
	protected global::Ixrario.Product.Controls.AdBanner adbanner;
	protected System.Web.UI.WebControls.Label lblNavbar;
	protected override void OnInit(System.EventArgs e)
	{
		base.OnInit(e);
		// Under the default skin this is skipped and the controls keep their own markup; otherwise
		// SkinName is put into each format string to build the skin path.
		if (SkinName != SR.Portal_Default_Skin)
		{
			UserLogin.LoadSkin(String.Format(SR.Portal_Logout_Skin, SkinName));
			ProductClass.LoadSkin(String.Format(SR.Portal_ArticleClassTree_Skin, SkinName));
			adbanner.LoadSkin(String.Format(SR.Portal_Adbanner_Skin, SkinName));
		}
	}
	protected void Page_Load(object sender, System.EventArgs e)
	{
		if (null == member)
		{
			this.ShowError(SR.Portal_Error_Login);
		}
		if (!Page.IsPostBack)
		{
			((System.Web.UI.WebControls.Label)Master.FindControl(SR.Portal_Label_Navigator)).Text = Language.GetString(SR.Language_Section_Portal, "Online");
			lblNavbar.Text = Language.GetString(SR.Language_Section_Portal, "Online");
			// The title is the site name, then SR.Title_Divider, then the same localized "Online"
			// text used by both labels.
			Title = SystemInfo[SR.System_Info_SiteName].ToString() + SR.Title_Divider + Language.GetString(SR.Language_Section_Portal, "Online");
		}
	}
	protected System.Web.Profile.DefaultProfile Profile
	{
		get
		{
			return (System.Web.Profile.DefaultProfile)Context.Profile;
		}
	}
	protected System.Web.HttpApplication ApplicationInstance
	{
		get
		{
			return Context.ApplicationInstance;
		}
	}
}
