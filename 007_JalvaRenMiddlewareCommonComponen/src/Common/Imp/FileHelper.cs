/*
 * Wraps file and directory work relative to the program directory: recursive copy and delete,
 * UTF-8 text read and write, file MD5, and a reader for tab-separated exports. BackupSourceFile
 * and UpdateReplace form an update step. Calling BackupSourceFile first saves the current versions
 * of exactly the files the update will overwrite. UpdateReplace then copies the update tree over
 * the source tree. Run in the other order, the backup would hold the new files.
 */
using System;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace JalvaRen.Middleware.Common.Component.Common.Imp
{
    /// <summary>
    /// 文件与目录操作
    /// </summary>
    public class FileHelper
    {
        /// <summary>
        /// 程序目录下的路径
        /// </summary>
        public static string GetCurrentPath(string relativePath)
        {
            // An absolute relativePath comes back unchanged, because Path.Combine drops earlier
            // parts when a later one is rooted.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, relativePath);
        }

        public static bool CheckDirectory(string dir)
        {
            return Directory.Exists(dir);
        }

        public static bool CheckFileExists(string path)
        {
            return File.Exists(path);
        }

        /// <summary>
        /// 目录不存在时创建；path带扩展名时视为文件路径，创建它所在的目录
        /// </summary>
        public static void CheckOrCreateDirectory(string path)
        {
            // "logs/app.log" has an extension, so "logs" is created; "logs/archive" has none and
            // is created itself.
            string dir = Path.HasExtension(path) ? Path.GetDirectoryName(path) : path;
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
        }

        /// <summary>
        /// 把sourceDir下全部文件(含子目录)复制到destDir，同名覆盖
        /// </summary>
        public static void CopyDirectory(string sourceDir, string destDir)
        {
            CopyFile(new DirectoryInfo(sourceDir), destDir);
        }

        /// <summary>
        /// 把目录source下全部文件(含子目录)复制到destDir，同名覆盖
        /// </summary>
        public static void CopyFile(DirectoryInfo source, string destDir)
        {
            // Creates destDir and any missing parents; an existing directory is left as it is.
            Directory.CreateDirectory(destDir);
            foreach (FileInfo file in source.GetFiles())
            {
                // Same-named files in destDir are replaced; files that exist only in destDir are
                // kept.
                file.CopyTo(Path.Combine(destDir, file.Name), true);
            }
            foreach (DirectoryInfo sub in source.GetDirectories())
            {
                // Recurses, so the destination mirrors the source's subdirectory tree.
                CopyFile(sub, Path.Combine(destDir, sub.Name));
            }
        }

        /// <summary>
        /// 删除目录及其内容，目录不存在时不做事
        /// </summary>
        public static void DeleteDirectory(string dir)
        {
            if (Directory.Exists(dir))
            {
                // The recursive flag removes all files and subdirectories along with the
                // directory.
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// 读文件文本，文件不存在时返回null
        /// </summary>
        public static string ReadFile(string path)
        {
            return File.Exists(path) ? File.ReadAllText(path, Encoding.UTF8) : null;
        }

        /// <summary>
        /// 读文件文本，文件不存在时返回空串；isTrim为true时去掉首尾空白
        /// </summary>
        public static string ReadAllTextDefault(string path, bool isTrim)
        {
            // A missing file gives "" rather than null.
            string text = ReadFile(path) ?? string.Empty;
            return isTrim ? text.Trim() : text;
        }

        /// <summary>
        /// 写文件(UTF-8，覆盖)，所在目录不存在时创建
        /// </summary>
        public static void WriteFile(string path, string content)
        {
            // A bare file name has no directory part, so nothing is created and the file is
            // written relative to the current working directory.
            string dir = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(dir))
            {
                Directory.CreateDirectory(dir);
            }
            // Null content writes an empty file; Encoding.UTF8 writes a byte order mark at the
            // start.
            File.WriteAllText(path, content ?? string.Empty, Encoding.UTF8);
        }

        public static long GetFileSize(string path)
        {
            // FileInfo.Length throws FileNotFoundException when the file does not exist.
            return new FileInfo(path).Length;
        }

        /// <summary>
        /// 文件内容的MD5，32位小写十六进制
        /// </summary>
        public static string GetMD5HashFromFile(string path)
        {
            // FileShare.ReadWrite lets the file be hashed even while another process has it open
            // for writing.
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (MD5 md5 = MD5.Create())
            {
                return MD5Helper.ToHex(md5.ComputeHash(fs));
            }
        }

        /// <summary>
        /// 备份：updateDir中每个文件若在sourceDir中有同一相对路径的文件，把后者复制到bakDir的同一相对路径
        /// </summary>
        public static void BackupSourceFile(string sourceDir, string bakDir, string updateDir)
        {
            string root = Path.GetFullPath(updateDir);
            foreach (string file in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
            {
                string rel = file.Substring(root.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                string source = Path.Combine(sourceDir, rel);
                // Files that are new in the update have no source counterpart and are not backed
                // up.
                if (File.Exists(source))
                {
                    string bak = Path.Combine(bakDir, rel);
                    Directory.CreateDirectory(Path.GetDirectoryName(bak));
                    File.Copy(source, bak, true);
                }
            }
        }

        /// <summary>
        /// 用updateDir中的文件替换sourceDir中同一相对路径的文件(没有的新增)
        /// </summary>
        public static void UpdateReplace(string sourceDir, string updateDir)
        {
            // updateDir is the copy source and sourceDir the destination, so existing files are
            // overwritten and new ones added.
            CopyDirectory(updateDir, sourceDir);
        }

        /// <summary>
        /// 读取导出的数据文件(gb2312、制表符分隔、首行为列名、null表示空值)为DataTable，列均为字符串
        /// </summary>
        public static DataTable OpenCSV(string filePath)
        {
            DataTable dt = new DataTable();
            // Lines are split on tabs with no quote handling; the first line supplies the column
            // names.
            using (StreamReader reader = new StreamReader(filePath, Encoding.GetEncoding("gb2312")))
            {
                string line;
                bool isHeader = true;
                // An empty file gives a table with no columns and no rows.
                while ((line = reader.ReadLine()) != null)
                {
                    string[] cells = line.Split('\t');
                    if (isHeader)
                    {
                        foreach (string name in cells)
                        {
                            // Every column is a string column; a repeated header name makes
                            // Columns.Add throw.
                            dt.Columns.Add(name);
                        }
                        isHeader = false;
                        continue;
                    }
                    DataRow dr = dt.NewRow();
                    // Extra cells are ignored and missing ones stay DBNull; with three columns,
                    // the line "a", tab, "null" gives "a", DBNull, DBNull.
                    for (int i = 0; i < cells.Length && i < dt.Columns.Count; i++)
                    {
                        dr[i] = cells[i] == "null" ? (object)DBNull.Value : cells[i];
                    }
                    dt.Rows.Add(dr);
                }
            }
            return dt;
        }
    }
}
