/*
 * A skinned list control that defaults to the ArticleList skin. It keeps a ClassId in ViewState so
 * the value survives postbacks, and Initialize copies that value onto the loaded skin by
 * reflection.
 */
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Ixrario.Product.Controls
{
    /// <summary>
    /// 文章列表
    /// </summary>
    public class ArticleList : Ixrario.Web.Controls.Skinned
    {
        private string skinPath = "~/Skins/Default/ArticleList.ascx";

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public ArticleList()
        {
            // Keeps an existing skin file name and fills in the default only when the name is
            // null.
            if (this.SkinFileName == null)
            {
                this.SkinFileName = skinPath;
            }
        }

        /// <summary>
        /// 分类编号
        /// </summary>
        public int ClassId
        {
            get
            {
                // A missing ViewState entry gives 0.
                int id = 0;
                object value = this.ViewState["ClassId"];
                if (value != null)
                {
                    // The stored value is read back as text. A stored 12 becomes "12" and then 12,
                    // while text that does not parse leaves id at 0.
                    int.TryParse(value.ToString(), out id);
                }
                return id;
            }
            set
            {
                this.ViewState["ClassId"] = value;
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="skin">控件输出</param>
        protected override void Initialize(Control skin)
        {
            // The skin must expose a public settable ClassId property that takes an int. Otherwise
            // GetProperty returns null and SetValue throws.
            skin.GetType().GetProperty("ClassId").SetValue(skin,ClassId,null);
        }
    }
}
