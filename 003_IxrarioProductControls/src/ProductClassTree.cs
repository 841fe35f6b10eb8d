/*
 * A skinned category tree that defaults to the ProductClassTree skin and carries one setting,
 * ExpandDepth. Initialize writes that setting onto the loaded skin by reflection, so the skin user
 * control decides how the depth is applied.
 */
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Ixrario.Product.Controls
{
    /// <summary>
    /// 商品分类树
    /// </summary>
    public class ProductClassTree : Ixrario.Web.Controls.Skinned
    {
        private string skinPath = "~/Skins/Default/ProductClassTree.ascx";
        /// <summary>
        /// Starts at 1 and is held in a plain field, not in ViewState.
        /// </summary>
        private int expandDepth = 1;

        /// <summary>
        /// 分类树默认展开级数
        /// </summary>
        [Description("分类默认展开级数")]
        public int ExpandDepth
        {
            get
            {
                return expandDepth;
            }
            set
            {
                expandDepth = value;
            }
        }

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public ProductClassTree()
        {
            // Replaces only a null skin file name and keeps one that is already set.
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
            // The skin must be non-null and expose a public settable ExpandDepth property that
            // takes an int. If it does not, GetProperty returns null and SetValue throws.
            skin.GetType().GetProperty("ExpandDepth").SetValue(skin, expandDepth, null);
        }
    }
}
