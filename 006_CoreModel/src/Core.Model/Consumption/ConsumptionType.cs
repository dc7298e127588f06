/*
 * Consumption kinds keyed by explicit integer codes. OrgInfoRevise and its three offsets all carry
 * the same Description, so a lookup by description cannot tell them apart.
 */
using System.ComponentModel;

namespace Core.Model
{
    public enum ConsumptionType
    {
        /// <summary>
        /// 充值---模仿导致的
        /// </summary>
        Recharge = 4097,
        /// <summary>
        /// 翻译
        /// </summary>
        [Description("翻译")]FileTranslate = 0x1201,
        /// <summary>
        /// 按pdf原始文件页数算
        /// </summary>
        [Description("翻译（Pdf页数）")] PdfFileTranslate = FileTranslate + 1,
        /// <summary>
        /// 充值
        /// </summary>
        [Description("充值")]OrgInfoRevise = 0x1100,
        [Description("充值")]OrgInfoReviseWord = OrgInfoRevise + 1,
        [Description("充值")]OrgInfoReviseDate = OrgInfoRevise + 2,

        [Description("充值")]OrgInfoRevisePdfPage = OrgInfoRevise + 3,


        /// <summary>
        /// Follows OrgInfoRevisePdfPage (0x1100 + 3 = 0x1103), so a new OrgInfoRevise + 4 member
        /// would share this value.
        /// </summary>
        Undefined = 0x1104,
        Words = 0x1105,
        Date = 0x1106
    }
}
