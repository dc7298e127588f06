namespace Core.ClientService.DataContract
{
    /// <summary>
    /// 登录成功类型
    /// </summary>
    public enum LoginOkType
    {
        /// <summary>
        /// 正常Ok
        /// </summary>
        Ok,

        /// <summary>
        /// 第一次绑定机器码的正常Ok
        /// </summary>
        Ok_MachineCodeFirstBound
    }
}
