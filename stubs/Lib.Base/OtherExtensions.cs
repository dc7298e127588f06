// Stand-in for the maker's Lib.Base: small helpers (time stamps, free paths, percentages).
using System;
using System.IO;

namespace Lib.Base
{
    public static class OtherExtensions
    {
        public static string GetTimeStampString()
        {
            return DateTime.Now.ToString("yyyyMMddHHmmssfff");
        }

        /// <summary>
        /// The path itself if no file or folder has it, else "name (n).ext" with the first free n.
        /// </summary>
        public static string GetNotExistFilePath(this string path)
        {
            var dir = Path.GetDirectoryName(path) ?? string.Empty;
            var name = Path.GetFileNameWithoutExtension(path);
            var ext = Path.GetExtension(path);
            var result = path;
            for (var i = 1; File.Exists(result) || Directory.Exists(result); i++)
            {
                result = Path.Combine(dir, $"{name} ({i}){ext}");
            }

            return result;
        }

        /// <summary>
        /// The path itself if no folder or file has it, else "path (n)" with the first free n.
        /// </summary>
        public static string GetNotExistDirPath(this string path)
        {
            var trimmed = path.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            var result = trimmed;
            for (var i = 1; Directory.Exists(result) || File.Exists(result); i++)
            {
                result = $"{trimmed} ({i})";
            }

            return result;
        }

        public static double GetProgressPercent(this long current, long total)
        {
            return total == 0 ? 100 : current * 100d / total;
        }
    }
}
