using System;

namespace Core.ClientService.DataContract
{
    /// <summary>
    /// PDF转换的修正设置（客户端只做传递）
    /// </summary>
    [Serializable]
    public class PdfFixSettings
    {
    }
}
