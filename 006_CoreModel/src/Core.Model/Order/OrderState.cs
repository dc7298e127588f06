namespace Core.Model
{
    /// <summary>
    /// Stored codes, not a step index: Init 0, Paying 110, PayError 189, PayComplete 190,
    /// Refounding 210, RefoundComplete 290, Canceling 310, CancelComplete 390.
    /// </summary>
    public enum OrderState
    {
        /// <summary>
        /// 初始化订单
        /// </summary>
        Init = 0x0000,
        /// <summary>
        /// 订单支付中
        /// </summary>
        Paying = 0x006E,
        /// <summary>
        /// 支付出错
        /// </summary>
        PayError = 0x00BD,
        /// <summary>
        /// 支付成功
        /// </summary>
        PayComplete = 0x00BE,
        /// <summary>
        /// 退款中
        /// </summary>
        Refounding = 0X00D2,
        /// <summary>
        /// 退款成功
        /// </summary>
        RefoundComplete = 0X0122,
        /// <summary>
        /// 取消中
        /// </summary>
        Canceling = 0x0136,
        /// <summary>
        /// 已取消
        /// </summary>
        CancelComplete = 0x0186
    }
}
