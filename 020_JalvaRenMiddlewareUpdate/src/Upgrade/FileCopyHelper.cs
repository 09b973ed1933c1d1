/*
 * Recursively copies a folder tree into another, overwriting existing files and skipping the
 * updater's own three files by name. CopyDirectory creates the destination, copies the top-level
 * files through CopyFile, then walks each subfolder. An error for a single file or subfolder is
 * logged and the rest continue, while a missing source folder throws to the caller.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace JalvaRen.Middleware.Update.Upgrade
{
    public class FileCopyHelper
    {
        /// <summary>
        /// File names are matched exactly and case-sensitively against each file's Name; these
        /// files are never copied.
        /// </summary>
        private static List<string> _excludeFile = new List<string>()
        {
            "JalvaRen.AutoUpdate.Imp.dll",
            "JalvaRen.AutoUpdateApp.exe",
            "JalvaRen.AutoUpdateApp.exe.config"
        };

        public static void CopyDirectory(string sPath, string dPath)
        {
            var dirs = Directory.GetDirectories(sPath);

            if (!Directory.Exists(dPath))
            {
                Directory.CreateDirectory(dPath);
            }

            DirectoryInfo source = new DirectoryInfo(sPath);
            DirectoryInfo[] directorys = source.GetDirectories();
            //拷贝目录文件
            CopyFile(source, dPath);

            if (directorys.Length > 0)
            {
                //对该目录下的子目录递归查询
                foreach (DirectoryInfo subDir in directorys)
                {
                    try
                    {
                        string sourceDir = subDir.FullName;
                        // The destination is formed by text replacement, so sPath must match the
                        // start of DirectoryInfo.FullName exactly, including casing and being
                        // absolute.
                        string desDir = sourceDir.Replace(sPath, dPath);
                        
                        if (!Directory.Exists(desDir))
                        {
                            Directory.CreateDirectory(desDir);
                        }

                        //拷贝子目录文件
                        CopyFile(subDir, desDir);

                        // Recursion carries the copy down to deeper levels of the tree.
                        CopyDirectory(sourceDir, desDir);
                    }
                    catch (Exception ex)
                    {
                        LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:FileCopyHelper CopyDirectory", "CopyDirectory:" + ex.Message + ex.StackTrace);
                    }
                }
            }
        }
        /// <summary>
        /// 拷贝文件
        /// </summary>
        /// <param name="path"></param>
        /// <param name="desPath"></param>
        public static void CopyFile(DirectoryInfo path, string desPath)
        {
            var sourcePath = path.FullName;
            var files = path.GetFiles();

            for (int i = 0; i < files.Length; i++)
            {
                FileInfo file = files[i];

                if (GetUpdateExcludeFiles().Where(n => n == file.Name).Count() == 0)
                {
                    // Same text-replacement rule: desPath replaces the source folder's FullName
                    // prefix, e.g. C:\A\x.dll with desPath C:\B gives C:\B\x.dll.
                    string desFile = file.FullName.Replace(sourcePath, desPath);

                    try
                    {
                        // The true flag overwrites an existing destination file.
                        file.CopyTo(desFile, true);
                    }
                    catch (Exception ex)
                    {
                        LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:FileCopyHelper CopyFile", "CopyFile:" + ex.Message + ex.StackTrace);
                    }
                }
            }
        }

        public static List<string> GetUpdateExcludeFiles()
        {
            return _excludeFile;
        }
    }
}
