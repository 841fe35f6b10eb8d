/*
 * Declares two enums for the web controls: how a query displays its results, and which kind of
 * resource is meant.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Ixrario.Web.Controls
{
	/*
		QueryMode
		ReturnValue: 只顯示列表
		ShowDialog:  顯示列表且顯示設定對話窗 */
	public enum QueryMode
	{
		/// <summary>
		/// As the first member it has value zero, so an unset QueryMode field means ShowDialog.
		/// </summary>
		ShowDialog,
		ReturnValue,
	} //QueryMode


	public enum ResourceType
	{
		Images,
		Scripts,
	}
}
