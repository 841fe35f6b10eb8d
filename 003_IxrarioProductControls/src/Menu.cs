/*
 * A skinned control that uses the default Menu skin unless a skin file name is already set.
 * Initialize passes nothing to the skin.
 */
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Ixrario.Product.Controls
{
    /// <summary>
    /// 系统菜单
    /// </summary>
    public class Menu : Ixrario.Web.Controls.Skinned
    {
        private string skinPath = "~/Skins/Default/Menu.ascx";
        
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public Menu()
        {
            // Replaces only a null skin file name, so a skin chosen earlier is kept.
            if (this.SkinFileName == null)
            {
                this.SkinFileName = skinPath;
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="skin">控件输出</param>
        protected override void Initialize(Control skin)
        {
        }
    }
}
