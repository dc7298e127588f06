/*
 * PDF conversion layout modes numbered 0 to 2. Flowing is the default.
 */
namespace Core.Model
{
    public enum PdfConvertMode
    {
        Flowing = 0,
        Exact = 1,
        Continuous = 2,
    }
}
