/*
 * Merge-translate steps numbered 0 to 3, ending at Finish. BeginTranslateNOSplit takes 4, after
 * Finish.
 */
namespace Core.Model
{
    [System.Serializable]
    public enum CS_MergeTranslateStep : int
    {
        CS_PreTranslateStep = 0,
        CS_TranslateSteps = 1,
        CS_MergeFileStep = 2,
        Finish = 3,
        /// <summary>
        /// 逐个翻译拆分后的文件（拆分数大于1）
        /// </summary>
        BeginTranslateNOSplit = 4,
    }
}
