/*
 * Target formats for PDF or image output. Auto is the implicit 0, the default.
 */
namespace Core.Model
{
    public enum TgtFileTypeForPdfOrImage
    {
        Auto,
        Docx,
        Pptx,
        Xlsx,
    }
}
