/*
 * PDF conversion targets: Office formats are 0 to 2, image formats 3 to 5.
 */
namespace Core.Model
{
    public enum PdfConvertType
    {
        Docx = 0,
        Xlsx = 1,
        Pptx = 2,
        Jpeg = 3,
        Png = 4,
        Bmp = 5,
    }
}
