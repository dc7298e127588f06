/*
 * Pricing methods. None (0) has no Description, unlike Words and Time.
 */
using System.ComponentModel;

namespace Core.Model
{
    public enum PricingWay
    {
        None = 0,
        [Description("字数计价")]
        Words = 10,

        [Description("时间计价")]
        Time = 20
    }
}
