/*
 * Record of an ID together with a DominType and a raw ExtendInfo string.
 */
namespace Client.EntityModels.Login
{
    public class ProcessInfo
    {
        public int ID { get; set; }
        public string DominType { get; set; }
        public string ExtendInfo { get; set; }
    }
}
