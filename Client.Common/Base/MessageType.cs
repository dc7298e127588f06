namespace Client.Common.Base
{
    /// <summary>
    /// 提示框类型
    /// </summary>
    public enum MessageType
    {
        Info,
        OkOnly,
        OK_Single_Simple,
        Error,
        Fault
    }
}
