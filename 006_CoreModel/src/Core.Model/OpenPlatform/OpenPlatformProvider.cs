/*
 * Open platform providers. DingTalk has code 1, so the default 0 matches no member.
 */
namespace Core.Model
{
    public enum OpenPlatformProvider
    {
        DingTalk = 0x0001
    }
}
