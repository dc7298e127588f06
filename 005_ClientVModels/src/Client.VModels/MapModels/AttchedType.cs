namespace Client.MapModels
{
    /// <summary>
    /// 装饰：雪花、太阳
    /// </summary>
    public enum AttchedType
    {
        Snow,
        F
    }
}
