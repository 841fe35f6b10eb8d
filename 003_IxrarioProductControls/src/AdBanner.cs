/*
 * A skinned control that uses the default AdBanner skin unless a skin file name is already set.
 * Its Initialize override passes nothing to the loaded skin.
 */
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Ixrario.Product.Controls
{
    /// <summary>
    /// 响应式广告
    /// </summary>
    public class AdBanner : Ixrario.Web.Controls.Skinned
    {
        private string skinPath = "~/Skins/Default/AdBanner.ascx";

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public AdBanner()
        {
            // Only a null name is replaced, so any skin file already assigned is kept. The field
            // initializer has run by this point, so skinPath is set.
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
