/*
 * Extension whitelists that say whether a file name is acceptable for translation, PDF conversion,
 * conversion to PDF, or memory-library import. Each check lower-cases the result of
 * Path.GetExtension, which includes the leading dot, and compares it against a fixed list. A null
 * name yields a null extension, and a name with no extension yields an empty one. Neither matches
 * any entry, so the check returns false. Only the name is examined; file content is never opened.
 */
using System.IO;

namespace Core.ClientService.DataContract
{
    public static class FileValidate
    {
        /// <summary>
        /// Widest list, covering office documents, plain text, html and common image formats. For
        /// example, "Report.DOCX" becomes ".docx" and passes here and in ValidateFileForToPdf, but
        /// fails ValidateFileForPdfConvert.
        /// </summary>
        public static bool ValidateFileForTranslate(string fileName)
        {
            var extInput = Path.GetExtension(fileName)?.ToLower();
            if (extInput != ".pdf"
                && extInput != ".doc"
                && extInput != ".docx"
                && extInput != ".xls"
                && extInput != ".xlsx"
                && extInput != ".ppt"
                && extInput != ".pptx"
                && extInput != ".odt"
                && extInput != ".txt"
                && extInput != ".jpg" && extInput != ".jpeg"
                && extInput != ".png"
                && extInput != ".gif"
                && extInput != ".bmp"
                && extInput != ".tif" && extInput != ".jfif" && extInput != ".tiff"
                && extInput != ".jp2"
                && extInput != ".html")
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Accepts only PDF and image inputs; office formats, text and html are rejected here even
        /// though translation accepts them.
        /// </summary>
        public static bool ValidateFileForPdfConvert(string fileName)
        {
            var extInput = Path.GetExtension(fileName)?.ToLower();
            if (extInput != ".pdf"
                && extInput != ".jpg" && extInput != ".jpeg"
                && extInput != ".png"
                && extInput != ".gif"
                && extInput != ".bmp"
                && extInput != ".tif" && extInput != ".jfif" && extInput != ".tiff"
                && extInput != ".jp2")
                return false;
            return true;
        }

        /// <summary>
        /// Accepts only the six Word, PowerPoint and Excel extensions, old and new style; PDF and
        /// images fail.
        /// </summary>
        public static bool ValidateFileForToPdf(string fileName)
        {
            var extInput = Path.GetExtension(fileName)?.ToLower();
            if (extInput != ".doc"
                && extInput != ".docx"
                && extInput != ".ppt"
                && extInput != ".pptx"
                && extInput != ".xls"
                && extInput != ".xlsx")
                return false;
            return true;
        }

        /// <summary>
        /// Accepts translation memory exchange files and the two Excel extensions; ".xls" and
        /// ".xlsx" are the only overlap with the other lists.
        /// </summary>
        public static bool ValidateFileForImportMemoryLib(string fileName)
        {
            var extInput = Path.GetExtension(fileName)?.ToLower();
            if (extInput != ".tmx"
                && extInput != ".xls"
                && extInput != ".xlsx")
                return false;
            return true;
        }
    }
}
