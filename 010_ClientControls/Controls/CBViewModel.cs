/*
 * Wraps a menu list for a drop-down and picks its default item once, in the constructor, so later
 * changes to IsChecked do not move DefaultModel.
 */
using Client.Common.ViewModel;
using Client.MapModels;
using System.Collections.Generic;
using System.Linq;

namespace Client.Controls.Controls
{
    /// <summary>
    /// 下拉框的数据：全部项Lists、默认项DefaultModel（IsChecked的项）；Type为显示方式（"Combo"或"Menu"）
    /// </summary>
    public class CBViewModel : ViewModelBase
    {
        public CBViewModel(List<MenuInfoVModel> lists, string type)
        {
            Lists = lists;
            Type = type;
            // The first checked item wins; with none checked, DefaultModel is null.
            DefaultModel = lists.FirstOrDefault(model => model.IsChecked);
        }

        public List<MenuInfoVModel> Lists { get; }

        public string Type { get; }

        public MenuInfoVModel DefaultModel { get; }
    }
}
