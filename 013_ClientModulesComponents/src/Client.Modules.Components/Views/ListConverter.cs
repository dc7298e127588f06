/*
 * WPF multi-value converter that packs every bound value, in binding order, into a new list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace Client.Modules.Components.Views
{
    /// <summary>
    /// 把多个绑定值合成一个List&lt;object&gt;，作命令参数（如[原文, 译文, 句对]）
    /// </summary>
    public class ListConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The list copies the array, so later changes to values do not reach it.
            return new List<object>(values);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Converting back is unsupported, so the MultiBinding must stay one-way.
            throw new NotSupportedException();
        }
    }
}
