/*
 * A skinned control that defaults to the ProductNew skin. It holds a SelectRecordCount setting and
 * passes it to the loaded skin's property of the same name by reflection when Initialize runs.
 */
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Ixrario.Product.Controls
{
    /// <summary>
    /// 最新商品
    /// </summary>
    public class ProductNew : Ixrario.Web.Controls.Skinned
    {
        private string skinPath = "~/Skins/Default/ProductNew.ascx";
        /// <summary>
        /// Defaults to 5 and is held in a field, not in ViewState.
        /// </summary>
        private int recordCount = 5;

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public ProductNew()
        {
            // Assigns the default skin only when no skin file name has been set.
            if (this.SkinFileName == null)
            {
                this.SkinFileName = skinPath;
            }
        }

        /// <summary>
        /// 读取记录总数
        /// </summary>
        public int SelectRecordCount
        {
            get
            {
                return recordCount;
            }
            set
            {
                recordCount = value;
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="skin">控件输出</param>
        protected override void Initialize(Control skin)
        {
            // The skin must expose a public settable SelectRecordCount property that takes an int,
            // or the reflection call fails.
            skin.GetType().GetProperty("SelectRecordCount").SetValue(skin, recordCount, null);
        }
    }
}
