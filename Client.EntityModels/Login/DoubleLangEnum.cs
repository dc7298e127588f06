/*
 * Off is 0, Before is 1 and After is 2, so Off is also the default value.
 */
namespace Client.EntityModels.Login
{
    /// <summary>
    /// 双语：关闭、原文在前、译文在前
    /// </summary>
    public enum DoubleLangEnum
    {
        Off = 0,
        Before,
        After
    }
}
