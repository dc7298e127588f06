/*
 * Enumeration whose only member, Start, has the default value zero.
 */
namespace Client.MapModels
{
    public enum NotifyType
    {
        Start
    }
}
