namespace Client.Common.Base
{
    /// <summary>
    /// 任务栏位置
    /// </summary>
    public enum TaskBarLocation
    {
        TOP,
        BOTTOM,
        LEFT,
        RIGHT
    }
}
