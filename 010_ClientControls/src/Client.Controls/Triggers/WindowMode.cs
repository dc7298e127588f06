/*
 * Lists which caption buttons a window offers, from none to all.
 */
namespace Client.Controls.Triggers
{
    public enum WindowMode
    {
        None,
        //有关闭
        OnlyClose,
        //只有最小化和最大化
        MinAndMaxRestore,
        OnlyMax,
        OnlyMin,
        All,
        MaxAndClose
    }
}
