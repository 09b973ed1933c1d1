using System;
using System.IO;
using System.Text;

namespace Selrolio.Lib.Helper
{
    public static class FileHelper
    {
        /// <summary>
        /// 程序目录下的路径；"\" 与 "/" 都按本机分隔符处理
        /// </summary>
        public static string GetCurrentPath(string relativePath)
        {
            var p = (relativePath ?? string.Empty).Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
            var baseDir = AppDomain.CurrentDomain.BaseDirectory;
            var full = Path.Combine(baseDir, p);
            // 保留调用方的结尾分隔符（Upgrade\\ 之类的目录前缀）
            return full;
        }

        public static bool CheckDirectory(string dir)
        {
            return Directory.Exists(Normalize(dir));
        }

        public static bool CheckFileExists(string path)
        {
            return File.Exists(Normalize(path));
        }

        public static void CheckOrCreateDirectory(string dir)
        {
            dir = Normalize(dir);
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
        }

        /// <summary>
        /// 把目录下的文件（含子目录）复制到目标目录，已存在的覆盖
        /// </summary>
        public static void CopyFile(DirectoryInfo source, string destDir)
        {
            destDir = Normalize(destDir);
            Directory.CreateDirectory(destDir);
            foreach (var file in source.GetFiles())
            {
                file.CopyTo(Path.Combine(destDir, file.Name), true);
            }
            foreach (var sub in source.GetDirectories())
            {
                CopyFile(sub, Path.Combine(destDir, sub.Name));
            }
        }

        public static void DeleteDirectory(string dir)
        {
            dir = Normalize(dir);
            if (Directory.Exists(dir))
            {
                Directory.Delete(dir, true);
            }
        }

        public static void WriteFile(string path, string content)
        {
            path = Normalize(path);
            var dir = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(dir))
            {
                Directory.CreateDirectory(dir);
            }
            File.WriteAllText(path, content, Encoding.UTF8);
        }

        public static string ReadFile(string path)
        {
            path = Normalize(path);
            return File.Exists(path) ? File.ReadAllText(path, Encoding.UTF8) : null;
        }

        private static string Normalize(string path)
        {
            return (path ?? string.Empty).Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
        }
    }
}
