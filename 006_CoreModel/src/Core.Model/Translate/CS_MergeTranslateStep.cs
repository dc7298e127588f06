namespace Core.Model
{
    [System.Serializable]
    public enum CS_MergeTranslateStep : int
    {
        CS_PreTranslateStep = 0,
        CS_TranslateSteps = 1,
        CS_MergeFileStep = 2,
        Finish = 3,
    }
}
