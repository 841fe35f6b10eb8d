/*
 * Holds the string constants the site shares: the default skin name, skin file path formats with a
 * {0} slot under ~/Skins, the login error text, the navigator label id, the language file and
 * section, the appSettings keys and the title divider.
 */
namespace Ixrario.Config
{
	/// <summary>
	/// 網站使用的常數
	/// </summary>
	public static class SR
	{
		public const string Portal_Default_Skin = "Default";
		public const string Portal_Logout_Skin = "~/Skins/{0}/Logout.ascx";
		public const string Portal_ArticleClassTree_Skin = "~/Skins/{0}/ArticleClassTree.ascx";
		public const string Portal_Adbanner_Skin = "~/Skins/{0}/AdBanner.ascx";
		public const string Portal_Error_Login = "Please sign in first.";
		public const string Portal_Label_Navigator = "lblNavigator";
		public const string Language_Section_Portal = "Portal";
		public const string Language_File = "~/App_Data/Language.xml";
		public const string System_Info_SiteName = "SiteName";
		public const string System_Info_SkinName = "SkinName";
		public const string Title_Divider = " - ";
	}
}
