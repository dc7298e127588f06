/*
 * The values are explicit: NoAni is 3, and no member has the value 2.
 */
namespace Client.EntityModels.Login
{
    /// <summary>
    /// 动画效果
    /// </summary>
    public enum EffectType
    {
        SpeedAni = 0,
        One = 1,
        NoAni = 3
    }
}
