/*
 * Item kinds a folder browser distinguishes: locations, generic files, Office document formats.
 */
namespace TortaTec
{
    public enum FolderBrowserModelType
    {
        Directory,
        Desktop,
        Computer,
        Disk,
        File,
        Other,
        DOC,
        DOCX,
        XLS,
        XLSX
    }
}
