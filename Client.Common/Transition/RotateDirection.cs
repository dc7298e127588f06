/*
 * Sides that TransitionPresenter slides new content in from; NONE means no slide, only the fade.
 */
namespace Client.Common.Transition
{
    /// <summary>
    /// 内容切换的方向
    /// </summary>
    public enum RotateDirection
    {
        LEFT,
        RIGHT,
        DOWN,
        NONE
    }
}
