/*
 * Two plain data holders: a generic key and value pair, and a target file type with its display
 * name; neither raises change notifications.
 */
using Core.Model;

namespace Client.Modules.Components.ViewModels
{
    /// <summary>
    /// 键值对（供列表选择）
    /// </summary>
    public class KeyValueModel<TKey, TValue>
    {
        public TKey Key { get; set; }

        public TValue Value { get; set; }
    }

    /// <summary>
    /// PDF/图片转换的目标文件类型
    /// </summary>
    public class FileTypeV2Model
    {
        public TgtFileTypeForPdfOrImage FileType { get; set; }

        public string Name { get; set; }
    }
}
