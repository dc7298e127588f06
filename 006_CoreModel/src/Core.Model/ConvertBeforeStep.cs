/*
 * Steps before conversion, numbered 0 to 2 in declaration order.
 */
namespace Core.Model
{
    [System.Serializable]
    public enum ConvertBeforeStep : int
    {
        SplitEditableOrNot = 0,
        Convert = 1,
        Merge = 2,
    }
}
