// Stand-in for the maker's Lib.Base: file and folder helpers.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Lib.Base
{
    public static class FileHelper
    {
        /// <summary>
        /// Deletes the file if it is there; an error goes to <paramref name="error"/> and is thrown when <paramref name="isThrow"/>.
        /// </summary>
        public static Task DeleteFileAsync(string path, Action<string, Exception> error = null, bool isThrow = true)
        {
            return Task.Run(() =>
            {
                try
                {
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }
                }
                catch (Exception e)
                {
                    error?.Invoke($"Delete file {path} failed.", e);
                    if (isThrow)
                    {
                        throw;
                    }
                }
            });
        }
    }

    public static class DirectoryHelper
    {
        /// <summary>
        /// Copies the content of <paramref name="src"/> into <paramref name="dst"/>, sub-folders included, overwriting files.
        /// </summary>
        public static void CopyFolder(string src, string dst)
        {
            Directory.CreateDirectory(dst);
            foreach (var file in Directory.GetFiles(src))
            {
                File.Copy(file, Path.Combine(dst, Path.GetFileName(file)), true);
            }

            foreach (var dir in Directory.GetDirectories(src))
            {
                CopyFolder(dir, Path.Combine(dst, Path.GetFileName(dir)));
            }
        }
    }
}
