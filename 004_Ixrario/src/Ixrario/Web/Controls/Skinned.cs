using System.Web.UI;

namespace Ixrario.Web.Controls
{
	/// <summary>
	/// 換膚控件的基類: 載入皮膚檔 (使用者控件), 加入後交給 Initialize 設定。
	/// </summary>
	public abstract class Skinned : Control, INamingContainer
	{
		private string skinFileName;

		/// <summary>
		/// 皮膚檔的虛擬路徑
		/// </summary>
		public string SkinFileName
		{
			get { return skinFileName; }
			set { skinFileName = value; }
		}

		/// <summary>
		/// 以指定的皮膚檔取代目前的皮膚
		/// </summary>
		/// <param name="skinFileName">皮膚檔的虛擬路徑</param>
		public void LoadSkin(string skinFileName)
		{
			this.skinFileName = skinFileName;
			ChildControlsCreated = false;
		}

		/// <summary>
		/// 設定載入後的皮膚
		/// </summary>
		/// <param name="skin">皮膚控件</param>
		protected abstract void Initialize(Control skin);

		protected override void CreateChildControls()
		{
			Controls.Clear();
			Control skin = Page.LoadControl(skinFileName);
			Controls.Add(skin);
			Initialize(skin);
		}
	}
}
