namespace Update.Entry
{
    /// <summary>
    /// 更新参数（UpdateParaModel、UpdateEntryParas）
    /// </summary>
    public interface IUpdatePara
    {
    }
}
