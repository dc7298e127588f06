using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.IO.Compression;

namespace ZipLogs
{
    class Program
    {
        static void Main(string[] args)
        {
            WriteLine("Get Log Paths...", ConsoleColor.White, ConsoleColor.Black);
            DirectoryInfo _LocalAppData = new DirectoryInfo(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData));
            List<string> LogPaths = Directory
.EnumerateDirectories(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData)).ToList().Where(
    T => T.ToUpper().Contains("TELBEZO")).ToList();
            string _TargetFileName = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop), System.DateTime.Today.ToString("yyyyMMdd") + ".zip");
            string copytmp = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "TELBEZO");
            if (!Directory.Exists(copytmp))
            {
                Directory.CreateDirectory(copytmp);
            }
            if (LogPaths.Count == 0)
            {
                WriteLine("未找到日志文件！", ConsoleColor.Red, ConsoleColor.Black);
                WriteLine("按 任意键 退出！", ConsoleColor.Red, ConsoleColor.Black);
                Console.ReadKey();
                return;
            }
            try
            {
                LogPaths.ForEach(path =>
                {
                    string t = System.IO.Path.Combine(copytmp, System.IO.Path.GetFileName(path));
                    if (!Directory.Exists(t))
                    {
                        Directory.CreateDirectory(t);
                    }
                    CopyEntireDir(path, t);
                    WriteLine("Copy Log Paths..."+System.IO.Path.GetFileName(path), ConsoleColor.White, ConsoleColor.Black);
                });
                //等待复制全部完成
                while (!LogPaths.All(path=>Directory.Exists(System.IO.Path.Combine(copytmp, System.IO.Path.GetFileName(path))))) ;
                if (Directory.Exists(_TargetFileName))
                {
                    System.IO.File.Delete(_TargetFileName);
                }
                if (File.Exists(_TargetFileName))
                {
                    File.Delete(_TargetFileName);
                    WriteLine("Delete Exists Logs On DeskTop...", ConsoleColor.White, ConsoleColor.Black);
                }

                ZipFile.CreateFromDirectory(copytmp, _TargetFileName, CompressionLevel.Optimal, false, System.Text.Encoding.UTF8);
                WriteLine("Successed!->" + _TargetFileName, ConsoleColor.DarkGreen, ConsoleColor.Black);
                WriteLine("按 任意键 打开文件位置！", ConsoleColor.Red, ConsoleColor.Black);
                Console.ReadKey();
                Process.Start("Explorer", "/select,"+_TargetFileName);
            }
            catch (Exception e)
            {
                WriteLine("Failed! 请关闭杀毒软件或者提升操作系统权限再试！" + e.Message, ConsoleColor.Red, ConsoleColor.Black);
                Console.ReadKey();
            }
        }

        public static void CopyEntireDir(string sourcePath, string destPath)
        {
            foreach (string str in Directory.GetDirectories(sourcePath, "*", SearchOption.AllDirectories))
            {
                Directory.CreateDirectory(str.Replace(sourcePath, destPath));
            }
            foreach (string copyfile in Directory.GetFiles(sourcePath, "*.*", SearchOption.AllDirectories))
            {
                File.Copy(copyfile, copyfile.Replace(sourcePath, destPath), true);
            }
        }

        /// <summary>
        /// 控制台格式化输出
        /// </summary>
        /// <param name="msg">消息</param>
        /// <param name="forecolor">前景色</param>
        /// <param name="backcolor">背景色</param>
        public static void WriteLine(string msg, ConsoleColor forecolor = ConsoleColor.White, ConsoleColor backcolor = ConsoleColor.Black)
        {
            Console.ForegroundColor = forecolor;
            Console.BackgroundColor = backcolor;
            Console.WriteLine(msg);
            Console.ForegroundColor = ConsoleColor.White;
            Console.BackgroundColor = ConsoleColor.Black;
        }
    }
}
