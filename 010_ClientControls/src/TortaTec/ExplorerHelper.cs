/*
 * Static helpers over file-system paths. IsDir and IsOfficeFile classify a path from its FileInfo
 * attributes and return a "does not exist" result instead of failing. CreateDirectory and
 * DeleteItem change the disk and rethrow any error as a plain Exception whose message names the
 * path. GetDirectoryChildrenItems builds on IsDir to list a folder's subfolders and/or files,
 * optionally leaving out hidden ones, and unlike the others it logs errors and returns null.
 */
using Lib.Log;
using System;
using System.Collections.Generic;
using System.IO;

namespace TortaTec
{
    static class ExplorerHelper
    {

            /// <summary>
            /// 判断path是文件还是文件夹,null为不存在
            /// </summary>
            /// <param name="filepath"></param>
            /// <returns></returns>
            public static Boolean? IsDir(this string filepath)
            {
                FileInfo file;
                try
                {
                    // The attributes of a FileInfo made from a folder path still carry the
                    // Directory flag, so one FileInfo serves both cases.
                    file = new FileInfo(filepath);//获取文件信息
                    // Nothing at the path, such as a misspelt name, gives null.
                    if (!file.Exists && !Directory.Exists(filepath))
                    {
                        return null;//不存在
                    }

                    if ((file.Attributes & FileAttributes.Directory) != 0)
                        return true;//文件夹
                    else
                        return false;//文件
                }
                catch (Exception e)
                {
                    // Only the original exception's message is carried over, inside the new
                    // message.
                    throw new Exception("获取" + filepath + "的信息失败:" + e.Message);
                }
            }
            /// <summary>
            /// 判断文件的类型office
            /// </summary>
            /// <param name="filepath"></param>
            /// <returns></returns>
            public static FolderBrowserModelType IsOfficeFile(this string filepath)
            {
                try
                {
                    FileInfo file = new FileInfo(filepath);//获取文件信息
                    if (!file.Exists && !Directory.Exists(filepath))
                    {
                        return FolderBrowserModelType.Other;//不存在
                    }

                    // Extensions are compared upper-cased, so "Report.Docx" maps to DOCX, while
                    // ".docm" or no extension gives File.
                    if ((file.Attributes & FileAttributes.Directory) != 0)
                        return FolderBrowserModelType.Directory;//文件夹
                    else if (file.Extension.ToUpper() == ".DOC")
                        return FolderBrowserModelType.DOC;
                    else if (file.Extension.ToUpper() == ".DOCX")
                        return FolderBrowserModelType.DOCX;
                    else if (file.Extension.ToUpper() == ".XLS")
                        return FolderBrowserModelType.XLS;
                    else if (file.Extension.ToUpper() == ".XLSX")
                        return FolderBrowserModelType.XLSX;
                    else
                        return FolderBrowserModelType.File;
                }
                catch (Exception e)
                {
                    throw new Exception("获取" + filepath + "的信息失败:" + e.Message);
                }
            }
            /// <summary>
            /// 创建文件夹
            /// </summary>
            /// <param name="directoryPath">文件夹路径</param>
            /// <param name="writeable">如果文件夹已经存在是否重新创建</param>
            public static void CreateDirectory(string directoryPath, bool writeable)
            {
                try
                {
                    // An existing folder is left as it is unless writeable is true, in which case
                    // it is deleted with all its contents and created again empty.
                    if (!Directory.Exists(directoryPath))
                    {
                        Directory.CreateDirectory(directoryPath);
                    }
                    else if (writeable)
                    {
                        Directory.Delete(directoryPath, true);
                        Directory.CreateDirectory(directoryPath);
                    }
                    return;
                }
                catch (Exception e)
                {
                    throw new Exception("创建文件夹" + directoryPath + "失败:" + e.Message);
                }
            }
            /// <summary>
            /// 获取某个文件夹下的子文件夹和子文件
            /// </summary>
            /// <param name="directoryPath"></param>
            /// <param name="isGetDirectoryItems"></param>
            /// <param name="isGetFileItems"></param>
            /// <param name="isGetHiddenItems"></param>
            /// <returns></returns>
            public static List<FileSystemInfo> GetDirectoryChildrenItems(this string directoryPath, bool isGetDirectoryItems, bool isGetFileItems, bool isGetHiddenItems)
            {
                try
                {
                    List<FileSystemInfo> result = new List<FileSystemInfo>();

                    // A missing path (null) or a file (false) gives an empty list, while an
                    // exception thrown by IsDir lands in the catch and gives null.
                    if (IsDir(directoryPath) == true)
                    {
                        DirectoryInfo directoryInfo = new DirectoryInfo(directoryPath);
                        if (isGetDirectoryItems)
                        {
                            // Without isGetHiddenItems, entries carrying the Hidden attribute are
                            // skipped; files below get the same filter.
                            if (isGetHiddenItems)
                                result.AddRange(directoryInfo.GetDirectories());
                            else
                                foreach (DirectoryInfo item in directoryInfo.GetDirectories())
                                {
                                    if ((item.Attributes & FileAttributes.Hidden) == 0)
                                        result.Add(item);
                                }
                        }

                        if (isGetFileItems)
                        {
                            if (isGetHiddenItems)
                                result.AddRange(directoryInfo.GetFiles());
                            else
                                foreach (FileInfo item in directoryInfo.GetFiles())
                                {
                                    if ((item.Attributes & FileAttributes.Hidden) == 0)
                                        result.Add(item);
                                }
                        }

                    }
                    return result;
                }
                catch (Exception e)
                {
                    Log.Error(e);
                    return null;
                }
            }
            /// <summary>
            /// 删除文件或文件夹
            /// </summary>
            /// <param name="itemPath"></param>
            public static void DeleteItem(string itemPath)
            {
                try
                {
                    // Folders are deleted recursively; a path that does not exist deletes nothing
                    // and does not throw.
                    Boolean? isdir = IsDir(itemPath);
                    if (isdir == true)
                        Directory.Delete(itemPath, true);
                    else if (isdir == false)
                        File.Delete(itemPath);
                }
                catch (Exception e)
                {
                    throw new Exception("删除" + itemPath + "失败:" + e.Message);
                }
            }
    }
}
