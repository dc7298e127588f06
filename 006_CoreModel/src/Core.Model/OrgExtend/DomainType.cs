/*
 * Domain editions with Description labels, spaced in steps of ten. No member takes 50, between
 * BiologicalMedicine (40) and Patent (60). Normal is 0, the default value.
 */
using System.ComponentModel;

namespace Core.Model
{
    public enum DomainType
    {
        /// <summary>
        /// 标准版
        /// </summary>
        [Description("标准版")]
        Normal = 0,
        [Description("金融财经版")]
        Financial = 10,
        [Description("法律合同版")]
        LegalContract = 20,
        [Description("国际工程版")]
        InternationalProject = 30,
        [Description("生物医药版")]
        BiologicalMedicine = 40,
        [Description("专利")]
        Patent = 60,
        [Description("维语")]
        Ug = 70,
        [Description("藏语")]
        Bo = 80,
    }
}
