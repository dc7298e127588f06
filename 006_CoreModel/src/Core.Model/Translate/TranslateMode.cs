/*
 * Translation preference, speed or quality. OptimizeSpeed (0) is the default value.
 */
namespace Core.Model
{
    public enum TranslateMode
    {
        OptimizeSpeed = 0,
        OptimizeQuality = 1
    }
}
