/*
 * Application tags a LoginAsync caller identifies itself with.
 */
namespace Core.ClientService.DataContract
{
    /// <summary>
    /// 调用的应用标签
    /// </summary>
    public enum LoginApp
    {
        TELBEZO,
        Convertor
    }
}
