/*
 * Kinds of translated file; the values are implicit, from 0 for Word to 5 for Txt.
 */
namespace Client.EntityModels.Enums
{
    public enum TransFileType
    {
        Word,
        Pdf,
        OpenDocument,
        Excel,
        Ppt,
        Txt
    }
}
