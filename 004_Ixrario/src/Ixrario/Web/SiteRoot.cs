/*
 * Base page for the site pages. OnInit turns an authenticated identity into a member Account and
 * copies only the name into NickName, so member stays null for visitors. SkinName reads the
 * SkinName appSetting and falls back to the default skin.
 */
using System.Collections.Specialized;
using System.Web;
using System.Web.Configuration;
using System.Web.UI;
using Ixrario.Config;
using Ixrario.Security;

namespace Ixrario.Web
{
	/// <summary>
	/// 網站頁面的基類
	/// </summary>
	public class SiteRoot : Page
	{
		/// <summary>
		/// 已登入的會員, 訪客為 null
		/// </summary>
		protected Account member;

		protected override void OnInit(System.EventArgs e)
		{
			if (User != null && User.Identity.IsAuthenticated)
			{
				member = new Account();
				member.NickName = User.Identity.Name;
			}
			base.OnInit(e);
		}

		/// <summary>
		/// 網站設定
		/// </summary>
		protected NameValueCollection SystemInfo
		{
			get { return WebConfigurationManager.AppSettings; }
		}

		/// <summary>
		/// 網站使用的皮膚, 未設定時為預設皮膚
		/// </summary>
		protected string SkinName
		{
			get { return SystemInfo[SR.System_Info_SkinName] ?? SR.Portal_Default_Skin; }
		}

		/// <summary>
		/// 向訪客顯示錯誤訊息
		/// </summary>
		/// <param name="message">錯誤訊息</param>
		protected void ShowError(string message)
		{
			// HtmlEncode keeps markup in the message from rendering as HTML inside the added error
			// paragraph.
			Form.Controls.Add(new LiteralControl("<p class=\"error\">" + HttpUtility.HtmlEncode(message) + "</p>"));
		}
	}
}
