using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Data;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace TortaTec.Common
{
    /// <summary>
    /// 路径转为图标：磁盘、文件夹用本程序集的图片，文件用系统中与之关联的图标（按扩展名缓存）
    /// </summary>
    public class FileToIconConverter : IValueConverter
    {
        /// <summary>
        /// Static, so it is shared by all instances for the life of the process. It is keyed by
        /// lowercase extension, so ".TXT" and ".txt" files share one icon.
        /// </summary>
        private static readonly Dictionary<string, ImageSource> InstanceCache = new Dictionary<string, ImageSource>();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var path = value as string;
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            if (Directory.Exists(path))
            {
                // A path equal to its own root, such as "C:\", gets the disk icon; any other
                // directory gets the folder icon. Neither is cached.
                var image = Path.GetPathRoot(path) == path ? ImagePathHelper.DiskIconPath : ImagePathHelper.FolderIconPath;
                return new BitmapImage(new Uri("pack://application:,,," + image));
            }
            var key = Path.GetExtension(path).ToLowerInvariant();
            if (!InstanceCache.TryGetValue(key, out var icon))
            {
                try
                {
                    using (var fileIcon = System.Drawing.Icon.ExtractAssociatedIcon(path))
                    {
                        icon = Imaging.CreateBitmapSourceFromHIcon(fileIcon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                    }
                }
                catch (Exception)
                {
                    // On failure nothing is cached, so the next call for this extension tries
                    // again.
                    return null;
                }
                InstanceCache[key] = icon;
            }
            return icon;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 清空图标缓存
        /// </summary>
        public void ClearInstanceCache()
        {
            InstanceCache.Clear();
        }
    }
}
