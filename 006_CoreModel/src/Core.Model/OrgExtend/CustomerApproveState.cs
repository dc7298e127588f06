/*
 * Approval states with Description labels. Pass is 9, leaving a gap after Reject (1).
 */
using System.ComponentModel;

namespace Core.Model
{
    public enum CustomerApproveState
    {
        [Description("待审")]
        Wait = 0,
        [Description("拒绝")]
        Reject = 1,
        [Description("审核通过")]
        Pass = 9
    }
}
