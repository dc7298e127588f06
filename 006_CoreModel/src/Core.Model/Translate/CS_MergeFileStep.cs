/*
 * Serializable int-based enumeration of merge-file steps, with one member at zero.
 */
namespace Core.Model
{
    [System.Serializable]
    public enum CS_MergeFileStep : int
    {
        /// <summary>
        /// 下载合并后的文件到Client
        /// </summary>
        下载 = 0,
    }
}
