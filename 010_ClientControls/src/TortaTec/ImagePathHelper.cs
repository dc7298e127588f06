/*
 * Holds the icon resource paths that BrowserModel assigns per node type; the fields are static and
 * writable, so a change affects nodes whose Type is set afterwards.
 */
namespace TortaTec
{
    public class ImagePathHelper
    {
        public static string FolderIconPath = "/Client.Controls;component/Images/folder.png";
        public static string ComputerIconPath = "/Client.Controls;component/Images/computer.png";
        public static string DiskIconPath = "/Client.Controls;component/Images/disk.png";
        public static string DesktopIconPath = "/Client.Controls;component/Images/desktop.png";
        public static string WaitingImagePath = "";
    }
}
