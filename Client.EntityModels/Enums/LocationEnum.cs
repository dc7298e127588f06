namespace Client.EntityModels.Enums
{
    /// <summary>
    /// 启动位置
    /// </summary>
    public enum LocationEnum
    {
        Down,
        CENTER,
        TOPLEFT,
        TOPRIGHT,
        BOTTOMLEFT,
        BOTTOMRIGHT
    }
}
