using Client.EntityModels.Login;
using System.Collections.Generic;

namespace Client.MapModels
{
    /// <summary>
    /// 主题及其颜色（本地保存）
    /// </summary>
    public class StyleToColor
    {
        public string StyleName { get; set; }
        public bool IsChecked { get; set; }
        /// <summary>
        /// This has no initializer, so it stays null until assigned.
        /// </summary>
        public List<PaletteModel> ColorNames { get; set; }
    }
}
