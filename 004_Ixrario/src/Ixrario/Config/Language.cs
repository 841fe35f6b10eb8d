/*
 * Looks up localized text in the site's language XML file. Each call loads the file again, scans
 * every /language/section/item element, and returns the text of the first item whose key and
 * parent section name both match, or an empty string.
 */
using System.Web.Hosting;
using System.Xml;

namespace Ixrario.Config
{
	/// <summary>
	/// 讀取網站的語言檔
	/// </summary>
	public static class Language
	{
		/// <summary>
		/// 取得語言檔中指定區段與鍵的文字, 找不到時傳回空字串
		/// </summary>
		/// <param name="section">區段名稱</param>
		/// <param name="key">鍵名稱</param>
		public static string GetString(string section, string key)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(HostingEnvironment.MapPath(SR.Language_File));
			foreach (XmlElement item in doc.SelectNodes("/language/section/item"))
			{
				if (item.GetAttribute("key") == key && ((XmlElement)item.ParentNode).GetAttribute("name") == section)
					return item.InnerText;
			}
			return "";
		}
	}
}
