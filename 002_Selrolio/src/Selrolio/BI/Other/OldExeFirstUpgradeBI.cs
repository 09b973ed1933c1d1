/*
 * Copies the files an older upgrader left under Upgrade\First into the program directory, keeping
 * their relative paths and overwriting any existing copies, and then deletes that folder. Any
 * exception is logged and reported as no upgrade.
 */
using System;
using System.IO;
using Selrolio.Lib.Helper;

namespace Selrolio.BI.Other
{
    /// <summary>
    /// 旧版升级程序把新程序文件放在 Upgrade\First\ 下，新版首次运行时把它们复制到程序目录，然后重启
    /// </summary>
    public static class OldExeFirstUpgradeBI
    {
        /// <summary>
        /// 做了首次升级返回 true（调用方重启程序）
        /// </summary>
        public static bool TryFirstUpgrade()
        {
            try
            {
                var dir = FileHelper.GetCurrentPath("Upgrade\\First");
                if (!FileHelper.CheckDirectory(dir))
                {
                    return false;
                }
                // Name of the running entry executable, so a copy of it in the folder is skipped
                // and the running program is not overwritten.
                var running = Path.GetFileName(System.Reflection.Assembly.GetEntryAssembly()?.Location ?? string.Empty);
                var copied = 0;
                foreach (var file in new DirectoryInfo(dir).GetFiles("*", SearchOption.AllDirectories))
                {
                    // Path relative to the folder: trimming a trailing separator and skipping one
                    // more character turns dir\lib\a.dll into lib\a.dll.
                    var rel = file.FullName.Substring(dir.TrimEnd(Path.DirectorySeparatorChar).Length + 1);
                    if (string.Equals(rel, running, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    var target = FileHelper.GetCurrentPath(rel);
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    file.CopyTo(target, true);
                    copied++;
                }
                FileHelper.DeleteDirectory(dir);
                SysLogHelper.Debug(null, "OldExeFirstUpgrade", "复制文件" + copied);
                // True only when at least one file was copied; an empty folder is still deleted
                // and returns false.
                return copied > 0;
            }
            catch (Exception ex)
            {
                SysLogHelper.Error(null, ex);
                return false;
            }
        }
    }
}
