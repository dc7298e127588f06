/*
 * Start positions for a window, numbered 0 to 5 in declaration order.
 */
namespace Client.EntityModels.Enums
{
    /// <summary>
    /// 启动位置
    /// </summary>
    public enum LocationEnum
    {
        CENTER,
        TOPLEFT,
        TOPRIGHT,
        BOTTOMLEFT,
        BOTTOMRIGHT,
        Down
    }
}
