using System.IO;

namespace Client.Common.Base
{
    public static class FileHelper
    {
        /// <summary>
        /// 复制目录（含子目录）到targetDir
        /// </summary>
        public static void CopyDirectory(string sourceDir, string targetDir, bool overwrite)
        {
            // The target is created first so files can be copied into it. CreateDirectory does
            // nothing if the folder already exists.
            Directory.CreateDirectory(targetDir);
            foreach (var file in Directory.GetFiles(sourceDir))
            {
                // If overwrite is false, an existing file makes File.Copy throw, and the copy
                // stops part-way.
                File.Copy(file, Path.Combine(targetDir, Path.GetFileName(file)), overwrite);
            }

            foreach (var dir in Directory.GetDirectories(sourceDir))
            {
                // Each subfolder recurses under the same name, so the target keeps the source's
                // tree.
                CopyDirectory(dir, Path.Combine(targetDir, Path.GetFileName(dir)), overwrite);
            }
        }
    }
}
